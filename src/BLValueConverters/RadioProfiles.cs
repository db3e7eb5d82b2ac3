/*
 * Converts field values between the business-layer document and the codeplug for radio profile
 * audio fields, conventional channel options, switch tables, the ID display and conventional
 * personality types. Each class is bound to one or more record-set and field names by its
 * BLValueConverter attributes. Pack writes a field's CPValue from document state, and UnPack sets
 * a field's Value from its CPValue. Many conversions do not use the field's own value; they read
 * sibling fields or the first record of a top-level record set such as RadioWide,
 * RadioErgonomicsWide, Display or Zones. Because those lookups index [0], each such record set
 * needs at least one record when the converter runs.
 */
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using ASTRO.RadioFeatures.Consts;
using Pritatro.CommonCPS.Server.EntityModel;
using System;
using System.Linq;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using System.Globalization;

namespace ASTRO.RadioFeatures.CompileLogic.BLValueConverters
{
    // One converter serves all of these fields. UnPack finds its source by removing the last
    // character of the registered name, so every name here ends in a digit that is stripped to
    // give the source sibling's name.
    [BLValueConverter("RadioProfiles", "NoiseReductionGroupSettingAccessory_425851", ProductFamily.DEFAULT_PRODUCT_FAMILY, "")]
    [BLValueConverter("RadioProfiles", "RadProfAudioSettingsCustomExtMicNoiseReductionEnable_A222941", ProductFamily.DEFAULT_PRODUCT_FAMILY, "")]
    [BLValueConverter("RadioProfiles", "RadProfAudioSettingsExternalMicGeneralNoiseReductionLevelSelection_A222911", ProductFamily.DEFAULT_PRODUCT_FAMILY, "")]
    [BLValueConverter("RadioProfiles", "RadProfExternalMicWindNoiseReductionLevelSelection_A215111", ProductFamily.DEFAULT_PRODUCT_FAMILY, "")]
    [BLValueConverter("RadioProfiles", "RadProfAudioSettingsExternalMicPassAlarmFilter_A423861", ProductFamily.DEFAULT_PRODUCT_FAMILY, "")]
    [BLValueConverter("RadioProfiles", "RadProfLabtoolCustomAudioExtMicNoiseReductionProfileCompositeItemID_A223141", ProductFamily.DEFAULT_PRODUCT_FAMILY, "")]
    [BLValueConverter("RadioProfiles", "RadProfAudioSettingsExternalMicOtherNoiseMode_A215511", ProductFamily.DEFAULT_PRODUCT_FAMILY, "")]
    [BLValueConverter("RadioProfiles", "RadProfAudioSettingsExternalMicWindNoiseReductionMode_A215501", ProductFamily.DEFAULT_PRODUCT_FAMILY, "")]
    [BLValueConverter("RadioProfiles", "RadProfLabtoolExternalMicSourceMode_A215481", ProductFamily.DEFAULT_PRODUCT_FAMILY, "")]
    [BLValueConverter("RadioProfiles", "RadProfAudioSettingsExternalMicDirectivityMode_A215491", ProductFamily.DEFAULT_PRODUCT_FAMILY, "")]
    [BLValueConverter("RadioProfiles", "RadProfCustomSettingsAccessoryMicAutoMode_426741", ProductFamily.DEFAULT_PRODUCT_FAMILY, "")]
    [BLValueConverter("RadioProfiles", "GainSensitivityGroupSettingAccessory_426101", ProductFamily.DEFAULT_PRODUCT_FAMILY, "")]
    [BLValueConverter("RadioProfiles", "RadProfAudioSettingsAnalogAGC2_A74391", ProductFamily.DEFAULT_PRODUCT_FAMILY, "")]
    [BLValueConverter("RadioProfiles", "RadProfAudioSettingsDigitalAGC2_A78531", ProductFamily.DEFAULT_PRODUCT_FAMILY, "")]
    [BLValueConverter("RadioProfiles", "RadProfAudioSettingsSecurenetAGC2_A90981", ProductFamily.DEFAULT_PRODUCT_FAMILY, "")]
    [BLValueConverter("RadioProfiles", "AGCGainControlOutputAccessory_426441", ProductFamily.DEFAULT_PRODUCT_FAMILY, "")]
    [BLValueConverter("RadioProfiles", "AGCGainControlTotalAccessory_426451", ProductFamily.DEFAULT_PRODUCT_FAMILY, "")]
    [BLValueConverter("RadioProfiles", "RadProfAudioSettingsAnalogFixedGain2_A74411", ProductFamily.DEFAULT_PRODUCT_FAMILY, "")]
    [BLValueConverter("RadioProfiles", "RadProfAudioSettingsDigitalFixedGain2_A78551", ProductFamily.DEFAULT_PRODUCT_FAMILY, "")]
    [BLValueConverter("RadioProfiles", "RadProfAudioSettingsSecurenetFixedGain2_A91011", ProductFamily.DEFAULT_PRODUCT_FAMILY, "")]
    [BLValueConverter("RadioProfiles", "RadioProfileAudioSettingsDigitalAnalogBalanceAccessory_426611", ProductFamily.DEFAULT_PRODUCT_FAMILY, "")]
    [BLValueConverter("RadioProfiles", "RadProfAudioSettingsBluetoothMicGainLevel_419891", ProductFamily.DEFAULT_PRODUCT_FAMILY, "")]
    [BLValueConverter("RadioProfiles", "AudioEqualizationGroupSettingAccessory_426141", ProductFamily.DEFAULT_PRODUCT_FAMILY, "")]
    [BLValueConverter("RadioProfiles", "LowFrequencyBandAccessory_426391", ProductFamily.DEFAULT_PRODUCT_FAMILY, "")]
    [BLValueConverter("RadioProfiles", "MidFrequencyBandAccessory_426411", ProductFamily.DEFAULT_PRODUCT_FAMILY, "")]
    [BLValueConverter("RadioProfiles", "HighFrequencyBandAccessory_426431", ProductFamily.DEFAULT_PRODUCT_FAMILY, "")]
    [BLValueConverter("RadioProfiles", "RadProfAudioSettingsMaximumAudioVolume_A195771", ProductFamily.DEFAULT_PRODUCT_FAMILY, "")]
    [BLValueConverter("RadioProfiles", "RadProfAlertTonesMinimumAudioVolume_A85171", ProductFamily.DEFAULT_PRODUCT_FAMILY, "")]
    [BLValueConverter("RadioProfiles", "RadProfAlertTonesAlertToneVolumeOffsetdB_A74271", ProductFamily.DEFAULT_PRODUCT_FAMILY, "")]
    [BLValueConverter("RadioProfiles", "RadProfAlertTonesMinimumAlertToneVolume_A85211", ProductFamily.DEFAULT_PRODUCT_FAMILY, "")]
    [BLValueConverter("RadioProfiles", "RadProfAudioSettingsMaximumAlertToneVolume_A213681", ProductFamily.DEFAULT_PRODUCT_FAMILY, "")]
    [BLValueConverter("RadioProfiles", "AudioEqualizationGroupSettingAccessory_426051", ProductFamily.DEFAULT_PRODUCT_FAMILY, "")]
    [BLValueConverter("RadioProfiles", "AnalogLowFrequencyBandAccessory_426471", ProductFamily.DEFAULT_PRODUCT_FAMILY, "")]
    [BLValueConverter("RadioProfiles", "AnalogMidFrequencyBandAccessory_426491", ProductFamily.DEFAULT_PRODUCT_FAMILY, "")]
    [BLValueConverter("RadioProfiles", "AnalogHighFrequencyBandAccessory_426501", ProductFamily.DEFAULT_PRODUCT_FAMILY, "")]
    [BLValueConverter("RadioProfiles", "DigitalLowFrequencyBandAccessory_426521", ProductFamily.DEFAULT_PRODUCT_FAMILY, "")]
    [BLValueConverter("RadioProfiles", "DigitalMidFrequencyBandAccessory_426541", ProductFamily.DEFAULT_PRODUCT_FAMILY, "")]
    [BLValueConverter("RadioProfiles", "DigitalHighFrequencyBandAccessory_426551", ProductFamily.DEFAULT_PRODUCT_FAMILY, "")]
    [BLValueConverter("RadioProfiles", "SecurenetLowFrequencyBandAccessory_426571", ProductFamily.DEFAULT_PRODUCT_FAMILY, "")]
    [BLValueConverter("RadioProfiles", "SecurenetMidFrequencyBandAccessory_426591", ProductFamily.DEFAULT_PRODUCT_FAMILY, "")]
    [BLValueConverter("RadioProfiles", "SecurenetHighFrequencyBandAccessory_426601", ProductFamily.DEFAULT_PRODUCT_FAMILY, "")]
    public class RadioProfileUnpackApx3000Converter : UnpackOnlyConverter
    {
        // The value is copied from a sibling field rather than taken from this field's own
        // CPValue. For codeplugs older than 13.01.00, accessory fields in the separated list are
        // redirected to their radio-wide counterparts through RadioProfilesSet.
        public override void UnPack(IField dlField)
        {
            IBLDocument bLDocument = dlField.Parent.Document;

            // Removes exactly one trailing character, e.g. "RadProfAudioSettingsAnalogAGC2_A74391"
            // becomes "RadProfAudioSettingsAnalogAGC2_A7439". A one-character name gives an empty
            // string, and an empty name makes Substring throw because the length would be -1.
            string siblingName = dlField.Name.Substring(0, dlField.Name.Length - "1".Length);
            IField srcField = null;

            // The as-cast gives null when the sibling is missing or is not an IField, and the null
            // check further down then skips the copy.
            srcField = dlField.GetSibling(siblingName) as IField;
            // Substring(1) drops the first character of CodeplugVersion before parsing. A result
            // below zero means the codeplug is older than 13.01.00, and only then is the accessory
            // redirect considered.
            if (new BLVersion(bLDocument.CodeplugVersion.Substring(1)).CompareTo(new BLVersion("13.01.00")) < 0 &&
                 RadioProfilesSet.GetSeparatedAccessoryFieldsName().Contains(siblingName))
            {
                // The redirect replaces the direct sibling completely, so if the mapped radio
                // field is not found nothing is copied, even when the direct sibling exists.
                srcField = dlField.GetSibling(RadioProfilesSet.GetRadioFieldByAccessoryField(siblingName)) as IField;
            }
            // When no source was found, the field keeps whatever value it already had.
            if (srcField != null)
            {
                dlField.SetFieldValue(srcField.GetFieldValue());
            }
        }
    }

