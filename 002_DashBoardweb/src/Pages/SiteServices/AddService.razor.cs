/*
 * A Blazor page that builds its own render tree to create a service record. It collects English
 * and Arabic names and descriptions, one uploaded image, and three editable lists: features,
 * benefits and deliveries. Every input writes straight into the inherited _Service object or into
 * the inherited staging items feature, benifit and delivery. The "+" and "X" buttons hand off to
 * inherited add and remove methods, and a valid submit goes to HandleVaildSubmit. Each helper
 * takes a base sequence number and uses a fixed range of offsets from it, so each call site picks
 * a base just past the range of the call before it.
 */
using DashBoard.models;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using System.Linq.Expressions;
using System.Net.Http.Headers;
using System.Net.Http.Json;

namespace DashBoard.web.Pages.SiteServices
{
    /// <summary>
    /// Only authenticated users can reach the page, and it answers both the bare route and a route
    /// with an integer segment, so a single component serves both URLs.
    /// </summary>
    [Authorize]
    [Layout(typeof(Shared.MainLayout))]
    [Route("/AddService")]
    [Route("/AddService/{id:int}")]
    public class AddService : AddServiceBase
    {
        /// <summary>
        /// Raw style markup, emitted first as one markup frame. Besides the container and
        /// floating-label rules, it styles the file picker button and the #inputText id that every
        /// table input and textarea below carries.
        /// </summary>
        private const string PageStyle = "<style>\r\n\r\n    .container{\r\n      max-width: 100%;\r\n      background: #fff;\r\n      \r\n      padding: 25px 40px 10px 40px;\r\n      box-shadow: 0px 0px 10px rgba(0,0,0,0.1);\r\n    }\r\n    .container .text{\r\n      text-align: center;\r\n      font-size: 41px;\r\n      font-weight: 600;\r\n      font-family: 'Poppins', sans-serif;\r\n\r\n    background: -webkit-linear-gradient(right, #be1e2d, #d42c3d,#f04859, #f55b6a);\r\n      -webkit-background-clip: text;\r\n      -webkit-text-fill-color: transparent;\r\n    }\r\n    .container form{\r\n      padding: 30px 0 0 0;\r\n    }\r\n    .container form .form-row{\r\n      display: flex;\r\n     \r\n    }\r\n    form .form-row .input-data{\r\n      width: 100%;\r\n      height: 40px;\r\n      margin: 0 20px;\r\n      position: relative;\r\n    }\r\n\r\n    .input-data input,\r\n    .textarea textarea{\r\n      display: block;\r\n      width: 100%;\r\n\r\n      border: none;\r\n      font-size: 17px;\r\n     border-bottom: 2px solid #F5F5F5;\r\n    }\r\n\r\n    .input-data input:focus ~ label, .textarea textarea:focus ~ label,\r\n    .input-data input:valid ~ label, .textarea textarea:valid ~ label{\r\n      transform: translateY(-20px);\r\n      font-size: 16px;\r\n      font-weight:bold\r\n\r\n    }\r\n    .textarea textarea{\r\n      resize: none;\r\n      padding-top: 10px;\r\n    }\r\n    .input-data label{\r\n      position: absolute;\r\n      pointer-events: none;\r\n      bottom: 10px;\r\n      font-size: 16px;\r\n      transition: all 0.3s ease;\r\n    }\r\n    .textarea label{\r\n      width: 100%;\r\n      bottom: 40px;\r\n\r\n    }\r\n    .input-data .underline{\r\n      position: absolute;\r\n      bottom: 0;\r\n      height: 2px;\r\n      width: 100%;\r\n    }\r\n    .input-data .underline:before{\r\n      position: absolute;\r\n      content: \"\";\r\n      height: 2px;\r\n      width: 100%;\r\n\r\n        transform: scaleX(0);\r\n      transform-origin: center;\r\n      transition: transform 0.3s ease;\r\n    }\r\n    .input-data input:focus ~ .underline:before,\r\n    .input-data input:valid ~ .underline:before,\r\n    .textarea textarea:focus ~ .underline:before,\r\n    .textarea textarea:valid ~ .underline:before{\r\n      transform: scale(1);\r\n\r\n    }\r\n\r\n\r\n    @media (max-width: 700px) {\r\n            .container\r\n            {\r\n                width:100%;\r\n            }\r\n            .container .text{\r\n        font-size: 30px;\r\n      }\r\n      .container form{\r\n        padding: 10px 0 0 0;\r\n      }\r\n      .container form .form-row{\r\n        display: block;\r\n      }\r\n      form .form-row .input-data{\r\n        margin: 35px 0!important;\r\n      }\r\n\r\n\r\n    }\r\n\r\n        input[type=file]::file-selector-button {\r\n            margin-right: 20px;\r\n            border: none;\r\n            background: #BE1E2D;\r\n            padding: 10px 20px;\r\n            border-radius: 10px;\r\n            color: #fff;\r\n            cursor: pointer;\r\n            transition: background .2s ease-in-out;\r\n        }\r\n\r\n            input[type=file]::file-selector-button:hover {\r\n                background: #a51523;\r\n            }\r\n\r\n    #inputText {\r\n        border: none;\r\n        outline: none;\r\n        border-bottom: 2px solid #ddd;\r\n        background: rgba(#E91E63, .2);\r\n        border-radius: .2em .2em 0 0;\r\n        padding: .4em;\r\n    }\r\n        }\r\n\r\n  \r\n</style>\r\n\r\n";

