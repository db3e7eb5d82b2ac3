/*
 * Constant strings that name the BL top-level sets, child tables and fields the radio-wide fixups
 * look up. The constants are grouped into static classes by set or table. Each one is a const
 * string, so callers compile the literal into their own code, and a changed value only takes
 * effect in code that is rebuilt. There is no state and no call order. Several names appear in
 * more than one class with identical values, and many fields come in pairs that share a base name
 * but differ in the numeric suffix.
 */
namespace ASTRO.RadioFeatures.Consts
{
    // Names of BL sets and fields used by the radio-wide fixups. A field name constant holds the
    // field's name as it appears in the BL document: the member name without its "_Id", "_Name"
    // or "_FieldName" suffix.

    /// <summary>
    /// Names of the RadioWide top-level set, its child tables and its fields.
    /// </summary>
    public static class RadioWideConstants
    {
        /// <summary>
        /// The five table-name constants and TopLevelName hold only the table or set name. The
        /// member's "TableName" or "Name" suffix never appears in the value; for example,
        /// TxPowerLevelsTableName is "TxPowerLevels".
        /// </summary>
        public const string FCCNarrowBandingFrequencySplitTableName = "FCCNarrowBandingFrequencySplit";
        public const string RxFrequencySplitTableName = "RxFrequencySplit";
        /// <summary>
        /// Holds the same value, "RadioWide", as RadioConstants.TopLevelRadioWide, so either
        /// constant addresses the same set. Changing one without the other makes them name
        /// different sets.
        /// </summary>
        public const string TopLevelName = "RadioWide";
        public const string TxFrequencySplitTableName = "TxFrequencySplit";
        public const string TxPowerLevelsTableName = "TxPowerLevels";
        /// <summary>
        /// The value keeps the lowercase "by" exactly as the member does. C# string equality is
        /// ordinal by default, so "TxPowerLevelsByFrequencyRange" would not match it.
        /// </summary>
        public const string TxPowerLevelsbyFrequencyRangeTableName = "TxPowerLevelsbyFrequencyRange";
        /// <summary>
        /// These three alert-tone fields start with "RadProf" rather than the "RadWide" used by
        /// most names here. Their values still equal the member name minus "_Id".
        /// </summary>
        public const string RadProfAlertTonesEnhancedMuteTonesOperation_A42150_Id = "RadProfAlertTonesEnhancedMuteTonesOperation_A42150";
        public const string RadProfAlertTonesMuteTonesOperation_A8562_Id = "RadProfAlertTonesMuteTonesOperation_A8562";
        public const string RadProfAlertTonesNewMuteTonesOperation_A42149_Id = "RadProfAlertTonesNewMuteTonesOperation_A42149";
        public const string RadWideLabtoolArchiveReadPasswordEnable_A7462_Id = "RadWideLabtoolArchiveReadPasswordEnable_A7462";
        /// <summary>
        /// Same string as
        /// FCCNarrowBandingFrequencySplitConstants.RadWideLabtoolFCCNarrowBandEndFrequency_A38271_Name,
        /// and the A38270 start-frequency constant below likewise matches its counterpart there.
        /// Editing only one copy makes the two classes disagree.
        /// </summary>
        public const string RadWideLabtoolFCCNarrowBandEndFrequency_A38271_Id = "RadWideLabtoolFCCNarrowBandEndFrequency_A38271";
        public const string RadWideLabtoolFCCNarrowBandStartFrequency_A38270_Id = "RadWideLabtoolFCCNarrowBandStartFrequency_A38270";
        public const string RadWideLabtoolRadioPassword_A8837_Id = "RadWideLabtoolRadioPassword_A8837";
        public const string RadWideLabtoolRadioReadPasswordEnable_A8869_Id = "RadWideLabtoolRadioReadPasswordEnable_A8869";
        public const string RadWideLabtoolRadioWritePasswordEnable_A8889_Id = "RadWideLabtoolRadioWritePasswordEnable_A8889";
        /// <summary>
        /// These six Rx and Tx split constants carry no suffix, so each value is the member name
        /// itself, unlike the "_Id" constants around them.
        /// </summary>
        public const string RadWideLabtoolRxBandSplitName_A24797 = "RadWideLabtoolRxBandSplitName_A24797";
        public const string RadWideLabtoolRxEndFrequencySplit_A9015 = "RadWideLabtoolRxEndFrequencySplit_A9015";
        public const string RadWideLabtoolRxStartFrequencySplit_A9032 = "RadWideLabtoolRxStartFrequencySplit_A9032";
        public const string RadWideLabtoolTxBandSplitName_A24799 = "RadWideLabtoolTxBandSplitName_A24799";
        public const string RadWideLabtoolTxEndFrequencySplit_A9532 = "RadWideLabtoolTxEndFrequencySplit_A9532";
        public const string RadWideLabtoolTxStartFrequencySplit_A9571 = "RadWideLabtoolTxStartFrequencySplit_A9571";
        /// <summary>
        /// From here on, fields often come in pairs with the same base name and a different number,
        /// such as A41063 and A41864. They are distinct names, so a lookup needs the full string;
        /// the base name alone matches neither.
        /// </summary>
        public const string RadWidePowerLevelBandFrequency_A41063_Id = "RadWidePowerLevelBandFrequency_A41063";
        public const string RadWidePowerLevelBandFrequency_A41864_Id = "RadWidePowerLevelBandFrequency_A41864";
        public const string RadWideTPSFiregroundEmergencyAlarmRetryRatesec_A7929_Id = "RadWideTPSFiregroundEmergencyAlarmRetryRatesec_A7929";
        /// <summary>
        /// The band split override field has a single constant, with no second numbered variant.
        /// </summary>
        public const string RadWideTransmitPowerLevelsBandSplitOverride_A41064_Id = "RadWideTransmitPowerLevelsBandSplitOverride_A41064";
        public const string RadWideTransmitPowerLevelsConvTxPowerLevelLowW_A41175_Id = "RadWideTransmitPowerLevelsConvTxPowerLevelLowW_A41175";
        public const string RadWideTransmitPowerLevelsConvTxPowerLevelLowW_A41861_Id = "RadWideTransmitPowerLevelsConvTxPowerLevelLowW_A41861";
        public const string RadWideTransmitPowerLevelsConvTxPowerLevelMinimumW_A41173_Id = "RadWideTransmitPowerLevelsConvTxPowerLevelMinimumW_A41173";
        public const string RadWideTransmitPowerLevelsConvTxPowerLevelMinimumW_A41863_Id = "RadWideTransmitPowerLevelsConvTxPowerLevelMinimumW_A41863";
        public const string RadWideTransmitPowerLevelsFrequencyRangeEndMHz_A20037_Id = "RadWideTransmitPowerLevelsFrequencyRangeEndMHz_A20037";
        public const string RadWideTransmitPowerLevelsFrequencyRangeEndMHz_A41857_Id = "RadWideTransmitPowerLevelsFrequencyRangeEndMHz_A41857";
        public const string RadWideTransmitPowerLevelsFrequencyRangeStartMHz_A19994_Id = "RadWideTransmitPowerLevelsFrequencyRangeStartMHz_A19994";
        public const string RadWideTransmitPowerLevelsFrequencyRangeStartMHz_A41856_Id = "RadWideTransmitPowerLevelsFrequencyRangeStartMHz_A41856";
        public const string RadWideTransmitPowerLevelsTrkTxPowerLevelLowW_A41176_Id = "RadWideTransmitPowerLevelsTrkTxPowerLevelLowW_A41176";
        public const string RadWideTransmitPowerLevelsTrkTxPowerLevelLowW_A41860_Id = "RadWideTransmitPowerLevelsTrkTxPowerLevelLowW_A41860";
        public const string RadWideTransmitPowerLevelsTrkTxPowerLevelMinimumW_A41174_Id = "RadWideTransmitPowerLevelsTrkTxPowerLevelMinimumW_A41174";
        public const string RadWideTransmitPowerLevelsTrkTxPowerLevelMinimumW_A41862_Id = "RadWideTransmitPowerLevelsTrkTxPowerLevelMinimumW_A41862";
        /// <summary>
        /// High and Low power levels pair an A418xx number with an A81xx number, while Maximum and
        /// Minimum pair an A2003x number with an A418xx number. Each level name therefore maps to
        /// two separate fields.
        /// </summary>
        public const string RadWideTransmitPowerLevelsTxPowerLevelHighW_A41854_Id = "RadWideTransmitPowerLevelsTxPowerLevelHighW_A41854";
        public const string RadWideTransmitPowerLevelsTxPowerLevelHighW_A8152_Id = "RadWideTransmitPowerLevelsTxPowerLevelHighW_A8152";
        public const string RadWideTransmitPowerLevelsTxPowerLevelLowW_A41855_Id = "RadWideTransmitPowerLevelsTxPowerLevelLowW_A41855";
        public const string RadWideTransmitPowerLevelsTxPowerLevelLowW_A8153_Id = "RadWideTransmitPowerLevelsTxPowerLevelLowW_A8153";
        public const string RadWideTransmitPowerLevelsTxPowerLevelMaximumW_A20039_Id = "RadWideTransmitPowerLevelsTxPowerLevelMaximumW_A20039";
        public const string RadWideTransmitPowerLevelsTxPowerLevelMaximumW_A41859_Id = "RadWideTransmitPowerLevelsTxPowerLevelMaximumW_A41859";
        public const string RadWideTransmitPowerLevelsTxPowerLevelMinimumW_A20038_Id = "RadWideTransmitPowerLevelsTxPowerLevelMinimumW_A20038";
        public const string RadWideTransmitPowerLevelsTxPowerLevelMinimumW_A41858_Id = "RadWideTransmitPowerLevelsTxPowerLevelMinimumW_A41858";
        /// <summary>
        /// This constant and the SoftIDUsername field below share a stem, but the display-text-size
        /// name is a separate field, not a variant.
        /// </summary>
        public const string RadWideUserInformationandPasswordsSoftIDUsernameDisplayTextSize_A23453_Id = "RadWideUserInformationandPasswordsSoftIDUsernameDisplayTextSize_A23453";
        public const string RadWideUserInformationandPasswordsSoftIDUsername_A9169_Id = "RadWideUserInformationandPasswordsSoftIDUsername_A9169";
    }

