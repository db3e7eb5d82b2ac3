/*
 * Packs the listed integer radio profile fields. For a radio whose model record carries product
 * model identifier 13, it writes an accessory sibling's integer value in place of the field's own.
 * The field's own value is packed through the base integer converter whenever the model record is
 * absent, the identifier differs, the field is not an integer field or no matching sibling exists.
 * Sibling lookup tries the field name plus "1" first, and only then the accessory name mapped by
 * RadioProfilesSet, also plus "1". The flow matches the boolean, list and reference converters
 * beside it, differing in field type and in how the value is copied.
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
        "RadProfAudioSettingsAnalog_A7438",
        ProductFamily.IMPRES)]
    [BLValueConverter(
        "RadioProfiles",
        "RadProfLabtoolAnalogBassControl_A19506",
        ProductFamily.IMPRES)]
    [BLValueConverter(
        "RadioProfiles",
        "AnalogMidFrequencyBandRadio_42648",
        ProductFamily.IMPRES)]
    [BLValueConverter(
        "RadioProfiles",
        "RadProfAudioSettingsDigital_A7850",
        ProductFamily.IMPRES)]
    [BLValueConverter(
        "RadioProfiles",
        "RadProfLabtoolDigitalBassControl_A19507",
        ProductFamily.IMPRES)]
    [BLValueConverter(
        "RadioProfiles",
        "DigitalMidFrequencyBandRadio_42653",
        ProductFamily.IMPRES)]
    [BLValueConverter(
        "RadioProfiles",
        "RadProfAudioSettingsSecurenet_A9097",
        ProductFamily.IMPRES)]
    [BLValueConverter(
        "RadioProfiles",
        "RadProfLabtoolSecurenetBassControl_A19508",
        ProductFamily.IMPRES)]
    [BLValueConverter(
        "RadioProfiles",
        "SecurenetMidFrequencyBandRadio_42658",
        ProductFamily.IMPRES)]
    [BLValueConverter(
        "RadioProfiles",
        "LowFrequencyBandAccessory_42639",
        ProductFamily.IMPRES)]
    [BLValueConverter(
        "RadioProfiles",
        "MidFrequencyBandAccessory_42641",
        ProductFamily.IMPRES)]
    [BLValueConverter(
        "RadioProfiles",
        "HighFrequencyBandAccessory_42643",
        ProductFamily.IMPRES)]
    [BLValueConverter(
        "RadioProfiles",
        "RadProfAudioSettingsMaximumAudioVolume_A19577",
        ProductFamily.IMPRES)]
    [BLValueConverter(
        "RadioProfiles",
        "RadProfAlertTonesMinimumAudioVolume_A8517",
        ProductFamily.IMPRES)]
    [BLValueConverter(
        "RadioProfiles",
        "RadProfAlertTonesMinimumAlertToneVolume_A8521",
        ProductFamily.IMPRES)]
    [BLValueConverter(
        "RadioProfiles",
        "RadProfAudioSettingsMaximumAlertToneVolume_A21368",
        ProductFamily.IMPRES)]
    [BLValueConverter(
        "RadioProfiles",
        "AnalogLowFrequencyBandAccessory_42647",
        ProductFamily.IMPRES)]
    [BLValueConverter(
        "RadioProfiles",
        "AnalogMidFrequencyBandAccessory_42649",
        ProductFamily.IMPRES)]
    [BLValueConverter(
        "RadioProfiles",
        "AnalogHighFrequencyBandAccessory_42650",
        ProductFamily.IMPRES)]
    [BLValueConverter(
        "RadioProfiles",
        "DigitalLowFrequencyBandAccessory_42652",
        ProductFamily.IMPRES)]
    [BLValueConverter(
        "RadioProfiles",
        "DigitalMidFrequencyBandAccessory_42654",
        ProductFamily.IMPRES)]
    [BLValueConverter(
        "RadioProfiles",
        "DigitalHighFrequencyBandAccessory_42655",
        ProductFamily.IMPRES)]
    [BLValueConverter(
        "RadioProfiles",
        "SecurenetLowFrequencyBandAccessory_42657",
        ProductFamily.IMPRES)]
    [BLValueConverter(
        "RadioProfiles",
        "SecurenetMidFrequencyBandAccessory_42659",
        ProductFamily.IMPRES)]
    [BLValueConverter(
        "RadioProfiles",
        "SecurenetHighFrequencyBandAccessory_42660",
        ProductFamily.IMPRES)]

    [BLValueConverter(
        "RadioProfiles",
        "RadProfAudioSettingsBluetoothMicGainLevel_41989",
        ProductFamily.IMPRES)]
    [BLValueConverter(
        "RadioProfiles",
        "RadProfAudioSettingsOutput_A8679",
        ProductFamily.IMPRES)]
    [BLValueConverter(
        "RadioProfiles",
        "RadProfAudioSettingsTotal_A9394",
        ProductFamily.IMPRES)]

    [BLValueConverter(
        "RadioProfiles",
        "RadProfAudioSettingsAnalogFixedGain1_A7442",
        ProductFamily.IMPRES)]
    [BLValueConverter(
        "RadioProfiles",
        "RadProfAudioSettingsAnalogFixedGain2_A7441",
        ProductFamily.IMPRES)]
    [BLValueConverter(
        "RadioProfiles",
        "RadProfAudioSettingsDigitalFixedGain1_A7856",
        ProductFamily.IMPRES)]
    [BLValueConverter(
        "RadioProfiles",
        "RadProfAudioSettingsDigitalFixedGain2_A7855",
        ProductFamily.IMPRES)]
    [BLValueConverter(
        "RadioProfiles",
        "RadProfAudioSettingsSecurenetFixedGain1_A9100",
        ProductFamily.IMPRES)]
    [BLValueConverter(
        "RadioProfiles",
        "RadProfAudioSettingsSecurenetFixedGain2_A9101",
        ProductFamily.IMPRES)]
    [BLValueConverter(
        "RadioProfiles",
        "AGCGainControlOutputAccessory_42644",
        ProductFamily.IMPRES)]
    [BLValueConverter(
        "RadioProfiles",
        "AGCGainControlTotalAccessory_42645",
        ProductFamily.IMPRES)]
    public class RadioProfileApx3000AndNoneApx3000ConverterCPIntegerConverter : CPIntegerConverter
    {
        // Every path ends either in a direct copy from the sibling or in base.Pack, never both.
        public override void Pack(IField dlField)
        {
            // Fetches the radio identity model option record for the virtual radio model. It may
            // be null, which the next check handles before any field is read from it.
            IRecord modelRecord = dlField.GetRadioIdentityModelOptionRecord(
                "VirtualRadioModel");
            bool isApx3000 = false;
            // The identifier field is read as an integer field and compared with 13. Only that
            // exact value sets the flag.
            if (modelRecord != null && ((modelRecord.GetField(
                "RadInfoLabtoolProductModelIdentifier_A37178") as IIntegerField).Value == 
                13))
            {
                isApx3000 = true;
            }
            if (isApx3000)
            {
                // A field that is not an integer field casts to null here and drops through to
                // base.Pack.
                var currentField = dlField as IIntegerField;
                if (currentField != null)
                {
                    var accField = (currentField.GetSibling(currentField.Name + "1") as IIntegerField);
                    // The fallback is tried only when the direct sibling is missing and the field
                    // name is one of the separated radio field names. For example, a name Y in
                    // that list that maps to accessory name Z leads to a lookup of Z1.
                    if (accField == null && Consts.RadioProfilesSet.GetSeparatedRadioFieldsName().Contains(currentField.Name))
                    {
                        accField = (currentField.GetSibling(Consts.RadioProfilesSet.GetAccessoryFieldByRadioField(currentField.Name) + "1") as IIntegerField);
                    }
                    if (accField != null)
                    {
                        // Copies the sibling's integer Value into this field's CPValue with no
                        // conversion, then returns so the base converter does not pack the field's
                        // own value.
                        currentField.CPValue = accField.Value;
                        return;
                    }
                }
            }
            // Reached for every case the sibling substitution did not handle.
            base.Pack(dlField);
        }
    }

}
