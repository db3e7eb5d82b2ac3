/*
 * Adjusts radio profile audio settings when a codeplug is unpacked. RadioProfilesInit runs two
 * passes in order: the first resets twelve microphone audio fields on every profile when the
 * codeplug version ranks below R05.00.00. The second applies only to radios whose model number
 * starts with L30; it moves noise-reduction and gain group settings from a named preset to Custom
 * where that profile's wind-reduction level or analog AGC flag does not fit the preset. Each pass
 * fetches the RadioProfiles record set from the document root and edits the records in place. Two
 * further helpers set every group setting to Custom and copy base audio values into the accessory
 * and lab tool accessory fields.
 */
namespace ASTRO.RadioFeatures.CompileLogic.Fixups.Unpacking
{
    using System;
    using Pritatro.CommonCPS.Server.CommonDBConstants;
    using BL.Compile.Interface;
    using BL.Core.Interface;
    using BL.Utility;
    using ASTRO.RadioFeatures.Consts;

    /// <summary>
    /// This is the fixup file for RadioProfile
    /// </summary>
    [OperationLogic]
    public class RadioProfile
    {
        #region Initialization
        /// <summary>
        /// The RadioProfilesInit fixup will do something related with RadioProfiles feature
        /// </summary>
        /// <param name="doc">the reference key for top set</param>
        /// <param name="sender">the reference of fixup service</param>
        [OperationLogic(OperationLogicType.Fixup, true, ProductFamily.ASTRO25, "", 0)]
        [UpdatedTopSet("RadioProfiles")]
        public static void RadioProfilesInit(IBLDocument doc, IFixupService sender)
        {
            // The version-based reset runs first and the model-based group correction second;
            // neither pass reads a field that the other writes by name.
            MTFInitByOldVersion(doc, sender);
            // This pass changes nothing unless the first VirtualRadioModel record carries a model
            // number starting with L30, so for other models this call leaves the profiles as the
            // first pass left them.
            RefreshAudioEnhancementForConsolette(doc);
        }