        /// <summary>
        /// Four-column header row shared by the features and benefits tables. The column order
        /// matches the cells that RenderDetailRow emits: name, Arabic name, description, Arabic
        /// description.
        /// </summary>
        private const string DetailHeader = "<tr class=\"fw-bold\"><td>name</td>\r\n                <td>الاسم</td>\r\n                <td>Description</td>\r\n                <td>الوصف</td></tr>";

        /// <summary>
        /// Holds the path returned by the last successful upload. It is copied into _Service.image
        /// straight away, so the form reads the image from _Service rather than from this field.
        /// </summary>
        private string uploadedImageUrl;

        /// <summary>
        /// Shape of the JSON body returned by the upload endpoint. ReadFromJsonAsync uses web
        /// defaults, which match property names case-insensitively, so camel-cased "path" and
        /// "name" keys still bind.
        /// </summary>
        public class ImageUploadResponse
        {
            public string Path { get; set; }
            public string name { get; set; }
        }


        /// <summary>
        /// Supplied by dependency injection. The relative upload URL in HandleFileSelected1
        /// resolves against this client's base address.
        /// </summary>
        [Inject]
        private HttpClient Http { get; set; }

        /// <summary>
        /// Sequence numbers here must stay the same from one render to the next so the renderer can
        /// diff frames. The form body lives in RenderFormContent, and this method only wraps it in
        /// the container and the EditForm.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.AddMarkupContent(0, PageStyle);
            builder.OpenElement(1, "div");
            builder.AddAttribute(2, "class", "container");
            builder.AddMarkupContent(3, "<div class=\"text\">\r\n        New Service\r\n    </div>\r\n    ");
            builder.OpenComponent<EditForm>(4);
            // EditForm builds its EditContext around _Service. Validation messages and the
            // DataAnnotationsValidator therefore check that object, not the staging items.
            builder.AddAttribute(5, "Model", (object)_Service);
            // EditForm calls HandleVaildSubmit only after validation of _Service passes. The
            // submit button at the end of RenderFormContent triggers this callback.
            builder.AddAttribute(6, "OnValidSubmit", EventCallback.Factory.Create<EditContext>(this, new Func<Task>(HandleVaildSubmit)));
            // The lambda ignores the EditContext it is given and returns the RenderFormContent
            // method group, which converts to a RenderFragment.
            builder.AddAttribute(7, "ChildContent", (RenderFragment<EditContext>)(context => RenderFormContent));
            builder.CloseComponent();
            builder.CloseElement();
        }

