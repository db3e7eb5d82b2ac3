/*
 * Validation checks that inspect a radio configuration document and report errors through an
 * IFixupService when features in use lack the matching flashcode option or lab-tool flag, or when
 * record counts exceed their original limits. Most checks read the model number and portable flag
 * from the first VirtualRadioModel record and pick an option-code string to pass as the message
 * parameter. They then either return early on an override or scan a record set, sending an error
 * at the first offending record. The enhancement-level check calls internal helpers that compare
 * each set's TotalNum with its MaxNumOriginal and collect the offending nodes. The checks share no
 * state; each reads the document on its own.
 */
using System;
using System.Collections.Generic;
using ASK.Interface;
using BL.Compile.Interface;
using BL.Constructor.Interface;
using BL.Constructor.Service;
using BL.Core.Interface;
using CommonASK;
using CommonDBConstants;
using Pritatro.Common;
using Pritatro.Common.CustomException;
using ASTRO.ModelTiering.Special;
using Pritatro.CommonCPS.Server;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using ASTRO.RadioFeatures.Consts;

namespace ASTRO.RadioFeatures.CompileLogic.Fixups
{
    /// <summary>
    /// The class has no fields, so each check depends only on the document and sender it is given
    /// and may run in any order.
    /// </summary>
    [OperationLogic()]
    public class Option_PackingCheck
    {
        #region Restrictions for APX3600 DINC+ logic
        /// <summary>
        /// Reports the first radio profile whose custom external-mic noise reduction flag is on.
        /// Non-portable radios and a set lab-tool flag skip the check.
        /// </summary>
        [OperationLogic(OperationLogicType.ThorProd, true, ProductFamily.ThorFamily, "")]
        public static void IsAPX3000DINCPlusUsedInCpg(IBLDocument doc, IFixupService sender)
        {
            // Only the first configuration and its first VirtualRadioModel record are consulted.
            IRecSet virtualRadioModelSet = (IRecSet)doc.ConfigurationSet[0].GetRecSetOfTopLevel("VirtualRadioModel");
            string modelNumber = ((IStrField)virtualRadioModelSet[0].GetField("RadInfoGeneralModelNumber_A8539")).Value;
            bool isPortable = ((IBoolField)virtualRadioModelSet[0].GetField("RadInfoGeneralIsPortable")).Value;
            // Used only as the single string parameter of the error message.
            string forthcoming = "QA09006";
            // For non-portable radios this check does nothing at all.
            if (!isPortable)
            {
                return;
            }

            IRecSet virtualRadioOptions = (IRecSet)doc.ConfigurationSet[0].GetRecSetOfTopLevel("VirtualRadioOptions");
            // When this lab-tool flag is set, it overrides the profile scan and no error is
            // reported.
            bool isLabToolSelected = ((IBoolField)virtualRadioOptions[0].GetField("RadInfoLabtoolDINCPlusAudio_42670")).Value;
            if (isLabToolSelected)
            {
                return;
            }
            if (!isLabToolSelected)
            {
                IRecSet radioProfileSet = (IRecSet)doc.ConfigurationSet[0].GetRecSetOfTopLevel("RadioProfiles");
                if (radioProfileSet != null)
                {
                    foreach (IRecord radioProfileRecord in radioProfileSet)
                    {
                        // The "as" cast gives null when the field is missing or of another type,
                        // and such a profile is skipped rather than treated as an error.
                        var radProfAudioSettingsCustomExtMicNoiseReductionEnable = radioProfileRecord.GetField("RadProfAudioSettingsCustomExtMicNoiseReductionEnable_A222941") as IBoolField;
                        if (radProfAudioSettingsCustomExtMicNoiseReductionEnable != null)
                        {
                            // The first profile with the custom noise reduction enabled reports the
                            // error, and the loop stops there.
                            if (radProfAudioSettingsCustomExtMicNoiseReductionEnable.Value)
                            {
                                // The message is attached to the offending profile record, so the
                                // user is pointed at that profile.
                                sender.SendMessage(radioProfileRecord, MessageLevel.Error, CPSErrorCodes.Code_QA01833, new string[] { forthcoming });
                                return;
                            }
                        }
                    }
                }
            }
        }
        #endregion Restrictions for APX3600 DINC+ logic

