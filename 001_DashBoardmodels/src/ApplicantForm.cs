/*
 * Defines the applicant record and the four-value status enum it carries. Each status member has a
 * Description attribute whose text equals the member's own name, so GetDescription returns the
 * same string as ToString for named values.
 */
using System;
using System.Collections.Generic;

namespace DashBoard.models
{
    public class ApplicantForm
    {
        public int Id { get; set; }
        public DateTime? birthDate { get; set; }
        public int graduationYear { get; set; }
        public bool? jobExeperience { get; set; }
        public string fullName { get; set; } = string.Empty;
        public string companyName { get; set; } 

        public int? workPeriod { get; set; }
        public double? expectedSalary { get; set; }
        public string notes { get; set; }
        public string phone { get; set; } = string.Empty;
        public string Email { get; set; } = string.Empty;
        public string Adress { get; set; } = string.Empty;
        public string cv { get; set; } = string.Empty;
        /// <summary>
        /// Defaults to the enum's first member, because that member's underlying value is 0.
        /// </summary>
        public applicantStatus status { get; set; }

        public int vacancyId { get; set; }
        public string? VacancyName { get; set; }
        /// <summary>
        /// Starts as an empty list rather than null, so callers can add qualifications without a
        /// null check.
        /// </summary>
        public List<ApplicantQualifications> applicantQualifications { get; set; } = new List<ApplicantQualifications>();

    }

    public enum applicantStatus
    {
        [System.ComponentModel.Description("جديد")]
        جديد,
        [System.ComponentModel.Description("إنتظار")]
        إنتظار,
        [System.ComponentModel.Description("مقبول")]
        مقبول,
        [System.ComponentModel.Description("مرفوض")]
        مرفوض

    }
}