        /// <summary>
        /// Draws the whole form body in a fixed order. Each helper call's base number is chosen so
        /// its offset range ends just before the next literal. For example, RenderTextAreaRow at 10
        /// uses 10 through 23, so the following markup takes 24.
        /// </summary>
        private void RenderFormContent(RenderTreeBuilder builder)
        {
            // Without this component inside the form, the data-annotation rules on _Service would
            // not run and every submit would count as valid.
            builder.OpenComponent<DataAnnotationsValidator>(8);
            builder.CloseComponent();
            builder.AddMarkupContent(9, "\r\n        ");
            // Each call passes the current value, a setter and a field expression for the same
            // property. The expression ties the input and its validation message to that property
            // in the EditContext.
            RenderTextAreaRow(builder, 10, _Service.Name, value => _Service.Name = value, () => _Service.Name, "<label for> Name</label>");
            builder.AddMarkupContent(24, "\r\n\r\n        ");
            RenderTextAreaRow(builder, 25, _Service.NameAr, value => _Service.NameAr = value, () => _Service.NameAr, "<label for> الاسم</label>");
            builder.AddMarkupContent(39, "\r\n\r\n        ");
            RenderTextAreaRow(builder, 40, _Service.Description, value => _Service.Description = value, () => _Service.Description, "<label for> Service Description</label>");
            builder.AddMarkupContent(54, "\r\n\r\n        ");
            RenderTextAreaRow(builder, 55, _Service.DescriptionAr, value => _Service.DescriptionAr = value, () => _Service.DescriptionAr, "<label for> وصف الخدمة</label>");
            builder.AddMarkupContent(69, "\r\n\r\n\r\n        ");

            // Image upload row. Nothing is bound here: the file goes to the server first, and only
            // the path that comes back is stored on _Service.
            builder.OpenElement(70, "div");
            builder.AddAttribute(71, "class", "form-row");
            builder.AddAttribute(72, "style", "margin-top:80px");
            builder.OpenElement(73, "div");
            builder.AddAttribute(74, "class", "m-3");
            builder.OpenElement(75, "div");
            builder.AddAttribute(76, "class", " custom-file-upload");
            builder.AddMarkupContent(77, "<label for=\"fileInput1\" class=\"mb-2 fw-bold\">Add image (1920x950) </label>\r\n                    ");
            // Picking a file fires HandleFileSelected1 right away. The upload happens on
            // selection, not on submit.
            builder.OpenComponent<InputFile>(78);
            builder.AddAttribute(79, "id", "fileInput1");
            builder.AddAttribute(80, "OnChange", EventCallback.Factory.Create<InputFileChangeEventArgs>(this, HandleFileSelected1));
            builder.CloseComponent();
            builder.AddMarkupContent(81, "\r\n                    ");
            // Takes sequence numbers 82 and 83, which is why the thumbnail that follows starts at
            // 84.
            RenderValidationMessage(builder, 82, () => _Service.image);
            // A thumbnail is drawn only when an image path is already set. Before any upload, or
            // after an upload whose response had no path, only the picker shows.
            if (!string.IsNullOrEmpty(_Service.image))
            {
                builder.OpenElement(84, "img");
                // The stored value is a path, so a fixed origin is put in front of it to form the
                // image URL.
                builder.AddAttribute(85, "src", "https://localhost:7254/" + _Service.image);
                builder.AddAttribute(86, "alt", "product");
                builder.AddAttribute(87, "style", "width:50px;height:50px;");
                builder.CloseElement();
            }
            // Closes, in order, the upload div, the m-3 div and the form-row div opened above.
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(88, "\r\n     \r\n\r\n      \r\n        <hr>\r\n\r\n   \r\n\r\n        ");

            builder.AddMarkupContent(89, "<label for class=\"fw-bold fs-3 text-danger \">Features</label>\r\n        ");
            // Features table: one editable row per existing feature, then an entry row bound to
            // the staging feature.
            builder.OpenElement(90, "table");
            builder.AddAttribute(91, "class", "table");
            builder.AddMarkupContent(92, DetailHeader);
            // The foreach variable is new for each pass, so each setter lambda writes into its own
            // list item. All rows reuse sequence 93, and the diff matches them by position.
            foreach (var fea in _Service.features)
            {
                // The remove callback captures this row, so only this row is removed.
                RenderDetailRow(builder, 93,
                    fea.name, value => fea.name = value,
                    fea.nameAr, value => fea.nameAr = value,
                    fea.desctiption, value => fea.desctiption = value,
                    fea.desctiptionAr, value => fea.desctiptionAr = value,
                    () => RemoveFeature(fea));
            }
            // Entry row for a new feature. Its inputs pass true, adding top margin, and its
            // descriptions are always editable. Existing rows can instead be read-only.
            builder.OpenElement(146, "tr");
            RenderBoundInput(builder, 147, feature.name, value => feature.name = value, true);
            builder.AddMarkupContent(154, "\r\n                ");
            RenderBoundInput(builder, 155, feature.nameAr, value => feature.nameAr = value, true);
            builder.AddMarkupContent(162, "\r\n                ");
            builder.OpenElement(163, "td");
            RenderBoundTextArea(builder, 164, feature.desctiption, value => feature.desctiption = value);
            builder.CloseElement();
            builder.AddMarkupContent(170, "\r\n                ");
            builder.OpenElement(171, "td");
            RenderBoundTextArea(builder, 172, feature.desctiptionAr, value => feature.desctiptionAr = value);
            builder.CloseElement();
            builder.AddMarkupContent(179, "\r\n                ");
            // AddFeature is inherited. This row only fills the staging feature's fields before
            // that method runs.
            RenderButton(builder, 180, "btn btn-primary bg-primary h-100 m-5", "+", AddFeature);
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(186, "\r\n        <hr>\r\n     \r\n\r\n        ");

            builder.AddMarkupContent(187, "<label for class=\"fw-bold fs-3 text-danger \">Benifits</label>\r\n        ");
            builder.OpenElement(188, "table");
            builder.AddAttribute(189, "class", "table");
            builder.AddMarkupContent(190, DetailHeader);
            // Same layout as the features table. Benefit items expose description and
            // descriptionAr, while feature items expose desctiption and desctiptionAr, so each
            // loop passes its own accessors.
            foreach (var fea in _Service.benifits)
            {
                // RenderDetailRow at 191 uses 191 through 243, so the entry row below starts at
                // 244.
                RenderDetailRow(builder, 191,
                    fea.name, value => fea.name = value,
                    fea.nameAr, value => fea.nameAr = value,
                    fea.description, value => fea.description = value,
                    fea.descriptionAr, value => fea.descriptionAr = value,
                    () => RemoveBenifit(fea));
            }
            // Entry row bound to the staging benifit. AddBenifit runs from its "+" button.
            builder.OpenElement(244, "tr");
            RenderBoundInput(builder, 245, benifit.name, value => benifit.name = value, true);
            builder.AddMarkupContent(252, "\r\n                ");
            RenderBoundInput(builder, 253, benifit.nameAr, value => benifit.nameAr = value, true);
            builder.AddMarkupContent(260, "\r\n                ");
            builder.OpenElement(261, "td");
            RenderBoundTextArea(builder, 262, benifit.description, value => benifit.description = value);
            builder.CloseElement();
            builder.AddMarkupContent(268, "\r\n                ");
            builder.OpenElement(269, "td");
            RenderBoundTextArea(builder, 270, benifit.descriptionAr, value => benifit.descriptionAr = value);
            builder.CloseElement();
            builder.AddMarkupContent(277, "\r\n                ");
            RenderButton(builder, 278, "btn btn-primary bg-primary h-100 m-5", "+", AddBenifit);
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(284, "\r\n        <hr>\r\n\r\n        ");

            // Deliveries have only the two name columns, so their rows are drawn inline with no
            // description cells.
            builder.AddMarkupContent(285, "<label for class=\"fw-bold fs-3 text-danger \">Deliveries</label>\r\n        ");
            builder.OpenElement(286, "table");
            builder.AddAttribute(287, "class", "table");
            // Two-column header written inline, because DetailHeader has four columns.
            builder.AddMarkupContent(288, "<tr class=\"fw-bold\"><td>name</td>\r\n                <td>الاسم</td></tr>");
            // Each row uses 289 through 309: two inputs of seven numbers each and a button of six.
            // That leaves 310 for the entry row.
            foreach (var fea in _Service.deliveries)
            {
                builder.OpenElement(289, "tr");
                RenderBoundInput(builder, 290, fea.name, value => fea.name = value, false);
                builder.AddMarkupContent(296, "\r\n                    ");
                RenderBoundInput(builder, 297, fea.nameAr, value => fea.nameAr = value, false);
                builder.AddMarkupContent(303, "\r\n\r\n\r\n                    ");
                RenderButton(builder, 304, "btn btn-danger bg-danger h-100 m-5", "X", () => RemoveDelivery(fea));
                builder.CloseElement();
            }
            // Entry row for a new delivery, bound to the staging delivery and added through
            // AddDelivery.
            builder.OpenElement(310, "tr");
            RenderBoundInput(builder, 311, delivery.name, value => delivery.name = value, true);
            builder.AddMarkupContent(318, "\r\n                ");
            RenderBoundInput(builder, 319, delivery.nameAr, value => delivery.nameAr = value, true);
            builder.AddMarkupContent(326, "\r\n             \r\n                ");
            RenderButton(builder, 327, "btn btn-primary bg-primary h-100 m-5", "+", AddDelivery);
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(333, "\r\n\r\n\r\n\r\n        ");
            // A submit-type button inside the EditForm, so pressing it runs validation and then
            // OnValidSubmit.
            builder.AddMarkupContent(334, "<div style=\"margin-top:80px\"><button type=\"submit\" class=\"btn btn-success mt-1\">Add</button></div>");
        }