        #region Restrictions for ExtremeNoiseReduction logic
        /// <summary>
        /// Reports the first radio profile using extreme noise reduction, unless the lab-tool flag
        /// is set or the model belongs to the named model group.
        /// </summary>
        [OperationLogic(OperationLogicType.ThorProd, true, ProductFamily.ThorFamily, "")]
        public static void PackingLogic_For_IsExtremeNoiseReductionUsedInCpg(IBLDocument doc, IFixupService sender)
        {
            IRecSet virtualRadioModelSet = (IRecSet)doc.ConfigurationSet[0].GetRecSetOfTopLevel("VirtualRadioModel");
            string modelNumber = ((IStrField)virtualRadioModelSet[0].GetField("RadInfoGeneralModelNumber_A8539")).Value;
            bool isPortable = ((IBoolField)virtualRadioModelSet[0].GetField("RadInfoGeneralIsPortable")).Value;

            // The portable code is the default and is replaced for non-portable radios. For
            // example, isPortable false gives forthcoming "GA01833" as the message parameter.
            string forthcoming = "QA01833";
            if (!isPortable)
            {
                forthcoming = "GA01833";
            }

            IRecSet virtualRadioOptions = (IRecSet)doc.ConfigurationSet[0].GetRecSetOfTopLevel("VirtualRadioOptions");
            bool isLabToolSelected = ((IBoolField)virtualRadioOptions[0].GetField("RadioInfoLabtoolExtremeNoiseReduction_A37723")).Value;
            // Looks the model number up in the named model group for the product family;
            // membership ends the check before any profile is read.
            bool isFREON = MVOHandlerFactory.Instance().CheckModelNumberInModelGroup((ProductFamily)CommonDBDefine.DBID_PRODUCT_FAMILY_KEY.ProductFamily_Thor, modelNumber, "ae_FREON_FOR_Code");

            if (isLabToolSelected || isFREON)
            {
                return;
            }

            if (!isLabToolSelected)
            {
                IRecSet radioProfileSet = (IRecSet)doc.ConfigurationSet[0].GetRecSetOfTopLevel("RadioProfiles");
                if (radioProfileSet != null)
                {
                    foreach (IRecord radioProfileRecord in radioProfileSet)
                    {
                        var radProfAudioSettingsInternalMicGeneralNoiseReductionLevelSelection = radioProfileRecord.GetField("RadProfAudioSettingsInternalMicGeneralNoiseReductionLevelSelection_A22292") as IListField;
                        var radProfAudioSettingsExternalMicGeneralNoiseReductionLevelSelection = radioProfileRecord.GetField("RadProfAudioSettingsExternalMicGeneralNoiseReductionLevelSelection_A22291") as IListField;
                        var radProfAudioSettingsInternalMicSourceMode = radioProfileRecord.GetField("RadProfAudioSettingsInternalMicSourceMode_A22193") as IListField;

                        // A profile fails when either mic's noise reduction level equals the
                        // XTREME1_SIDED key. On a portable radio only, it also fails when the
                        // internal mic source mode is either PROXIMITYMIC key. A non-portable
                        // radio with a proximity source mode therefore passes.
                        if ((radProfAudioSettingsInternalMicGeneralNoiseReductionLevelSelection.Value == RadProfAudioSettingsInternalMicGeneralNoiseReductionLevelSelection_A22292_Lov.ID_XTREME1_SIDED.Key) ||
                            (radProfAudioSettingsExternalMicGeneralNoiseReductionLevelSelection.Value == RadProfAudioSettingsExternalMicGeneralNoiseReductionLevelSelection_A22291_Lov.ID_XTREME1_SIDED.Key) ||
                            (isPortable && (radProfAudioSettingsInternalMicSourceMode.Value == RadProfAudioSettingsInternalMicSourceMode_A22193_Lov.ID_PROXIMITYMIC1.Key || radProfAudioSettingsInternalMicSourceMode.Value == RadProfAudioSettingsInternalMicSourceMode_A22193_Lov.ID_PROXIMITYMIC2.Key)))
                        {
                            // Only the first failing profile is reported; later profiles are not
                            // checked.
                            sender.SendMessage(radioProfileRecord, MessageLevel.Error, CPSErrorCodes.Code_QA01833, new string[] { forthcoming });
                            return;
                        }
                    }
                }
            }
        }
        #endregion Restrictions for ExtremeNoiseReduction logic

        #region Restrictions for Converntional Tactical Rekey logic
        /// <summary>
        /// Reports the first conventional personality with tactical rekey enabled, unless the
        /// lab-tool flag for it is set.
        /// </summary>
        [OperationLogic(OperationLogicType.ThorProd, true, ProductFamily.ThorFamily, "")]
        public static void PackingLogic_For_CnvTactRekey_Validator(IBLDocument doc, IFixupService sender)
        {
            // Passed as the message parameter when an enabled personality is found.
            string forthcoming = "H04";
            IRecSet virtualRadioOptions = (IRecSet)doc.ConfigurationSet[0].GetRecSetOfTopLevel("VirtualRadioOptions");
            bool isLabToolSelected = ((IBoolField)virtualRadioOptions[0].GetField("RadInfoLabtoolH04ConvTacticalRekey_35710")).Value;
            if (isLabToolSelected)
            {
                return;
            }

            IRecSet astroConvPersonalitySet = (IRecSet)doc.ConfigurationSet[0].GetRecSetOfTopLevel("ASTROConvPersonality");
            foreach (IRecord convPersonalityRec in astroConvPersonalitySet)
            {
                IBoolField convPersonalityTactRekeyEnableField = convPersonalityRec.GetField("CnvPerFeaturesTacticalRekeyEnable_A19309") as IBoolField;
                // Both Applicable and Value must be true, so a field that is set but not
                // applicable to this personality does not trigger the error.
                if (convPersonalityTactRekeyEnableField.Applicable && convPersonalityTactRekeyEnableField.Value)
                {
                    sender.SendMessage(convPersonalityRec, MessageLevel.Error, CPSErrorCodes.Code_QA01833, new string[] { forthcoming });
                    return;
                }
            }
        }
        #endregion Restrictions for Converntional Tactical Rekey logic