        /// <summary>
        /// When the version is older than R05.00.00, reset the fields
        /// RadProfAudioSettingsInternalMicOtherNoiseMode_A22196,
        /// RadProfAudioSettingsExternalMicOtherNoiseMode_A21551,
        /// RadProfAudioSettingsInternalMicWindNoiseReductionMode_A22197,
        /// RadProfAudioSettingsExternalMicWindNoiseReductionMode_A21550,
        /// RadProfLabtoolExternalMicSourceMode_A21548,
        /// RadProfAudioSettingsInternalMicSourceMode_A22193,
        /// RadProfAudioSettingsInternalMicDirectivityMode_A22195,
        /// RadProfAudioSettingsExternalMicDirectivityMode_A21549,
        /// RadProfAudioSettingsExternalMicOtherNoiseMode_A215511,
        /// RadProfAudioSettingsExternalMicWindNoiseReductionMode_A215501,
        /// RadProfLabtoolExternalMicSourceMode_A215481,
        /// RadProfAudioSettingsExternalMicDirectivityMode_A215491.
        /// </summary>
        /// <param name="doc">the reference key for top set</param>
        /// <param name="sender">the reference of fixup service</param>
        private static void MTFInitByOldVersion(IBLDocument doc, IFixupService sender)
        {
            // The version string is read once and used only in the comparison below; a codeplug
            // ranked at or above R05.00.00 skips every reset in this method.
            string ver = doc.CodeplugVersion;
            sender.GetMVOEntryFromBLDocument(doc);
            // The loop needs two things: a RadioProfiles set must exist, and CompareVersion must
            // rank the codeplug version below R05.00.00. If either is missing, no profile is
            // changed.
            IRecSet radioProfileRSet = doc.Root.GetRecSetOfTopLevel("RadioProfiles");
            if ((radioProfileRSet != null) && (GlobalUtility.CompareVersion(ver, "R05.00.00") < 0))
            {
                // Every profile record gets the same twelve Reset(true) calls, with no per-record
                // test. They cover base fields such as A21551 and their six-digit variants that
                // end in an extra 1, such as A215511.
                foreach (IRecord radioProfileRecord in radioProfileRSet)
                {
                    // clear audio settings InternalMicOtherNoiseMode_A22196
                    radioProfileRecord.GetField("RadProfAudioSettingsInternalMicOtherNoiseMode_A22196").Reset(true);

                    // clear audio settings ExternalMicOtherNoiseMode_A21551
                    radioProfileRecord.GetField("RadProfAudioSettingsExternalMicOtherNoiseMode_A21551").Reset(true);

                    // clear audio settings InternalMicWindNoiseReductionMode_A22197
                    radioProfileRecord.GetField("RadProfAudioSettingsInternalMicWindNoiseReductionMode_A22197").Reset(true);

                    // clear audio settings ExternalMicWindNoiseReductionMode_A21550
                    radioProfileRecord.GetField("RadProfAudioSettingsExternalMicWindNoiseReductionMode_A21550").Reset(true);

                    // clear audio settings ExternalMicSourceMode_A21548
                    radioProfileRecord.GetField("RadProfLabtoolExternalMicSourceMode_A21548").Reset(true);

                    // clear audio settings radioinfo_InternalMicSourceMode_A22193
                    radioProfileRecord.GetField("RadProfAudioSettingsInternalMicSourceMode_A22193").Reset(true);

                    // clear audio settings InternalMicDirectivityMode_A22195
                    radioProfileRecord.GetField("RadProfAudioSettingsInternalMicDirectivityMode_A22195").Reset(true);

                    // clear audio settings ExternalMicDirectivityMode_A21549
                    radioProfileRecord.GetField("RadProfAudioSettingsExternalMicDirectivityMode_A21549").Reset(true);

                    // clear audio settings ExternalMicOtherNoiseMode_A215511
                    radioProfileRecord.GetField("RadProfAudioSettingsExternalMicOtherNoiseMode_A215511").Reset(true);

                    // clear audio settings ExternalMicWindNoiseReductionMode_A215501
                    radioProfileRecord.GetField("RadProfAudioSettingsExternalMicWindNoiseReductionMode_A215501").Reset(true);

                    // clear audio settings ExternalMicSourceMode_A215481
                    radioProfileRecord.GetField("RadProfLabtoolExternalMicSourceMode_A215481").Reset(true);

                    // clear audio settings ExternalMicDirectivityMode_A215491
                    radioProfileRecord.GetField("RadProfAudioSettingsExternalMicDirectivityMode_A215491").Reset(true);
                }
            }
        }

