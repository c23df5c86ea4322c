/*
 * Wraps an initially empty Project list with a count that is not tied to the list's length.
 */
using System.Collections.Generic;

namespace DashBoard.models
{
    public class ProjectWithCount
    {
        public ProjectWithCount()
        {
            projects = new List<Project>();
        }
        public List<Project> projects { get; set; }
        public int count { get; set; }
    }
}