        #region Restrictions for emergency alert tone set logic
        /// <summary>
        /// Here the lab-tool flag triggers the error instead of suppressing it. An error is sent
        /// when the flag is set and the radio-wide emergency tone set is anything but the tactical
        /// set.
        /// </summary>
        [OperationLogic(OperationLogicType.ThorProd, true, ProductFamily.ThorFamily, "")]
        public static void PackingLogic_For_SOLNEREL_Validator(IBLDocument doc, IFixupService sender)
        {
            IRecSet virtualRadioOptions = (IRecSet)doc.ConfigurationSet[0].GetRecSetOfTopLevel("VirtualRadioOptions");
            bool isLabToolSelected = ((IBoolField)virtualRadioOptions[0].GetField("RadInfoLabtoolG857SOLNERELEmRxTxToneSet_A41509")).Value;

            // The tone-set field is read from the first record under the ExtendedFields child of
            // the first Radios record in doc.Root, not from ConfigurationSet[0].
            IRecord radioIdentityModel = ((IRecSet)((INode)doc.Root.GetRecSetOfTopLevel("Radios")[0]).GetChild("ExtendedFields"))[0];
            IListField wideEmergencyRxTxAlertToneSet = radioIdentityModel.GetField("RadWideEmergencyRxTxAlertToneSet_A41508") as IListField;

            // Example: flag true and tone set equal to the tactical key gives no error; flag false
            // never errors. With a single record there is at most one message, so no return is
            // needed.
            if (isLabToolSelected && wideEmergencyRxTxAlertToneSet.Value != RadWideEmergencyRxTxAlertToneSet_A41508_Lov.ID_TACTICALTONESET.Key)
            {
                sender.SendMessage(radioIdentityModel, MessageLevel.Error, CPSErrorCodes.Code_G857, new string[] { "G857" });
            }
        }
        #endregion Restrictions for emergency alert tone set logic

        #region Restrictions for Geofence logic
        [OperationLogic(OperationLogicType.ThorProd, true, ProductFamily.ThorFamily, "13.00.00")]
        public static void IsGeofenceActivationUsedInCpg(IBLDocument doc, IFixupService sender)
        {
            bool isTiered = false;
            //check whether the radio is portable or not
            IRecSet virtualRadioModelSet = (IRecSet)doc.ConfigurationSet[0].GetRecSetOfTopLevel("VirtualRadioModel");
            string modelNumber = ((IStrField)virtualRadioModelSet[0].GetField("RadInfoGeneralModelNumber_A8539")).Value;
            bool isPortable = ((IBoolField)virtualRadioModelSet[0].GetField("RadInfoGeneralIsPortable")).Value;
            // The code depends on the radio type: portable radios use "QA04447", and others use
            // "GA01202". The same string is both the flashcode option looked up and the message
            // parameter.
            string forthcoming = "QA04447";
            if (!isPortable)
            {
                forthcoming = "GA01202";
            }

            // Check flashcode selection
            IRecSet virtualRadioOptions = (IRecSet)doc.ConfigurationSet[0].GetRecSetOfTopLevel("VirtualRadioOptions");
            string codeplugflashcode = ((IStrField)virtualRadioOptions[0].GetField("RadInfoFLASHportFLASHcode_A8132")).Value;
            // The table is built for the product family, initialized for this model, and disposed
            // when the using block ends.
            using (FlashcodeTable flashcodeTable = new FlashcodeTable((ProductFamily)DBID_PRODUCT_FAMILY_KEY.ProductFamily_Thor))
            {
                flashcodeTable.InitTable(modelNumber);
                // If the option appears in the codeplug's flashcode, the check ends and the
                // configuration is not inspected.
                if (flashcodeTable.IsOptionEnabledInFlashcode(forthcoming, codeplugflashcode, ref isTiered))
                {
                    return;
                }
            }

            // Geofence mode is only examined when location is enabled in the first RadioWide
            // record.
            if (((IBoolField)((IRecSet)doc.ConfigurationSet[0].GetRecSetOfTopLevel("RadioWide"))[0].GetField("RadWideLocationLocationEnable_A8448")).Value)
            {
                IRecSet astro25TrunkingSystemSet = (IRecSet)doc.ConfigurationSet[0].GetRecSetOfTopLevel("ASTRO25TrunkingSystem");
                if (astro25TrunkingSystemSet != null && astro25TrunkingSystemSet[0] != null)
                {
                    foreach (IRecord astro25TrunkingSystem in astro25TrunkingSystemSet)
                    {
                        // The first trunking system in AUTOMATIC geofence mode triggers the error.
                        // The message is attached to the whole trunking-system set rather than
                        // that record.
                        if ((astro25TrunkingSystem.GetField("TrkSysASTRO25GeoFenceMode_42322") as IListField).Value == TrkSysASTRO25GeoFenceMode_42322_Lov.ID_AUTOMATIC.Key)
                        {
                            sender.SendMessage(astro25TrunkingSystemSet, MessageLevel.Error, CPSErrorCodes.Code_QA01833, new string[] { forthcoming });
                            return;
                        }
                    }
                }
            }
        }
        #endregion  Restrictions for Geofence logic

