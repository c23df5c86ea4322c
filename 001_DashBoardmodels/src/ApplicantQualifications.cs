/*
 * Provides an enum-to-text helper and the applicant qualification record, which points at a job
 * requirement through jobRequirementId.
 */
using System;
using System.Linq;

namespace DashBoard.models
{
    public static class EnumExtensionMethods
    {
        /// <summary>
        /// Finds the enum value's named member by reflection and returns the text of its first
        /// non-inherited Description attribute, falling back to ToString when there is none. For
        /// (applicantStatus)7, ToString gives "7", GetMember finds nothing, and "7" is returned.
        /// </summary>
        public static string GetDescription(this Enum GenericEnum)
        {
            if (GenericEnum == null)
            {
                return "";
            }
            Type genericEnumType = GenericEnum.GetType();
            System.Reflection.MemberInfo[] memberInfo = genericEnumType.GetMember(GenericEnum.ToString());

            if ((memberInfo != null && memberInfo.Length > 0))
            {
                var _Attribs = memberInfo[0].GetCustomAttributes(typeof(System.ComponentModel.DescriptionAttribute), false);

                if ((_Attribs != null && _Attribs.Count() > 0))
                {
                    return ((System.ComponentModel.DescriptionAttribute)_Attribs.ElementAt(0)).Description;
                }
            }
            return GenericEnum.ToString();
        }


    }



    public class ApplicantQualifications
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public int jobRequirementId { get; set; }
    }
}
