/*
 * Mirrors ApplicantForm field for field, except that companyName and notes are marked nullable; it
 * uses the same applicantStatus enum and ApplicantQualifications list type.
 */
using System;
using System.Collections.Generic;

namespace DashBoard.models
{
    public class ApplicantFormDto
    {
        public int Id { get; set; }
        public DateTime? birthDate { get; set; }
        public int graduationYear { get; set; }
        public bool? jobExeperience { get; set; }
        public string fullName { get; set; } = string.Empty;
        public string? companyName { get; set; }

        public int? workPeriod { get; set; }
        public double? expectedSalary { get; set; }
        public string? notes { get; set; }
        public string phone { get; set; } = string.Empty;
        public string Email { get; set; } = string.Empty;
        public string Adress { get; set; } = string.Empty;
        public string cv { get; set; } = string.Empty;
        public applicantStatus status { get; set; }

        /// <summary>
        /// vacancyId is a plain int while VacancyName is nullable, so the name can be absent even
        /// when the id is set.
        /// </summary>
        public int vacancyId { get; set; }
        public string? VacancyName { get; set; }
        public List<ApplicantQualifications> applicantQualifications { get; set; } = new List<ApplicantQualifications>();

    }
}