        /// <summary>
        /// Updates all group setting to "Custom".
        /// </summary>
        /// <param name="doc">the reference key for top set</param>
        private static void SetAudioSettingGroupSettingValueToCustom(IBLDocument doc)
        {
            // Every group setting in every profile is overwritten with its list's Custom key
            // whatever its current value; unlike the consolette pass, this method has no version
            // or model check and reads no other field.
            IRecSet radioProfileRecSet = doc.Root.GetRecSetOfTopLevel("RadioProfiles");
            // A missing RadioProfiles set leaves nothing to change, and the method returns without
            // touching any field.
            if (radioProfileRecSet != null)
            {
                // For each profile, twelve fields are set, in four trios. Each trio holds a radio,
                // an accessory and a lab tool accessory field: noise reduction, gain sensitivity,
                // and two equalization groups.
                foreach (IRecord radioProfileRecord in radioProfileRecSet)
                {
                    // Each field is fetched by name and cast to IListField; a field of another
                    // type makes the cast throw InvalidCastException and ends the loop for all
                    // later profiles.
                    IListField audioSettingRadioSourceGroupSetting = (IListField)radioProfileRecord.GetField("NoiseReductionGroupSettingRadio_42584");
                    audioSettingRadioSourceGroupSetting.Value = NoiseReductionGroupSettingRadio_42584_Lov.ID_CUSTOM.Key;

                    IListField audioSettingAccessoryAccessorySourceGroupSetting = (IListField)radioProfileRecord.GetField("NoiseReductionGroupSettingAccessory_42585");
                    audioSettingAccessoryAccessorySourceGroupSetting.Value = NoiseReductionGroupSettingAccessory_42585_Lov.ID_CUSTOM.Key;

                    // The lab tool accessory variant (name ending in an extra 1) takes the Custom
                    // key from the base accessory field's Lov class, as no Lov of its own is
                    // referenced.
                    IListField audioSettingAccessoryLabToolAccessorySourceGroupSetting = (IListField)radioProfileRecord.GetField("NoiseReductionGroupSettingAccessory_425851");
                    audioSettingAccessoryLabToolAccessorySourceGroupSetting.Value = NoiseReductionGroupSettingAccessory_42585_Lov.ID_CUSTOM.Key;

                    // The gain sensitivity trio (42608, 42610, 426101) follows the same radio,
                    // accessory, lab tool pattern as the noise-reduction trio above.
                    IListField audioLevelRadioSourceGroupSetting = (IListField)radioProfileRecord.GetField("GainSensitivityGroupSettingRadio_42608");
                    audioLevelRadioSourceGroupSetting.Value = GainSensitivityGroupSettingRadio_42608_Lov.ID_CUSTOM.Key;

                    IListField audioLevelAccessoryAccessorySourceGroupSetting = (IListField)radioProfileRecord.GetField("GainSensitivityGroupSettingAccessory_42610");
                    audioLevelAccessoryAccessorySourceGroupSetting.Value = GainSensitivityGroupSettingAccessory_42610_Lov.ID_CUSTOM.Key;

                    IListField audioLevelAccessoryLabToolAccessorySourceGroupSetting = (IListField)radioProfileRecord.GetField("GainSensitivityGroupSettingAccessory_426101");
                    audioLevelAccessoryLabToolAccessorySourceGroupSetting.Value = GainSensitivityGroupSettingAccessory_42610_Lov.ID_CUSTOM.Key;

                    // The first equalization trio (42604, 42605, 426051) is set to Custom the same
                    // way; its lab tool field again reuses the accessory Lov.
                    IListField audioEqRadioSourceGroupSetting = (IListField)radioProfileRecord.GetField("AudioEqualizationGroupSettingRadio_42604");
                    audioEqRadioSourceGroupSetting.Value = AudioEqualizationGroupSettingRadio_42604_Lov.ID_CUSTOM.Key;

                    IListField audioOutputAccessorySourceGroupSetting = (IListField)radioProfileRecord.GetField("AudioEqualizationGroupSettingAccessory_42605");
                    audioOutputAccessorySourceGroupSetting.Value = AudioEqualizationGroupSettingAccessory_42605_Lov.ID_CUSTOM.Key;

                    IListField audioOutputLabToolAccessorySourceGroupSetting = (IListField)radioProfileRecord.GetField("AudioEqualizationGroupSettingAccessory_426051");
                    audioOutputLabToolAccessorySourceGroupSetting.Value = AudioEqualizationGroupSettingAccessory_42605_Lov.ID_CUSTOM.Key;

                    // The second equalization trio (42613, 42614, 426141) repeats the pattern with
                    // its own Lov classes, so after this line all twelve group fields in the
                    // profile hold Custom.
                    IListField audioSecureRadioSourceGroupSetting = (IListField)radioProfileRecord.GetField("AudioEqualizationGroupSettingRadio_42613");
                    audioSecureRadioSourceGroupSetting.Value = AudioEqualizationGroupSettingRadio_42613_Lov.ID_CUSTOM.Key;

                    IListField audioSecureAccessoryAccessorySourceGroupSetting = (IListField)radioProfileRecord.GetField("AudioEqualizationGroupSettingAccessory_42614");
                    audioSecureAccessoryAccessorySourceGroupSetting.Value = AudioEqualizationGroupSettingAccessory_42614_Lov.ID_CUSTOM.Key;

                    IListField audioSecureAccessoryLabToolAccessorySourceGroupSetting = (IListField)radioProfileRecord.GetField("AudioEqualizationGroupSettingAccessory_426141");
                    audioSecureAccessoryLabToolAccessorySourceGroupSetting.Value = AudioEqualizationGroupSettingAccessory_42614_Lov.ID_CUSTOM.Key;
                }
            }
        }