    [BLValueConverter("ConventionalFreqOptions", "CnvPerConventionalChannelOptionsUserSelectablePLMPLEnhance_43029", ProductFamily.DEFAULT_PRODUCT_FAMILY, "")]
    public class UserSelectablePLConverter : CPListConverter
    {
        /// <summary>
        /// Clears the checkCPValueForUnpack flag inherited from the base converter; this UnPack
        /// tests for a null CPValue itself further down.
        /// </summary>
        public UserSelectablePLConverter():base()
        {
            checkCPValueForUnpack = false;
        }
        /// <summary>
        /// Before the normal list conversion runs, the CP value may be rewritten to "All". This
        /// happens when the sibling bool A9606 is true and this list is null or set to the disabled
        /// choice, so the channel does not come back as enabled with the enhancement disabled.
        /// </summary>
        public override void UnPack(IField dlField)
        {
            IListField dlListField = dlField as IListField;

            // Note: in DL, CnvPerConventionalChannelOptionsUserSelectablePLMPL_A9606 will set back to false if it is set as true but
            //  CnvPerConventionalChannelOptionsUserSelectablePLMPLEnhance_43029 is not set as "All"
            // (this should be a DL issue but we"ll mitigate this asymmetry (if restored to true, we will set CnvPerConventionalChannelOptionsUserSelectablePLMPLEnhance_43029 back to "All")

            IBoolField userSelectableBoolValue = (dlField.Parent as IRecord).GetField("CnvPerConventionalChannelOptionsUserSelectablePLMPL_A9606") as IBoolField;

            // When the bool sibling is missing or is not an IBoolField, base.UnPack is never
            // reached and this field's Value is left unchanged.
            if (userSelectableBoolValue != null)
            {
                if (userSelectableBoolValue.CPValue != null)
                {
                    // A false or null bool leaves the CP value as read, and the base conversion
                    // follows unchanged.
                    if ((bool)userSelectableBoolValue.CPValue)
                    {
                        bool setToAll = true;
                        if (dlListField.CPValue != null)
                        {
                            // The CP value is parsed as a 16-bit integer, so a value outside the
                            // Int16 range throws here.
                            Int16 newFlagValue = Convert.ToInt16(dlListField.CPValue, CultureInfo.InvariantCulture);
                            int? disableValue = CnvPerConventionalChannelOptionsUserSelectablePLMPLEnhance_43029_Lov.ID_DISABLED.Value;
                            // Comparing the Int16 with an int? lifts the comparison, so if the
                            // Lov's disabled value were null this test would be true and the
                            // stored value kept. Any value other than disabled counts as an
                            // explicit user choice.
                            if (newFlagValue != disableValue)
                            {
                                setToAll = false;
                            }
                        }

                        // set it to All if it is not set as others
                        if (setToAll)
                        {
                            // The "All" key is mapped through this field's ValueChoiceMap to its
                            // CP value, so the base conversion that follows turns it back into the
                            // "All" choice like any other stored value.
                            dlListField.CPValue = dlListField.ValueChoiceMap.FindCPValueByStringValue(CnvPerConventionalChannelOptionsUserSelectablePLMPLEnhance_43029_Lov.ID_ALL.Key);
                        }

                    }

                }
                // Runs after the possible rewrite so the base conversion sees the replaced CP
                // value.
                base.UnPack(dlField);
            }

        }
    }

