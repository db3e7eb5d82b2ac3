/*
 * Packs the listed boolean radio profile fields, substituting an accessory sibling's value when
 * the radio identity's model record reports product model identifier 13. The sibling is found by
 * appending "1" to the field name. If that sibling is missing and the name appears in the
 * RadioProfilesSet separated-field list, it is found instead by appending "1" to the accessory
 * field name that the set maps it to. When there is no model record, the identifier differs, the
 * field is not boolean or no sibling is found, the base boolean packing runs.
 */
using System.Linq;
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using BL.Utility;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace ASTRO.RadioFeatures.CompileLogic.BLValueConverters
{
    /// <summary>
    /// hard code pack for Radio Models No RadioProfile pack
    /// </summary>
    [BLValueConverter("RadioProfiles", "RadProfAudioSettingsCustomExtMicNoiseReductionEnable_A22294", ProductFamily.IMPRES)]
    [BLValueConverter("RadioProfiles", "RadProfAudioSettingsExternalMicPassAlarmFilter_A42386", ProductFamily.IMPRES)]
    [BLValueConverter(
        "RadioProfiles",
        "RadProfAudioSettingsAnalogAGC1_A7440",
        ProductFamily.IMPRES)]
    [BLValueConverter(
        "RadioProfiles",
        "RadProfAudioSettingsAnalogAGC2_A7439",
        ProductFamily.IMPRES)]
    [BLValueConverter(
        "RadioProfiles",
        "RadProfAudioSettingsDigitalAGC1_A7854",
        ProductFamily.IMPRES)]
    [BLValueConverter(
        "RadioProfiles",
        "RadProfAudioSettingsDigitalAGC2_A7853",
        ProductFamily.IMPRES)]
    [BLValueConverter(
        "RadioProfiles",
        "RadProfAudioSettingsSecurenetAGC1_A9099",
        ProductFamily.IMPRES)]
    [BLValueConverter(
        "RadioProfiles",
        "RadProfAudioSettingsSecurenetAGC2_A9098",
        ProductFamily.IMPRES)]
    [BLValueConverter(
        "RadioProfiles",
        "RadioProfileAudioSettingsTxDigitalAnalogBalance_A37715",
        ProductFamily.IMPRES)]
    [BLValueConverter(
        "RadioProfiles",
        "RadioProfileAudioSettingsDigitalAnalogBalanceAccessory_42661",
        ProductFamily.IMPRES)]
    public class RadioProfileApx3000AndNoneApx3000ConverterCPBoolConverter : CPBoolConverter
    {
        public override void Pack(IField dlField)
        {
            IRecord modelRecord = dlField.GetRadioIdentityModelOptionRecord(
                "VirtualRadioModel");
            bool isApx3000 = false;
            // A missing model record leaves isApx3000 false, so packing falls back to the base
            // converter.
            if (modelRecord != null && ((modelRecord.GetField(
                "RadInfoLabtoolProductModelIdentifier_A37178") as IIntegerField).Value == 
                13))
            {
                isApx3000 = true;
            }
            if (isApx3000)
            {
                var currentField = dlField as IBoolField;
                if (currentField != null)
                {
                    // For example, a field named X looks first for a boolean sibling named X1. A
                    // sibling of another type also yields null here.
                    var accField = (currentField.GetSibling(currentField.Name + "1") as IBoolField);
                    if (accField == null && Consts.RadioProfilesSet.GetSeparatedRadioFieldsName().Contains(currentField.Name))
                    {
                        accField = (currentField.GetSibling(Consts.RadioProfilesSet.GetAccessoryFieldByRadioField(currentField.Name) + "1") as IBoolField);
                    }
                    if (accField != null)
                    {
                        // The sibling's value is written straight into this field's codeplug value
                        // and base.Pack is skipped, so this field's own value is not packed.
                        currentField.CPValue = accField.Value;
                        return;
                    }
                }
            }
            base.Pack(dlField);
        }
    }

}
