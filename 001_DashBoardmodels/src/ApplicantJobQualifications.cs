/*
 * Holds one applicant's name, status and vacancy alongside two string lists, the vacancy's
 * requirements and the applicant's, plus the optional strings Sclass and btnActive1 to btnActive4,
 * which default to null.
 */
namespace DashBoard.models
{
    public class ApplicantJobQualifications
    {
        public int Id { get; set; }

        public applicantStatus status { get; set; }
        public string fullName { get; set; } = string.Empty;

        public string vacancyName { get; set; } = string.Empty;

        public List<string> JobRequirement { get; set; } = new List<string>();
        public List<string> ApplicantRequirement { get; set; } = new List<string>();
        public string? Sclass { get; set; } 
        public string? btnActive1 { get; set; } 
        public string? btnActive2 { get; set; } 
        public string? btnActive3 { get; set; } 
        public string? btnActive4 { get; set; } 
    }
}