        #region Restrictions for VPN Gateway logic
        /// <summary>
        /// Reports secure VPN data profiles under hardware secure operation when the option is not
        /// in the codeplug's flashcode.
        /// </summary>
        [OperationLogic(OperationLogicType.ThorProd, true, ProductFamily.ThorFamily, "12.00.00")]
        public static void IsEnVPNGatewayUsedInCpg(IBLDocument doc, IFixupService sender)
        {
            bool isTiered = false;
            //check whether the radio is portable or not
            IRecSet virtualRadioModelSet = (IRecSet)doc.ConfigurationSet[0].GetRecSetOfTopLevel("VirtualRadioModel");
            string modelNumber = ((IStrField)virtualRadioModelSet[0].GetField("RadInfoGeneralModelNumber_A8539")).Value;
            bool isPortable = ((IBoolField)virtualRadioModelSet[0].GetField("RadInfoGeneralIsPortable")).Value;
            // The same option code is used for portable and non-portable radios.
            string forthcoming = "QA03986";

            // Check flashcode selection
            IRecSet virtualRadioOptions = (IRecSet)doc.ConfigurationSet[0].GetRecSetOfTopLevel("VirtualRadioOptions");
            string codeplugflashcode = ((IStrField)virtualRadioOptions[0].GetField("RadInfoFLASHportFLASHcode_A8132")).Value;
            using (FlashcodeTable flashcodeTable = new FlashcodeTable((ProductFamily)DBID_PRODUCT_FAMILY_KEY.ProductFamily_Thor))
            {
                flashcodeTable.InitTable(modelNumber);
                // An enabled option ends the check before secure settings are read.
                if (flashcodeTable.IsOptionEnabledInFlashcode(forthcoming, codeplugflashcode, ref isTiered))
                {
                    return;
                }
            }

            // Data profiles are only scanned when secure operation in the first SecureWide record
            // is set to the HARDWARE key.
            if ((((IListField)((IRecSet)doc.ConfigurationSet[0].GetRecSetOfTopLevel("SecureWide"))[0].GetField("SecWideGeneralSecureOperation_A9067")).Value)
                == SecWideGeneralSecureOperation_A9067_Lov.ID_HARDWARE.Key)
            {
                IRecSet dataProfileSet = (IRecSet)doc.ConfigurationSet[0].GetRecSetOfTopLevel("DataProfiles");
                if (dataProfileSet != null)
                {
                    foreach (IRecord dataProfile in dataProfileSet)
                    {
                        // The first data profile whose VPN secure/clear setting is the SECURE key
                        // raises the error, attached to the data-profile set.
                        if ((dataProfile.GetField("DataProfVPNSecClrStrp_A42120") as IListField).Value == DataProfVPNSecClrStrp_A42120_Lov.ID_SECURE.Key)
                        {
                            sender.SendMessage(dataProfileSet, MessageLevel.Error, CPSErrorCodes.Code_QA01833, new string[] { forthcoming });
                            return;
                        }
                    }
                }
            }
        }
        #endregion  Restrictions for VPN Gateway logic

        #region Restrictions for Trunking Operation logic
        /// <summary>
        /// Reads from doc.Root rather than ConfigurationSet[0]. The lab-tool flag here enables the
        /// error instead of suppressing it.
        /// </summary>
        [OperationLogic(OperationLogicType.ThorProd, true, ProductFamily.ThorFamily, "")]
        public static void PackingLogic_ForTrunkingOperation(IBLDocument doc, IFixupService sender)
        {
            string forthcoming = "QA02811";
            IRecSet astro25TrunkingSystemSet = (IRecSet)doc.Root.GetRecSetOfTopLevel("ASTRO25TrunkingSystem");
            IBoolField labTool = ((IRecSet)doc.Root.GetRecSetOfTopLevel("VirtualRadioOptions"))[0].GetField("RadInfoLabtoolQA02811TrkSingleSysTrigger_A41198") as IBoolField;
            // All three conditions must hold: at least one ASTRO25 system, the lab-tool flag set,
            // and at least one Type II system. For example, 2 ASTRO25 systems, the flag true and 1
            // Type II system give one error on the Type II set.
            if (astro25TrunkingSystemSet.TotalNum > 0)
            {
                if (labTool.Value)
                {
                    IRecSet commonTypeIITrunkingSystemSet = (IRecSet)doc.Root.GetRecSetOfTopLevel("CommonTypeIITrunkingSystem");
                    if (commonTypeIITrunkingSystemSet.TotalNum > 0)
                    {
                        sender.SendMessage(commonTypeIITrunkingSystemSet, MessageLevel.Error, CPSErrorCodes.Code_QA02811, new string[] { forthcoming });
                    }
                }
            }
        }
        #endregion Restrictions for Tructing Operation logic

        #region Restrictions for Enhancement
        /// <summary>
        /// Checks the codeplug against the limits for each enhancement level whose option is
        /// missing from the flashcode, reporting every offending set.
        /// </summary>
        [OperationLogic(OperationLogicType.ThorProd, true, ProductFamily.ThorFamily, "")]
        public static void PackingLogic_For_EnhancementLevel(IBLDocument doc, IFixupService sender)
        {
            bool isTiered = false;

            // Portable codes; both are replaced by the GA variants for non-portable radios.
            string levelOne = "QA01770";
            string levelTwo = "QA01771";

            IRecSet virtualRadioModel = (IRecSet)doc.ConfigurationSet[0].GetRecSetOfTopLevel("VirtualRadioModel");
            string modelNumber = ((IStrField)virtualRadioModel[0].GetField("RadInfoGeneralModelNumber_A8539")).Value;
            bool isPortable = ((IBoolField)virtualRadioModel[0].GetField("RadInfoGeneralIsPortable")).Value;
            if (!isPortable)
            {
                levelOne = "GA01770";
                levelTwo = "GA01771";
            }

            IRecSet virtualRadioOptions = (IRecSet)doc.ConfigurationSet[0].GetRecSetOfTopLevel("VirtualRadioOptions");
            string codeplugflashcode = ((IStrField)virtualRadioOptions[0].GetField("RadInfoFLASHportFLASHcode_A8132")).Value;
            using (FlashcodeTable flashcodeTable = new FlashcodeTable((ProductFamily)DBID_PRODUCT_FAMILY_KEY.ProductFamily_Thor))
            {
                flashcodeTable.InitTable(modelNumber);
                // Both options are checked against the same flashcode and share the isTiered ref
                // variable.
                bool isLevelTwoEnabled = flashcodeTable.IsOptionEnabledInFlashcode(levelTwo, codeplugflashcode, ref isTiered);
                bool isLevelOneEnabled = flashcodeTable.IsOptionEnabledInFlashcode(levelOne, codeplugflashcode, ref isTiered);

                List<INode> errorNode = null;

                // Level two is checked first. If its option is missing and its limits are
                // exceeded, every offending node is reported and the method returns, so level one
                // is not checked.
                if (!isLevelTwoEnabled && !AllowEnhLevel2Clone(doc, out errorNode))
                {
                    foreach (var node in errorNode)
                    {
                        // The parameter joins both codes, for example "QA01770/QA01771" on a
                        // portable radio. The message is attached to each offending set.
                        sender.SendMessage(node, MessageLevel.Error, CPSErrorCodes.Code_QA01833, new string[] { levelOne + "/" + levelTwo });
                    }
                    // If the helper failed through an exception, errorNode can be empty. Then no
                    // message is sent but the method still returns here.
                    return;
                }

                // Reached when level two is enabled or within its limits. Level one checks only
                // the shared codeplug limits, without the profile and zone counts.
                if (!isLevelOneEnabled && !AllowEnhLevel1Clone(doc, out errorNode))
                {
                    foreach (var node in errorNode)
                    {
                        sender.SendMessage(node, MessageLevel.Error, CPSErrorCodes.Code_QA01833, new string[] { levelOne + "/" + levelTwo });
                    }
                    return;
                }
            }
        }
        #endregion

