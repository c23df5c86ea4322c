/*
 * An Id with a name and description, each also held in an Ar field; with no initializers, all four
 * strings start as null.
 */
namespace DashBoard.models
{
    public class ServiceBenifits
    {
        public int Id { get; set; }
        public string name { get; set; }
        public string nameAr { get; set; }
        public string description { get; set; }
        public string descriptionAr { get; set; }
    }
}
