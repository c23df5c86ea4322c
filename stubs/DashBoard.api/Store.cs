// Part of the stand-in for the site's back end (see Program.cs): its data, kept in memory.
using DashBoard.models;

namespace DashBoard.api
{
    /// <summary>
    /// Everything the back end would keep in its database, loaded at start from seed.json.
    /// </summary>
    public class Store
    {
        public List<Vacancy> Vacancies { get; set; } = new List<Vacancy>();
        public List<ApplicantFormDto> Applicants { get; set; } = new List<ApplicantFormDto>();
        public List<Client> Clients { get; set; } = new List<Client>();
        public List<Service> Services { get; set; } = new List<Service>();
        public List<Project> Projects { get; set; } = new List<Project>();

        public static int NextId(IEnumerable<int> ids) => ids.DefaultIfEmpty(0).Max() + 1;

        /// <summary>
        /// Page num counts from 1.
        /// </summary>
        public static List<T> Page<T>(IEnumerable<T> items, int num, int size) =>
            items.Skip((num - 1) * size).Take(size).ToList();

        /// <summary>
        /// Gives each of the items sent with Id 0 the next free Id among all the items of its kind.
        /// </summary>
        public static void GiveIds<T>(List<T> items, IEnumerable<T> others, Func<T, int> id, Action<T, int> setId)
        {
            foreach (var item in items.Where(i => id(i) == 0))
            {
                setId(item, NextId(others.Concat(items).Select(id)));
            }
        }

        /// <summary>
        /// Adds a new item with the next free Id, or replaces the stored one with the same Id;
        /// false when there is none to replace.
        /// </summary>
        public static bool Save<T>(List<T> list, T item, Func<T, int> id, Action<T, int> setId, bool isNew)
        {
            if (isNew)
            {
                setId(item, NextId(list.Select(id)));
                list.Add(item);
                return true;
            }
            var index = list.FindIndex(i => id(i) == id(item));
            if (index < 0)
            {
                return false;
            }
            list[index] = item;
            return true;
        }
    }
}