        /// <summary>
        /// Sync accesory label tool value for audio setting group.
        /// </summary>
        /// <param name="doc">the reference key for top set</param>
        private static void SyncValueForAccessoryFieldsForAudioEnhancementFeature(IBLDocument doc)
        {
            // Per profile, nine base audio values are each copied into two targets, the accessory
            // field and its lab tool variant ending in an extra 1, so both targets end up equal to
            // the source.
            IRecSet radioProfileRecSet = doc.Root.GetRecSetOfTopLevel("RadioProfiles");
            if (radioProfileRecSet != null)
            {
                // Sources are read inside the loop for each record, so every profile copies its
                // own values and never another profile's.
                foreach (IRecord radioProfileRecord in radioProfileRecSet)
                {
                    // Example: if RadProfAudioSettingsOutput_A8679 holds 12, both
                    // AGCGainControlOutputAccessory_42644 and _426441 become 12. The source field
                    // is only read, never written.
                    IIntegerField agcGainControlOutputAccessory = (IIntegerField)radioProfileRecord.GetField("AGCGainControlOutputAccessory_42644");
                    IIntegerField radProfAudioSettingsOutput = (IIntegerField)radioProfileRecord.GetField("RadProfAudioSettingsOutput_A8679");
                    agcGainControlOutputAccessory.Value = radProfAudioSettingsOutput.Value;

                    IIntegerField agcGainControlOutputAccessory1 = (IIntegerField)radioProfileRecord.GetField("AGCGainControlOutputAccessory_426441");
                    agcGainControlOutputAccessory1.Value = radProfAudioSettingsOutput.Value;

                    // The total AGC gain follows the same pattern, from
                    // RadProfAudioSettingsTotal_A9394 into the 42645 and 426451 accessory fields.
                    IIntegerField agcGainControlTotalAccessory = (IIntegerField)radioProfileRecord.GetField("AGCGainControlTotalAccessory_42645");
                    IIntegerField radioProfileAudioSettingsTotal = (IIntegerField)radioProfileRecord.GetField("RadProfAudioSettingsTotal_A9394");
                    agcGainControlTotalAccessory.Value = radioProfileAudioSettingsTotal.Value;

                    IIntegerField agcGainControlTotalAccessory1 = (IIntegerField)radioProfileRecord.GetField("AGCGainControlTotalAccessory_426451");
                    agcGainControlTotalAccessory1.Value = radioProfileAudioSettingsTotal.Value;

                    // The digital/analog balance is a bool pair: the Tx balance flag is copied
                    // into both accessory balance flags, so a true source gives two true targets.
                    IBoolField radioProfileAudioSettingsDigitalAnalogBalanceAccessory = (IBoolField)radioProfileRecord.GetField("RadioProfileAudioSettingsDigitalAnalogBalanceAccessory_42661");
                    IBoolField radioProfileAudioSettingsTxDigitalAnalogBalance = (IBoolField)radioProfileRecord.GetField("RadioProfileAudioSettingsTxDigitalAnalogBalance_A37715");
                    radioProfileAudioSettingsDigitalAnalogBalanceAccessory.Value = radioProfileAudioSettingsTxDigitalAnalogBalance.Value;

                    IBoolField radioProfileAudioSettingsDigitalAnalogBalanceAccessory1 = (IBoolField)radioProfileRecord.GetField("RadioProfileAudioSettingsDigitalAnalogBalanceAccessory_426611");
                    radioProfileAudioSettingsDigitalAnalogBalanceAccessory1.Value = radioProfileAudioSettingsTxDigitalAnalogBalance.Value;

                    // The high-frequency band accessory fields take the general analog, digital
                    // and Securenet audio settings values, one source per mode, each into two
                    // targets.
                    IIntegerField radProfAudioSettingsAccessoryAnalogAccessory = (IIntegerField)radioProfileRecord.GetField("AnalogHighFrequencyBandAccessory_42650");
                    IIntegerField radProfAudioSettingsAnalog = (IIntegerField)radioProfileRecord.GetField("RadProfAudioSettingsAnalog_A7438");
                    radProfAudioSettingsAccessoryAnalogAccessory.Value = radProfAudioSettingsAnalog.Value;

                    IIntegerField radProfAudioSettingsAccessoryAnalogAccessory1 = (IIntegerField)radioProfileRecord.GetField("AnalogHighFrequencyBandAccessory_426501");
                    radProfAudioSettingsAccessoryAnalogAccessory1.Value = radProfAudioSettingsAnalog.Value;

                    IIntegerField radProfAudioSettingsAccessoryDigitalAccessory = (IIntegerField)radioProfileRecord.GetField("DigitalHighFrequencyBandAccessory_42655");
                    IIntegerField radProfAudioSettingsDigital = (IIntegerField)radioProfileRecord.GetField("RadProfAudioSettingsDigital_A7850");
                    radProfAudioSettingsAccessoryDigitalAccessory.Value = radProfAudioSettingsDigital.Value;

                    IIntegerField radProfAudioSettingsAccessoryDigitalAccessory1 = (IIntegerField)radioProfileRecord.GetField("DigitalHighFrequencyBandAccessory_426551");
                    radProfAudioSettingsAccessoryDigitalAccessory1.Value = radProfAudioSettingsDigital.Value;

                    IIntegerField radProfAudioSettingsAccessorySecurenetAccessory = (IIntegerField)radioProfileRecord.GetField("SecurenetHighFrequencyBandAccessory_42660");
                    IIntegerField radProfAudioSettingsSecurenet = (IIntegerField)radioProfileRecord.GetField("RadProfAudioSettingsSecurenet_A9097");
                    radProfAudioSettingsAccessorySecurenetAccessory.Value = radProfAudioSettingsSecurenet.Value;

                    IIntegerField radProfAudioSettingsAccessorySecurenetAccessory1 = (IIntegerField)radioProfileRecord.GetField("SecurenetHighFrequencyBandAccessory_426601");
                    radProfAudioSettingsAccessorySecurenetAccessory1.Value = radProfAudioSettingsSecurenet.Value;

                    // The low-frequency band accessory fields are fed from the lab tool
                    // bass-control fields instead of the general audio settings fields: A19506 for
                    // analog, A19507 for digital and A19508 for Securenet.
                    IIntegerField radProfAudioSettingsAccessoryAnalogTuAccessory = (IIntegerField)radioProfileRecord.GetField("AnalogLowFrequencyBandAccessory_42647");
                    IIntegerField radProfAudioSettingsAnalogTu = (IIntegerField)radioProfileRecord.GetField("RadProfLabtoolAnalogBassControl_A19506");
                    radProfAudioSettingsAccessoryAnalogTuAccessory.Value = radProfAudioSettingsAnalogTu.Value;

                    IIntegerField radProfAudioSettingsAccessoryAnalogTuAccessory1 = (IIntegerField)radioProfileRecord.GetField("AnalogLowFrequencyBandAccessory_426471");
                    radProfAudioSettingsAccessoryAnalogTuAccessory1.Value = radProfAudioSettingsAnalogTu.Value;

                    IIntegerField radProfAudioSettingsAccessoryDigitalTuAccessory = (IIntegerField)radioProfileRecord.GetField("DigitalLowFrequencyBandAccessory_42652");
                    IIntegerField radProfAudioSettingsDigitalTu = (IIntegerField)radioProfileRecord.GetField("RadProfLabtoolDigitalBassControl_A19507");
                    radProfAudioSettingsAccessoryDigitalTuAccessory.Value = radProfAudioSettingsDigitalTu.Value;

                    IIntegerField radProfAudioSettingsAccessoryDigitalTuAccessory1 = (IIntegerField)radioProfileRecord.GetField("DigitalLowFrequencyBandAccessory_426521");
                    radProfAudioSettingsAccessoryDigitalTuAccessory1.Value = radProfAudioSettingsDigitalTu.Value;

                    IIntegerField radProfAudioSettingsAccessorySecurenetTuAccessory = (IIntegerField)radioProfileRecord.GetField("SecurenetLowFrequencyBandAccessory_42657");
                    IIntegerField radProfAudioSettingsSecurenetTu = (IIntegerField)radioProfileRecord.GetField("RadProfLabtoolSecurenetBassControl_A19508");
                    radProfAudioSettingsAccessorySecurenetTuAccessory.Value = radProfAudioSettingsSecurenetTu.Value;

                    IIntegerField radProfAudioSettingsAccessorySecurenetTuAccessory1 = (IIntegerField)radioProfileRecord.GetField("SecurenetLowFrequencyBandAccessory_426571");
                    radProfAudioSettingsAccessorySecurenetTuAccessory1.Value = radProfAudioSettingsSecurenetTu.Value;
                }
            }
        }