        #region Restrictions for ASK
        /// <summary>
        /// Runs the key rule in SystemKeyHelper once per trunking system. The first failure sends
        /// one QA01841 error with no node attached and ends the whole check.
        /// </summary>
        [OperationLogic(OperationLogicType.ThorProd, true, ProductFamily.ThorFamily, "")]
        public static void PackingLogic_For_CheckASKRuleWhenScheduleWriteJob(IBLDocument doc, IFixupService sender)
        {
            // Get Rules
            bool isAskRequired = ((IBoolField)doc.RadioSet[0].GetField("RadWideGeneralASKRequired_A37152")).Value;
            // The codeplug version string is passed unchanged to the rule helper.
            string codepluginfo = ((IStrField)doc.RadioSet[0].GetField("RadInfoGeneralCodeplugVersion_A7683")).Value;

            // The lab-tool flags come from the record returned by
            // GetRadioIdentityModelOptionRecord, not from a ConfigurationSet lookup.
            IRecord virtualRadioOptions = doc.Root.GetRadioIdentityModelOptionRecord("VirtualRadioOptions");
            bool qa01648 = ((IBoolField)virtualRadioOptions.GetField("RadInfoLabtoolQA01648ASKEnable_A37150")).Value;
            bool qa01749 = ((IBoolField)virtualRadioOptions.GetField("RadInfoLabtoolQA01749LegacySWEnable_A37151")).Value;

            foreach (IRecord astro25Trunking in doc.Root.GetRecSetOfTopLevel("ASTRO25TrunkingSystem"))
            {
                // The legacy key flag, coverage type and IDs are read from the FNE record that the
                // system references, not from the system record itself.
                IRecord fne = (astro25Trunking.GetField("TrkSysFixedNetworkEquipment_42165") as IRefField).SelRecord;
                bool enableLegacyKeySwitch = ((IBoolField)fne.GetField("FNE_AllowLegacySoftwareKey_RMOnlyField")).Value;

                IListField trkSysGeneralCoverageType = fne.GetField("TrkSysGeneralCoverageType_A7782") as IListField;
                // Intra-WACN roaming selects the WACN key type, and any other coverage selects
                // SYSTEM.
                KeyType askCoverageMode = (trkSysGeneralCoverageType.Value == TrkSysGeneralCoverageType_A7782_Lov.ID_INTRAWACNROAMING.Key) ?
                    KeyType.WACN :
                    KeyType.SYSTEM;

                int systemId = ((IIntegerField)fne.GetField("TrkSysGeneralSystemID_A9239")).Value;
                int homeWacnId = ((IIntegerField)fne.GetField("TrkSysGeneralHomeWACNID_A8205")).Value;

                // The ID follows the same choice. For example, intra-WACN roaming with home WACN
                // ID 5 and system ID 12 checks (WACN, 5), and any other coverage checks (SYSTEM,
                // 12).
                int checkId = (trkSysGeneralCoverageType.Value == TrkSysGeneralCoverageType_A7782_Lov.ID_INTRAWACNROAMING.Key) ?
                    homeWacnId :
                    systemId;

                // Radio inhibit is read from the trunking system record, unlike the other inputs.
                bool trkSysFeaturesRadioInhibit = ((IBoolField)astro25Trunking.GetField("TrkSysFeaturesRadioInhibit_A8833")).Value;

                bool checkResult = SystemKeyHelper.CheckASKRuleWhenScheduleWriteJob(askCoverageMode, checkId, enableLegacyKeySwitch, isAskRequired, qa01749, qa01648, codepluginfo, trkSysFeaturesRadioInhibit);
                if (!checkResult)
                {
                    // A failure here also skips the Type II loop below.
                    sender.SendMessage(null, MessageLevel.Error, CPSErrorCodes.Code_QA01841, new string[] { ConstsKey.QA01841 });
                    return;
                }
            }

            foreach (IRecord commonTypeII in doc.Root.GetRecSetOfTopLevel("CommonTypeIITrunkingSystem"))
            {
                IRecord fne = (commonTypeII.GetField("TrkSysFixedNetworkEquipment_42165") as IRefField).SelRecord;
                bool enableLegacyKeySwitch = ((IBoolField)fne.GetField("FNE_AllowLegacySoftwareKey_RMOnlyField")).Value;

                object trkSysGeneralCoverageType = fne.GetField("TrkSysGeneralCoverageType_A7782");
                // Type II systems are always checked at system level with the system ID, whatever
                // their coverage type.
                KeyType askCoverageMode = KeyType.SYSTEM;

                int systemId = ((IIntegerField)fne.GetField("TrkSysGeneralSystemID_A9239")).Value;

                bool trkSysFeaturesRadioInhibit = ((IBoolField)commonTypeII.GetField("TrkSysFeaturesRadioInhibit_A8833")).Value;

                bool checkResult = SystemKeyHelper.CheckASKRuleWhenScheduleWriteJob(askCoverageMode, systemId, enableLegacyKeySwitch, isAskRequired, qa01749, qa01648, codepluginfo, trkSysFeaturesRadioInhibit);
                if (!checkResult)
                {
                    sender.SendMessage(null, MessageLevel.Error, CPSErrorCodes.Code_QA01841, new string[] { ConstsKey.QA01841 });
                    return;
                }
            }
        }
        #endregion Restrictions for ASK