    /// <summary>
    /// All conversion behaviour comes from CPUUIDConverter; this class only adds the registration,
    /// which, unlike the others in this file, passes a version string as the last attribute
    /// argument.
    /// </summary>
    [BLValueConverter("ExtendedFields", "RadInfoLabtoolUUID_42562", ProductFamily.DEFAULT_PRODUCT_FAMILY, "13.01.00")]
    public class UUIDConverter : CPUUIDConverter
    {

    }

    [BLValueConverter("RadioWide", "RadWideLabtoolDynamicZoneCable_A41258", ProductFamily.DEFAULT_PRODUCT_FAMILY, "")]
    public class ConDynamicZoneEnableValue : CPBoolConverter
    {
        /// <summary>
        /// Packs a single radio-wide flag: true when at least one Zones record has its dynamic zone
        /// enable set. It is false when no zone has it or the Zones set is empty. Each Zones record
        /// is expected to carry that field as an IBoolField.
        /// </summary>
        public override void Pack(IField dlField)
        {
            IBoolField bf = ConvertTo<IBoolField>(dlField);

            bool val = false;
            foreach (IRecord r in bf.GetRecSetOfTopLevel("Zones"))
            {
                if ((r.GetField("ZnChanCfgZoneDynamicZoneEnable_A41257") as IBoolField).Value)
                {
                    val = true;
                    // The first enabled zone decides the result, so the remaining zones are not
                    // read.
                    break;
                }
            }

            bf.CPValue = val;
        }
    }

