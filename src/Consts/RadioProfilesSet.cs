using System.Collections.Generic;

namespace ASTRO.RadioFeatures.CompileLogic.Consts
{
    /// <summary>
    /// The split radio/accessory RadioProfiles fields, as reached by Consts.RadioProfilesSet from
    /// inside ASTRO.RadioFeatures.CompileLogic. The table is kept in
    /// ASTRO.RadioFeatures.Consts.RadioProfilesSet; every member answers from there.
    /// </summary>
    public static class RadioProfilesSet
    {
        /// <summary>
        /// Names of the radio-side fields that have an accessory-side twin.
        /// </summary>
        public static IEnumerable<string> GetSeparatedRadioFieldsName()
        {
            return ASTRO.RadioFeatures.Consts.RadioProfilesSet.GetSeparatedRadioFieldsName();
        }

        /// <summary>
        /// Names of the accessory-side fields that have a radio-side twin.
        /// </summary>
        public static IEnumerable<string> GetSeparatedAccessoryFieldsName()
        {
            return ASTRO.RadioFeatures.Consts.RadioProfilesSet.GetSeparatedAccessoryFieldsName();
        }

        /// <summary>
        /// Accessory-side twin of a radio-side field; null for a field that was not split.
        /// </summary>
        public static string GetAccessoryFieldByRadioField(string radioFieldName)
        {
            return ASTRO.RadioFeatures.Consts.RadioProfilesSet.GetAccessoryFieldByRadioField(radioFieldName);
        }

        /// <summary>
        /// Radio-side twin of an accessory-side field; null for a field that was not split.
        /// </summary>
        public static string GetRadioFieldByAccessoryField(string accessoryFieldName)
        {
            return ASTRO.RadioFeatures.Consts.RadioProfilesSet.GetRadioFieldByAccessoryField(accessoryFieldName);
        }
    }
}