        #region Clone restictions for Enhancement
        /// <summary>
        /// Level one checks only the codeplug limits shared with level two; the helper assigns its
        /// own list to errorNode.
        /// </summary>
        internal static bool AllowEnhLevel1Clone(IBLDocument doc, out List<INode> errorNode)
        {
            errorNode = new List<INode>();
            return CheckCodeplugLimitsForEnhancements(doc, out errorNode);
        }

        /// <summary>
        /// Level two first checks that radio profiles and zones do not exceed MaxNumOriginal, then
        /// applies the shared codeplug limits. Each check runs only while allow is still true, so
        /// only the first failing group is collected. Sets marked TieredOut are skipped.
        /// </summary>
        internal static bool AllowEnhLevel2Clone(IBLDocument doc, out List<INode> errorNode)
        {
            bool allow = true;
            errorNode = new List<INode>();
            try
            {
                IRecSet radioProfileSet = (IRecSet)doc.ConfigurationSet[0].GetRecSetOfTopLevel("RadioProfiles");
                // Example: 20 profiles with MaxNumOriginal 16 adds the profile set and fails; 16
                // profiles passes.
                if (radioProfileSet != null && !radioProfileSet.TieredOut && radioProfileSet.TotalNum > radioProfileSet.MaxNumOriginal)
                {
                    errorNode.Add(radioProfileSet);
                    allow = false;
                }

                if (allow)
                {
                    IRecSet zoneSet = (IRecSet)doc.ConfigurationSet[0].GetRecSetOfTopLevel("Zones");
                    if (zoneSet != null && !zoneSet.TieredOut && zoneSet.TotalNum > zoneSet.MaxNumOriginal)
                    {
                        errorNode.Add(zoneSet);
                        allow = false;
                    }
                }

                if (allow)
                {
                    // The helper replaces errorNode with its own list. Because allow was still
                    // true, the list it replaces was empty, so nothing is lost.
                    allow = CheckCodeplugLimitsForEnhancements(doc, out errorNode);
                }
            }
            catch
            {
                // Any exception in the profile or zone checks makes the result false. errorNode
                // keeps whatever was added before the exception.
                allow = false;
            }
            return allow;
        }