    [BLValueConverter("ASTROConvPersonality", "CnvPerGeneralTalkgroupTextList_A19822", ProductFamily.DEFAULT_PRODUCT_FAMILY, "")]
    public class ASTROTalkgroupTextRefConverter : PackOnlyConverter
    {
        /// <summary>
        /// Points the talkgroup text list reference at the first TalkgroupTable record reached from
        /// the record that the sibling talkgroup list reference selects. That sibling must have a
        /// selected record, and its TalkgroupTable set must be non-empty.
        /// </summary>
        public override void Pack(IField dlField)
        {
            IRefField refField = ConvertTo<IRefField>(dlField);

            IRefField talkgroupListField = refField.GetSibling("CnvPerASTROTalkgroupOptionsTalkgroupList_A9283") as IRefField;

            ReferenceValue referValue = new ReferenceValue();
            // Only ReferRecord is set; the other members of the new ReferenceValue keep their
            // defaults.
            referValue.ReferRecord = talkgroupListField.SelRecord.GetRecSetFromSelf("TalkgroupTable")[0];

            refField.CPValue = referValue;
        }
    }

    [BLValueConverter("MobileConventionalSwitchTable", "SwitchConventionalSwitchTablePosition1Feature_A19655", ProductFamily.DEFAULT_PRODUCT_FAMILY, "")]
    [BLValueConverter("MobileTrunkingSwitchTable", "SwitchTrunkingSwitchTablePosition1Feature_A21004", ProductFamily.DEFAULT_PRODUCT_FAMILY, "")]
    public class CnvAndTrkSwitchTablePositionAConverter : AbstractBLValueConverter
    {
        /// <summary>
        /// The CP value depends on which switch table record is packed. Record 0 mirrors the
        /// radio-wide position 1 switch, record 2 is derived from the advanced logical switch 2
        /// setting, and every other record packs its own list value.
        /// </summary>
        public override void Pack(IField dlField)
        {
            IListField listField = ConvertTo<IListField>(dlField);

            if ((listField.Parent as IRecord).RecNum == 0)
            {
                IListField switchesPosition1 = (listField.GetRecSetOfTopLevel("RadioWide")[0]).GetField("SwitchConventionalSwitchesPosition1_A12643") as IListField;
                // The lookup uses the RadioWide field's own choice map, and the resulting CP value
                // is stored as-is in this field, so the two lists are expected to share CP
                // encodings for the same choice.
                int cpValueForSave = switchesPosition1.ValueChoiceMap.FindCPValueByStringValue(switchesPosition1.Value);
                listField.CPValue = cpValueForSave;
            }
            else if ((listField.Parent as IRecord).RecNum == 2)
            {
                // Position A becomes transmit low power only when logical switch 2 is "low power
                // open"; any other setting packs record 2 as blank.
                if (((listField.GetRecSetOfTopLevel("RadioErgonomicsWide")[0]).GetField("RadErgoWideAdvancedLogicalSwitch2_A7756") as IListField).Value == RadErgoWideAdvancedLogicalSwitch2_A7756_Lov.ID_LOWPOWEROPEN.Key)
                {
                    // consts of string converts to flag
                    listField.CPValue = SwitchConventionalSwitchTablePosition1Feature_A19655_Lov.ID_TXLOWPOWER.Value.Value;
                }
                else
                {
                    listField.CPValue = SwitchConventionalSwitchTablePosition1Feature_A19655_Lov.ID_BLANK.Value.Value;
                }
            }
            else
            {
                // Records other than 0 and 2 round-trip through the field's own choice map.
                listField.CPValue = listField.ValueChoiceMap.FindCPValueByStringValue(listField.Value);
            }
        }
        /// <summary>
        /// Unpacking is the same for every record and does not reverse the record 0 and record 2
        /// derivations; each stored flag is simply mapped back to the choice id with the same
        /// value.
        /// </summary>
        public override void UnPack(IField dlField)
        {
            IListField listField = ConvertTo<IListField>(dlField);

            // cpValue flag value to string(id)
            listField.Value = listField.ValueChoiceMap.FindStringValueByCPValue(Convert.ToInt32(listField.CPValue, CultureInfo.InvariantCulture));
        }

    }

