/*
 * Unpack fixups for the RadioErgonomicsWide top-level record set, run on portable and mobile
 * codeplugs. One entry method calls a fixed series of private steps on the same document. Some
 * steps pad child tables, one of them only when a fixup flag is set. Others reset or rewrite
 * fields according to the codeplug version, model group, radio type or radio option flags. All
 * steps act on record 0 of RadioErgonomicsWide, so later steps see the records and values written
 * by earlier ones.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BL.Compile.Interface;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using ASTRO.RadioFeatures.Utility;
using Pritatro.CommonCPS.Server.CommonLib;
using ASTRO.RadioFeatures.Consts;
using BL.Utility;
using RFResourceRepository;
using ASTRO.RadioFeatures.CompileLogic.Fixups.Compile;

namespace ASTRO.RadioFeatures.CompileLogic.Fixups.Unpacking
{
    [OperationLogic]
    public class RadioErgonomicsWide
    {
        /// <summary>
        /// Entry point for the unpack operation. The step order matters: SetControlHeadAliasList
        /// can append alias records before FixupLogicforR01 reads the first alias record's UUID.
        /// Likewise, MTFInitByOldVersion resets aux alias fields before the aux control table
        /// update runs.
        /// </summary>
        [OperationLogic(OperationLogicType.Unpack, true, ProductFamily.PORTABLE | ProductFamily.MOBILE, "", 110)]
        [UpdatedTopSet("RadioErgonomicsWide")]
        public static void RadioErgonomicsWideInit(IBLDocument doc, IFixupService sender)
        {
            PresetZoneChannelTableInit(doc);
            // The flag comes back as an object, so it is checked for null before the cast to bool.
            // A missing flag skips the siren step, the same as a false one.
            if (sender.GetFixupFlagByKey("needAddO9PhephedRecord") != null && (bool)sender.GetFixupFlagByKey("needAddO9PhephedRecord"))
            {
                SirenHiLoAirhornTonesInit(doc);
            }
            // Version-based resets run after the preset table padding and before the aux control
            // table update, so the update sees the reset aux alias fields.
            MTFInitByOldVersion(doc, sender);
            UtilityMack.UpdateAuxControlTable(doc);
            FixupLogicSwitch(doc);
            SetControlHeadAliasList(doc);
            FixupLogicforR01(doc);
            SyncOldToActiveMicforBTPTT(doc);
            ResolvedMFKTimerUnpack(doc);
        }

        /// <summary>
        /// Clears the siren hi-lo airhorn tones flag on the first RadioErgonomicsWide record. It is
        /// reached only through the fixup flag checked by the entry method.
        /// </summary>
        private static void SirenHiLoAirhornTonesInit(IBLDocument doc)
        {
            IRecSet tlRadioErgonomicsWides = doc.Root.GetRecSetOfTopLevel("RadioErgonomicsWide");
            IBoolField sirenHiLoAirhornTones = tlRadioErgonomicsWides[0].GetField("RadErgoWidePASirenHiLoAirhornTones_A8200") as IBoolField;
            sirenHiLoAirhornTones.Value = false;
        }

        /// <summary>
        /// Pads the preset zone and channel child table to at least 13 records, appending one
        /// record with its child sets per pass. A table with 10 records gets 3 appended and an
        /// empty one gets 13. A table with 13 or more is left unchanged. The step does nothing if
        /// the top-level set or the child table is missing.
        /// </summary>
        private static void PresetZoneChannelTableInit(IBLDocument doc)
        {
            IRecSet tlRadioErgonomicsWides = doc.Root.GetRecSetOfTopLevel("RadioErgonomicsWide");
            if (tlRadioErgonomicsWides != null)
            {
                IRecSet tlRadioErgonomicsWidePresetZoneTable = tlRadioErgonomicsWides[0].GetChild("PresetZoneandChannelTable") as IRecSet;

                if (tlRadioErgonomicsWidePresetZoneTable != null)
                {
                    // Count() is re-evaluated on each pass, so the loop stops as soon as the
                    // appended records bring the table up to 13.
                    while (tlRadioErgonomicsWidePresetZoneTable.Count() < 13)
                    {
                        tlRadioErgonomicsWidePresetZoneTable.AppendRecordsWiChildSet(1);
                    }
                }
            }
        }

        /// <summary>
        /// Resets RadioErgonomicsWide fields that older codeplug versions do not carry meaningful
        /// values for. The version string is compared against fixed release strings. The model
        /// check uses the IDString of the entry taken from the document.
        /// </summary>
        private static void MTFInitByOldVersion(IBLDocument doc, IFixupService sender)
        {
            string cpVersion = doc.CodeplugVersion;
            var mvoEntity = sender.GetMVOEntryFromBLDocument(doc);
            IRecSet tlRadioErgonomicsWideRecSet = doc.Root.GetRecSetOfTopLevel("RadioErgonomicsWide");
            if (tlRadioErgonomicsWideRecSet == null)
            {
                return;
            }
            // The advanced zone bank field is reset only for codeplugs below R06.00.00 on models
            // outside the ae_PORT_1_5_ALL group. For example, R05.02.00 on a model outside the
            // group is reset, while the same version on a model inside the group keeps its value.
            if (BL.Utility.GlobalUtility.CompareVersion(cpVersion, "R06.00.00") < 0 && !sender.CheckModelNumberInModelGroup(doc.ProductLine, mvoEntity.IDString, "ae_PORT_1_5_ALL"))
            {
                IListField AdvNewZoneBankOperationField = tlRadioErgonomicsWideRecSet[0].GetField("RadErgoWideAdvancedZoneBankOperation_A37543") as IListField;
                AdvNewZoneBankOperationField.Reset(true);
            }

            // For codeplugs below R05.00.00, every aux control record gets its on, off and
            // abbreviated on alias fields reset. R05.00.00 itself and later versions are left
            // untouched.
            if (BL.Utility.GlobalUtility.CompareVersion(cpVersion, "R05.00.00") < 0)
            {
                IRecSet auxControlRecSet = tlRadioErgonomicsWideRecSet[0].GetRecSetFromSelf("AuxControlTable");
                foreach (IRecord auxControlRecord in auxControlRecSet)
                {
                    auxControlRecord.GetField("RadErgoWideAuxControlAuxOnAlias_A37250").Reset(true);
                    auxControlRecord.GetField("RadErgoWideAuxControlAuxOffAlias_A37252").Reset(true);
                    auxControlRecord.GetField("RadErgoWideAuxControlAbbrAuxOnAlias_A37612").Reset(true);
                }
            }
        }
        
        /// <summary>
        /// Derives the advanced logical switch 2 choice on mobiles from the third record of the
        /// mobile switch tables. It returns early for non-mobile models and when either the
        /// MobileControl or the RadioErgonomicsWide top-level set is missing or empty.
        /// </summary>
        private static void FixupLogicSwitch(IBLDocument doc)
        {
            IRecord virtualModelOption = doc.Root.GetRadioIdentityModelOptionRecord("VirtualRadioModel");
            if (!UtilityMack.IsMobile(virtualModelOption))
            {
                return;
            }
            IRecSet mobileControlSet = doc.Root.GetRecSetOfTopLevel("MobileControl");
            if (mobileControlSet == null || mobileControlSet.TotalNum == 0)
            {
                return;
            }
            IRecSet raRecSet = doc.Root.GetRecSetOfTopLevel("RadioErgonomicsWide");
            if (raRecSet == null || raRecSet.TotalNum == 0)
            {
                return;
            }
            IListField advLogicalSwitch2 = raRecSet[0].GetField("RadErgoWideAdvancedLogicalSwitch2_A7756") as IListField;
            IRecSet switchConversionRecordSet = mobileControlSet[0].GetChild("MobileConventionalSwitchTable") as IRecSet;
            // Index 2 is read only when the conventional table has at least three records. With
            // fewer, this block is skipped and the field keeps its current value.
            if (switchConversionRecordSet != null && switchConversionRecordSet.TotalNum >= 3)
            {
                IRecord rec = switchConversionRecordSet[2];
                IListField aPosition1Field = rec.GetField("SwitchConventionalSwitchTablePosition1Feature_A19655") as IListField;
                IListField aPosition2Field = rec.GetField("SwitchConventionalSwitchTablePosition2Feature_A19656") as IListField;
                IListField aPosition3Field = rec.GetField("SwitchConventionalSwitchTablePosition3Feature_A19657") as IListField;
                // Each position's CP value is parsed with the invariant culture and compared with
                // the list values. TX low power on position 1 with positions 2 and 3 blank maps to
                // choice 0. TX low power on position 2 only maps to choice 1. All three blank maps
                // to choice 2. Any other combination leaves the field unchanged.
                if (Convert.ToInt32(aPosition1Field.CPValue, System.Globalization.CultureInfo.InvariantCulture) == SwitchConventionalSwitchTablePosition1Feature_A19655_Lov.ID_TXLOWPOWER.Value &&
                   Convert.ToInt32(aPosition2Field.CPValue, System.Globalization.CultureInfo.InvariantCulture) == SwitchConventionalSwitchTablePosition2Feature_A19656_Lov.ID_BLANK.Value &&
                   Convert.ToInt32(aPosition3Field.CPValue, System.Globalization.CultureInfo.InvariantCulture) == SwitchConventionalSwitchTablePosition3Feature_A19657_Lov.ID_BLANK.Value)
                {
                    // The field stores the choice's string value, so the CP value 0 is first
                    // converted through the field's choice map.
                    advLogicalSwitch2.Value = advLogicalSwitch2.ValueChoiceMap.FindStringValueByCPValue(0);
                }
                else if (Convert.ToInt32(aPosition1Field.CPValue, System.Globalization.CultureInfo.InvariantCulture) == SwitchConventionalSwitchTablePosition1Feature_A19655_Lov.ID_BLANK.Value &&
                   Convert.ToInt32(aPosition2Field.CPValue, System.Globalization.CultureInfo.InvariantCulture) == SwitchConventionalSwitchTablePosition2Feature_A19656_Lov.ID_TXLOWPOWER.Value &&
                   Convert.ToInt32(aPosition3Field.CPValue, System.Globalization.CultureInfo.InvariantCulture) == SwitchConventionalSwitchTablePosition3Feature_A19657_Lov.ID_BLANK.Value)
                {
                    advLogicalSwitch2.Value = advLogicalSwitch2.ValueChoiceMap.FindStringValueByCPValue(1);
                }
                else if (Convert.ToInt32(aPosition1Field.CPValue, System.Globalization.CultureInfo.InvariantCulture) == SwitchConventionalSwitchTablePosition1Feature_A19655_Lov.ID_BLANK.Value &&
                    Convert.ToInt32(aPosition2Field.CPValue, System.Globalization.CultureInfo.InvariantCulture) == SwitchConventionalSwitchTablePosition2Feature_A19656_Lov.ID_BLANK.Value &&
                   Convert.ToInt32(aPosition3Field.CPValue, System.Globalization.CultureInfo.InvariantCulture) == SwitchConventionalSwitchTablePosition3Feature_A19657_Lov.ID_BLANK.Value)
                {
                    advLogicalSwitch2.Value = advLogicalSwitch2.ValueChoiceMap.FindStringValueByCPValue(2);
                }
            }
            // The trunking table is checked after the conventional one. When both match a pattern,
            // the trunking result overwrites the conventional one.
            IRecSet switchTrunkingRecordSet = mobileControlSet[0].GetChild("MobileTrunkingSwitchTable") as IRecSet;
            if (switchTrunkingRecordSet != null && switchTrunkingRecordSet.TotalNum >= 3)
            {
                IRecord rec = switchTrunkingRecordSet[2];
                IListField aTrunkPosition1Field = rec.GetField("SwitchTrunkingSwitchTablePosition1Feature_A21004") as IListField;
                IListField aTrunkPosition2Field = rec.GetField("SwitchTrunkingSwitchTablePosition2Feature_A21005") as IListField;
                IListField aTrunkPosition3Field = rec.GetField("SwitchTrunkingSwitchTablePosition3Feature_A21006") as IListField;

                // The trunking positions are compared against raw CP values, 42 and 38. One 42 on
                // position 1 or 2 with 38 elsewhere selects choice 0 or 1, and all 38 selects
                // choice 2. Any other mix keeps the earlier value.
                if (Convert.ToInt32(aTrunkPosition1Field.CPValue, System.Globalization.CultureInfo.InvariantCulture) == 42 &&
                          Convert.ToInt32(aTrunkPosition2Field.CPValue, System.Globalization.CultureInfo.InvariantCulture) == 38 &&
                          Convert.ToInt32(aTrunkPosition3Field.CPValue, System.Globalization.CultureInfo.InvariantCulture) == 38)
                {
                    advLogicalSwitch2.Value = advLogicalSwitch2.ValueChoiceMap.FindStringValueByCPValue(0);
                }
                else if (Convert.ToInt32(aTrunkPosition1Field.CPValue, System.Globalization.CultureInfo.InvariantCulture) == 38 &&
                   Convert.ToInt32(aTrunkPosition2Field.CPValue, System.Globalization.CultureInfo.InvariantCulture) == 42 &&
                   Convert.ToInt32(aTrunkPosition3Field.CPValue, System.Globalization.CultureInfo.InvariantCulture) == 38)
                {
                    advLogicalSwitch2.Value = advLogicalSwitch2.ValueChoiceMap.FindStringValueByCPValue(1);
                }
                else if (Convert.ToInt32(aTrunkPosition1Field.CPValue, System.Globalization.CultureInfo.InvariantCulture) == 38 &&
                        Convert.ToInt32(aTrunkPosition2Field.CPValue, System.Globalization.CultureInfo.InvariantCulture) == 38 &&
                        Convert.ToInt32(aTrunkPosition3Field.CPValue, System.Globalization.CultureInfo.InvariantCulture) == 38)
                {
                    advLogicalSwitch2.Value = advLogicalSwitch2.ValueChoiceMap.FindStringValueByCPValue(2);
                }
            }
        }
        /// <summary>
        /// Set the control head alias VOC resource strings
        /// </summary>
        private static void SetControlHeadAliasList(IBLDocument doc)
        {
            // The same RadioErgonomicsWide set is read here under a control-head name, and its
            // first record holds the alias child list.
            IRecSet ctrlHeadRecordSet = doc.Root.GetRecSetOfTopLevel("RadioErgonomicsWide");

            IRecSet ctrlHeadAliasRecordset = ctrlHeadRecordSet[0].GetChild("ControlHeadAliasList") as IRecSet;

            if (ctrlHeadRecordSet != null)
            {
                IRecord virtualModelOption = doc.Root.GetRadioIdentityModelOptionRecord("VirtualRadioModel");
                // On portables only one alias record is required, and it is appended without
                // setting any alias text.
                if (UtilityMack.IsPortable(virtualModelOption))
                {
                    if (ctrlHeadAliasRecordset.TotalNum < 1)
                    {
                        ctrlHeadAliasRecordset.AppendRecordsWiChildSet(1);
                    }
                }
                else
                {
                    // Other radios need one alias record per visible choice of the
                    // expected-number-of-control-heads list. Hidden choices are not counted.
                    IList<KeyValuePair<int, ValueChoiceInfo>> Controlmap = (ctrlHeadRecordSet[0].GetField("RadErgoWideControlHeadExpectedNumofControlHeads_A7982") as IListField).ValueChoiceMap;
                    int ctrlNum = 0;
                    foreach (var control in Controlmap)
                    {
                        if (control.Value.Visibility)
                        {
                            ctrlNum++;
                        }
                    }
                    // For example, with 3 visible choices and 1 existing record, two records are
                    // appended, labelled Control_head_2 and Control_head_3. Records past the
                    // fourth get no alias text, because the switch has no case for them.
                    while (ctrlHeadAliasRecordset.TotalNum < ctrlNum)
                    {
                        ctrlHeadAliasRecordset.AppendRecordsWiChildSet(1);
                        // If the just-appended record reads back as null, the method returns at
                        // once and leaves the list shorter than the count.
                        if (ctrlHeadAliasRecordset[ctrlHeadAliasRecordset.TotalNum - 1] == null)
                        {
                            return;
                        }
                        // The new record's position, which equals TotalNum after the append,
                        // selects the resource string. Each case writes the text into the
                        // ControlHead1Alias field of that record.
                        switch (ctrlHeadAliasRecordset.TotalNum)
                        {
                            case 1:
                                (ctrlHeadAliasRecordset[ctrlHeadAliasRecordset.TotalNum - 1].GetField("RadErgoWideControlHeadControlHead1Alias_A7718") as IStrField).Value = RFResources.Control_head_1;
                                break;
                            case 2:
                                (ctrlHeadAliasRecordset[ctrlHeadAliasRecordset.TotalNum - 1].GetField("RadErgoWideControlHeadControlHead1Alias_A7718") as IStrField).Value = RFResources.Control_head_2;
                                break;
                            case 3:
                                (ctrlHeadAliasRecordset[ctrlHeadAliasRecordset.TotalNum - 1].GetField("RadErgoWideControlHeadControlHead1Alias_A7718") as IStrField).Value = RFResources.Control_head_3;
                                break;
                            case 4:
                                (ctrlHeadAliasRecordset[ctrlHeadAliasRecordset.TotalNum - 1].GetField("RadErgoWideControlHeadControlHead1Alias_A7718") as IStrField).Value = RFResources.Control_head_4;
                                break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Applies only when the codeplug main version is below 2. For example, main version 1
        /// takes this path and main version 2 skips it. It runs after SetControlHeadAliasList, so
        /// alias records appended there count here.
        /// </summary>
        private static void FixupLogicforR01(IBLDocument doc)
        {
            if (FixupUtility.GetCodeplugMainVersion(doc) < 2)
            {
                IRecSet tlRadioErowide = doc.Root.GetRecSetOfTopLevel("RadioErgonomicsWide");
                IRecSet ctrlHeadAliasRecordset = tlRadioErowide[0].GetChild("ControlHeadAliasList") as IRecSet;
                if (tlRadioErowide != null)
                {
                    IRefField remoteMicSourceField = tlRadioErowide[0].GetField("RadErgoWideControlHeadRemoteMicSource_A8930") as IRefField;
                    IRefField dekDimControlField = tlRadioErowide[0].GetField("RadErgoWideControlHeadTransceiverDEKDimControl_A9404") as IRefField;
                    IRefField volumeControlField = tlRadioErowide[0].GetField("RadErgoWideControlHeadTransceiverVolumeControl_A9405") as IRefField;
                    // With at least one alias record, the remote mic source, DEK dim control and
                    // volume control references all point to the first alias record's UUID.
                    // Otherwise each is set to its own list's disabled key. Each field is set only
                    // if it exists.
                    if (ctrlHeadAliasRecordset != null && ctrlHeadAliasRecordset.TotalNum > 0)
                    {
                        if (remoteMicSourceField != null)
                        {
                            remoteMicSourceField.Value = ctrlHeadAliasRecordset[0].UUID;
                        }

                        if (dekDimControlField != null)
                        {
                            dekDimControlField.Value = ctrlHeadAliasRecordset[0].UUID;
                        }

                        if (volumeControlField != null)
                        {
                            volumeControlField.Value = ctrlHeadAliasRecordset[0].UUID;
                        }
                    }
                    else
                    {
                        if (remoteMicSourceField != null)
                        {
                            remoteMicSourceField.Value = RadErgoWideControlHeadRemoteMicSource_A8930_Lov.ID_DISABLED.Key;
                        }

                        if (dekDimControlField != null)
                        {
                            dekDimControlField.Value = RadErgoWideControlHeadTransceiverDEKDimControl_A9404_Lov.ID_DISABLED.Key;
                        }

                        if (volumeControlField != null)
                        {
                            volumeControlField.Value = RadErgoWideControlHeadTransceiverVolumeControl_A9405_Lov.ID_DISABLED.Key;
                        }
                    }
                }  
            }
        }

        /// <summary>
        /// Runs only when the radio options record exists and its active-mic-for-BT-PTT capability
        /// flag is false. It then copies the older RadioWide Bluetooth RSM internal mic flag into
        /// the newer active mic list field on RadioErgonomicsWide.
        /// </summary>
        private static void SyncOldToActiveMicforBTPTT(IBLDocument doc)
        {
            IRecord tlRadioOptions = doc.Root.GetRadioIdentityModelOptionRecord("VirtualRadioOptions");
            if (tlRadioOptions != null)
            {
                IBoolField fRadWideLabtoolActiveMicForBTPTTCapable = tlRadioOptions.GetField("RadWideLabtoolActiveMicForBTPTTCapable_43053") as IBoolField;

                if (fRadWideLabtoolActiveMicForBTPTTCapable.Value == false)
                {
                    IRecord RadioErgonomicsWideRecord = doc.Root.GetRecSetOfTopLevel("RadioErgonomicsWide")[0];
                    IRecord RadioWideRecord = doc.Root.GetRecSetOfTopLevel("RadioWide")[0];

                    if (RadioErgonomicsWideRecord != null && RadioWideRecord != null)
                    {
                        IBoolField fRadWideBluetoothActiveRSMInternalMicIfNotBtMic = RadioWideRecord.GetField("RadWideBluetoothActiveRSMInternalMicIfNotBtMic_A41576") as IBoolField;
                        IListField fRadErgoWideAdvancedActiveMicForBTPTT = RadioErgonomicsWideRecord.GetField("RadErgoWideAdvancedActiveMicForBTPTT_43051") as IListField;

                        // A true old flag maps to the wireless mic choice and a false one to
                        // wireless mic only. The field is written only when it differs from the
                        // target key.
                        if (fRadWideBluetoothActiveRSMInternalMicIfNotBtMic.Value == true)
                        {
                            if (fRadErgoWideAdvancedActiveMicForBTPTT.Value != RadErgoWideAdvancedActiveMicForBTPTT_43051_Lov.ID_WIRELESSMIC.Key)
                            {
                                fRadErgoWideAdvancedActiveMicForBTPTT.Value = RadErgoWideAdvancedActiveMicForBTPTT_43051_Lov.ID_WIRELESSMIC.Key;
                            }
                        }
                        else
                        {
                            if (fRadErgoWideAdvancedActiveMicForBTPTT.Value != RadErgoWideAdvancedActiveMicForBTPTT_43051_Lov.ID_WIRELESSMICONLY.Key)
                            {
                                fRadErgoWideAdvancedActiveMicForBTPTT.Value = RadErgoWideAdvancedActiveMicForBTPTT_43051_Lov.ID_WIRELESSMICONLY.Key;
                            }
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Only codeplug main versions 5 and 6 are touched. In each, any of the long keypress,
        /// inactivity timeout and short keypress MFK timers that hold 0 is reset. Non-zero values
        /// are kept, so a timer of 0 is treated as unset rather than as a real duration.
        /// </summary>
        private static void ResolvedMFKTimerUnpack(IBLDocument doc)
        {
            int version = FixupUtility.GetCodeplugMainVersion(doc);
            if (version == 6 || version == 5)
            {
                IRecSet rwRecSet = doc.Root.GetRecSetOfTopLevel("RadioErgonomicsWide");

                IIntegerField fLongKeypressDuration = rwRecSet[0].GetField("RadErgoWideAdvancedLongKeypressDurationforMFK_A38506") as IIntegerField;
                if (fLongKeypressDuration.Value == 0)
                {
                    fLongKeypressDuration.Reset();
                }

                IIntegerField fInactivityTimeout = rwRecSet[0].GetField("RadErgoWideAdvancedMFKInactivityTimeout_A38507") as IIntegerField;
                if (fInactivityTimeout.Value == 0)
                {
                    fInactivityTimeout.Reset();
                }

                IIntegerField fShortKeypressDuration = rwRecSet[0].GetField("RadErgoWideAdvancedShortKeypressDurationforMFK_A38505") as IIntegerField;
                if (fShortKeypressDuration.Value == 0)
                {
                    fShortKeypressDuration.Reset();
                }

            }
        }
    }
}