        /// <summary>
        /// Draws one labelled textarea with its validation message and takes sequence through
        /// sequence+13. Callers must leave 14 numbers free after the base they pass.
        /// </summary>
        private void RenderTextAreaRow(RenderTreeBuilder builder, int sequence, string value, Action<string> setValue, Expression<Func<string>> field, string label)
        {
            builder.OpenElement(sequence, "div");
            builder.AddAttribute(sequence + 1, "class", "form-row");
            builder.AddAttribute(sequence + 2, "style", "margin-top:80px");
            builder.OpenElement(sequence + 3, "div");
            builder.AddAttribute(sequence + 4, "class", "input-data textarea");
            builder.OpenComponent<InputTextArea>(sequence + 5);
            // Value, ValueChanged and ValueExpression together form the two-way binding
            // InputTextArea needs. Without ValueExpression it throws, because it cannot find its
            // field in the EditContext.
            builder.AddAttribute(sequence + 6, "Value", value);
            builder.AddAttribute(sequence + 7, "ValueChanged", EventCallback.Factory.Create<string>(this, setValue));
            builder.AddAttribute(sequence + 8, "ValueExpression", field);
            builder.CloseComponent();
            builder.AddMarkupContent(sequence + 9, "\r\n                ");
            // Uses sequence+10 and sequence+11, so the next frame continues at sequence+12.
            RenderValidationMessage(builder, sequence + 10, field);
            builder.AddMarkupContent(sequence + 12, "\r\n                <br>\r\n                <div class=\"underline\"></div>\r\n                ");
            builder.AddMarkupContent(sequence + 13, label);
            builder.CloseElement();
            builder.CloseElement();
        }

