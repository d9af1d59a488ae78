/*
 * Supplies gender choices for a picker. Each choice pairs a GenderCode, taken from the API
 * constants, with a localized display name.
 */
using MibeNor.Classes.Static;
using MibeNor.Resources;
using System.Collections.Generic;

namespace MibeNor.Classes.Common
{
    class GenderClass
    {
        public string GenderCode { get; set; }
        public string GenderName { get; set; }

        public static List<GenderClass> GetGenderList()
        {
            // A new list is built on each call. The first entry has a null code and the
            // select-gender prompt, so choosing it leaves the code null.
            return new List<GenderClass>
            {
                new GenderClass {GenderCode = null, GenderName = AppStrings.SelectGender},
                new GenderClass {GenderCode = Constants.ApiGenderMale, GenderName = AppStrings.Male},
                new GenderClass {GenderCode = Constants.ApiGenderFemale, GenderName = AppStrings.Female},
            };
        }
    }
}
