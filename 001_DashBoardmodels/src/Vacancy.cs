/*
 * A named, dated vacancy with an integer Status and its job requirements, whose VacancyId refers
 * back to this Id.
 */
using System;
using System.Collections.Generic;

namespace DashBoard.models
{
    public class Vacancy
    {
        public int Id { get; set; }
        public string Name { get; set; } = string.Empty;
        public DateTime? Date { get; set; }
        public int Status { get; set; }
        public List<JobRequirements> JobRequirements { get; set; } = new List<JobRequirements>();

    }
}