    /// <summary>
    /// Names of the Radios model-option set, its extended-fields table and the radio-wide set.
    /// </summary>
    public static class RadioConstants
    {
        /// <summary>
        /// RadioTLName, TabExtendedFieldsName and TopLevelRadioWide hold set and table names. Only
        /// the last constant in this class is a field name, and its value drops the "_Name" suffix.
        /// </summary>
        public const string RadioTLName = "Radios";
        public const string TabExtendedFieldsName = "ExtendedFields";
        /// <summary>
        /// Duplicates RadioWideConstants.TopLevelName.
        /// </summary>
        public const string TopLevelRadioWide = "RadioWide";
        public const string RadInfoGeneralCodeplugVersion_A7683_Name = "RadInfoGeneralCodeplugVersion_A7683";
    }

    /// <summary>
    /// Names of the VirtualRadioOptions model-option set and its fields.
    /// </summary>
    public static class VirtualRadioOptionsConstants
    {
        /// <summary>
        /// TopLevelName is the set name, and the four field constants below drop their "_FieldName"
        /// suffix from the value.
        /// </summary>
        public const string TopLevelName = "VirtualRadioOptions";
        public const string RadInfoLabtoolDualBandEnable_A23986_FieldName = "RadInfoLabtoolDualBandEnable_A23986";
        public const string RadInfoLabtoolG138MotorcycleRadio_A24684_FieldName = "RadInfoLabtoolG138MotorcycleRadio_A24684";
        public const string RadInfoLabtoolPrimaryBands_A23987_FieldName = "RadInfoLabtoolPrimaryBands_A23987";
        public const string RadInfoLabtoolSecondaryBands_A23988_FieldName = "RadInfoLabtoolSecondaryBands_A23988";
    }

