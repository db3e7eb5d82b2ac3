/*
 * Runs a chain of fixups over a radio configuration document. RadioWideInit reads the virtual
 * radio model record and seeds transmit power tables one way for portable radios and another way
 * for mobile radios. It then runs a fixed sequence of steps that reconcile mute tone settings,
 * seed FCC narrow band splits, pad the SoftID username, encrypt the PIN, copy the OTAR radio ID
 * and reset split and extended fields. The two versioned entry points run the same chain and then
 * raise the minimum trunking power for a short list of model numbers. The steps read and write
 * records of the same document, mostly the first record of the radio-wide top-level set, so each
 * step sees the edits made before it.
 */
using Pritatro.CommonCPS.Common.CommonUtility;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using ASTRO.RadioFeatures.Consts;
using BL.Core.Interface;
using BLCore = BL.Core.Interface;

namespace ASTRO.RadioFeatures.CompileLogic.Fixups.Unpacking
{
    /// <summary>
    /// Static fixup logic with no fields, so each method works only through the IBLDocument passed
    /// in and keeps nothing between calls.
    /// </summary>
    [BL.Compile.Interface.OperationLogic]
    public class RadioWide
    {
        /// <summary>
        /// Entry point whose attribute carries an empty version string; the versioned entry points
        /// below reuse this whole chain by calling it directly. The steps run in a set order: the
        /// model-specific power table work first, then the common fixups, ending with the password
        /// clearing.
        /// </summary>
        [BL.Compile.Interface.OperationLogic(BL.Compile.Interface.OperationLogicType.Both, true, ProductFamily.RADIO, "", 0)]
        [BL.Compile.Interface.UpdatedTopSet("RadioWide")]
        [BL.Compile.Interface.UpdatedTopSet("Radios")]
        public static void RadioWideInit(BL.Core.Interface.IBLDocument doc, BL.Compile.Interface.IFixupService sender)
        {
            // The portable and mobile checks both take this one record; a radio that is neither
            // skips the power table and switch work and still runs every step from
            // TriggerMuteToneRefresh on.
            BLCore.IRecord radio = doc.Root.GetRadioIdentityModelOptionRecord("VirtualRadioModel");
            if (Utility.UtilityMack.IsPortable(radio))
            {
                // Portables get only the six-row per-frequency power table defaults; the newer
                // power table and the band split override are not touched on this path.
                TxPowerTableInit(doc);
            }
            else if (Utility.UtilityMack.IsMobile(radio))
            {
                // TxPowerTableInitForMobile must run before TxPowerNewTableInitForMobile, because
                // the second method returns early unless the per-frequency table has at least 16
                // rows, and the first pads it to 18.
                TxPowerTableInitForMobile(doc);
                TxPowerNewTableInitForMobile(doc);

                // Band split override and ignition switch fixups apply only on the mobile path.
                BandSplitOverRidingInit(doc);
                FixupIgnitionSwitch(doc);
            }
            // Runs for every radio type, after any power table seeding.
            TriggerMuteToneRefresh(doc);

            // InitFCCNarrowBandSplit writes start and end values into the FCC split rows, and
            // MTFInitForFCC further down calls Reset(true) on those same two fields of every row,
            // so the later call acts on rows this step has already created.
            InitFCCNarrowBandSplit(doc);
            ResetEmergencyAlarmRetryRateDefaultValue(doc);
            UpdatePaddingSpacesForSoftIDUsername(doc);
            // Clears the plain PIN parts after encrypting them, so it has to run before anything
            // that would still need the plain values.
            CombinePinPartsToPinPassword(doc);
            InitASTROOTARRadioID(doc);
            RxFrequencySplitInit(doc);
            TxFrequencySplitInit(doc);
            // Calls Reset(true) on band fields in the extended fields records; the labtool
            // encrypt-password flag that CombinePinPartsToPinPassword sets in the same records is
            // not among them.
            ExtendedFieldsInit(doc);
            MTFInitForFCC(doc);
            // Runs last, so it checks the final state of the three password enable flags after
            // every earlier step.
            ClearReadWritePasswordIfFlagsAreFalse(doc);
        }

        /// <summary>
        /// Entry point tagged with version "12.01.00": the full base chain plus the minimum
        /// trunking power change for the listed models.
        /// </summary>
        [BL.Compile.Interface.OperationLogic(BL.Compile.Interface.OperationLogicType.Both, true, ProductFamily.RADIO, "12.01.00", 0)]
        [BL.Compile.Interface.UpdatedTopSet("RadioWide")]
        [BL.Compile.Interface.UpdatedTopSet("Radios")]
        public static void RadioWideInit_120100(BL.Core.Interface.IBLDocument doc, BL.Compile.Interface.IFixupService sender)
        {
            // The base chain runs first, so RefreshPowerLevelForSRX2200 edits tables that the
            // mobile seeding may just have created or filled.
            RadioWideInit(doc, sender);
            // Only the versioned entry points call this; RadioWideInit on its own never does.
            RefreshPowerLevelForSRX2200(doc);
        }

        /// <summary>
        /// Same body as the "12.01.00" entry point, tagged with version "14.01.00".
        /// </summary>
        [BL.Compile.Interface.OperationLogic(BL.Compile.Interface.OperationLogicType.Both, true, ProductFamily.RADIO, "14.01.00", 0)]
        [BL.Compile.Interface.UpdatedTopSet("RadioWide")]
        [BL.Compile.Interface.UpdatedTopSet("Radios")]
        public static void RadioWideInit_140100(BL.Core.Interface.IBLDocument doc, BL.Compile.Interface.IFixupService sender)
        {
            RadioWideInit(doc, sender);
            RefreshPowerLevelForSRX2200(doc);
        }

        /// <summary>
        /// Joins the stored PIN and its second part into one string, encrypts it and stores the
        /// result in two places: the radio identity record and the radio-wide record. It then
        /// empties both plain parts and sets the labtool encrypt flag to true in the first extended
        /// fields record. When the flag was already true, the stored encrypted value is reused, so
        /// a second run writes back the same value and does not encrypt the now-empty parts.
        /// </summary>
        private static void CombinePinPartsToPinPassword(BL.Core.Interface.IBLDocument doc)
        {
            BL.Core.Interface.IRecord radioRecord = doc.Root.GetRadioIdentityModelOptionRecord(RadioConstants.RadioTLName);
            // The first row of the radio record's extended fields table holds the flag that
            // controls which branch runs below.
            BL.Core.Interface.IRecord extendedFldRecord = (radioRecord.GetChild(RadioConstants.TabExtendedFieldsName) as BL.Core.Interface.IRecSet)[0];
            BL.Core.Interface.IRecSet radioWideRecordSet = doc.Root.GetRecSetOfTopLevel(RadioWideConstants.TopLevelName);

            // The method does nothing unless the radio-wide set holds at least one record.
            if (radioRecord != null && radioWideRecordSet != null && radioWideRecordSet.TotalNum > 0)
            {
                BL.Core.Interface.IRecord radioWideRecord = radioWideRecordSet[0];
                // True means an encrypted value is already stored from an earlier run; false means
                // the plain parts still hold the PIN data.
                bool isTesting = (extendedFldRecord.GetField(ExtendedFieldsConstants.RadWideLabtoolEncryptPassword_A41695_Name) as BL.Core.Interface.IBoolField).Value;
                String encryptedPinPassword = String.Empty;

                String pwd = string.Empty;
                string oldPin = (radioWideRecord.GetField(ElementConstants.RadWideUserInformationandPasswordsPIN_A8705_Name) as BL.Core.Interface.IStrField).Value;
                string oldPinPass = (radioWideRecord.GetField(ElementConstants.RadWideUserInformationandPINPasswordPart2_41304_Name) as BL.Core.Interface.IStrField).Value;

                // Only the first four characters of the PIN are kept. For example, "123456"
                // becomes "1234", while "12" is kept as it is.
                if (oldPin.Length > 4)
                {
                    oldPin = oldPin.Substring(0, 4);
                }

                // Whichever branch runs, the same encryptedPinPassword is then written to both
                // target fields, the two plain fields are set to empty and the flag is set to
                // true.
                if (isTesting)
                {
                    encryptedPinPassword = (radioWideRecord.GetField(ElementConstants.RadWideLabtoolEncryptedPINPassword_A41702_Name) as BL.Core.Interface.IStrField).Value;
                }
                else
                {
                    // Example: a PIN "1234" and a second part "abcd" give "1234abcd", which is
                    // passed to AESCryptoUtil.AESEncryptWithDefKey.
                    pwd = oldPin + oldPinPass;
                    encryptedPinPassword = AESCryptoUtil.AESEncryptWithDefKey(pwd);
                }

                (radioRecord.GetField(ElementConstants.RadWideUserInformationandPINPassword_41303_Name) as BL.Core.Interface.IStrField).Value = encryptedPinPassword;
                (radioWideRecord.GetField(ElementConstants.RadWideLabtoolEncryptedPINPassword_A41702_Name) as BL.Core.Interface.IStrField).Value = encryptedPinPassword;
                (radioWideRecord.GetField(ElementConstants.RadWideUserInformationandPasswordsPIN_A8705_Name) as BL.Core.Interface.IStrField).Value = String.Empty;
                (radioWideRecord.GetField(ElementConstants.RadWideUserInformationandPINPasswordPart2_41304_Name) as BL.Core.Interface.IStrField).Value = String.Empty;
                (extendedFldRecord.GetField(ExtendedFieldsConstants.RadWideLabtoolEncryptPassword_A41695_Name) as BL.Core.Interface.IBoolField).Value = true;
            }
        }