        /// <summary>
        /// Static because it only reads its arguments. It takes two sequence numbers, and the field
        /// expression must point to the same property that the matching input is bound to.
        /// </summary>
        private static void RenderValidationMessage(RenderTreeBuilder builder, int sequence, Expression<Func<string>> field)
        {
            builder.OpenComponent<ValidationMessage<string>>(sequence);
            builder.AddAttribute(sequence + 1, "For", field);
            builder.CloseComponent();
        }

        /// <summary>
        /// Draws one existing list item as a table row and uses sequence through sequence+52. The
        /// name cells are always editable, and remove is wired to the "X" button.
        /// </summary>
        private void RenderDetailRow(RenderTreeBuilder builder, int sequence,
            string name, Action<string> setName,
            string nameAr, Action<string> setNameAr,
            string description, Action<string> setDescription,
            string descriptionAr, Action<string> setDescriptionAr,
            Func<Task> remove)
        {
            builder.OpenElement(sequence, "tr");
            RenderBoundInput(builder, sequence + 1, name, setName, false);
            builder.AddMarkupContent(sequence + 7, "\r\n                    ");
            RenderBoundInput(builder, sequence + 8, nameAr, setNameAr, false);
            builder.AddMarkupContent(sequence + 14, "\r\n                    ");
            builder.OpenElement(sequence + 15, "td");
            // Descriptions of existing rows are editable only when id is greater than zero.
            // Otherwise they show as disabled textareas. The two branches use separate number
            // ranges, +16 to +22 and +23 to +29, so switching between them cannot reuse the wrong
            // frames.
            if (id > 0)
            {
                RenderBoundTextArea(builder, sequence + 16, description, setDescription);
            }
            else
            {
                RenderDisabledTextArea(builder, sequence + 23, description);
            }
            builder.CloseElement();
            builder.AddMarkupContent(sequence + 30, "\r\n\r\n                    ");
            builder.OpenElement(sequence + 31, "td");
            if (id > 0)
            {
                RenderBoundTextArea(builder, sequence + 32, descriptionAr, setDescriptionAr);
            }
            else
            {
                RenderDisabledTextArea(builder, sequence + 39, descriptionAr);
            }
            builder.CloseElement();
            builder.AddMarkupContent(sequence + 46, "\r\n                    ");
            // The button uses sequence+47 through sequence+52, the last numbers this row takes.
            RenderButton(builder, sequence + 47, "btn btn-danger bg-danger h-100 m-5", "X", remove);
            builder.CloseElement();
        }