    /// <summary>
    /// Names of radio model capability fields (read from the VirtualRadioOptions record).
    /// </summary>
    public static class VirtualRadioModelConstants
    {
        /// <summary>
        /// The only constant in its class; its value is the member name without "_FieldName".
        /// </summary>
        public const string RadWideLabtoolUltraLowPowerSoldierMacCapable_A41710_FieldName = "RadWideLabtoolUltraLowPowerSoldierMacCapable_A41710";
    }

    /// <summary>
    /// Field names of the radio model record (VirtualRadioModel).
    /// </summary>
    public static class RadioTLFieldNames
    {
        /// <summary>
        /// The model number and the product model identifier are two separate fields of the same
        /// record, with different numbers.
        /// </summary>
        public const string RadInfoGeneralModelNumber_A8539_FieldName = "RadInfoGeneralModelNumber_A8539";
        public const string RadInfoLabtoolProductModelIdentifier_A37178_FieldName = "RadInfoLabtoolProductModelIdentifier_A37178";
    }

    /// <summary>
    /// Field names of the ExtendedFields table of a radio.
    /// </summary>
    public static class ExtendedFieldsConstants
    {
        /// <summary>
        /// Six band-specific primary fields (700, 800, 900, UHF1, UHF2, VHF) sit beside the general
        /// primary field A12713 and the secondary field A12715. Each is its own name, so setting
        /// one does not address the others.
        /// </summary>
        public const string RadInfoGeneralPrimaryFrequencyBand700_A42543_Name = "RadInfoGeneralPrimaryFrequencyBand700_A42543";
        public const string RadInfoGeneralPrimaryFrequencyBand800_A42544_Name = "RadInfoGeneralPrimaryFrequencyBand800_A42544";
        public const string RadInfoGeneralPrimaryFrequencyBand900_A42548_Name = "RadInfoGeneralPrimaryFrequencyBand900_A42548";
        public const string RadInfoGeneralPrimaryFrequencyBandUHF1_A42546_Name = "RadInfoGeneralPrimaryFrequencyBandUHF1_A42546";
        public const string RadInfoGeneralPrimaryFrequencyBandUHF2_A42547_Name = "RadInfoGeneralPrimaryFrequencyBandUHF2_A42547";
        public const string RadInfoGeneralPrimaryFrequencyBandVHF_A42545_Name = "RadInfoGeneralPrimaryFrequencyBandVHF_A42545";
        public const string RadInfoGeneralPrimaryFrequencyBand_A12713_Name = "RadInfoGeneralPrimaryFrequencyBand_A12713";
        public const string RadInfoGeneralSecondaryFrequencyBand_A12715_Name = "RadInfoGeneralSecondaryFrequencyBand_A12715";
        /// <summary>
        /// EncryptPassword (A41695) is listed under ExtendedFields, while EncryptedPINPassword
        /// (A41702) is in ElementConstants. The two names differ, so neither lookup finds the
        /// other.
        /// </summary>
        public const string RadWideLabtoolEncryptPassword_A41695_Name = "RadWideLabtoolEncryptPassword_A41695";
    }

