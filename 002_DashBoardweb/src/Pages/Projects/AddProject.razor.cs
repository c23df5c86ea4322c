/*
 * Uploads up to three images chosen on the page and stores the returned paths on the project being
 * added. Each handler posts the selected file as multipart form data to the same upload endpoint
 * and, on a success status, reads the JSON reply and writes its path to one of `_project.Image`,
 * `Image2` or `Image3`. `uploadedImageUrl` is shared by all three handlers and ends up holding
 * whichever upload finished last. Only the first handler also sets `name`.
 */
using DashBoard.web.Services;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using System.Net.Http.Headers;
using System.Net.Http.Json;

namespace DashBoard.web.Pages.Projects
{
    [Authorize]
    [Layout(typeof(Shared.MainLayout))]
    public partial class AddProject
    {
        /// <summary>
        /// The endpoint paths below are relative, so they resolve against this client's base
        /// address.
        /// </summary>
        [Inject]
        private HttpClient Http { get; set; }


        private string uploadedImageUrl;


        /// <summary>
        /// Matches the upload reply; `ReadFromJsonAsync` uses web defaults, so property names match
        /// case-insensitively.
        /// </summary>
        public class ImageUploadResponse
        {
            public string Path { get; set; }
            public string name { get; set; }
        }
        private async Task HandleFileSelected1(InputFileChangeEventArgs e)
        {
            var selectedFile = e.File;
            if (selectedFile != null)
            {

                using var formData = new MultipartFormDataContent();
                // The limit is 10485760 bytes (10 MiB); reading a larger file throws.
                var stream = selectedFile.OpenReadStream(10485760);
                var content = new StreamContent(stream);
                content.Headers.ContentType = new MediaTypeHeaderValue(selectedFile.ContentType);
                // The "imageFile" field name must match what the endpoint binds.
                formData.Add(content, "imageFile", selectedFile.Name);

                // Disposing `formData` also disposes `content` and its stream.
                using var response = await Http.PostAsync("api/Upload/UploadImage", formData);

                // On a failure status nothing is updated and no error is shown.
                if (response.IsSuccessStatusCode)
                {
                    var uploadResponse = await response.Content.ReadFromJsonAsync<ImageUploadResponse>();
                    // A null reply body gives a null path, so `Image` is cleared.
                    uploadedImageUrl = uploadResponse?.Path;
                    _project.Image = uploadedImageUrl;
                    name = uploadResponse?.name;

                }
            }
        }
        /// <summary>
        /// Same flow as the first handler, but fills `Image2` and leaves `name` untouched.
        /// </summary>
        private async Task HandleFileSelected2(InputFileChangeEventArgs e)
        {
            var selectedFile1 = e.File;
            if (selectedFile1 != null)
            {
                using var formData = new MultipartFormDataContent();
                var stream = selectedFile1.OpenReadStream(10485760);
                var content = new StreamContent(stream);
                content.Headers.ContentType = new MediaTypeHeaderValue(selectedFile1.ContentType);
                formData.Add(content, "imageFile", selectedFile1.Name);

                using var response1 = await Http.PostAsync("api/Upload/UploadImage", formData);

                if (response1.IsSuccessStatusCode)
                {
                    var uploadResponse = await response1.Content.ReadFromJsonAsync<ImageUploadResponse>();
                    uploadedImageUrl = uploadResponse?.Path;
                    _project.Image2 = uploadedImageUrl;
                }
            }

        }
        /// <summary>
        /// Same flow again, filling `Image3`.
        /// </summary>
        private async Task HandleFileSelected3(InputFileChangeEventArgs e)
        {
            var selectedFile2 = e.File;
            if (selectedFile2 != null)
            {
                using var formData = new MultipartFormDataContent();
                var stream = selectedFile2.OpenReadStream(10485760);
                var content = new StreamContent(stream);
                content.Headers.ContentType = new MediaTypeHeaderValue(selectedFile2.ContentType);
                formData.Add(content, "imageFile", selectedFile2.Name);

                using var response2 = await Http.PostAsync("api/Upload/UploadImage", formData);

                if (response2.IsSuccessStatusCode)
                {
                    var uploadResponse = await response2.Content.ReadFromJsonAsync<ImageUploadResponse>();
                    uploadedImageUrl = uploadResponse?.Path;
                    _project.Image3 = uploadedImageUrl;
                }
            }

        }

    }
}