        /// <summary>
        /// Checks each count-limited set in a fixed order, and each check runs only while allow is
        /// still true. At most one group of nodes is collected: trunking systems, talkgroup lists,
        /// conventional systems, personalities, voice announcements, encryption keys, KMF key
        /// references, unified call list items, then zone channels.
        /// </summary>
        internal static bool CheckCodeplugLimitsForEnhancements(IBLDocument doc, out List<INode> errorNode)
        {
            bool allow = true;
            errorNode = new List<INode>();
            try
            {
                IRecSet astro25TrunkingSet = (IRecSet)doc.ConfigurationSet[0].GetRecSetOfTopLevel("ASTRO25TrunkingSystem");
                IRecSet typeIITrunkingSet = (IRecSet)doc.ConfigurationSet[0].GetRecSetOfTopLevel("CommonTypeIITrunkingSystem");
                // ASTRO25 and Type II trunking systems share one limit, taken from the ASTRO25
                // set's MaxNumOriginal.
                if ((astro25TrunkingSet != null && !astro25TrunkingSet.TieredOut) || (typeIITrunkingSet != null && !typeIITrunkingSet.TieredOut))
                {
                    // Example: 10 ASTRO25 systems and 7 Type II systems against a limit of 16
                    // gives 17 > 16 and fails. Only the non-empty sets are then added as error
                    // nodes.
                    if (astro25TrunkingSet.TotalNum + typeIITrunkingSet.TotalNum > astro25TrunkingSet.MaxNumOriginal)
                    {
                        if (astro25TrunkingSet.TotalNum != 0) errorNode.Add(astro25TrunkingSet);
                        if (typeIITrunkingSet.TotalNum != 0) errorNode.Add(typeIITrunkingSet);
                        allow = false;
                    }
                }

                if (allow)
                {
                    IRecSet talkGroupListSet = (IRecSet)doc.ConfigurationSet[0].GetRecSetOfTopLevel("ASTROTalkgroupList");
                    if (talkGroupListSet != null && !talkGroupListSet.TieredOut && talkGroupListSet.TotalNum > talkGroupListSet.MaxNumOriginal)
                    {
                        errorNode.Add(talkGroupListSet);
                        allow = false;
                    }
                }

                if (allow)
                {
                    IRecSet conventionalSystemSet = (IRecSet)doc.ConfigurationSet[0].GetRecSetOfTopLevel("ConventionalSystem");
                    if (conventionalSystemSet != null && !conventionalSystemSet.TieredOut && conventionalSystemSet.TotalNum > conventionalSystemSet.MaxNumOriginal)
                    {
                        errorNode.Add(conventionalSystemSet);
                        allow = false;
                    }
                }

                if (allow)
                {
                    IRecSet astro25PersonalitySet = (IRecSet)doc.ConfigurationSet[0].GetRecSetOfTopLevel("ASTRO25TrunkingPersonality");
                    IRecSet typeIIPersonalitySet = (IRecSet)doc.ConfigurationSet[0].GetRecSetOfTopLevel("CommonTypeIITrunkingPersonality");
                    if ((astro25PersonalitySet != null && !astro25PersonalitySet.TieredOut) || (typeIIPersonalitySet != null && !typeIIPersonalitySet.TieredOut))
                    {
                        // Personalities also share the ASTRO25 personality set's MaxNumOriginal.
                        // Both sets are added on failure even if one of them is empty.
                        if (astro25PersonalitySet.TotalNum + typeIIPersonalitySet.TotalNum > astro25PersonalitySet.MaxNumOriginal)
                        {
                            errorNode.Add(astro25PersonalitySet);
                            errorNode.Add(typeIIPersonalitySet);
                            allow = false;
                        }
                    }
                }

                if (allow)
                {
                    IRecSet voiceAnnouncementSet = (IRecSet)doc.ConfigurationSet[0].GetRecSetOfTopLevel("VoiceAnnouncementWide");
                    if (voiceAnnouncementSet != null && voiceAnnouncementSet.TotalNum > 0)
                    {
                        // The announcement list is a child of the first VoiceAnnouncementWide
                        // record, so the check is skipped when that set is empty.
                        IRecSet listRecSet = (IRecSet)voiceAnnouncementSet[0].GetRecSetByAbsOrRelPath("VoiceAnnouncementList");
                        if (listRecSet != null && !listRecSet.TieredOut && listRecSet.TotalNum > listRecSet.MaxNumOriginal)
                        {
                            errorNode.Add(listRecSet);
                            allow = false;
                        }
                    }
                }

                if (allow)
                {
                    IRecSet secureWideSet = (IRecSet)doc.ConfigurationSet[0].GetRecSetOfTopLevel("SecureWide");
                    if (secureWideSet != null && secureWideSet.TotalNum > 0)
                    {
                        // Encryption keys are read from the list under the first SecureWide
                        // record.
                        IRecSet encryptionKeyListSet = (IRecSet)secureWideSet[0].GetRecSetByAbsOrRelPath("EncryptionKeyList");
                        if (encryptionKeyListSet != null && !encryptionKeyListSet.TieredOut && encryptionKeyListSet.TotalNum > encryptionKeyListSet.MaxNumOriginal)
                        {
                            errorNode.Add(encryptionKeyListSet);
                            allow = false;
                        }
                    }
                }

                if (allow)
                {
                    IRecSet secureKMFProfileSet = (IRecSet)doc.ConfigurationSet[0].GetRecSetOfTopLevel("SecureKMFProfile");
                    if (secureKMFProfileSet != null && !secureKMFProfileSet.TieredOut)
                    {
                        // Each KMF profile has its own key-reference list with its own limit. The
                        // first list over its limit is reported and the loop stops.
                        foreach (IRecord secureKMFProfile in secureKMFProfileSet.Children)
                        {
                            IRecSet keyRefListSet = (IRecSet)secureKMFProfile.GetRecSetByAbsOrRelPath("SecureHardwareEncryptionKeyReferencesList");
                            if (keyRefListSet.TotalNum > keyRefListSet.MaxNumOriginal)
                            {
                                errorNode.Add(keyRefListSet);
                                allow = false;
                                break;
                            }
                        }
                    }
                }

                if (allow)
                {
                    IRecSet unifiedCallListSet = (IRecSet)doc.ConfigurationSet[0].GetRecSetOfTopLevel("UnifiedCallList");
                    if (unifiedCallListSet != null && unifiedCallListSet.TotalNum > 0)
                    {
                        // Call list items are read from the list under the first UnifiedCallList
                        // record.
                        IRecSet unifiedCallListItemSet = (IRecSet)unifiedCallListSet[0].GetRecSetByAbsOrRelPath("UnifiedCallListItem");
                        if (unifiedCallListItemSet != null && !unifiedCallListItemSet.TieredOut && unifiedCallListItemSet.TotalNum > unifiedCallListItemSet.MaxNumOriginal)
                        {
                            errorNode.Add(unifiedCallListItemSet);
                            allow = false;
                        }

                    }
                }

                if (allow)
                {
                    IRecSet zoneSet = (IRecSet)doc.ConfigurationSet[0].GetRecSetOfTopLevel("Zones");
                    if (zoneSet != null && !zoneSet.TieredOut)
                    {
                        // Channels from all zones are summed and compared with one pool limit,
                        // taken from the MaxPoolNum of the last zone's channel set.
                        int zoneLimit = 0;
                        int channelCount = 0;
                        foreach (IRecord zone in zoneSet.Children)
                        {
                            IRecSet channelSet = (IRecSet)zone.GetRecSetByAbsOrRelPath("Channel");
                            channelCount += channelSet.TotalNum;
                            zoneLimit = channelSet.MaxPoolNum;
                        }

                        // Example: zones with 100 and 60 channels and a MaxPoolNum of 150 give 160
                        // > 150, so the zone set is reported. With no zones, 0 > 0 is false and
                        // the check passes.
                        if (channelCount > zoneLimit)
                        {
                            errorNode.Add(zoneSet);
                            allow = false;
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Any exception makes the result false, and errorNode keeps the nodes added so
                // far.
                allow = false;
            }
            return allow;
        }
        #endregion Clone restictions for Enhancement

        #region Restrictions for TypeII Trunking
        /// <summary>
        /// When the lab-tool flag is set, Type II trunking is reported. The first non-empty set
        /// among personalities, systems and FNE records gets one QA01837 error with no parameters.
        /// </summary>
        [OperationLogic(OperationLogicType.ThorProd, true, ProductFamily.ThorFamily, "")]
        public static void PackingLogic_For_TypeIITrunking(IBLDocument doc, IFixupService sender)
        {
            IRecSet virtualRadioOptions = (IRecSet)doc.Root.GetRecSetOfTopLevel("VirtualRadioOptions");
            // Unlike most checks in this class, a set flag enables the error rather than
            // suppressing it.
            bool isLabToolSelected = (bool)((IBoolField)virtualRadioOptions[0].GetField("RadInfoLabtoolP25CommonAirInterface_A42122")).Value;
            if (isLabToolSelected)
            {
                IRecSet commonTypeIITrunkingPersonality = (IRecSet)doc.Root.GetRecSetOfTopLevel("CommonTypeIITrunkingPersonality");
                if (commonTypeIITrunkingPersonality.TotalNum > 0)
                {
                    sender.SendMessage(commonTypeIITrunkingPersonality, MessageLevel.Error, CPSErrorCodes.Code_QA01837, new string[] { });
                    // Each return limits this check to one message, even when several Type II sets
                    // are populated.
                    return;
                }

                IRecSet commonTypeIITrunkingSystem = (IRecSet)doc.Root.GetRecSetOfTopLevel("CommonTypeIITrunkingSystem");
                if (commonTypeIITrunkingSystem.TotalNum > 0)
                {
                    sender.SendMessage(commonTypeIITrunkingSystem, MessageLevel.Error, CPSErrorCodes.Code_QA01837, new string[] { });
                    return;
                }

                IRecSet commonTypeIIFixedNetworkEquipment = (IRecSet)doc.Root.GetRecSetOfTopLevel("CommonTypeIIFixedNetworkEquipment");
                if (commonTypeIIFixedNetworkEquipment.TotalNum > 0)
                {
                    sender.SendMessage(commonTypeIIFixedNetworkEquipment, MessageLevel.Error, CPSErrorCodes.Code_QA01837, new string[] { });
                    return;
                }
            }
        }
        #endregion Restrictions for TypeII Trunking

        #region Restrictions on ForceLoadSet Priority
        [OperationLogic(OperationLogicType.ThorProd, true, ProductFamily.ThorFamily, "")]
        public static void PackingLogic_CheckForceLoadSetOnlyHasOneReference(IBLDocument doc, IFixupService sender)
        {
            // Maps each force-load set name to the set whose records refer to it.
            Dictionary<string, string> forceLoadSetNameDictionary = new Dictionary<string, string>();
            forceLoadSetNameDictionary.Add("ASTRO25FixedNetworkEquipment", "ASTRO25TrunkingSystem");
            forceLoadSetNameDictionary.Add("CommonTypeIIFixedNetworkEquipment", "CommonTypeIITrunkingSystem");
            forceLoadSetNameDictionary.Add("Contact", "UnifiedCallListItem");

            // Error codes use the same keys, so every entry in the first dictionary has a matching
            // code.
            Dictionary<string, CPSErrorCodes> errorCodeDictionary = new Dictionary<string, CPSErrorCodes> { { "ASTRO25FixedNetworkEquipment", CPSErrorCodes.Code_QA01845 }, { "CommonTypeIIFixedNetworkEquipment", CPSErrorCodes.Code_QA01849 }, { "Contact", CPSErrorCodes.Code_QA01847 } };
            foreach (var pair in forceLoadSetNameDictionary)
            {
                // All three pairs are always checked with no early return, so several messages can
                // be sent in one run.
                CheckForceLoadSetReference(doc, sender, pair.Key, pair.Value, errorCodeDictionary[pair.Key]);
            }
        }

        /// <summary>
        /// Reports every record of the force-load set that is referred to from more than one field
        /// in the reference set.
        /// </summary>
        private static void CheckForceLoadSetReference(IBLDocument doc, IFixupService sender, string forceLoadSetName, string referenceSetName, CPSErrorCodes errorCode)
        {
            foreach (IRecord forceLoadSetRecord in doc.Root.GetRecSetOfTopLevel(forceLoadSetName))
            {
                // Zero or one reference passes, and two or more sends an error attached to that
                // record. Every record is checked, so several can be reported.
                if (forceLoadSetRecord.ListAllReferFieldsInSet(referenceSetName).Count > 1)
                {
                    sender.SendMessage(forceLoadSetRecord, MessageLevel.Error, errorCode, new string[] { });
                }
            }
        }
        #endregion Restrictions on ForceLoadSet Priority
    }
}