        /// <summary>
        /// For six model numbers, sets the trunking minimum power to 0.25 on selected rows of both
        /// transmit power tables. A row is selected when its band is P_7800_mhz, or when its band
        /// is ID_UHF1 and the ultra-low-power capable flag on the virtual radio options record is
        /// false.
        /// </summary>
        private static void RefreshPowerLevelForSRX2200(BL.Core.Interface.IBLDocument doc)
        {
            // Stays empty when the virtual radio model record is missing, and an empty string
            // matches none of the listed models, so nothing changes.
            string radioModel = string.Empty;
            BL.Core.Interface.IRecord virtualRadioRecord = doc.Root.GetRadioIdentityModelOptionRecord("VirtualRadioModel");
            if (virtualRadioRecord != null)
            {
                radioModel = (virtualRadioRecord.GetField(RadioTLFieldNames.RadInfoGeneralModelNumber_A8539_FieldName) as BL.Core.Interface.IStrField).Value;
            }
            // Exact, case-sensitive comparison against the six listed model numbers, with no
            // trimming; any other string skips the method.
            if (radioModel.Equals("H99QDD9PW5AN") || radioModel.Equals("H99KGD9PW5AN") || radioModel.Equals("H99UCD9PW5AN")
                || radioModel.Equals("H99QDH9PW7AN") || radioModel.Equals("H99KGH9PW7AN") || radioModel.Equals("H99UCH9PW7AN"))
            {
                // Index [0] is read with no check that the set exists; the null test below only
                // covers the record itself.
                BL.Core.Interface.IRecord radioWideRecord = doc.Root.GetRecSetOfTopLevel(RadioConstants.TopLevelRadioWide)[0];
                // Read once and used for every row in both tables below; if the field is missing
                // or not a bool field, both tables are skipped.
                BL.Core.Interface.IBoolField isULPCPG = doc.Root.GetRadioIdentityModelOptionRecord(VirtualRadioOptionsConstants.TopLevelName).GetField(VirtualRadioModelConstants.RadWideLabtoolUltraLowPowerSoldierMacCapable_A41710_FieldName) as BL.Core.Interface.IBoolField;
                if (radioWideRecord != null && isULPCPG != null)
                {
                    // The older per-frequency table, whose band field and trunking minimum field
                    // use the A41063 and A41174 identifiers.
                    BLCore.IRecSet txPowerLevelsbyFrequencyRangeRecSet = radioWideRecord.GetChild(RadioWideConstants.TxPowerLevelsbyFrequencyRangeTableName) as BLCore.IRecSet;
                    if (txPowerLevelsbyFrequencyRangeRecSet != null)
                    {
                        // Visits every row, not just the rows the seeding code wrote, so rows that
                        // already existed are also raised to 0.25 when they match.
                        foreach (BLCore.IRecord txPowerLevelRecord in txPowerLevelsbyFrequencyRangeRecSet)
                        {
                            BLCore.IListField powerLevelBandFrequencyField = txPowerLevelRecord.GetField(RadioWideConstants.RadWidePowerLevelBandFrequency_A41063_Id) as BLCore.IListField;
                            if (txPowerLevelRecord != null && powerLevelBandFrequencyField != null)
                            {
                                // Both sides are trimmed before comparing, so padding spaces in
                                // the stored band value do not stop a match. With the
                                // ultra-low-power flag true, only P_7800_mhz rows match.
                                if (RadWidePowerLevelBandFrequency_A41063_Lov.P_7800_mhz.Key.Trim() == powerLevelBandFrequencyField.Value.Trim()
                                    || (RadWidePowerLevelBandFrequency_A41063_Lov.ID_UHF1.Key.Trim() == powerLevelBandFrequencyField.Value.Trim() && !isULPCPG.Value))
                                {
                                    (txPowerLevelRecord.GetField(RadioWideConstants.RadWideTransmitPowerLevelsTrkTxPowerLevelMinimumW_A41174_Id) as BLCore.IDecimalField).Value = 0.25m;
                                }
                            }
                        }
                    }

                    // The newer power table uses separate field identifiers (A41864 for band,
                    // A41862 for trunking minimum) but is compared against the same A41063 band
                    // keys.
                    BLCore.IRecSet txPowerLevelsRecSet = radioWideRecord.GetChild(RadioWideConstants.TxPowerLevelsTableName) as BLCore.IRecSet;
                    if (txPowerLevelsRecSet != null)
                    {
                        foreach (BLCore.IRecord txPowerLevelRecord in txPowerLevelsRecSet)
                        {
                            BLCore.IListField powerLevelBandFrequencyField = txPowerLevelRecord.GetField(RadioWideConstants.RadWidePowerLevelBandFrequency_A41864_Id) as BLCore.IListField;
                            if (txPowerLevelRecord != null && powerLevelBandFrequencyField != null)
                            {
                                // Same match rule as the first table, so rows copied from the
                                // first table by TxPowerNewTableInitForMobile get the same
                                // treatment.
                                if (RadWidePowerLevelBandFrequency_A41063_Lov.P_7800_mhz.Key.Trim() == powerLevelBandFrequencyField.Value.Trim()
                                    || (RadWidePowerLevelBandFrequency_A41063_Lov.ID_UHF1.Key.Trim() == powerLevelBandFrequencyField.Value.Trim() && !isULPCPG.Value))
                                {
                                    (txPowerLevelRecord.GetField(RadioWideConstants.RadWideTransmitPowerLevelsTrkTxPowerLevelMinimumW_A41862_Id) as BLCore.IDecimalField).Value = 0.25m;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Makes the three mute tone list fields agree, driven by the new mute field and, when that
        /// is disabled, by the old mute field. The old field is copied into the enhanced field, and
        /// ALLTONES in the old field also switches the new field to ALLTONES. When the new field is
        /// VATONES or ALLTONES, the old and enhanced fields are set to match it. Any other
        /// combination leaves all three fields unchanged.
        /// </summary>
        private static void TriggerMuteToneRefresh(BL.Core.Interface.IBLDocument doc)
        {
            // Index [0] is taken directly, so a set that exists but is empty depends on what the
            // indexer returns for a missing row.
            IRecord radio = doc.Root.GetRecSetOfTopLevel(RadioWideConstants.TopLevelName)[0];
            if(radio == null)
            {
                return;
            }

            IListField mute = radio.GetField(RadioWideConstants.RadProfAlertTonesMuteTonesOperation_A8562_Id) as IListField;

            IListField newMute = radio.GetField(RadioWideConstants.RadProfAlertTonesNewMuteTonesOperation_A42149_Id) as IListField;

            IListField enhMute = radio.GetField(RadioWideConstants.RadProfAlertTonesEnhancedMuteTonesOperation_A42150_Id) as IListField;

            // If any of the three fields is missing or is not a list field, nothing is changed.
            if (mute == null || newMute == null || enhMute == null)
            {
                return;
            }

            // Comparison is by list key string, exact and untrimmed.
            if (newMute.Value == RadProfAlertTonesNewMuteTonesOperation_A42149_Lov.ID_DISABLED.Key)
            {
                if (mute.Value == RadProfAlertTonesMuteTonesOperation_A8562_Lov.ID_DISABLED.Key)
                {
                    // Old DISABLED with new DISABLED: the enhanced field becomes DISABLED and the
                    // new field stays DISABLED.
                    enhMute.Value = RadProfAlertTonesEnhancedMuteTonesOperation_A42150_Lov.ID_DISABLED.Key;
                }
                else if (mute.Value == RadProfAlertTonesMuteTonesOperation_A8562_Lov.ID_KEYPADTONES.Key)
                {
                    // Old KEYPADTONES: only the enhanced field follows; the new field stays
                    // DISABLED.
                    enhMute.Value = RadProfAlertTonesEnhancedMuteTonesOperation_A42150_Lov.ID_KEYPADTONES.Key;
                }
                else if (mute.Value == RadProfAlertTonesMuteTonesOperation_A8562_Lov.ID_ALLTONES.Key)
                {
                    // Old ALLTONES is the one case that also changes the new field, so a second
                    // run takes the else branch below and ends in the same state.
                    enhMute.Value = RadProfAlertTonesEnhancedMuteTonesOperation_A42150_Lov.ID_ALLTONES.Key;
                    newMute.Value = RadProfAlertTonesNewMuteTonesOperation_A42149_Lov.ID_ALLTONES.Key;
                }
            }
            else
            {
                // From here on the new field drives the other two, and the old field is
                // overwritten.
                if (newMute.Value == RadProfAlertTonesNewMuteTonesOperation_A42149_Lov.ID_VATONES.Key)
                {
                    // VATONES has no counterpart in the old field, so the old field is set to
                    // DISABLED and only the enhanced field carries VATONES.
                    mute.Value = RadProfAlertTonesMuteTonesOperation_A8562_Lov.ID_DISABLED.Key;
                    enhMute.Value = RadProfAlertTonesEnhancedMuteTonesOperation_A42150_Lov.ID_VATONES.Key;
                }
                else if (newMute.Value == RadProfAlertTonesNewMuteTonesOperation_A42149_Lov.ID_ALLTONES.Key)
                {
                    // New ALLTONES sets both other fields to ALLTONES, the same end state as the
                    // old-field ALLTONES case above.
                    mute.Value = RadProfAlertTonesMuteTonesOperation_A8562_Lov.ID_ALLTONES.Key;
                    enhMute.Value = RadProfAlertTonesEnhancedMuteTonesOperation_A42150_Lov.ID_ALLTONES.Key;
                }

            }
        }

        /// <summary>
        /// Portable path. Pads the radio-wide per-frequency power table to six rows and fills
        /// defaults only into rows at index 3, 4 and 5 that did not exist before. Then, inside a
        /// try block, it raises the maximum and high power of row 0 to 5.5 for certain older
        /// versions and model IDs.
        /// </summary>
        private static void TxPowerTableInit(BL.Core.Interface.IBLDocument doc)
        {
            // Returns when the radio-wide set is missing; the [0] lookup below is not guarded
            // against an empty set.
            BL.Core.Interface.IRecSet radioWideRecordSet = doc.Root.GetRecSetOfTopLevel(RadioConstants.TopLevelRadioWide);
            if (radioWideRecordSet == null)
            {
                return;
            }

            BL.Core.Interface.IRecSet txPowerLevelsbyFrequencyRangeRecordSet = radioWideRecordSet[0].GetChild(RadioWideConstants.TxPowerLevelsbyFrequencyRangeTableName) as BL.Core.Interface.IRecSet;
            if (txPowerLevelsbyFrequencyRangeRecordSet == null)
                return;
            // A table that already has six or more rows skips all default filling but still
            // reaches the try block below.
            if (txPowerLevelsbyFrequencyRangeRecordSet != null && txPowerLevelsbyFrequencyRangeRecordSet.Count() < 6)
            {
                // Rows that already existed are kept; only rows at index initializedRowNumber or
                // above receive the defaults below. Example: with 4 existing rows, rows 4 and 5
                // are filled and row 3 is left as it was.
                int initializedRowNumber =  txPowerLevelsbyFrequencyRangeRecordSet.Count();
                // AppendRecordsWiChildSet adds rows at the end, so existing rows keep their
                // indexes and values. Example: with 2 rows, 4 are appended and indexes 2 to 5 are
                // new.
                if (initializedRowNumber < 6)
                    txPowerLevelsbyFrequencyRangeRecordSet.AppendRecordsWiChildSet(6 - initializedRowNumber);

                // Index 3 is the fourth row. New rows below index 3 get no defaults from this
                // method.
                BL.Core.Interface.IRecord pLRecord4 = txPowerLevelsbyFrequencyRangeRecordSet[3];
                if (pLRecord4 != null && initializedRowNumber < 4)
                {
                    // With an extended UHF range 1 setup, only the end frequency of this row is
                    // written; start and power values keep whatever the appended row holds.
                    if (FixupUtility.IsExtendedUHFR1CPG(doc))
                    {
                        (pLRecord4.GetField(RadioWideConstants.RadWideTransmitPowerLevelsFrequencyRangeEndMHz_A20037_Id) as BL.Core.Interface.IDecimalField).Value = ASTRO.RadioFeatures.Constraints.Utility.ConstraintUtility.FrequencyConvert(94400000, false);
                    }
                    else
                    {
                        (pLRecord4.GetField(RadioWideConstants.RadWideTransmitPowerLevelsFrequencyRangeEndMHz_A20037_Id) as BL.Core.Interface.IDecimalField).Value = ASTRO.RadioFeatures.Constraints.Utility.ConstraintUtility.FrequencyConvert(94000000, false);
                        (pLRecord4.GetField(RadioWideConstants.RadWideTransmitPowerLevelsFrequencyRangeStartMHz_A19994_Id) as BL.Core.Interface.IDecimalField).Value = ASTRO.RadioFeatures.Constraints.Utility.ConstraintUtility.FrequencyConvert(76000000, false);
                        (pLRecord4.GetField(RadioWideConstants.RadWideTransmitPowerLevelsTxPowerLevelLowW_A8153_Id) as BL.Core.Interface.IDecimalField).Value = 1.2m;
                        // For an ultra-low-power setup the maximum and high values are left as
                        // appended; only the end, start and low values are set.
                        if (!FixupUtility.IsULPCPG(doc))
                        {
                            (pLRecord4.GetField(RadioWideConstants.RadWideTransmitPowerLevelsTxPowerLevelMaximumW_A20039_Id) as BL.Core.Interface.IDecimalField).Value = 5.3m;
                            (pLRecord4.GetField(RadioWideConstants.RadWideTransmitPowerLevelsTxPowerLevelHighW_A8152_Id) as BL.Core.Interface.IDecimalField).Value = 5.3m;
                        }
                    }
                }

                // Index 4: fixed start, end and three power values, with no setup-dependent
                // branch.
                BL.Core.Interface.IRecord pLRecord5 = txPowerLevelsbyFrequencyRangeRecordSet[4];
                if (pLRecord5 != null && initializedRowNumber < 5)
                {
                    (pLRecord5.GetField(RadioWideConstants.RadWideTransmitPowerLevelsFrequencyRangeEndMHz_A20037_Id) as BL.Core.Interface.IDecimalField).Value = ASTRO.RadioFeatures.Constraints.Utility.ConstraintUtility.FrequencyConvert(104000000, false);
                    (pLRecord5.GetField(RadioWideConstants.RadWideTransmitPowerLevelsFrequencyRangeStartMHz_A19994_Id) as BL.Core.Interface.IDecimalField).Value = ASTRO.RadioFeatures.Constraints.Utility.ConstraintUtility.FrequencyConvert(90000000, false);
                    (pLRecord5.GetField(RadioWideConstants.RadWideTransmitPowerLevelsTxPowerLevelMaximumW_A20039_Id) as BL.Core.Interface.IDecimalField).Value = 5.3m;
                    (pLRecord5.GetField(RadioWideConstants.RadWideTransmitPowerLevelsTxPowerLevelHighW_A8152_Id) as BL.Core.Interface.IDecimalField).Value = 5.3m;
                    (pLRecord5.GetField(RadioWideConstants.RadWideTransmitPowerLevelsTxPowerLevelLowW_A8153_Id) as BL.Core.Interface.IDecimalField).Value = 1.2m;
                }

                // Index 5 also gets a band value, ID_P_900MHZ; rows 3 and 4 get no band value from
                // this method.
                BL.Core.Interface.IRecord pLRecord6 = txPowerLevelsbyFrequencyRangeRecordSet[5];
                if (pLRecord6 != null && initializedRowNumber < 6)
                {
                    (pLRecord6.GetField(RadioWideConstants.RadWideTransmitPowerLevelsFrequencyRangeEndMHz_A20037_Id) as BL.Core.Interface.IDecimalField).Value = ASTRO.RadioFeatures.Constraints.Utility.ConstraintUtility.FrequencyConvert(188200000, false);
                    (pLRecord6.GetField(RadioWideConstants.RadWideTransmitPowerLevelsFrequencyRangeStartMHz_A19994_Id) as BL.Core.Interface.IDecimalField).Value = ASTRO.RadioFeatures.Constraints.Utility.ConstraintUtility.FrequencyConvert(179200000, false);
                    (pLRecord6.GetField(RadioWideConstants.RadWideTransmitPowerLevelsTxPowerLevelMaximumW_A20039_Id) as BL.Core.Interface.IDecimalField).Value = 2.75m;
                    (pLRecord6.GetField(RadioWideConstants.RadWideTransmitPowerLevelsTxPowerLevelHighW_A8152_Id) as BL.Core.Interface.IDecimalField).Value = 2.75m;
                    (pLRecord6.GetField(RadioWideConstants.RadWidePowerLevelBandFrequency_A41063_Id) as BL.Core.Interface.IListField).Value = RadWidePowerLevelBandFrequency_A41063_Lov.ID_P_900MHZ.Key;
                }
            }
            // Any exception inside this block is caught and dropped, so a missing field, a short
            // version string that fails to parse, or a table with fewer rows leaves row 0 as it
            // was and does not stop the remaining fixups.
            try
            {
                BL.Core.Interface.IRecord radio = doc.CurRadio;
                BL.Core.Interface.IRecord record = doc.Root.GetRadioIdentityModelOptionRecord("VirtualRadioModel");
                // The version string comes from doc.CurRadio, while the model ID comes from the
                // virtual radio model record.
                String binaryVer = (radio.GetField(RadioConstants.RadInfoGeneralCodeplugVersion_A7683_Name) as BL.Core.Interface.IStrField).Value;
                int modelId = (record.GetField(RadioTLFieldNames.RadInfoLabtoolProductModelIdentifier_A37178_FieldName) as BL.Core.Interface.IIntegerField).Value;
                // Takes the two characters at positions 1 and 2 as a number. For example, a string
                // whose characters there are "07" gives 7, which is below 8 and passes. A string
                // of length 3 or shorter is skipped without parsing.
                if (binaryVer != null && binaryVer.Length > 3 && int.Parse(binaryVer.Substring(1, 2), CultureInfo.InvariantCulture) < 8)
                {
                    // Only model IDs 5 and 6 get the row 0 change.
                    if (modelId == 6 || modelId == 5)
                    {
                        // Row 0 is changed even when it existed before this fixup ran, unlike rows
                        // 3 to 5 above.
                        BL.Core.Interface.IRecord pLRecord1 = txPowerLevelsbyFrequencyRangeRecordSet[0];
                        (pLRecord1.GetField(RadioWideConstants.RadWideTransmitPowerLevelsTxPowerLevelMaximumW_A20039_Id) as BL.Core.Interface.IDecimalField).Value = 5.5m;
                        (pLRecord1.GetField(RadioWideConstants.RadWideTransmitPowerLevelsTxPowerLevelHighW_A8152_Id) as BL.Core.Interface.IDecimalField).Value = 5.5m;
                    }
                }
            }
            catch
            {
            }


        }

        /// <summary>
        /// Mobile path. Fills the band split override list only when it is currently ID_NONE, so a
        /// value already chosen is kept. It picks ID_UHFR1 or ID_UHFR2 from the primary and
        /// secondary band pair on the virtual radio options record. The mapping depends on whether
        /// dual band is enabled. When no listed pair matches, ID_NONE is written back.
        /// </summary>
        private static void BandSplitOverRidingInit(BL.Core.Interface.IBLDocument doc)
        {
            BLCore.IRecord rec = doc.Root.GetRecSetOfTopLevel(RadioWideConstants.TopLevelName)[0];

           // An exact key comparison; any non-NONE value ends the method before the options record
           // is read.
           if((rec.GetField(RadioWideConstants.RadWideTransmitPowerLevelsBandSplitOverride_A41064_Id)as BLCore.IListField).Value!= RadWideTransmitPowerLevelsBandSplitOverride_A41064_Lov.ID_NONE.Key)
            {
                return;
            }
           
            BL.Core.Interface.IRecord radioOptions = doc.Root.GetRadioIdentityModelOptionRecord(VirtualRadioOptionsConstants.TopLevelName);
            // Starts as ID_NONE so that an unmatched band pair writes back the same value the
            // field already had.
            String value = RadWideTransmitPowerLevelsBandSplitOverride_A41064_Lov.ID_NONE.Key;
            // Single-band branch. Dual-band radios take the else branch, which maps some of the
            // same pairs the other way.
            if ((radioOptions.GetField(VirtualRadioOptionsConstants.RadInfoLabtoolDualBandEnable_A23986_FieldName) as BL.Core.Interface.IBoolField).Value == false) //single band
            {
                // Single band: primary ID_QA00571UHFRANGE1 or ID_GA00342UHFR1HP, each with
                // secondary ID_QA00576UHFRANGE2, gives ID_UHFR1.
                if (
                    ((radioOptions.GetField(VirtualRadioOptionsConstants.RadInfoLabtoolPrimaryBands_A23987_FieldName) as BL.Core.Interface.IListField).Value == RadInfoLabtoolPrimaryBands_A23987_Lov.ID_QA00571UHFRANGE1.Key
                        && (radioOptions.GetField(VirtualRadioOptionsConstants.RadInfoLabtoolSecondaryBands_A23988_FieldName) as BL.Core.Interface.IListField).Value == RadInfoLabtoolSecondaryBands_A23988_Lov.ID_QA00576UHFRANGE2.Key)
                    || ((radioOptions.GetField(VirtualRadioOptionsConstants.RadInfoLabtoolPrimaryBands_A23987_FieldName) as BL.Core.Interface.IListField).Value == RadInfoLabtoolPrimaryBands_A23987_Lov.ID_GA00342UHFR1HP.Key
                        && (radioOptions.GetField(VirtualRadioOptionsConstants.RadInfoLabtoolSecondaryBands_A23988_FieldName) as BL.Core.Interface.IListField).Value == RadInfoLabtoolSecondaryBands_A23988_Lov.ID_QA00576UHFRANGE2.Key))
                {
                    // Example: a single-band radio with primary ID_QA00571UHFRANGE1 and secondary
                    // ID_QA00576UHFRANGE2 gets ID_UHFR1, while the same pair on a dual-band radio
                    // gets ID_UHFR2 below.
                    value = RadWideTransmitPowerLevelsBandSplitOverride_A41064_Lov.ID_UHFR1.Key;
                }
                else if (((radioOptions.GetField(VirtualRadioOptionsConstants.RadInfoLabtoolPrimaryBands_A23987_FieldName) as BL.Core.Interface.IListField).Value == RadInfoLabtoolPrimaryBands_A23987_Lov.ID_QA00572UHFRANGE2.Key
                           && (radioOptions.GetField(VirtualRadioOptionsConstants.RadInfoLabtoolSecondaryBands_A23988_FieldName) as BL.Core.Interface.IListField).Value == RadInfoLabtoolSecondaryBands_A23988_Lov.ID_QA00575UHFRANGE1.Key)
                         || ((radioOptions.GetField(VirtualRadioOptionsConstants.RadInfoLabtoolPrimaryBands_A23987_FieldName) as BL.Core.Interface.IListField).Value == RadInfoLabtoolPrimaryBands_A23987_Lov.ID_QA00572UHFRANGE2.Key
                           && (radioOptions.GetField(VirtualRadioOptionsConstants.RadInfoLabtoolSecondaryBands_A23988_FieldName) as BL.Core.Interface.IListField).Value == RadInfoLabtoolSecondaryBands_A23988_Lov.ID_GA00344UHFR1HP.Key))
                {
                    // Single band: primary ID_QA00572UHFRANGE2 with secondary ID_QA00575UHFRANGE1
                    // or ID_GA00344UHFR1HP gives ID_UHFR2.
                    value = RadWideTransmitPowerLevelsBandSplitOverride_A41064_Lov.ID_UHFR2.Key;
                }
            }
            else
            {
                // Dual band: primary ID_QA00571UHFRANGE1 with secondary ID_QA00576UHFRANGE2, or
                // primary ID_QA00572UHFRANGE2 with secondary ID_QA00575UHFRANGE1, gives ID_UHFR2.
                if (((radioOptions.GetField(VirtualRadioOptionsConstants.RadInfoLabtoolPrimaryBands_A23987_FieldName) as BL.Core.Interface.IListField).Value == RadInfoLabtoolPrimaryBands_A23987_Lov.ID_QA00571UHFRANGE1.Key
                    && (radioOptions.GetField(VirtualRadioOptionsConstants.RadInfoLabtoolSecondaryBands_A23988_FieldName) as BL.Core.Interface.IListField).Value == RadInfoLabtoolSecondaryBands_A23988_Lov.ID_QA00576UHFRANGE2.Key)
                    || ((radioOptions.GetField(VirtualRadioOptionsConstants.RadInfoLabtoolPrimaryBands_A23987_FieldName) as BL.Core.Interface.IListField).Value == RadInfoLabtoolPrimaryBands_A23987_Lov.ID_QA00572UHFRANGE2.Key
                        && (radioOptions.GetField(VirtualRadioOptionsConstants.RadInfoLabtoolSecondaryBands_A23988_FieldName) as BL.Core.Interface.IListField).Value == RadInfoLabtoolSecondaryBands_A23988_Lov.ID_QA00575UHFRANGE1.Key)
                        )
                {
                    // Opposite of the single-band result for the first of these pairs.
                    value = RadWideTransmitPowerLevelsBandSplitOverride_A41064_Lov.ID_UHFR2.Key;
                }
                else if (((radioOptions.GetField(VirtualRadioOptionsConstants.RadInfoLabtoolPrimaryBands_A23987_FieldName) as BL.Core.Interface.IListField).Value == RadInfoLabtoolPrimaryBands_A23987_Lov.ID_GA00342UHFR1HP.Key
                           && (radioOptions.GetField(VirtualRadioOptionsConstants.RadInfoLabtoolSecondaryBands_A23988_FieldName) as BL.Core.Interface.IListField).Value == RadInfoLabtoolSecondaryBands_A23988_Lov.ID_QA00576UHFRANGE2.Key)
                   || ((radioOptions.GetField(VirtualRadioOptionsConstants.RadInfoLabtoolPrimaryBands_A23987_FieldName) as BL.Core.Interface.IListField).Value == RadInfoLabtoolPrimaryBands_A23987_Lov.ID_QA00572UHFRANGE2.Key
                           && (radioOptions.GetField(VirtualRadioOptionsConstants.RadInfoLabtoolSecondaryBands_A23988_FieldName) as BL.Core.Interface.IListField).Value == RadInfoLabtoolSecondaryBands_A23988_Lov.ID_GA00344UHFR1HP.Key))
                {
                    // Dual band: ID_GA00342UHFR1HP with ID_QA00576UHFRANGE2, or
                    // ID_QA00572UHFRANGE2 with ID_GA00344UHFR1HP, gives ID_UHFR1, again the
                    // reverse of the single-band mapping.
                    value = RadWideTransmitPowerLevelsBandSplitOverride_A41064_Lov.ID_UHFR1.Key;
                }
            }

            (rec.GetField(RadioWideConstants.RadWideTransmitPowerLevelsBandSplitOverride_A41064_Id) as BLCore.IListField).Value = value;
        }

        /// <summary>
        /// Makes sure the FCC narrow banding split table has at least three rows, and writes fixed
        /// start and end values into rows 0 to 2 only when rows had to be added. A table that
        /// already has three or more rows is left unchanged.
        /// </summary>
        private static void InitFCCNarrowBandSplit(BL.Core.Interface.IBLDocument doc)
        {
            BL.Core.Interface.IRecSet radioWideRecordSet = doc.Root.GetRecSetOfTopLevel(RadioConstants.TopLevelRadioWide);
            if (radioWideRecordSet != null)
            {
                BL.Core.Interface.IRecord radioWideRecord = radioWideRecordSet[0];
                BL.Core.Interface.IRecSet FCCNarrowBandingFrequencySplitRecordSet = radioWideRecord.GetChild(RadioWideConstants.FCCNarrowBandingFrequencySplitTableName) as BL.Core.Interface.IRecSet;
                bool created = false;
                // TotalNum is read before the null check below, so the null check only guards the
                // code after this step.
                if (FCCNarrowBandingFrequencySplitRecordSet.TotalNum == 0)
                {
                    FCCNarrowBandingFrequencySplitRecordSet.AppendRecordsWiChildSet(1);
                    created = true;
                }

                // Together with the step above, an empty table grows to three rows: one added
                // here, then two more in the loop.
                if (FCCNarrowBandingFrequencySplitRecordSet != null)
                {
                    bool updated = false;
                    // One row at a time until three exist. Example: a table with 1 row gets 2
                    // more, and one with 5 rows gets none.
                    while (FCCNarrowBandingFrequencySplitRecordSet.TotalNum < 3)
                    {
                        updated = true;
                        FCCNarrowBandingFrequencySplitRecordSet.AppendRecordsWiChildSet(1);
                    }
                    // When any row was added, all three rows are rewritten, including rows that
                    // existed before. Example: with 2 existing rows, one is added and rows 0 and 1
                    // also get the fixed values.
                    if (updated || created)
                    {
                        // MTFInitForFCC, called later in RadioWideInit, calls Reset(true) on these
                        // same start and end fields of every row in this table.
                        BL.Core.Interface.IRecord fccSplitRecord1 = FCCNarrowBandingFrequencySplitRecordSet[0];
                        (fccSplitRecord1.GetField(RadioWideConstants.RadWideLabtoolFCCNarrowBandStartFrequency_A38270_Id) as BL.Core.Interface.IDecimalField).Value = ASTRO.RadioFeatures.Constraints.Utility.ConstraintUtility.FrequencyConvert(30160000, false);
                        (fccSplitRecord1.GetField(RadioWideConstants.RadWideLabtoolFCCNarrowBandEndFrequency_A38271_Id) as BL.Core.Interface.IDecimalField).Value = ASTRO.RadioFeatures.Constraints.Utility.ConstraintUtility.FrequencyConvert(32402500, false);

                        BL.Core.Interface.IRecord fccSplitRecord2 = FCCNarrowBandingFrequencySplitRecordSet[1];
                        (fccSplitRecord2.GetField(RadioWideConstants.RadWideLabtoolFCCNarrowBandStartFrequency_A38270_Id) as BL.Core.Interface.IDecimalField).Value = ASTRO.RadioFeatures.Constraints.Utility.ConstraintUtility.FrequencyConvert(34640000, false);
                        (fccSplitRecord2.GetField(RadioWideConstants.RadWideLabtoolFCCNarrowBandEndFrequency_A38271_Id) as BL.Core.Interface.IDecimalField).Value = ASTRO.RadioFeatures.Constraints.Utility.ConstraintUtility.FrequencyConvert(34680000, false);

                        BL.Core.Interface.IRecord fccSplitRecord3 = FCCNarrowBandingFrequencySplitRecordSet[2];
                        (fccSplitRecord3.GetField(RadioWideConstants.RadWideLabtoolFCCNarrowBandStartFrequency_A38270_Id) as BL.Core.Interface.IDecimalField).Value = ASTRO.RadioFeatures.Constraints.Utility.ConstraintUtility.FrequencyConvert(84200000, false);
                        (fccSplitRecord3.GetField(RadioWideConstants.RadWideLabtoolFCCNarrowBandEndFrequency_A38271_Id) as BL.Core.Interface.IDecimalField).Value = ASTRO.RadioFeatures.Constraints.Utility.ConstraintUtility.FrequencyConvert(94000000, false);
                    }
                }
            }
        }

        /// <summary>
        /// Sets the SoftID username display size list to ID_8 when the conventional-wide SoftID
        /// feature flag is on, and to ID_20 when it is off. It then pads the username stored on the
        /// radio identity record with trailing spaces up to the numeric CP value mapped to the
        /// chosen list entry. Returns early when either top-level set is missing or empty.
        /// </summary>
        private static void UpdatePaddingSpacesForSoftIDUsername(BL.Core.Interface.IBLDocument doc)
        {
            BL.Core.Interface.IRecSet radioWideRecordSet = doc.Root.GetRecSetOfTopLevel(RadioConstants.TopLevelRadioWide);
            if (radioWideRecordSet == null || radioWideRecordSet.Count() < 1)
            {
                return;
            }
            BL.Core.Interface.IRecord radioWideRecord = radioWideRecordSet[0];

            BL.Core.Interface.IRecSet convsWideRecordSet = doc.Root.GetRecSetOfTopLevel(ConventionalWideConstants.TopLevelName);
            if (convsWideRecordSet == null || convsWideRecordSet.Count() < 1)
            {
                return;
            }

            // The flag is read from the first conventional-wide record by a literal field name
            // rather than a constant.
            if ((convsWideRecordSet[0].GetField("CnvWideFeaturesSoftIDFeature_A9168") as BL.Core.Interface.IBoolField).Value == true)
            {
                // Written only when it differs, so a field already at the target value is not
                // touched.
                if ((radioWideRecord.GetField(RadioWideConstants.RadWideUserInformationandPasswordsSoftIDUsernameDisplayTextSize_A23453_Id) as BL.Core.Interface.IListField).Value != RadWideUserInformationandPasswordsSoftIDUsernameDisplayTextSize_A23453_Lov.ID_8.Key)
                {
                    (radioWideRecord.GetField(RadioWideConstants.RadWideUserInformationandPasswordsSoftIDUsernameDisplayTextSize_A23453_Id) as BL.Core.Interface.IListField).Value = RadWideUserInformationandPasswordsSoftIDUsernameDisplayTextSize_A23453_Lov.ID_8.Key;
                }
            }
            else
            {
                if ((radioWideRecord.GetField(RadioWideConstants.RadWideUserInformationandPasswordsSoftIDUsernameDisplayTextSize_A23453_Id) as BL.Core.Interface.IListField).Value != RadWideUserInformationandPasswordsSoftIDUsernameDisplayTextSize_A23453_Lov.ID_20.Key)
                {
                    (radioWideRecord.GetField(RadioWideConstants.RadWideUserInformationandPasswordsSoftIDUsernameDisplayTextSize_A23453_Id) as BL.Core.Interface.IListField).Value = RadWideUserInformationandPasswordsSoftIDUsernameDisplayTextSize_A23453_Lov.ID_20.Key;
                }
            }

            // The username lives on the radio identity record, not on the radio-wide record whose
            // list field sets its length.
            BL.Core.Interface.IStrField usernameStrField = doc.Root.GetRadioIdentityModelOptionRecord(RadioConstants.RadioTLName).GetField(RadioWideConstants.RadWideUserInformationandPasswordsSoftIDUsername_A9169_Id) as BL.Core.Interface.IStrField;
            string originalString = usernameStrField.Value;
            BL.Core.Interface.IListField softIDUsernameDisplayTextSizeListField = radioWideRecord.GetField(RadioWideConstants.RadWideUserInformationandPasswordsSoftIDUsernameDisplayTextSize_A23453_Id) as BL.Core.Interface.IListField;
            // Trailing spaces are removed first so that earlier padding does not count toward the
            // length. Leading spaces are kept.
            string strVal = Convert.ToString(originalString, CultureInfo.InvariantCulture).TrimEnd();

            int curValLength = strVal.Length;
            // Turns the list entry into its numeric CP value through the field's ValueChoiceMap;
            // that number is the target length.
            int maxLength = softIDUsernameDisplayTextSizeListField.ValueChoiceMap.FindCPValueByStringValue(softIDUsernameDisplayTextSizeListField.Value);
            // Example: with a mapped value of 8 and a stored "abc  ", the trimmed "abc" has length
            // 3, so 5 spaces are added to give "abc" followed by five spaces. A name longer than
            // the target is kept in full, not cut.
            if (curValLength < maxLength)
            {
                int count = maxLength - curValLength;
                for (int i = 0; i < count; i++)
                {
                    strVal += " ";
                }
            }
            usernameStrField.Value = strVal;
        }

        /// <summary>
        /// Sets the fireground emergency alarm retry rate to 4 when the codeplug main version is
        /// below 9; on version 9 or higher the stored value is kept.
        /// </summary>
        private static void ResetEmergencyAlarmRetryRateDefaultValue(BL.Core.Interface.IBLDocument doc)
        {
            BLCore.IRecord radioWideRecord = doc.Root.GetRecSetOfTopLevel(RadioWideConstants.TopLevelName)[0];
            // The version comes from FixupUtility.GetCodeplugMainVersion; a version of 8 gets the
            // reset, 9 does not.
            int mainVersion = FixupUtility.GetCodeplugMainVersion(doc);
            if (radioWideRecord != null && mainVersion < 9)
            {
                ((IIntegerField)radioWideRecord.GetField(RadioWideConstants.RadWideTPSFiregroundEmergencyAlarmRetryRatesec_A7929_Id)).Value = 4;
            }
        }

        /// <summary>
        /// Mobile path. Pads the radio-wide per-frequency power table to 18 rows and fills band,
        /// frequency range and power values into new rows at index 10 to 17. It then sets the
        /// minimum power of rows 10 to 13 to 1.00 for model IDs 14, 15 and 17. The power values
        /// depend on row 0's current maximum and minimum, the G138 motorcycle flag and the primary
        /// and secondary bands.
        /// </summary>
        private static void TxPowerTableInitForMobile(BL.Core.Interface.IBLDocument doc)
        {
            // The radio-wide set and its first record are used without a null check; only the
            // child table is checked below.
            BL.Core.Interface.IRecSet txPowerLevelsbyFrequencyRangeRecordSet = doc.Root.GetRecSetOfTopLevel(RadioConstants.TopLevelRadioWide)[0].GetChild(RadioWideConstants.TxPowerLevelsbyFrequencyRangeTableName) as BL.Core.Interface.IRecSet;
            BL.Core.Interface.IRecord record = doc.Root.GetRadioIdentityModelOptionRecord(VirtualRadioOptionsConstants.TopLevelName);
            BLCore.IListField primaryBand = record.GetField(VirtualRadioOptionsConstants.RadInfoLabtoolPrimaryBands_A23987_FieldName) as BLCore.IListField;
            BLCore.IListField secondaryBand = record.GetField(VirtualRadioOptionsConstants.RadInfoLabtoolSecondaryBands_A23988_FieldName) as BLCore.IListField;

            // A table with 18 or more rows skips all defaults but still reaches the model ID step
            // at the end.
            if (txPowerLevelsbyFrequencyRangeRecordSet != null 
                && txPowerLevelsbyFrequencyRangeRecordSet.Count() < 18)    
            {
                // Taken before the append, so it marks where the new rows begin.
                int initializedRowNumber = txPowerLevelsbyFrequencyRangeRecordSet.Count();
                // Appends exactly enough to reach 18. Example: 12 existing rows get 6 new ones,
                // and only rows 12 to 17 are filled by the loop.
                txPowerLevelsbyFrequencyRangeRecordSet.AppendRecordsWiChildSet(18 - initializedRowNumber);

                // Only rows 10 to 17 get defaults here; rows below 10 are appended without values,
                // and rows that already existed (i < initializedRowNumber) are never overwritten.
                for (int i = 10; i < 18; i++)
                {
                    if (i >= initializedRowNumber)
                    {
                        BL.Core.Interface.IRecord pLRecord = txPowerLevelsbyFrequencyRangeRecordSet[i];
                        if (pLRecord != null && record != null)
                        {
                            // Each row gets a band value plus a start and end; adjacent ranges
                            // meet without gaps, for example row 11 ends at 96999999 and row 12
                            // starts at 97000000.
                            switch (i)
                            {
                                // Row 10 is the ID_UHF1 row, and its end depends on the extended
                                // UHF range 1 check, matching the choice made for the portable
                                // table and for ends[11] in the newer table.
                                case 10:
                                    (pLRecord.GetField(RadioWideConstants.RadWidePowerLevelBandFrequency_A41063_Id) as BL.Core.Interface.IListField).Value = RadWidePowerLevelBandFrequency_A41063_Lov.ID_UHF1.Key;
                                    if (FixupUtility.IsExtendedUHFR1CPG(doc))
                                    {
                                        (pLRecord.GetField(RadioWideConstants.RadWideTransmitPowerLevelsFrequencyRangeEndMHz_A20037_Id) as BL.Core.Interface.IDecimalField).Value = ASTRO.RadioFeatures.Constraints.Utility.ConstraintUtility.FrequencyConvert(94400000, false);
                                    }
                                    else
                                    {
                                        (pLRecord.GetField(RadioWideConstants.RadWideTransmitPowerLevelsFrequencyRangeEndMHz_A20037_Id) as BL.Core.Interface.IDecimalField).Value = ASTRO.RadioFeatures.Constraints.Utility.ConstraintUtility.FrequencyConvert(94000000, false);
                                    }
                                    (pLRecord.GetField(RadioWideConstants.RadWideTransmitPowerLevelsFrequencyRangeStartMHz_A19994_Id) as BL.Core.Interface.IDecimalField).Value = ASTRO.RadioFeatures.Constraints.Utility.ConstraintUtility.FrequencyConvert(76000000, false);
                                    break;
                                // Rows 11 to 13 are ID_UHF2 rows and rows 14 to 17 are ID_P_900MHZ
                                // rows, each with fixed bounds.
                                case 11:
                                    (pLRecord.GetField(RadioWideConstants.RadWidePowerLevelBandFrequency_A41063_Id) as BL.Core.Interface.IListField).Value = RadWidePowerLevelBandFrequency_A41063_Lov.ID_UHF2.Key;
                                    (pLRecord.GetField(RadioWideConstants.RadWideTransmitPowerLevelsFrequencyRangeEndMHz_A20037_Id) as BL.Core.Interface.IDecimalField).Value = ASTRO.RadioFeatures.Constraints.Utility.ConstraintUtility.FrequencyConvert(96999999, false);
                                    (pLRecord.GetField(RadioWideConstants.RadWideTransmitPowerLevelsFrequencyRangeStartMHz_A19994_Id) as BL.Core.Interface.IDecimalField).Value = ASTRO.RadioFeatures.Constraints.Utility.ConstraintUtility.FrequencyConvert(90000000, false);
                                    break;
                                case 12:
                                    (pLRecord.GetField(RadioWideConstants.RadWidePowerLevelBandFrequency_A41063_Id) as BL.Core.Interface.IListField).Value = RadWidePowerLevelBandFrequency_A41063_Lov.ID_UHF2.Key;
                                    (pLRecord.GetField(RadioWideConstants.RadWideTransmitPowerLevelsFrequencyRangeEndMHz_A20037_Id) as BL.Core.Interface.IDecimalField).Value = ASTRO.RadioFeatures.Constraints.Utility.ConstraintUtility.FrequencyConvert(102399999, false);
                                    (pLRecord.GetField(RadioWideConstants.RadWideTransmitPowerLevelsFrequencyRangeStartMHz_A19994_Id) as BL.Core.Interface.IDecimalField).Value = ASTRO.RadioFeatures.Constraints.Utility.ConstraintUtility.FrequencyConvert(97000000, false);
                                    break;
                                case 13:
                                    (pLRecord.GetField(RadioWideConstants.RadWidePowerLevelBandFrequency_A41063_Id) as BL.Core.Interface.IListField).Value = RadWidePowerLevelBandFrequency_A41063_Lov.ID_UHF2.Key;
                                    (pLRecord.GetField(RadioWideConstants.RadWideTransmitPowerLevelsFrequencyRangeEndMHz_A20037_Id) as BL.Core.Interface.IDecimalField).Value = ASTRO.RadioFeatures.Constraints.Utility.ConstraintUtility.FrequencyConvert(104000000, false);
                                    (pLRecord.GetField(RadioWideConstants.RadWideTransmitPowerLevelsFrequencyRangeStartMHz_A19994_Id) as BL.Core.Interface.IDecimalField).Value = ASTRO.RadioFeatures.Constraints.Utility.ConstraintUtility.FrequencyConvert(102400000, false);
                                    break;
                                case 14:
                                    (pLRecord.GetField(RadioWideConstants.RadWidePowerLevelBandFrequency_A41063_Id) as BL.Core.Interface.IListField).Value = RadWidePowerLevelBandFrequency_A41063_Lov.ID_P_900MHZ.Key;
                                    (pLRecord.GetField(RadioWideConstants.RadWideTransmitPowerLevelsFrequencyRangeEndMHz_A20037_Id) as BL.Core.Interface.IDecimalField).Value = ASTRO.RadioFeatures.Constraints.Utility.ConstraintUtility.FrequencyConvert(180199999, false);
                                    (pLRecord.GetField(RadioWideConstants.RadWideTransmitPowerLevelsFrequencyRangeStartMHz_A19994_Id) as BL.Core.Interface.IDecimalField).Value = ASTRO.RadioFeatures.Constraints.Utility.ConstraintUtility.FrequencyConvert(179200000, false);
                                    break;
                                case 15:
                                    (pLRecord.GetField(RadioWideConstants.RadWidePowerLevelBandFrequency_A41063_Id) as BL.Core.Interface.IListField).Value = RadWidePowerLevelBandFrequency_A41063_Lov.ID_P_900MHZ.Key;
                                    (pLRecord.GetField(RadioWideConstants.RadWideTransmitPowerLevelsFrequencyRangeEndMHz_A20037_Id) as BL.Core.Interface.IDecimalField).Value = ASTRO.RadioFeatures.Constraints.Utility.ConstraintUtility.FrequencyConvert(180400000, false);
                                    (pLRecord.GetField(RadioWideConstants.RadWideTransmitPowerLevelsFrequencyRangeStartMHz_A19994_Id) as BL.Core.Interface.IDecimalField).Value = ASTRO.RadioFeatures.Constraints.Utility.ConstraintUtility.FrequencyConvert(180200000, false);
                                    break;
                                case 16:
                                    (pLRecord.GetField(RadioWideConstants.RadWidePowerLevelBandFrequency_A41063_Id) as BL.Core.Interface.IListField).Value = RadWidePowerLevelBandFrequency_A41063_Lov.ID_P_900MHZ.Key;
                                    (pLRecord.GetField(RadioWideConstants.RadWideTransmitPowerLevelsFrequencyRangeEndMHz_A20037_Id) as BL.Core.Interface.IDecimalField).Value = ASTRO.RadioFeatures.Constraints.Utility.ConstraintUtility.FrequencyConvert(187999999, false);
                                    (pLRecord.GetField(RadioWideConstants.RadWideTransmitPowerLevelsFrequencyRangeStartMHz_A19994_Id) as BL.Core.Interface.IDecimalField).Value = ASTRO.RadioFeatures.Constraints.Utility.ConstraintUtility.FrequencyConvert(187000000, false);
                                    break;
                                case 17:
                                    (pLRecord.GetField(RadioWideConstants.RadWidePowerLevelBandFrequency_A41063_Id) as BL.Core.Interface.IListField).Value = RadWidePowerLevelBandFrequency_A41063_Lov.ID_P_900MHZ.Key;
                                    (pLRecord.GetField(RadioWideConstants.RadWideTransmitPowerLevelsFrequencyRangeEndMHz_A20037_Id) as BL.Core.Interface.IDecimalField).Value = ASTRO.RadioFeatures.Constraints.Utility.ConstraintUtility.FrequencyConvert(188200000, false);
                                    (pLRecord.GetField(RadioWideConstants.RadWideTransmitPowerLevelsFrequencyRangeStartMHz_A19994_Id) as BL.Core.Interface.IDecimalField).Value = ASTRO.RadioFeatures.Constraints.Utility.ConstraintUtility.FrequencyConvert(188000000, false);
                                    break;
                            }
                            // Row 0 is read again for every i, and the first rule that matches
                            // sets all four power values of row i through SetTransmitPowerLevels.
                            // If no rule matches, the power fields of the new row stay as
                            // appended.
                            BL.Core.Interface.IRecord pLRecordMinMax = txPowerLevelsbyFrequencyRangeRecordSet[0];
                            #region UHF and P900
                            // The targets are computed by the same formula SetTransmitPowerLevels
                            // uses: 10^4.3424 / 1000 rounds to 22.00, and 10^4 / 1000 is 10.00. So
                            // this rule applies when row 0 has maximum 22.00 and minimum 10.00,
                            // and decimal equality needs an exact match.
                            if ((pLRecordMinMax.GetField(RadioWideConstants.RadWideTransmitPowerLevelsTxPowerLevelMaximumW_A20039_Id) as BL.Core.Interface.IDecimalField).Value
                                    == (decimal)(Math.Round((Math.Pow(10, 4.3424) / 1000), 2))
                                && (pLRecordMinMax.GetField(RadioWideConstants.RadWideTransmitPowerLevelsTxPowerLevelMinimumW_A20038_Id) as BL.Core.Interface.IDecimalField).Value == (decimal)Math.Round((Math.Pow(10, 4) / 1000), 2))
                            {
                                switch (i)
                                {
                                    case 10:
                                    case 11:
                                    case 12:
                                    case 13:
                                        SetTransmitPowerLevels(pLRecord, 36021, 40414, 43424, 43424);
                                        break;
                                    case 14:
                                        SetTransmitPowerLevels(pLRecord, 30000, 42175, 45185, 45185);
                                        break;
                                    case 15:
                                        SetTransmitPowerLevels(pLRecord, 30000, 33010, 35441, 35441);
                                        break;
                                    case 16:
                                        SetTransmitPowerLevels(pLRecord, 30000, 42175, 45185, 45185);
                                        break;
                                    case 17:
                                        SetTransmitPowerLevels(pLRecord, 30000, 33010, 35441, 35441);
                                        break;
                                }
                            }
                            else if ((pLRecordMinMax.GetField(RadioWideConstants.RadWideTransmitPowerLevelsTxPowerLevelMaximumW_A20039_Id) as BL.Core.Interface.IDecimalField).Value
                                    == (decimal)(Math.Round((Math.Pow(10, 4.4393) / 1000), 2))
                                && (pLRecordMinMax.GetField(RadioWideConstants.RadWideTransmitPowerLevelsTxPowerLevelMinimumW_A20038_Id) as BL.Core.Interface.IDecimalField).Value == (decimal)Math.Round((Math.Pow(10, 4) / 1000), 2))
                            {
                                // Chosen when row 0 has maximum 27.50 (10^4.4393 / 1000 rounded)
                                // and minimum 10.00; rows 10 to 13 then get a higher high and
                                // maximum than the 22.00 rule gives them.
                                switch (i)
                                {
                                    case 10:
                                    case 11:
                                    case 12:
                                    case 13:
                                        SetTransmitPowerLevels(pLRecord, 36021, 41461, 44393, 44393);
                                        break;
                                    case 14:
                                        SetTransmitPowerLevels(pLRecord, 30000, 42175, 45185, 45185);
                                        break;
                                    case 15:
                                        SetTransmitPowerLevels(pLRecord, 30000, 33010, 35441, 35441);
                                        break;
                                    case 16:
                                        SetTransmitPowerLevels(pLRecord, 30000, 42175, 45185, 45185);
                                        break;
                                    case 17:
                                        SetTransmitPowerLevels(pLRecord, 30000, 33010, 35441, 35441);
                                        break;
                                }
                            }
                            #endregion
                            #region G138
                            else if ((record.GetField(VirtualRadioOptionsConstants.RadInfoLabtoolG138MotorcycleRadio_A24684_FieldName) as IBoolField).Value)
                            {
                                // The G138 motorcycle flag is checked only after both row 0 rules
                                // fail, so a radio matching a row 0 rule takes that rule even with
                                // the flag set.
                                switch (i)
                                {
                                    case 10:
                                    case 11:
                                    case 12:
                                    case 13:
                                        SetTransmitPowerLevels(pLRecord, 36021, 39031, 42175, 42175);
                                        break;
                                    case 14:
                                        SetTransmitPowerLevels(pLRecord, 30000, 42175, 45185, 45185);
                                        break;
                                    case 15:
                                        SetTransmitPowerLevels(pLRecord, 30000, 33010, 35441, 35441);
                                        break;
                                    case 16:
                                        SetTransmitPowerLevels(pLRecord, 30000, 42175, 45185, 45185);
                                        break;
                                    case 17:
                                        SetTransmitPowerLevels(pLRecord, 30000, 33010, 35441, 35441);
                                        break;
                                }
                            }
                            #endregion
                            #region UAH, U5T
                            else if ((primaryBand.Value == ASTRO.RadioFeatures.Consts.RadInfoLabtoolPrimaryBands_A23987_Lov.ID_QA005697800MHZ.Key
                                            && secondaryBand.Value == ASTRO.RadioFeatures.Consts.RadInfoLabtoolSecondaryBands_A23988_Lov.ID_NONE.Key)
                                ||
                                    (primaryBand.Value == ASTRO.RadioFeatures.Consts.RadInfoLabtoolPrimaryBands_A23987_Lov.ID_QA005697800MHZ.Key
                                            && secondaryBand.Value == ASTRO.RadioFeatures.Consts.RadInfoLabtoolSecondaryBands_A23988_Lov.ID_QA00574VHF.Key)
                                ||
                                    (primaryBand.Value == ASTRO.RadioFeatures.Consts.RadInfoLabtoolPrimaryBands_A23987_Lov.ID_QA00570VHF.Key
                                    || primaryBand.Value == ASTRO.RadioFeatures.Consts.RadInfoLabtoolPrimaryBands_A23987_Lov.ID_QA00571UHFRANGE1.Key
                                    || primaryBand.Value == ASTRO.RadioFeatures.Consts.RadInfoLabtoolPrimaryBands_A23987_Lov.ID_QA00572UHFRANGE2.Key))
                            {
                                // Matches primary ID_QA005697800MHZ with secondary ID_NONE or
                                // ID_QA00574VHF, or primary ID_QA00570VHF, ID_QA00571UHFRANGE1 or
                                // ID_QA00572UHFRANGE2 with any secondary. Unlike the rules above,
                                // rows 10 to 13 get different values each. Example: row 10 gets
                                // minimum 4.00 (36021 becomes 10^3.6021 / 1000) and maximum 44.00
                                // (46435).
                                switch (i)
                                {
                                    case 10:
                                        SetTransmitPowerLevels(pLRecord, 36021, 43424, 46435, 46435);
                                        break;
                                    case 11:
                                        SetTransmitPowerLevels(pLRecord, 36021, 43979, 46946, 46946);
                                        break;
                                    case 12:
                                        SetTransmitPowerLevels(pLRecord, 36021, 43424, 46435, 46435);
                                        break;
                                    case 13:
                                        SetTransmitPowerLevels(pLRecord, 36021, 41461, 44393, 44393);
                                        break;
                                    case 14:
                                        SetTransmitPowerLevels(pLRecord, 30000, 42175, 45185, 45185);
                                        break;
                                    case 15:
                                        SetTransmitPowerLevels(pLRecord, 30000, 33010, 35441, 35441);
                                        break;
                                    case 16:
                                        SetTransmitPowerLevels(pLRecord, 30000, 42175, 45185, 45185);
                                        break;
                                    case 17:
                                        SetTransmitPowerLevels(pLRecord, 30000, 33010, 35441, 35441);
                                        break;
                                }
                            }
                            #endregion
                            #region ULP
                            else if ((primaryBand.Value == ASTRO.RadioFeatures.Consts.RadInfoLabtoolPrimaryBands_A23987_Lov.ID_QA005697800MHZ.Key
                                            && secondaryBand.Value == ASTRO.RadioFeatures.Consts.RadInfoLabtoolSecondaryBands_A23988_Lov.ID_GA00309VHFHP.Key)
                                ||
                                   (primaryBand.Value == ASTRO.RadioFeatures.Consts.RadInfoLabtoolPrimaryBands_A23987_Lov.ID_GA00307VHFHP.Key
                                    || primaryBand.Value == ASTRO.RadioFeatures.Consts.RadInfoLabtoolPrimaryBands_A23987_Lov.ID_GA00342UHFR1HP.Key))
                            {
                                // Matches primary ID_QA005697800MHZ with secondary
                                // ID_GA00309VHFHP, or primary ID_GA00307VHFHP or
                                // ID_GA00342UHFR1HP. Row 10 here gets 25.00, 55.00, 110.00 and
                                // 110.00 from 43979, 47404, 50414 and 50414. Rows 14 to 17 use the
                                // same values as every other rule.
                                switch (i)
                                {
                                    case 10:
                                        SetTransmitPowerLevels(pLRecord, 43979, 47404, 50414, 50414);
                                        break;
                                    case 11:
                                        SetTransmitPowerLevels(pLRecord, 36021, 43979, 46946, 46946);
                                        break;
                                    case 12:
                                        SetTransmitPowerLevels(pLRecord, 36021, 43424, 46435, 46435);
                                        break;
                                    case 13:
                                        SetTransmitPowerLevels(pLRecord, 36021, 41461, 44393, 44393);
                                        break;
                                    case 14:
                                        SetTransmitPowerLevels(pLRecord, 30000, 42175, 45185, 45185);
                                        break;
                                    case 15:
                                        SetTransmitPowerLevels(pLRecord, 30000, 33010, 35441, 35441);
                                        break;
                                    case 16:
                                        SetTransmitPowerLevels(pLRecord, 30000, 42175, 45185, 45185);
                                        break;
                                    case 17:
                                        SetTransmitPowerLevels(pLRecord, 30000, 33010, 35441, 35441);
                                        break;
                                }
                            }
                            #endregion
                        }
                    }
                }
            }

            // Any exception here is caught and dropped, for example a missing table, fewer than 14
            // rows, or a missing model ID field, so the remaining fixups still run.
            try
            {
                // Field names are given as literal strings here, not through the constants used
                // elsewhere.
                int modelId = (doc.Root.GetRadioIdentityModelOptionRecord("VirtualRadioModel").GetField("RadInfoLabtoolProductModelIdentifier_A37178") as IIntegerField).Value;
                // Runs whether or not rows were appended above, so existing rows 10 to 13 are also
                // changed for these model IDs.
                if (modelId == 14 || modelId == 15 || modelId == 17)
                {
                    (txPowerLevelsbyFrequencyRangeRecordSet[10].GetField("RadWideTransmitPowerLevelsTxPowerLevelMinimumW_A20038") as IDecimalField).Value = (decimal)Math.Round((Math.Pow(10, 3) / 1000), 2);
                    (txPowerLevelsbyFrequencyRangeRecordSet[11].GetField("RadWideTransmitPowerLevelsTxPowerLevelMinimumW_A20038") as IDecimalField).Value = (decimal)Math.Round((Math.Pow(10, 3) / 1000), 2);
                    (txPowerLevelsbyFrequencyRangeRecordSet[12].GetField("RadWideTransmitPowerLevelsTxPowerLevelMinimumW_A20038") as IDecimalField).Value = (decimal)Math.Round((Math.Pow(10, 3) / 1000), 2);
                    (txPowerLevelsbyFrequencyRangeRecordSet[13].GetField("RadWideTransmitPowerLevelsTxPowerLevelMinimumW_A20038") as IDecimalField).Value = (decimal)Math.Round((Math.Pow(10, 3) / 1000), 2);
                }
            }
            catch
            {
            }
        }




        /// <summary>
        /// Mobile path, run after TxPowerTableInitForMobile. Builds the newer 19-row power table
        /// from the 18-row per-frequency table: each row gets its start and end from fixed arrays,
        /// and its band and eight power values from a chosen source row. Rows 0 to 8 copy source
        /// rows 0 to 8, row 9 copies source row 7 again, and rows 10 to 18 copy source rows 9 to
        /// 17.
        /// </summary>
        private static void TxPowerNewTableInitForMobile(BL.Core.Interface.IBLDocument doc)
        {
            BL.Core.Interface.IRecSet radioWideRecordSet = doc.Root.GetRecSetOfTopLevel(RadioConstants.TopLevelRadioWide);
            BL.Core.Interface.IRecSet txPowerLevelsbyFrequencyRangeRecordSet = radioWideRecordSet[0].GetChild(RadioWideConstants.TxPowerLevelsbyFrequencyRangeTableName) as BL.Core.Interface.IRecSet;
            // Returns quietly with fewer than 16 source rows; the copy loop reads up to source
            // index 17.
            if (txPowerLevelsbyFrequencyRangeRecordSet.Count() < 16)               
            {
                return;
            }

            BL.Core.Interface.IRecSet txPowerLevelsRecordSet = radioWideRecordSet[0].GetChild(RadioWideConstants.TxPowerLevelsTableName) as BL.Core.Interface.IRecSet;
            // Runs only when the newer table has fewer than 19 rows; it then overwrites all 19
            // rows, including rows that already existed, unlike the padding in the older tables.
            if (txPowerLevelsRecordSet != null && txPowerLevelsRecordSet.Count() < 19)
            {
                int cnt = txPowerLevelsRecordSet.Count();
                // Pads to exactly 19 rows so that indexes 0 to 18 exist for the loop.
                txPowerLevelsRecordSet.AppendRecordsWiChildSet(19 - cnt);

                // begins[i] and ends[i] are the range for row i, with 19 entries each to match the
                // loop. Example: entries 11 to 14 repeat the start and end values that
                // TxPowerTableInitForMobile gives source rows 10 to 13, and those are exactly the
                // rows that new rows 11 to 14 copy.
                int[] begins = { 27200000, 
                                            152400000, 153800000, 153815001, 154985000, 155000001, 159800000, 159815001, 160985000, 161000000, 161200000,
                                            76000000, 90000000, 97000000, 102400000,
                                            179200000, 180200000, 187000000, 188000000 };
                int[] ends = { 34800000, 
                                            153799999, 153815000, 154984999, 155000000, 159799999, 159815000, 160984999, 160999999, 161199999, 174000000,
                                            94000000, 96999999, 102399999 ,104000000,
                                            180199999, 180400000, 187999999, 188200000 };
                // Mirrors the row 10 choice in TxPowerTableInitForMobile: new row 11 copies source
                // row 10, so both tables get the same extended end.
                if (FixupUtility.IsExtendedUHFR1CPG(doc))
                {
                    ends[11] = 94400000;
                }
                // Every row is written, whatever its earlier contents.
                for (int i = 0; i < 19; i++)
                {
                    BL.Core.Interface.IRecord pLRecord = txPowerLevelsRecordSet[i];
                    BL.Core.Interface.IRecord sourceRecord;
                    // Example of the mapping: i = 7 and i = 9 both read source row 7, i = 8 reads
                    // source row 8, and i = 10 reads source row 9. Source row 17 is read only by i
                    // = 18.
                    if (i < 9)
                    {
                        sourceRecord = txPowerLevelsbyFrequencyRangeRecordSet[i];
                    }
                    else if (i == 9)
                    {
                        sourceRecord = txPowerLevelsbyFrequencyRangeRecordSet[7];
                    }
                    else
                    {
                        // The one-row shift from here on makes up for source row 7 being used
                        // twice.
                        sourceRecord = txPowerLevelsbyFrequencyRangeRecordSet[i - 1];
                    }

                    (pLRecord.GetField(RadioWideConstants.RadWidePowerLevelBandFrequency_A41864_Id) as BL.Core.Interface.IListField).Value = (sourceRecord.GetField(RadioWideConstants.RadWidePowerLevelBandFrequency_A41063_Id) as BL.Core.Interface.IListField).Value;


                    (pLRecord.GetField(RadioWideConstants.RadWideTransmitPowerLevelsFrequencyRangeStartMHz_A41856_Id) as BL.Core.Interface.IDecimalField).Value = ASTRO.RadioFeatures.Constraints.Utility.ConstraintUtility.FrequencyConvert(begins[i], false);
                    (pLRecord.GetField(RadioWideConstants.RadWideTransmitPowerLevelsFrequencyRangeEndMHz_A41857_Id) as BL.Core.Interface.IDecimalField).Value = ASTRO.RadioFeatures.Constraints.Utility.ConstraintUtility.FrequencyConvert(ends[i], false);
                    (pLRecord.GetField(RadioWideConstants.RadWideTransmitPowerLevelsTxPowerLevelMinimumW_A41858_Id) as BL.Core.Interface.IDecimalField).Value = (sourceRecord.GetField(RadioWideConstants.RadWideTransmitPowerLevelsTxPowerLevelMinimumW_A20038_Id) as BL.Core.Interface.IDecimalField).Value;
                    (pLRecord.GetField(RadioWideConstants.RadWideTransmitPowerLevelsTxPowerLevelLowW_A41855_Id) as BL.Core.Interface.IDecimalField).Value = (sourceRecord.GetField(RadioWideConstants.RadWideTransmitPowerLevelsTxPowerLevelLowW_A8153_Id) as BL.Core.Interface.IDecimalField).Value;
                    (pLRecord.GetField(RadioWideConstants.RadWideTransmitPowerLevelsTxPowerLevelHighW_A41854_Id) as BL.Core.Interface.IDecimalField).Value = (sourceRecord.GetField(RadioWideConstants.RadWideTransmitPowerLevelsTxPowerLevelHighW_A8152_Id) as BL.Core.Interface.IDecimalField).Value;
                    (pLRecord.GetField(RadioWideConstants.RadWideTransmitPowerLevelsTxPowerLevelMaximumW_A41859_Id) as BL.Core.Interface.IDecimalField).Value = (sourceRecord.GetField(RadioWideConstants.RadWideTransmitPowerLevelsTxPowerLevelMaximumW_A20039_Id) as BL.Core.Interface.IDecimalField).Value;
                    (pLRecord.GetField(RadioWideConstants.RadWideTransmitPowerLevelsConvTxPowerLevelMinimumW_A41863_Id) as BL.Core.Interface.IDecimalField).Value = (sourceRecord.GetField(RadioWideConstants.RadWideTransmitPowerLevelsConvTxPowerLevelMinimumW_A41173_Id) as BL.Core.Interface.IDecimalField).Value;
                    (pLRecord.GetField(RadioWideConstants.RadWideTransmitPowerLevelsTrkTxPowerLevelMinimumW_A41862_Id) as BL.Core.Interface.IDecimalField).Value = (sourceRecord.GetField(RadioWideConstants.RadWideTransmitPowerLevelsTrkTxPowerLevelMinimumW_A41174_Id) as BL.Core.Interface.IDecimalField).Value;
                    (pLRecord.GetField(RadioWideConstants.RadWideTransmitPowerLevelsConvTxPowerLevelLowW_A41861_Id) as BL.Core.Interface.IDecimalField).Value = (sourceRecord.GetField(RadioWideConstants.RadWideTransmitPowerLevelsConvTxPowerLevelLowW_A41175_Id) as BL.Core.Interface.IDecimalField).Value;
                    (pLRecord.GetField(RadioWideConstants.RadWideTransmitPowerLevelsTrkTxPowerLevelLowW_A41860_Id) as BL.Core.Interface.IDecimalField).Value = (sourceRecord.GetField(RadioWideConstants.RadWideTransmitPowerLevelsTrkTxPowerLevelLowW_A41176_Id) as BL.Core.Interface.IDecimalField).Value;
                }
            }
        }

        /// <summary>
        /// Turns four integer codes into rounded decimals with value = round(10^(code / 10000) /
        /// 1000, 2) and writes them to the minimum, low, high and maximum fields of the given row.
        /// Example: 30000 gives 10^3 / 1000 = 1.00, 42175 gives 16.50 and 45185 gives 33.00. The
        /// code is divided by 10000 in floating point, so its last digits shift the result only
        /// slightly before rounding.
        /// </summary>
        private static void SetTransmitPowerLevels(BL.Core.Interface.IRecord txPowerLevel, int min, int low, int high, int max)
        {
            (txPowerLevel.GetField(RadioWideConstants.RadWideTransmitPowerLevelsTxPowerLevelMinimumW_A20038_Id) as BL.Core.Interface.IDecimalField).Value = (decimal)Math.Round((Math.Pow(10, min * 1.0 / 10000) / 1000), 2);
            (txPowerLevel.GetField(RadioWideConstants.RadWideTransmitPowerLevelsTxPowerLevelLowW_A8153_Id) as BL.Core.Interface.IDecimalField).Value = (decimal)Math.Round((Math.Pow(10, low * 1.0 / 10000) / 1000), 2);
            (txPowerLevel.GetField(RadioWideConstants.RadWideTransmitPowerLevelsTxPowerLevelHighW_A8152_Id) as BL.Core.Interface.IDecimalField).Value = (decimal)Math.Round((Math.Pow(10, high * 1.0 / 10000) / 1000), 2);
            (txPowerLevel.GetField(RadioWideConstants.RadWideTransmitPowerLevelsTxPowerLevelMaximumW_A20039_Id) as BL.Core.Interface.IDecimalField).Value = (decimal)Math.Round((Math.Pow(10, max * 1.0 / 10000) / 1000), 2);
        }

        /// <summary>
        /// Copies the individual OTAR radio ID from the first key management facility profile
        /// record to the radio identity record; nothing changes when the profile set is missing or
        /// empty.
        /// </summary>
        private static void InitASTROOTARRadioID(BL.Core.Interface.IBLDocument doc)
        {
            BL.Core.Interface.IRecSet secKmfProfRecordSet = doc.Root.GetRecSetOfTopLevel(SecKeyManagementFacilityProfileConstants.TopLevelName);
            if (secKmfProfRecordSet != null && secKmfProfRecordSet.TotalNum != 0)
            {
                // Only profile record 0 is read; other profile records are ignored.
                int securityASTRORadioKmfID = (secKmfProfRecordSet[0].GetField(SecKeyManagementFacilityProfileConstants.SecKmfProfASTROOTARInformationIndividualASTROOTARRadioID_A8285_Name) as BL.Core.Interface.IIntegerField).Value;

                BL.Core.Interface.IRecord radioIdInfoRecord = doc.Root.GetRadioIdentityModelOptionRecord(RadioConstants.RadioTLName);
                // When the identity record is missing, the value read above is dropped.
                if (radioIdInfoRecord != null)
                {
                    (radioIdInfoRecord.GetField(IndividualOTARConstants.SecWideASTROOTARIndividualASTROOTARRadioID_A8284_Name) as BL.Core.Interface.IIntegerField).Value = securityASTRORadioKmfID;
                }
            }
        }

        /// <summary>
        /// Mobile path. Sets the radio-wide conventional switch position 1 field from position 1 of
        /// the first row of the mobile control record's conventional switch table, and then from
        /// its trunking switch table. When both tables have rows, the trunking value is written
        /// last and wins.
        /// </summary>
        private static void FixupIgnitionSwitch(BL.Core.Interface.IBLDocument doc)
        {
            BL.Core.Interface.IRecSet radioWideRecordSet = doc.Root.GetRecSetOfTopLevel(RadioConstants.TopLevelRadioWide);
            if (null == radioWideRecordSet || 0 == radioWideRecordSet.TotalNum)
            {
                return;
            }

            // Read by a literal field name; this one field receives both copies below.
            BL.Core.Interface.IListField conAccSwitches = radioWideRecordSet[0].GetField("SwitchConventionalSwitchesPosition1_A12643") as BL.Core.Interface.IListField;

            BL.Core.Interface.IRecSet mobileControlRecordSet = doc.Root.GetRecSetOfTopLevel(MobileControlConstants.TopLevelName);
            if (null == mobileControlRecordSet || 0 == mobileControlRecordSet.TotalNum)
            {
                return;
            }

            BL.Core.Interface.IRecSet mobileCtrlConSwitchRS = mobileControlRecordSet[0].GetChild("MobileConventionalSwitchTable") as BL.Core.Interface.IRecSet;
            // An empty or missing conventional table leaves the field alone and moves on to the
            // trunking table.
            if (null != mobileCtrlConSwitchRS && 0 < mobileCtrlConSwitchRS.TotalNum)
            {
                BL.Core.Interface.IListField switchConPositionFld = mobileCtrlConSwitchRS[0].GetField("SwitchConventionalSwitchTablePosition1Feature_A19655") as BL.Core.Interface.IListField;
                // The source field's CP value is parsed as an int and turned back into a string
                // through the source field's own ValueChoiceMap, and that string is stored in the
                // radio-wide field.
                conAccSwitches.Value = switchConPositionFld.ValueChoiceMap.FindStringValueByCPValue(Convert.ToInt32(switchConPositionFld.CPValue, CultureInfo.InvariantCulture));
            }

            // Read even after a conventional copy, so with both tables present the trunking
            // position replaces it.
            BL.Core.Interface.IRecSet mobileCtrlTrkSwitchRS = mobileControlRecordSet[0].GetChild("MobileTrunkingSwitchTable") as BL.Core.Interface.IRecSet;
            if (null != mobileCtrlTrkSwitchRS && 0 < mobileCtrlTrkSwitchRS.TotalNum)
            {
                BL.Core.Interface.IListField switchTrkPositionFld = mobileCtrlTrkSwitchRS[0].GetField("SwitchTrunkingSwitchTablePosition1Feature_A21004") as BL.Core.Interface.IListField;
                conAccSwitches.Value = switchTrkPositionFld.ValueChoiceMap.FindStringValueByCPValue(Convert.ToInt32(switchTrkPositionFld.CPValue, CultureInfo.InvariantCulture));
            }
        }

        /// <summary>
        /// Calls Reset(true) on the end, start and name fields of every row in the radio-wide
        /// receive frequency split table. The table is used without a null check, and an empty
        /// table changes nothing.
        /// </summary>
        private static void RxFrequencySplitInit(BL.Core.Interface.IBLDocument doc)
        {
            BLCore.IRecord radioWideRecord = doc.Root.GetRecSetOfTopLevel(RadioWideConstants.TopLevelName)[0];
            var rxFreqSplits = radioWideRecord.GetChild(RadioWideConstants.RxFrequencySplitTableName) as BLCore.IRecSet;
            foreach (BLCore.IRecord rxFreqSplit in rxFreqSplits)
            {
                rxFreqSplit.GetField(RadioWideConstants.RadWideLabtoolRxEndFrequencySplit_A9015).Reset(true);
                rxFreqSplit.GetField(RadioWideConstants.RadWideLabtoolRxStartFrequencySplit_A9032).Reset(true);
                rxFreqSplit.GetField(RadioWideConstants.RadWideLabtoolRxBandSplitName_A24797).Reset(true);
            }
        }

        /// <summary>
        /// Does the same as RxFrequencySplitInit for the transmit frequency split table and its
        /// three fields.
        /// </summary>
        private static void TxFrequencySplitInit(BL.Core.Interface.IBLDocument doc)
        {
            BLCore.IRecord radioWideRecord = doc.Root.GetRecSetOfTopLevel(RadioWideConstants.TopLevelName)[0];
            var txFreqSplits = radioWideRecord.GetChild(RadioWideConstants.TxFrequencySplitTableName) as BLCore.IRecSet;
            foreach (BLCore.IRecord txFreqSplit in txFreqSplits)
            {
                txFreqSplit.GetField(RadioWideConstants.RadWideLabtoolTxEndFrequencySplit_A9532).Reset(true);
                txFreqSplit.GetField(RadioWideConstants.RadWideLabtoolTxStartFrequencySplit_A9571).Reset(true);
                txFreqSplit.GetField(RadioWideConstants.RadWideLabtoolTxBandSplitName_A24799).Reset(true);
            }
        }

        /// <summary>
        /// Calls Reset(true) on eight frequency band fields of every extended fields row of the
        /// radio record.
        /// </summary>
        private static void ExtendedFieldsInit(BL.Core.Interface.IBLDocument doc)
        {
            // Takes the radio record from doc.RadioSet[0] rather than from the identity lookup
            // used by CombinePinPartsToPinPassword, which reads the same extended fields table.
            BLCore.IRecord radio = doc.RadioSet[0];
            var extendedFldsSet = radio.GetChild(RadioConstants.TabExtendedFieldsName) as BLCore.IRecSet;
            foreach (BLCore.IRecord extendedFldRec in extendedFldsSet)
            {
                extendedFldRec.GetField(ExtendedFieldsConstants.RadInfoGeneralPrimaryFrequencyBand_A12713_Name).Reset(true);
                extendedFldRec.GetField(ExtendedFieldsConstants.RadInfoGeneralSecondaryFrequencyBand_A12715_Name).Reset(true);
                extendedFldRec.GetField(ExtendedFieldsConstants.RadInfoGeneralPrimaryFrequencyBandVHF_A42545_Name).Reset(true);
                extendedFldRec.GetField(ExtendedFieldsConstants.RadInfoGeneralPrimaryFrequencyBandUHF1_A42546_Name).Reset(true);
                extendedFldRec.GetField(ExtendedFieldsConstants.RadInfoGeneralPrimaryFrequencyBandUHF2_A42547_Name).Reset(true);
                extendedFldRec.GetField(ExtendedFieldsConstants.RadInfoGeneralPrimaryFrequencyBand700_A42543_Name).Reset(true);
                extendedFldRec.GetField(ExtendedFieldsConstants.RadInfoGeneralPrimaryFrequencyBand800_A42544_Name).Reset(true);
                extendedFldRec.GetField(ExtendedFieldsConstants.RadInfoGeneralPrimaryFrequencyBand900_A42548_Name).Reset(true);
            }
        }

        /// <summary>
        /// Calls Reset(true) on the start and end fields of every FCC narrow banding split row,
        /// including rows that InitFCCNarrowBandSplit wrote earlier in RadioWideInit.
        /// </summary>
        public static void MTFInitForFCC(BL.Core.Interface.IBLDocument doc)
        {
            BL.Core.Interface.IRecord radioWideRecord = doc.Root.GetRecSetOfTopLevel(RadioWideConstants.TopLevelName)[0];
            // Looked up with GetRecSetFromSelf, while InitFCCNarrowBandSplit reaches the same
            // table name through GetChild; a null result skips the loop.
            BL.Core.Interface.IRecSet FCCNarrowBandingFrequencySplitRecSet = radioWideRecord.GetRecSetFromSelf(RadioWideConstants.FCCNarrowBandingFrequencySplitTableName);
            if (null != FCCNarrowBandingFrequencySplitRecSet)
            {
                foreach (BL.Core.Interface.IRecord FCCNarrowBandingFrequencySplitRec in FCCNarrowBandingFrequencySplitRecSet)
                {
                    FCCNarrowBandingFrequencySplitRec.GetField(FCCNarrowBandingFrequencySplitConstants.RadWideLabtoolFCCNarrowBandStartFrequency_A38270_Name).Reset(true);
                    FCCNarrowBandingFrequencySplitRec.GetField(FCCNarrowBandingFrequencySplitConstants.RadWideLabtoolFCCNarrowBandEndFrequency_A38271_Name).Reset(true);
                }
            }
        }

        /// <summary>
        /// Empties the radio password string only when all three enable flags (radio read, radio
        /// write and archive read) are false. If any one of them is true, the password is kept.
        /// </summary>
        public static void ClearReadWritePasswordIfFlagsAreFalse(BL.Core.Interface.IBLDocument doc)
        {
            BL.Core.Interface.IRecord radioWideRecord = doc.Root.GetRecSetOfTopLevel(RadioWideConstants.TopLevelName)[0];
            if (null == radioWideRecord)
            {
                return;
            }

            BL.Core.Interface.IBoolField readPasswordField = radioWideRecord.GetField(RadioWideConstants.RadWideLabtoolRadioReadPasswordEnable_A8869_Id) as BL.Core.Interface.IBoolField;
            BL.Core.Interface.IBoolField writePasswordField = radioWideRecord.GetField(RadioWideConstants.RadWideLabtoolRadioWritePasswordEnable_A8889_Id) as BL.Core.Interface.IBoolField;
            BL.Core.Interface.IBoolField archiveReadPasswordField = radioWideRecord.GetField(RadioWideConstants.RadWideLabtoolArchiveReadPasswordEnable_A7462_Id) as BL.Core.Interface.IBoolField;

            // All three flags are read without a null check, so each field must exist as a bool
            // field on the first radio-wide record.
            if (false == readPasswordField.Value && false == writePasswordField.Value && false == archiveReadPasswordField.Value)
            {
                (radioWideRecord.GetField(RadioWideConstants.RadWideLabtoolRadioPassword_A8837_Id) as BL.Core.Interface.IStrField).Value = string.Empty;
            }
        }
    }
}
