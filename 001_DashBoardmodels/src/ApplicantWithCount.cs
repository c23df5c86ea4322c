/*
 * Pairs a list of applicant DTOs with a count; the constructor makes the list start empty rather
 * than null.
 */
namespace DashBoard.models
{
    public class ApplicantWithCount
    {
       public ApplicantWithCount()
        {
            ApplicantFormDto = new List<ApplicantFormDto>();

        }
        public List<ApplicantFormDto> ApplicantFormDto { get; set; }
        public int count { get; set; }
    }
}
