using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace ASTRO.RadioFeatures.Consts
{
    /// <summary>
    /// RadioProfiles fields that were split into a radio-side field and an accessory-side field
    /// (codeplugs from 13.01.00 on). Older codeplugs keep a single field, whose value lives under
    /// the radio-side name. ASTRO.RadioFeatures.CompileLogic.Consts.RadioProfilesSet answers from
    /// the same table.
    /// </summary>
    public static class RadioProfilesSet
    {
        /// <summary>
        /// Radio-side field name to accessory-side field name.
        /// </summary>
        private static readonly Dictionary<string, string> radioToAccessory = new Dictionary<string, string>
        {
            { "NoiseReductionGroupSettingRadio_42584", "NoiseReductionGroupSettingAccessory_42585" },
            { "AudioEqualizationGroupSettingRadio_42604", "AudioEqualizationGroupSettingAccessory_42605" },
            { "GainSensitivityGroupSettingRadio_42608", "GainSensitivityGroupSettingAccessory_42610" },
            { "AudioEqualizationGroupSettingRadio_42613", "AudioEqualizationGroupSettingAccessory_42614" },
            { "AnalogMidFrequencyBandRadio_42648", "AnalogMidFrequencyBandAccessory_42649" },
            { "DigitalMidFrequencyBandRadio_42653", "DigitalMidFrequencyBandAccessory_42654" },
            { "SecurenetMidFrequencyBandRadio_42658", "SecurenetMidFrequencyBandAccessory_42659" },
        };

        private static readonly Dictionary<string, string> accessoryToRadio =
            radioToAccessory.ToDictionary(pair => pair.Value, pair => pair.Key);

        private static readonly ReadOnlyCollection<string> radioFields =
            new ReadOnlyCollection<string>(radioToAccessory.Keys.ToList());

        private static readonly ReadOnlyCollection<string> accessoryFields =
            new ReadOnlyCollection<string>(radioToAccessory.Values.ToList());

        /// <summary>
        /// Names of the radio-side fields that have an accessory-side twin.
        /// </summary>
        public static IEnumerable<string> GetSeparatedRadioFieldsName()
        {
            return radioFields;
        }

        /// <summary>
        /// Names of the accessory-side fields that have a radio-side twin.
        /// </summary>
        public static IEnumerable<string> GetSeparatedAccessoryFieldsName()
        {
            return accessoryFields;
        }

        /// <summary>
        /// Accessory-side twin of a radio-side field; null for a field that was not split.
        /// </summary>
        public static string GetAccessoryFieldByRadioField(string radioFieldName)
        {
            string accessoryFieldName;
            if (radioFieldName != null && radioToAccessory.TryGetValue(radioFieldName, out accessoryFieldName))
            {
                return accessoryFieldName;
            }
            return null;
        }

        /// <summary>
        /// Radio-side twin of an accessory-side field; null for a field that was not split.
        /// </summary>
        public static string GetRadioFieldByAccessoryField(string accessoryFieldName)
        {
            string radioFieldName;
            if (accessoryFieldName != null && accessoryToRadio.TryGetValue(accessoryFieldName, out radioFieldName))
            {
                return radioFieldName;
            }
            return null;
        }
    }
}