        /// <summary>
        /// Wraps a text input in a cell and uses sequence through sequence+6. When spaced is false,
        /// sequence+2 is simply skipped, which the renderer allows.
        /// </summary>
        private void RenderBoundInput(RenderTreeBuilder builder, int sequence, string value, Action<string> setValue, bool spaced)
        {
            builder.OpenElement(sequence, "td");
            builder.OpenElement(sequence + 1, "input");
            if (spaced)
            {
                builder.AddAttribute(sequence + 2, "style", "margin-top:85px;");
            }
            builder.AddAttribute(sequence + 3, "type", "text");
            builder.AddAttribute(sequence + 4, "id", "inputText");
            // FormatValue turns the string into the attribute value. A null value gives an empty
            // input.
            builder.AddAttribute(sequence + 5, "value", BindConverter.FormatValue(value));
            // CreateBinder runs setValue with the new text on the browser's change event, which
            // fires on blur, not on each keystroke.
            builder.AddAttribute(sequence + 6, "onchange", EventCallback.Factory.CreateBinder(this, setValue, value));
            // Marks value as the attribute this handler changes. The renderer can then keep the
            // DOM and the last rendered value in step without redrawing the input.
            builder.SetUpdatesAttributeName("value");
            builder.CloseElement();
            builder.CloseElement();
        }