    [BLValueConverter("MobileConventionalSwitchTable", "SwitchConventionalSwitchTablePosition2Feature_A19656", ProductFamily.DEFAULT_PRODUCT_FAMILY, "")]
    [BLValueConverter("MobileTrunkingSwitchTable", "SwitchTrunkingSwitchTablePosition2Feature_A21005", ProductFamily.DEFAULT_PRODUCT_FAMILY, "")]
    public class CnvAndTrkSwitchTablePositionBConverter : AbstractBLValueConverter
    {

        /// <summary>
        /// Same scheme as position A, except that record 0 packs its own value and record 2 depends
        /// on "low power closed" instead of "low power open".
        /// </summary>
        public override void Pack(IField dlField)
        {
            IListField listField = ConvertTo<IListField>(dlField);

            if ((listField.Parent as IRecord).RecNum == 2)
            {
                if (((listField.GetRecSetOfTopLevel("RadioErgonomicsWide")[0]).GetField("RadErgoWideAdvancedLogicalSwitch2_A7756") as IListField).Value == RadErgoWideAdvancedLogicalSwitch2_A7756_Lov.ID_LOWPOWERCLOSED.Key)
                {
                    // consts of string converts to flag
                    listField.CPValue = SwitchConventionalSwitchTablePosition2Feature_A19656_Lov.ID_TXLOWPOWER.Value;
                }
                else
                {
                    listField.CPValue = SwitchConventionalSwitchTablePosition2Feature_A19656_Lov.ID_BLANK.Value;
                }
            }
            else
            {
                listField.CPValue = listField.ValueChoiceMap.FindCPValueByStringValue(listField.Value);
            }
        }
        /// <summary>
        /// Maps the CP flag back to its choice id, as position A does; the record 2 derivation is
        /// not undone.
        /// </summary>
        public override void UnPack(IField dlField)
        {
            IListField listField = ConvertTo<IListField>(dlField);

            // cpValue flag value to string(id)
            listField.Value = listField.ValueChoiceMap.FindStringValueByCPValue(Convert.ToInt32(listField.CPValue, CultureInfo.InvariantCulture));

        }
    }