    /// <summary>
    /// Names of the PIN and password fields.
    /// </summary>
    public static class ElementConstants
    {
        public const string RadWideLabtoolEncryptedPINPassword_A41702_Name = "RadWideLabtoolEncryptedPINPassword_A41702";
        /// <summary>
        /// These two values have a bare number after the last underscore, with no "A" in front,
        /// unlike the other field names in this file. A lookup must use them exactly as written,
        /// for example "..._41303" and not "..._A41303".
        /// </summary>
        public const string RadWideUserInformationandPINPasswordPart2_41304_Name = "RadWideUserInformationandPINPasswordPart2_41304";
        public const string RadWideUserInformationandPINPassword_41303_Name = "RadWideUserInformationandPINPassword_41303";
        public const string RadWideUserInformationandPasswordsPIN_A8705_Name = "RadWideUserInformationandPasswordsPIN_A8705";
    }

    /// <summary>
    /// Names of the SecureKMFProfile top-level set and its fields.
    /// </summary>
    public static class SecKeyManagementFacilityProfileConstants
    {
        /// <summary>
        /// The value "SecureKMFProfile" is shorter than the class name, and the field below starts
        /// with "SecKmfProf" in that same mixed case.
        /// </summary>
        public const string TopLevelName = "SecureKMFProfile";
        public const string SecKmfProfASTROOTARInformationIndividualASTROOTARRadioID_A8285_Name = "SecKmfProfASTROOTARInformationIndividualASTROOTARRadioID_A8285";
    }

    /// <summary>
    /// Field names of the individual over-the-air rekeying settings.
    /// </summary>
    public static class IndividualOTARConstants
    {
        /// <summary>
        /// This field differs from the SecureKMFProfile field A8285 in both prefix and number. The
        /// two are separate names even though both end in "RadioID".
        /// </summary>
        public const string SecWideASTROOTARIndividualASTROOTARRadioID_A8284_Name = "SecWideASTROOTARIndividualASTROOTARRadioID_A8284";
    }

    /// <summary>
    /// Field names of the FCCNarrowBandingFrequencySplit table.
    /// </summary>
    public static class FCCNarrowBandingFrequencySplitConstants
    {
        /// <summary>
        /// Both values equal the RadioWideConstants "_Id" members with the same numbers, so the
        /// field names can be reached through either class.
        /// </summary>
        public const string RadWideLabtoolFCCNarrowBandEndFrequency_A38271_Name = "RadWideLabtoolFCCNarrowBandEndFrequency_A38271";
        public const string RadWideLabtoolFCCNarrowBandStartFrequency_A38270_Name = "RadWideLabtoolFCCNarrowBandStartFrequency_A38270";
    }

    /// <summary>
    /// Name of the MobileControl top-level set.
    /// </summary>
    public static class MobileControlConstants
    {
        /// <summary>
        /// Holds only a top-level set name; no field names of this set are listed.
        /// </summary>
        public const string TopLevelName = "MobileControl";
    }

    /// <summary>
    /// Name of the ConventionalWide top-level set.
    /// </summary>
    public static class ConventionalWideConstants
    {
        /// <summary>
        /// Like MobileControlConstants, this holds just the set name and no fields.
        /// </summary>
        public const string TopLevelName = "ConventionalWide";
    }
}
