/*
 * Contract for applicant operations: listing by num and size (plus an optional val) into an
 * ApplicantWithCount, job-qualification lookup, fetching, deleting and status updates by id.
 */
using DashBoard.models;

namespace DashBoard.web.Services.ApplicantServices
{
    public interface IApplicantService
    {
        Task<ApplicantWithCount> GetAllApplicantsWithCount(int num, int size, int val = 0);
        Task<ApplicantJobQualifications> GetApplicantJobRequirements(int id);       
        Task DeleteApplicant(int id);
        Task<ApplicantForm> GetApplicantById(int id);
        Task<bool> UpdateStatus(int id, int sts);
    }
}
