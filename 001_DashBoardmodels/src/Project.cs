using System.ComponentModel.DataAnnotations;

namespace DashBoard.models
{
    /// <summary>
    /// The Ar fields hold the Arabic text; Image, Image2 and Image3 hold the uploaded paths.
    /// </summary>
    public class Project
    {
        public int Id { get; set; }
        [Required]
        public string Name { get; set; } = string.Empty;
        [Required]
        public string NameAr { get; set; } = string.Empty;
        [Required]
        public string Description { get; set; } = string.Empty;
        [Required]
        public string DescriptionAr { get; set; } = string.Empty;
        [Required]
        public string Image { get; set; }
        [Required]
        public string Image2 { get; set; }
        [Required]
        public string Image3 { get; set; }
    }
}