        /// <summary>
        /// Same binding as RenderBoundInput, but for a five-row textarea with no cell wrapper. The
        /// caller opens and closes the td around it.
        /// </summary>
        private void RenderBoundTextArea(RenderTreeBuilder builder, int sequence, string value, Action<string> setValue)
        {
            builder.OpenElement(sequence, "textarea");
            builder.AddAttribute(sequence + 1, "rows", "5");
            builder.AddAttribute(sequence + 2, "cols", "50");
            builder.AddAttribute(sequence + 3, "type", "text");
            builder.AddAttribute(sequence + 4, "id", "inputText");
            builder.AddAttribute(sequence + 5, "value", BindConverter.FormatValue(value));
            builder.AddAttribute(sequence + 6, "onchange", EventCallback.Factory.CreateBinder(this, setValue, value));
            builder.SetUpdatesAttributeName("value");
            builder.CloseElement();
        }

        /// <summary>
        /// Read-only display with no change handler. Edits here are neither possible nor stored,
        /// and it uses sequence through sequence+6.
        /// </summary>
        private static void RenderDisabledTextArea(RenderTreeBuilder builder, int sequence, string value)
        {
            builder.OpenElement(sequence, "textarea");
            builder.AddAttribute(sequence + 1, "rows", "5");
            builder.AddAttribute(sequence + 2, "cols", "50");
            builder.AddAttribute(sequence + 3, "type", "text");
            // Adding the attribute with no value renders it as a bare boolean attribute, which
            // disables the control.
            builder.AddAttribute(sequence + 4, "disabled");
            builder.AddAttribute(sequence + 5, "value", value);
            builder.AddAttribute(sequence + 6, "id", "inputText");
            builder.CloseElement();
        }

        /// <summary>
        /// Every add and remove button goes through this helper. The button type is "button", so
        /// clicks inside the EditForm never submit it.
        /// </summary>
        private void RenderButton(RenderTreeBuilder builder, int sequence, string cssClass, string text, Func<Task> onClick)
        {
            builder.OpenElement(sequence, "td");
            builder.OpenElement(sequence + 1, "button");
            builder.AddAttribute(sequence + 2, "type", "button");
            // EventCallback re-renders the component after onClick finishes, so list changes made
            // by the add and remove methods show at once.
            builder.AddAttribute(sequence + 3, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, onClick));
            builder.AddAttribute(sequence + 4, "class", cssClass);
            builder.AddContent(sequence + 5, text);
            builder.CloseElement();
            builder.CloseElement();
        }

        /// <summary>
        /// Uploads the chosen file as soon as it is picked. Only a successful response changes
        /// state: it sets _Service.image and name. A failed status leaves both as they were.
        /// Exceptions from reading or posting are not caught here.
        /// </summary>
        private async Task HandleFileSelected1(InputFileChangeEventArgs e)
        {
            var file = e.File;
            // If no file comes through, nothing is sent and the form is unchanged.
            if (file != null)
            {
                using var content = new MultipartFormDataContent();
                // The stream allows at most 10485760 bytes (10 × 1024 × 1024). Reading a larger
                // file fails instead of uploading part of it.
                var fileContent = new StreamContent(file.OpenReadStream(10485760));
                fileContent.Headers.ContentType = new MediaTypeHeaderValue(file.ContentType);
                // The part is named "imageFile" and carries the browser's file name, so the server
                // receives the original name as well as the content.
                content.Add(fileContent, "imageFile", file.Name);
                // Both the request content and the response are disposed when the method ends, on
                // success or failure.
                using var response = await Http.PostAsync("api/Upload/UploadImage", content);

                if (response.IsSuccessStatusCode)
                {
                    var result = await response.Content.ReadFromJsonAsync<ImageUploadResponse>();
                    // A response body that deserializes to null leaves result null, and the stored
                    // path becomes null.
                    uploadedImageUrl = result?.Path;

                    // Storing the path on _Service makes the thumbnail appear on the next render
                    // and lets the image validation message see it.
                    _Service.image = uploadedImageUrl;
                    // Copies the name returned by the server into the inherited name member,
                    // separate from the service's own Name.
                    name= result?.name;
                }
            }
        }
    }
}