        /// <summary>
        /// Adjust audio fields for audio enhancement feature.
        /// </summary>
        /// <param name="doc">the reference key for top set</param>
        private static void RefreshAudioEnhancementForConsolette(IBLDocument doc)
        {
            // Only the first VirtualRadioModel record is consulted; its model number decides
            // whether any profile in this pass is touched.
            IRecord virtualRadioModelRecord = doc.Root.GetRecSetOfTopLevel("VirtualRadioModel")[0];
            if (virtualRadioModelRecord != null)
            {
                IStrField radioProfileInfoGeneralModelNumber = (IStrField)virtualRadioModelRecord.GetField("RadInfoGeneralModelNumber_A8539");
                // The prefix test is ordinal and case-sensitive. A model number such as L30ABC
                // matches, while l30ABC, or one with a leading space, does not.
                if ((radioProfileInfoGeneralModelNumber != null) && radioProfileInfoGeneralModelNumber.Value.StartsWith("L30", StringComparison.Ordinal))
                {
                    IRecSet radioProfileRecSet = doc.Root.GetRecSetOfTopLevel("RadioProfiles");
                    // With no RadioProfiles set there is nothing to correct even for an L30 model.
                    if (radioProfileRecSet != null)
                    {
                        // Each profile is checked on its own across four group settings: radio and
                        // accessory noise reduction, then radio and accessory gain sensitivity.
                        foreach (IRecord radioProfileRecord in radioProfileRecSet)
                        {
                            IListField audioSettingRadioSourceGroupSetting = (IListField)radioProfileRecord.GetField("NoiseReductionGroupSettingRadio_42584");
                            IListField audioSettingRadioWindReductionLevelSelection = (IListField)radioProfileRecord.GetField("RadProfAudioSettingsInternalMicWindNoiseReductionLevelSelection_A22194");
                            // Both the radio noise-reduction group and the internal-mic
                            // wind-reduction level must exist before either value is compared; if
                            // one is missing, this check is skipped for the profile.
                            if ((audioSettingRadioSourceGroupSetting != null) && (audioSettingRadioWindReductionLevelSelection != null))
                            {
                                // Only the three presets Normal, Aggressive and Extreme are
                                // candidates; a group already at Custom, or at any other value, is
                                // left as it is.
                                if (audioSettingRadioSourceGroupSetting.Value == NoiseReductionGroupSettingRadio_42584_Lov.ID_NORMAL.Key
                                    || audioSettingRadioSourceGroupSetting.Value == NoiseReductionGroupSettingRadio_42584_Lov.ID_AGGRESSIVE.Key
                                    || audioSettingRadioSourceGroupSetting.Value == NoiseReductionGroupSettingRadio_42584_Lov.ID_EXTREME.Key)
                                {
                                    if (audioSettingRadioWindReductionLevelSelection.Value == RadProfAudioSettingsInternalMicWindNoiseReductionLevelSelection_A22194_Lov.ID_OFF.Key)
                                    {
                                        // Example: a profile with radio noise-reduction group
                                        // Extreme and internal-mic wind level Off is rewritten to
                                        // Custom; Extreme with any level other than Off keeps
                                        // Extreme.
                                        audioSettingRadioSourceGroupSetting.Value = NoiseReductionGroupSettingRadio_42584_Lov.ID_CUSTOM.Key;
                                    }
                                }
                            }

                            // The accessory source repeats the same test, reading the external-mic
                            // wind-reduction level field and comparing the group against the
                            // accessory Lov's Normal, Aggressive and Extreme keys.
                            IListField audioSettingAccessoryAccessorySourceGroupSetting = (IListField)radioProfileRecord.GetField("NoiseReductionGroupSettingAccessory_42585");
                            IListField audioSettingAccessoryWindReductionLevelSelection = (IListField)radioProfileRecord.GetField("RadProfExternalMicWindNoiseReductionLevelSelection_A21511");
                            // As on the radio side, a missing group or level field skips only this
                            // accessory check; the gain checks below still run for the profile.
                            if ((audioSettingAccessoryAccessorySourceGroupSetting != null) && (audioSettingAccessoryWindReductionLevelSelection != null))
                            {
                                if (audioSettingAccessoryAccessorySourceGroupSetting.Value == NoiseReductionGroupSettingAccessory_42585_Lov.ID_NORMAL.Key
                                    || audioSettingAccessoryAccessorySourceGroupSetting.Value == NoiseReductionGroupSettingAccessory_42585_Lov.ID_AGGRESSIVE.Key
                                    || audioSettingAccessoryAccessorySourceGroupSetting.Value == NoiseReductionGroupSettingAccessory_42585_Lov.ID_EXTREME.Key)
                                {
                                    if (audioSettingAccessoryWindReductionLevelSelection.Value == RadProfAudioSettingsExternalMicWindNoiseReductionMode_A21550_Lov.ID_OFF.Key)
                                    {
                                        audioSettingAccessoryAccessorySourceGroupSetting.Value = NoiseReductionGroupSettingAccessory_42585_Lov.ID_CUSTOM.Key;
                                    }
                                }
                            }

                            // Gain sensitivity is checked only for the Normal preset: Normal with
                            // the analog AGC flag false becomes Custom, Normal with AGC true stays
                            // Normal, and any other value is not inspected.
                            IListField audioSettingRadioAudioLevelGroupSetting = (IListField)radioProfileRecord.GetField("GainSensitivityGroupSettingRadio_42608");
                            IBoolField audioSettingRadioAGC = (IBoolField)radioProfileRecord.GetField("RadProfAudioSettingsAnalogAGC1_A7440");
                            if ((audioSettingRadioAudioLevelGroupSetting != null) && (audioSettingRadioAGC != null))
                            {
                                // Example: group Normal with AGC false is rewritten to the Custom
                                // key; group Custom with AGC false is already Custom and is not
                                // written.
                                if (audioSettingRadioAudioLevelGroupSetting.Value == GainSensitivityGroupSettingRadio_42608_Lov.ID_NORMAL.Key && (!audioSettingRadioAGC.Value))
                                {
                                    audioSettingRadioAudioLevelGroupSetting.Value = GainSensitivityGroupSettingRadio_42608_Lov.ID_CUSTOM.Key;
                                }
                            }

                            // The accessory gain group applies the same Normal-and-AGC-off rule to
                            // its own group field and Lov keys; each check writes only its own
                            // group field.
                            IListField audioSettingAccessoryAudioLevelGroupSetting = (IListField)radioProfileRecord.GetField("GainSensitivityGroupSettingAccessory_42610");
                            IBoolField audioSettingAccessoryAGC = (IBoolField)radioProfileRecord.GetField("RadProfAudioSettingsAnalogAGC1_A7440");
                            if ((audioSettingAccessoryAudioLevelGroupSetting != null) && (audioSettingAccessoryAGC != null))
                            {
                                if (audioSettingAccessoryAudioLevelGroupSetting.Value == GainSensitivityGroupSettingAccessory_42610_Lov.ID_NORMAL.Key && (!audioSettingAccessoryAGC.Value))
                                {
                                    audioSettingAccessoryAudioLevelGroupSetting.Value = GainSensitivityGroupSettingAccessory_42610_Lov.ID_CUSTOM.Key;
                                }
                            }
                        }
                    }
                }
            }
        }

        #endregion
    }
}
