/*
 * Packs the listed list-type radio profile fields, and takes the selection from an accessory
 * sibling instead when the model record reports product model identifier 13. The sibling is looked
 * up as the field name plus "1". For names in the separated-field list, it falls back to the
 * RadioProfilesSet accessory name plus "1". Unlike the boolean and integer variants, the sibling's
 * value is not copied as is; it is translated into a codeplug value through the sibling's choice
 * map. Any case without a usable sibling is packed by the base list converter.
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
    [BLValueConverter(
        "RadioProfiles",
        "RadProfAudioSettingsExternalMicGeneralNoiseReductionLevelSelection_A22291",
        ProductFamily.IMPRES)]
    [BLValueConverter(
        "RadioProfiles",
        "RadProfExternalMicWindNoiseReductionLevelSelection_A21511",
        ProductFamily.IMPRES)]
    [BLValueConverter(
        "RadioProfiles",
        "NoiseReductionGroupSettingAccessory_42585",
        ProductFamily.IMPRES)]
    [BLValueConverter(
        "RadioProfiles",
        "GainSensitivityGroupSettingAccessory_42610",
        ProductFamily.IMPRES)]
    [BLValueConverter(
        "RadioProfiles",
        "AudioEqualizationGroupSettingAccessory_42614",
        ProductFamily.IMPRES)]
    [BLValueConverter(
        "RadioProfiles",
        "AudioEqualizationGroupSettingAccessory_42605",
        ProductFamily.IMPRES)]

    [BLValueConverter(
        "RadioProfiles",
        "RadProfAlertTonesAlertToneVolumeOffsetdB_A7427",
        ProductFamily.IMPRES)]
    
    [BLValueConverter(
        "RadioProfiles",
        "GainSensitivityGroupSettingRadio_42608",
        ProductFamily.IMPRES)]
    [BLValueConverter(
        "RadioProfiles",
        "AudioEqualizationGroupSettingRadio_42604",
        ProductFamily.IMPRES)]

    [BLValueConverter(
        "RadioProfiles",
        "RadProfAudioSettingsExternalMicOtherNoiseMode_A21551",
        ProductFamily.IMPRES)]
    [BLValueConverter(
        "RadioProfiles",
        "RadProfAudioSettingsExternalMicWindNoiseReductionMode_A21550",
        ProductFamily.IMPRES)]
    [BLValueConverter(
        "RadioProfiles",
        "RadProfLabtoolExternalMicSourceMode_A21548",
        ProductFamily.IMPRES)]
    [BLValueConverter(
        "RadioProfiles",
        "RadProfAudioSettingsExternalMicDirectivityMode_A21549",
        ProductFamily.IMPRES)]
    [BLValueConverter(
        "RadioProfiles",
        "RadProfCustomSettingsAccessoryMicAutoMode_42674",
        ProductFamily.IMPRES)]
    public class RadioProfileApx3000AndNoneApx3000ConverterCPListConverter : CPListConverter
    {
        public override void Pack(IField dlField)
        {
            IRecord modelRecord = dlField.GetRadioIdentityModelOptionRecord(
                "VirtualRadioModel");
            bool isApx3000 = false;
            if (modelRecord != null && ((modelRecord.GetField(
                "RadInfoLabtoolProductModelIdentifier_A37178") as IIntegerField).Value == 
                13))
            {
                isApx3000 = true;
            }
            if (isApx3000)
            {
                // A field that is not a list field yields null here and is packed by the base
                // converter.
                var currentField = dlField as IListField;
                if (currentField != null)
                {
                    var accField = (currentField.GetSibling(currentField.Name + "1") as IListField);
                    // Consulted only when the direct X1-style sibling is absent or is not a list
                    // field.
                    if (accField == null && Consts.RadioProfilesSet.GetSeparatedRadioFieldsName().Contains(currentField.Name))
                    {
                        accField = (currentField.GetSibling(Consts.RadioProfilesSet.GetAccessoryFieldByRadioField(currentField.Name) + "1") as IListField);
                    }
                    if (accField != null)
                    {
                        // The sibling's Value is a string, so it is looked up in the sibling's own
                        // ValueChoiceMap to get the matching codeplug value. That value is then
                        // written to this field as is.
                        currentField.CPValue = accField.ValueChoiceMap.FindCPValueByStringValue(accField.Value);
                        return;
                    }
                }
            }
            // Used when the flag is false or no sibling list field was found.
            base.Pack(dlField);
        }
    }

}