    [BLValueConverter("MobileConventionalSwitchTable", "SwitchConventionalSwitchTablePosition3Feature_A19657", ProductFamily.DEFAULT_PRODUCT_FAMILY, "")]
    [BLValueConverter("MobileTrunkingSwitchTable", "SwitchTrunkingSwitchTablePosition3Feature_A21006", ProductFamily.DEFAULT_PRODUCT_FAMILY, "")]
    public class CnvAndTrkSwitchTablePositionCConverter : AbstractBLValueConverter
    {
        /// <summary>
        /// For position C, record 2 is always packed as blank, whatever the logical switch setting;
        /// the other records pack their own value.
        /// </summary>
        public override void Pack(IField dlField)
        {
            IListField listField = ConvertTo<IListField>(dlField);

            if ((listField.Parent as IRecord).RecNum == 2)
            {
                listField.CPValue = SwitchConventionalSwitchTablePosition3Feature_A19657_Lov.ID_BLANK.Value;
            }
            else
            {
                listField.CPValue = listField.ValueChoiceMap.FindCPValueByStringValue(listField.Value);
            }
        }

        /// <summary>
        /// Same flag-to-id mapping as the other two switch positions.
        /// </summary>
        public override void UnPack(IField dlField)
        {
            IListField listField = ConvertTo<IListField>(dlField);

            // cpValue flag value to string(id)
            listField.Value = listField.ValueChoiceMap.FindStringValueByCPValue(Convert.ToInt32(listField.CPValue, CultureInfo.InvariantCulture));
        }
    }

    /// <summary>
    /// No registration attribute is present on this class.
    /// </summary>
    public class ConvSysRefConverter : PackOnlyConverter
    {
        /// <summary>
        /// Packs the same fixed reference on every call, with status ValidValue and an IshItemName
        /// built from constant arguments. The document and the field's own value are never read,
        /// and each call assigns a new ReferenceValue object.
        /// </summary>
        public override void Pack(IField dlField)
        {
            dlField.CPValue = new ReferenceValue()
            {
                ResolveStatus = ResolvedStatus.ValidValue,
                IshItemName = new IshItemName(3868, 0)
            };
        }

    }


    [BLValueConverter("IDDisplayTable", "DispMenuIDDisplayID_A8738", ProductFamily.DEFAULT_PRODUCT_FAMILY, "")]
    public class IDDisplayTableConverter : BLRefFieldConverter
    {
        /// <summary>
        /// Pads the ID text with trailing spaces up to the display's PrefixIDTextSize, e.g. "AB"
        /// with size 5 packs as "AB" plus three spaces. Text already at or above that size is
        /// packed unchanged and is not cut.
        /// </summary>
        public override void Pack(IField dlField)
        {
            IStrField strField = ConvertTo<IStrField>(dlField);

            IIntegerField prefixTextSizeField = ((strField.GetRecSetOfTopLevel("Display")[0]).GetField("PrefixIDTextSize_A22465") as IIntegerField);

            string s = strField.Value;
            if (strField.Value.Length < prefixTextSizeField.Value)
            {
                s = strField.Value.PadRight(prefixTextSizeField.Value, ' ');
            }
            strField.CPValue = s;
        }

        public override void UnPack(IField dlField)
        {
            IStrField strField = ConvertTo<IStrField>(dlField);
            // TrimEnd removes all trailing whitespace, so padding added by Pack disappears, and so
            // do any trailing spaces that were part of the text itself.
            strField.Value = (strField.CPValue as string).TrimEnd();
        }

    }

