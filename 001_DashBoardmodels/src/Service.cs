/*
 * Describes a service in English and Arabic, with child lists of features, deliveries and
 * benefits. DataAnnotations Required attributes mark the image and the four text fields for
 * validation.
 */
using System.ComponentModel.DataAnnotations;

namespace DashBoard.models
{
    public class Service
    {
        public int Id { get; set; }
        
        [Required]
        public string image { get; set; }
        public List<ServiceFeature> features { get; set; } = new List<ServiceFeature>();
        public List<ServiceDelivery> deliveries { get; set; } = new List<ServiceDelivery>();
        public List<ServiceBenifits> benifits { get; set; } = new List<ServiceBenifits>();
        /// <summary>
        /// Required rejects empty strings by default, so these string.Empty defaults fail
        /// validation until they are filled in.
        /// </summary>
        [Required]
        public string Name { get; set; } = string.Empty;
        [Required]
        public string Description { get; set; } = string.Empty;
        [Required]
        public string NameAr { get; set; } = string.Empty;

        [Required]
        public string DescriptionAr { get; set; } = string.Empty;

    }
}