    [BLValueConverter("ASTROConvPersonality", "ConventionalPersonalityType", ProductFamily.DEFAULT_PRODUCT_FAMILY, "")]
    public class ConventionalPersonalityTypeConverter : UnpackOnlyConverter
    {
        /// <summary>
        /// Clears the inherited checkCPValueForUnpack flag; the type is computed from sibling
        /// fields, not from this field's own CP value.
        /// </summary>
        public ConventionalPersonalityTypeConverter():base()
        {
            checkCPValueForUnpack = false;
        }
        /// <summary>
        /// Derives the personality type from the receive and transmit voice signal types. When both
        /// are ASTRO, the referenced conventional system's type chooses ASTRO or DVRS. A mixed-mode
        /// receive type gives mixed mode. When both are non-ASTRO, the signaling type chooses MDC,
        /// QCII or no signaling. Any combination not matched, such as ASTRO receive with non-ASTRO
        /// transmit, leaves Value unchanged.
        /// </summary>
        public override void UnPack(IField dlField)
        {
            IListField listField = ConvertTo<IListField>(dlField);

            IListField rxSignType = listField.GetSibling("CnvPerRxOptionsRxVoiceSignalType_A9044") as IListField;
            IListField txSignType = listField.GetSibling("CnvPerTxOptionsTxVoiceSignalType_A9574") as IListField;


            int rxVoiceSignalType = Convert.ToInt32(rxSignType.CPValue, CultureInfo.InvariantCulture);
            int txVoiceSignalType = Convert.ToInt32(txSignType.CPValue, CultureInfo.InvariantCulture);

            if (rxVoiceSignalType == CnvPerRxOptionsRxVoiceSignalType_A9044_Lov.ID_ASTRO.Value &&
                txVoiceSignalType == CnvPerTxOptionsTxVoiceSignalType_A9574_Lov.ID_ASTRO.Value)
            {
                ReferenceValue sys = (listField.GetSibling("CnvPerSignalingASTROSystem_A7498") as IRefField).CPValue as ReferenceValue;
                // A reference with no record leaves the type unchanged instead of reading a field
                // from a missing record.
                if (sys.ReferRecord != null) // sys.ReferRecord != null, due to DL deleted bug
                {
                    int sysType = Convert.ToInt32((sys.ReferRecord.GetField("CnvSysGeneralSystemType_A13262") as IListField).CPValue, CultureInfo.InvariantCulture);
                    // System types other than ASTRO and DVRS match neither branch, so the value is
                    // not set.
                    if (sysType == CnvSysGeneralSystemType_A13262_Lov.ID_ASTRO.Value)
                    {
                        listField.Value = ConventionalPersonalityType_Lov.ID_ASTRO.Key;
                    }
                    else if(sysType == CnvSysGeneralSystemType_A13262_Lov.ID_DVRS.Value)
                    {
                        listField.Value = ConventionalPersonalityType_Lov.ID_DVRS.Key;
                    }
                }
            }
            else if (rxVoiceSignalType == CnvPerRxOptionsRxVoiceSignalType_A9044_Lov.ID_MIXEDMODE.Value)
            {
                listField.Value = ConventionalPersonalityType_Lov.ID_MIXEDMODE.Key;
            }
            else if (rxVoiceSignalType == CnvPerRxOptionsRxVoiceSignalType_A9044_Lov.ID_NONASTRO.Value &&
               txVoiceSignalType == CnvPerTxOptionsTxVoiceSignalType_A9574_Lov.ID_NONASTRO.Value)
            {
                int signalingType = Convert.ToInt32((listField.GetSibling("CnvPerSignalingSignalingType_A9129") as IListField).CPValue, CultureInfo.InvariantCulture);
                if (signalingType == CnvPerSignalingSignalingType_A9129_Lov.ID_MDC.Value)
                {
                    listField.Value = ConventionalPersonalityType_Lov.ID_MDC.Key;
                }
                else if(signalingType == CnvPerSignalingSignalingType_A9129_Lov.ID_QCII.Value)
                {
                    listField.Value = ConventionalPersonalityType_Lov.ID_QCII.Key;
                }

                // This is a separate if rather than an else-if, but one signaling value can match
                // only one constant, so the result is the same. Other signaling types leave the
                // value unchanged.
                if(signalingType == CnvPerSignalingSignalingType_A9129_Lov.ID_NONE.Value)
                {
                    listField.Value = ConventionalPersonalityType_Lov.ID_NOSIG.Key;
                }

            }
        }
    }

}
