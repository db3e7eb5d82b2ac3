/*
 * Fills in default rows in the PortableControl record set of a configuration document, then copies
 * feature choices from detailed tables into summary fields. PortableControlInit is the single
 * entry point and calls six helpers in a fixed order. Each helper reads the first PortableControl
 * record and the radio model records from doc.Root, pads a child record set to a fixed size with
 * AppendRecordsWiChildSet, and writes default names, button codes and feature keys into its rows.
 * Several steps run only when the model record reports a portable radio. The last step,
 * UpdateUnpackedFields, reads values the earlier steps wrote, so the call order matters.
 */
using System;
using System.Linq;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using BL.Core.Interface;
using BL.Compile.Interface;
using BL.Utility;
using ASTRO.RadioFeatures.Consts;
using ASK.Interface;
using ASTRO.RadioFeatures.Utility;
using RFResourceRepository;

namespace ASTRO.RadioFeatures.CompileLogic.Fixups.Unpacking
{
    [OperationLogic]
    public class PortableControl
    {
        /// <summary>
        /// Registered through OperationLogic as a Fixup operation for the ASTRO25SUBSCRIBER product
        /// family. UpdatedTopSet names PortableControl, which is the top-level set whose child sets
        /// the helpers below write.
        /// </summary>
        [OperationLogic(OperationLogicType.Fixup, true, ProductFamily.ASTRO25SUBSCRIBER, "SRD001P", 0)]
        [UpdatedTopSet("PortableControl")]
        public static void PortableControlInit(IBLDocument doc, IFixupService sender)
        {
            // MFKTableInit must run before SideArrowTableInit because both pad the same
            // non-programmable button list. MFKTableInit sets rows 24 and 25 only when the list
            // holds fewer than 26 rows. If SideArrowTableInit had already grown the list to 29,
            // rows 24 and 25 would keep whatever they held.
            MFKTableInit(doc);
            ShepherdsInitForFob(doc);
            // KeypadRecsetAndTableInit writes each keypad row's BCO value, which
            // UpdateUnpackedFields later uses as its match key.
            KeypadRecsetAndTableInit(doc);
            SmartKeyFobTableInit(doc);
            SideArrowTableInit(doc);
            // Must stay last, because it reads the keypad BCO values written above.
            UpdateUnpackedFields(doc);
        }

        internal static void MFKTableInit(IBLDocument doc)
        {
            //
            // 1. Apply setting of SwitchesMFKAssignmentControl
            // Only applicable to portable
            //
            IRecord virtualModelRecord = doc.Root.GetRadioIdentityModelOptionRecord("VirtualRadioModel");
            // The IsPortable test gates the whole method; a model that fails it leaves
            // PortableControl untouched.
            if (!virtualModelRecord.IsPortable())
            {
                return;
            }

            // Only the first PortableControl record is used, and every child set read below hangs
            // off it.
            IRecSet portableControlRs = doc.Root.GetRecSetOfTopLevel("PortableControl");
            // The MFK assignment table is filled only when the first record also has a Switches
            // child set; the Switches set itself is not changed here.
            if (portableControlRs[0].GetChild("Switches") is IRecSet)
            {
                IRecSet switchesMFKAssignmentControlRs
                    = portableControlRs[0].GetChild("SwitchesMFKAssignmentControl") as IRecSet;

                // A missing child set counts as zero rows, but the null check below then skips it,
                // so nothing is appended.
                int recordCount = switchesMFKAssignmentControlRs != null ? switchesMFKAssignmentControlRs.Count() : 0;
                // Rows are written only when the table had fewer than two; with two or more, the
                // existing values stay. Example: a table with one row gets one row appended, and
                // row 0's assignment is still overwritten with volume select.
                if (switchesMFKAssignmentControlRs != null && recordCount < 2)
                {
                    switchesMFKAssignmentControlRs.AppendRecordsWiChildSet(2 - recordCount);
                    IRecord rec0 = switchesMFKAssignmentControlRs[0];
                    if (rec0 != null)
                    {
                        (rec0.GetField("RadErgoControlSwitchsMFKFeatureAssignment_A38514") as IListField).Value
                            = RadErgoControlSwitchsMFKFeatureAssignment_A38514_Lov.ID_VOLUMESELECT.Key;
                    }

                    // Row 1 gets only a display name from the resource strings; its assignment
                    // field keeps whatever value the new row was created with.
                    IRecord rec1 = switchesMFKAssignmentControlRs[1];
                    if (rec1 != null)
                    {
                        (rec1.GetField("SwitchMFKAssignmentControlName_A38529") as IStrField).Value
                            = RFResources.Secondary_Function;
                    }
                }
            }


            //
            // 2. Apply setting of PortableSignalIndependentProductIndependentNonProgrammableButtonList
            // Only applicable to portable
            //
            if (virtualModelRecord.IsPortableOnly())
            {
                // Section 2 runs only when IsPortableOnly is true, which is a separate test from
                // the IsPortable check at the top.
                IRecSet portableNonPbtns = portableControlRs[0].GetChild("PortableSignalIndependentProductIndependentNonProgrammableButtonList") as IRecSet;
                int recordCount = portableNonPbtns != null ? portableNonPbtns.Count() : 0;
                // Pads to 26 rows so that indexes 24 and 25 exist. Example: a list with 20 rows
                // gets 6 appended; a list with 26 or more rows is left untouched.
                if (portableNonPbtns != null && recordCount < 26)
                {
                    portableNonPbtns.AppendRecordsWiChildSet(26 - recordCount);
                    // Rows 24 and 25 are written even if they existed before padding, as long as
                    // the list was short.
                    IRecord rec24 = portableNonPbtns[24];
                    IRecord rec25 = portableNonPbtns[25];
                    // Row 24 gets the continuous-rotary button code and row 25 the combined volume
                    // and channel code; both get the ID_CP_NULL feature.
                    if (rec24 != null)
                    {
                        (rec24.GetField("RadErgoCfgSignalIndependentProductIndependentNonProgrammableButtonBCO_A19777") as IListField).Value
                            = RadErgoCfgSignalIndependentProductIndependentNonProgrammableButtonBCO_A19777_Lov
                            .ID_CONTINUOUSROTARY.Key;
                        (rec24.GetField("RadErgoCfgSignalIndependentProductIndependentNonProgrammableButtonFeature_A19778")
                            as IListField).Value
                            = RadErgoCfgSignalIndependentProductIndependentNonProgrammableButtonFeature_A19778_Lov
                            .ID_CP_NULL.Key;
                    }

                    if (rec25 != null)
                    {
                        (rec25.GetField("RadErgoCfgSignalIndependentProductIndependentNonProgrammableButtonBCO_A19777")
                            as IListField).Value
                            = RadErgoCfgSignalIndependentProductIndependentNonProgrammableButtonBCO_A19777_Lov
                            .ID_COMBINEDVOLUMEANDCHANNELCHANGE.Key;
                        (rec25.GetField("RadErgoCfgSignalIndependentProductIndependentNonProgrammableButtonFeature_A19778")
                            as IListField).Value
                            = RadErgoCfgSignalIndependentProductIndependentNonProgrammableButtonFeature_A19778_Lov
                            .ID_CP_NULL.Key;
                    }
                }
            }
        }

        internal static void ShepherdsInitForFob(IBLDocument doc)
        {
            // Nothing happens for models that fail IsPortable; there is no IsPortableOnly
            // distinction here.
            IRecord virtualModelRecord = doc.Root.GetRadioIdentityModelOptionRecord("VirtualRadioModel");
            if (virtualModelRecord.IsPortable())
            {
                // Unlike MFKTableInit, this method checks the PortableControl set for null before
                // indexing its first record.
                IRecSet portableControlRs = doc.Root.GetRecSetOfTopLevel("PortableControl");
                if (portableControlRs != null)
                {
                    //For PortableConventionalShepherdList
                    IRecSet convShepherdRS = portableControlRs[0].GetChild("PortableConventionalShepherdList") as IRecSet;
                    if (convShepherdRS != null)
                    {
                        int count = convShepherdRS.Count();
                        // Pads the conventional shepherd list to four rows so that index 3 exists.
                        // Example: a list with 1 row gets 3 rows appended.
                        if (count < 4)
                        {
                            convShepherdRS.AppendRecordsWiChildSet(4 - count);
                        }

                        // Row 3's list type is written whenever that row exists, even when no
                        // padding was needed, so any value already there is replaced on every run.
                        if (convShepherdRS[3] != null)
                        {
                            (convShepherdRS[3].GetField("RadErgoCfgCnvBtnListType_A21164")
                                as IListField).Value
                                = RadErgoCfgCnvBtnListType_A21164_Lov.ID_CONVENTIONALFOBBUTTONLISTTYPE.Key;
                        }
                    }

                    // For PortableTrunkingShepherdList
                    IRecSet trkShepherdRS = portableControlRs[0].GetChild("PortableTrunkingShepherdList") as IRecSet;
                    if (trkShepherdRS != null)
                    {
                        // Uses the same padding to four rows as the conventional list, and writes
                        // the trunking fob list type into row 3.
                        int count = trkShepherdRS.Count();
                        if (count < 4)
                        {
                            trkShepherdRS.AppendRecordsWiChildSet(4 - count);
                        }

                        if (trkShepherdRS[3] != null)
                        {
                            (trkShepherdRS[3].GetField("RadErgoCfgTrkBtnListType_A21167")
                                as IListField).Value
                                = RadErgoCfgTrkBtnListType_A21167_Lov.ID_TRUNKINGFOBBUTTONLISTTYPE.Key;
                        }
                    }
                }
            }
        }

        internal static void SmartKeyFobTableInit(IBLDocument doc)
        {
            IRecSet portableControlRs = doc.Root.GetRecSetOfTopLevel("PortableControl");
            // The Count() > 0 test guards the [0] index. This step has no portable check, so it
            // runs for every model type.
            if (portableControlRs != null && portableControlRs.Count() > 0)
            {
                IRecSet rs1 = portableControlRs[0].GetChild("SmartKeyFobButtons") as IRecSet;
                // Runs only when fewer than six rows exist. A full table is left as is, while a
                // short one has all six rows rewritten, including rows that were already there.
                if (rs1 != null && rs1.Count() < 6)
                {
                    while (rs1.Count() < 6)
                    {
                        rs1.AppendRecordsWiChildSet(1);
                    }

                    // Index i in each of the three arrays belongs to row i: first the button
                    // names, then the conventional and trunking default features.
                    string[] buttonNames = new string[6]
                {
                    RFResources.Lock_up,
                    RFResources.Lock_down,
                    RFResources.Unlock_up,
                    RFResources.Unlock_down,
                    RFResources.Unlock_trunk,
                    RFResources.ID_ALARM
                };

                    string[] defaultConventionalFeature = new string[6]
                {
                    RadErgoCfgFobConventionalFeature_A41574_Lov.ID_VOLUMEUP.Key,
                    RadErgoCfgFobConventionalFeature_A41574_Lov.ID_VOLUMEDOWN.Key,
                    RadErgoCfgFobConventionalFeature_A41574_Lov.ID_CHANNELUP.Key,
                    RadErgoCfgFobConventionalFeature_A41574_Lov.ID_CHANNELDOWN.Key,
                    RadErgoCfgFobConventionalFeature_A41574_Lov.ID_BLUETOOTHHEADSETPTT.Key,
                    RadErgoCfgFobConventionalFeature_A41574_Lov.ID_UNPROGRAMMED.Key
                };

                    // The trunking defaults start out equal to the conventional defaults; they are
                    // stored into the trunking feature field in the loop below.
                    string[] defaultTrunkingFeature = new string[6]
                {
                    RadErgoCfgFobConventionalFeature_A41574_Lov.ID_VOLUMEUP.Key,
                    RadErgoCfgFobConventionalFeature_A41574_Lov.ID_VOLUMEDOWN.Key,
                    RadErgoCfgFobConventionalFeature_A41574_Lov.ID_CHANNELUP.Key,
                    RadErgoCfgFobConventionalFeature_A41574_Lov.ID_CHANNELDOWN.Key,
                    RadErgoCfgFobConventionalFeature_A41574_Lov.ID_BLUETOOTHHEADSETPTT.Key,
                    RadErgoCfgFobConventionalFeature_A41574_Lov.ID_UNPROGRAMMED.Key
                };


                    // The two option flags come from the VirtualRadioOptions record, and the model
                    // number comes from the VirtualRadioModel record.
                    IRecord rec = doc.Root.GetRadioIdentityModelOptionRecord("VirtualRadioOptions");
                    bool isDisplayFullKeypad = (rec.GetField("RadInfoLabtoolFrontDisplayFullKeypad_A23985") as IBoolField).Value;
                    bool isQA01768 = (rec.GetField("RadInfoLabtoolQA01768EnhancedZoneBank_A37209") as IBoolField).Value;

                    IRecord vmRecNew = doc.Root.GetRadioIdentityModelOptionRecord("VirtualRadioModel");
                    // The model number is compared with string Equals, which is exact and
                    // case-sensitive.
                    string modelNumber = (vmRecNew.GetField("RadInfoGeneralModelNumber_A8539") as IStrField).Value;
                    // Because && binds tighter than ||, !isDisplayFullKeypad applies only to the
                    // last model number, while !isQA01768 applies to the whole group. Example:
                    // H98UCD9PW5AN with the full-keypad flag set and the QA flag clear still takes
                    // this branch.
                    if ((modelNumber.Equals("H99QDD9PW5AN") ||
                        modelNumber.Equals("H99KGD9PW5AN") ||
                        modelNumber.Equals("H99UCD9PW5AN") ||
                        modelNumber.Equals("H98UCD9PW5AN") ||
                        modelNumber.Equals("H98QDD9PW5AN") ||
                        modelNumber.Equals("H98SDD9PW5AN") ||
                        modelNumber.Equals("H98KGD9PW5AN") ||
                        modelNumber.Equals("H49TGD9PW1AN") && !isDisplayFullKeypad) && !isQA01768)
                    {
                        // This branch replaces channel up and channel down in rows 2 and 3 with
                        // ID_UNPROGRAMMED; the other rows keep their initial keys.
                        defaultConventionalFeature[0] = RadErgoCfgFobConventionalFeature_A41574_Lov.ID_VOLUMEUP.Key;
                        defaultConventionalFeature[1] = RadErgoCfgFobConventionalFeature_A41574_Lov.ID_VOLUMEDOWN.Key;
                        defaultConventionalFeature[2] = RadErgoCfgFobConventionalFeature_A41574_Lov.ID_UNPROGRAMMED.Key;
                        defaultConventionalFeature[3] = RadErgoCfgFobConventionalFeature_A41574_Lov.ID_UNPROGRAMMED.Key;
                        defaultConventionalFeature[4] = RadErgoCfgFobConventionalFeature_A41574_Lov.ID_BLUETOOTHHEADSETPTT.Key;
                        defaultConventionalFeature[5] = RadErgoCfgFobConventionalFeature_A41574_Lov.ID_UNPROGRAMMED.Key;

                        defaultTrunkingFeature[0] = RadErgoCfgFobConventionalFeature_A41574_Lov.ID_VOLUMEUP.Key;
                        defaultTrunkingFeature[1] = RadErgoCfgFobConventionalFeature_A41574_Lov.ID_VOLUMEDOWN.Key;
                        defaultTrunkingFeature[2] = RadErgoCfgFobConventionalFeature_A41574_Lov.ID_UNPROGRAMMED.Key;
                        defaultTrunkingFeature[3] = RadErgoCfgFobConventionalFeature_A41574_Lov.ID_UNPROGRAMMED.Key;
                        defaultTrunkingFeature[4] = RadErgoCfgFobConventionalFeature_A41574_Lov.ID_BLUETOOTHHEADSETPTT.Key;
                        defaultTrunkingFeature[5] = RadErgoCfgFobConventionalFeature_A41574_Lov.ID_UNPROGRAMMED.Key;

                    }
                    else if (vmRecNew.IsMobile())
                    {
                        // Mobile models not matched above get the same six defaults. All remaining
                        // models keep channel up and channel down in rows 2 and 3.
                        defaultConventionalFeature[0] = RadErgoCfgFobConventionalFeature_A41574_Lov.ID_VOLUMEUP.Key;
                        defaultConventionalFeature[1] = RadErgoCfgFobConventionalFeature_A41574_Lov.ID_VOLUMEDOWN.Key;
                        defaultConventionalFeature[2] = RadErgoCfgFobConventionalFeature_A41574_Lov.ID_UNPROGRAMMED.Key;
                        defaultConventionalFeature[3] = RadErgoCfgFobConventionalFeature_A41574_Lov.ID_UNPROGRAMMED.Key;
                        defaultConventionalFeature[4] = RadErgoCfgFobConventionalFeature_A41574_Lov.ID_BLUETOOTHHEADSETPTT.Key;
                        defaultConventionalFeature[5] = RadErgoCfgFobConventionalFeature_A41574_Lov.ID_UNPROGRAMMED.Key;

                        defaultTrunkingFeature[0] = RadErgoCfgFobConventionalFeature_A41574_Lov.ID_VOLUMEUP.Key;
                        defaultTrunkingFeature[1] = RadErgoCfgFobConventionalFeature_A41574_Lov.ID_VOLUMEDOWN.Key;
                        defaultTrunkingFeature[2] = RadErgoCfgFobConventionalFeature_A41574_Lov.ID_UNPROGRAMMED.Key;
                        defaultTrunkingFeature[3] = RadErgoCfgFobConventionalFeature_A41574_Lov.ID_UNPROGRAMMED.Key;
                        defaultTrunkingFeature[4] = RadErgoCfgFobConventionalFeature_A41574_Lov.ID_BLUETOOTHHEADSETPTT.Key;
                        defaultTrunkingFeature[5] = RadErgoCfgFobConventionalFeature_A41574_Lov.ID_UNPROGRAMMED.Key;

                    }

                    // Writes all six rows. The BCO values come from FixupUtility tables indexed by
                    // i, so those tables need at least six entries.
                    for (int i = 0; i < 6; i++)
                    {
                        IRecord rec1 = rs1[i];
                        (rec1.GetField("RadErgoCfgFobButtonName_A41573")
                            as IStrField).Value = buttonNames[i];

                        (rec1.GetField("RadErgoCfgFobConventionalBCO_A41577")
                            as IListField).Value = FixupUtility.indexRadErgoCfgFobConventionalBCO_A41577LovStrs[i];

                        (rec1.GetField("RadErgoCfgFobTrunkingBCO_A41578") as IListField).Value
                            = FixupUtility.indexRadErgoCfgFobTrunkingBCO_A41578LovStrs[i];

                        (rec1.GetField("RadErgoCfgFobConventionalFeature_A41574") as IListField).Value
                            = defaultConventionalFeature[i];

                        (rec1.GetField("RadErgoCfgFobTrunkingFeature_A41575") as IListField).Value
                            = defaultTrunkingFeature[i];
                    }
                }
            }
        }

        internal static void SideArrowTableInit(IBLDocument doc)
        {
            IRecSet portableControlRs = doc.Root.GetRecSetOfTopLevel("PortableControl");
            // Section 1 runs for every model type whenever PortableControl has at least one
            // record.
            if (portableControlRs != null && portableControlRs.Count() > 0)
            {
                //
                // 1. Apply setting of PortableSideUpDownArrowButton
                // Non product and mobile related items. Apply to all products
                //
                IRecSet rs1 = portableControlRs[0].GetChild("PortableSideUpDownArrowButton") as IRecSet;
                // Only a table with fewer than two rows is filled, and then both rows are
                // rewritten.
                if (rs1 != null && rs1.Count() < 2)
                {
                    while (rs1.Count() < 2)
                    {
                        rs1.AppendRecordsWiChildSet(1);
                    }

                    // Row 0 is the up arrow, with channel up as primary and volume up as secondary
                    // function.
                    IRecord rec0 = rs1[0];
                    (rec0.GetField("BtnSideArrowButtonName_A41567") as IStrField).Value = RFResources.ID_UPARROW;
                    (rec0.GetField("BtnSideUpDownArrowButtonMFBBCO_A41633") as IListField).Value
                        = BtnSideUpDownArrowButtonMFBBCO_A41633_Lov.ID_PORTABLESIDEUPARROWBUTTON.Key;
                    (rec0.GetField("BtnSideUpDownArrowButtonPrimaryFunction_A41568") as IListField).Value
                        = BtnSideUpDownArrowButtonPrimaryFunction_A41568_Lov.ID_CHANNELUP.Key;
                    (rec0.GetField("BtnSideUpDownArrowButtonSecondaryFunction_A41592") as IListField).Value
                        = BtnSideUpDownArrowButtonSecondaryFunction_A41592_Lov.ID_VOLUMEUP.Key;

                    // Row 1 mirrors row 0 for the down arrow: channel down is primary and volume
                    // down is secondary.
                    IRecord rec1 = rs1[1];
                    (rec1.GetField("BtnSideArrowButtonName_A41567") as IStrField).Value = RFResources.ID_DOWNARROW;
                    (rec1.GetField("BtnSideUpDownArrowButtonMFBBCO_A41633") as IListField).Value
                        = BtnSideUpDownArrowButtonMFBBCO_A41633_Lov.ID_PORTABLESIDEDOWNARROWBUTTON.Key;
                    (rec1.GetField("BtnSideUpDownArrowButtonPrimaryFunction_A41568") as IListField).Value
                        = BtnSideUpDownArrowButtonPrimaryFunction_A41568_Lov.ID_CHANNELDOWN.Key;
                    (rec1.GetField("BtnSideUpDownArrowButtonSecondaryFunction_A41592") as IListField).Value
                        = BtnSideUpDownArrowButtonSecondaryFunction_A41592_Lov.ID_VOLUMEDOWN.Key;
                }
            }

            //
            // 2. Apply setting of PortableSignalIndependentProductIndependentNonProgrammableButtonList
            // Only applicable to portable
            //
            IRecord virtualModelRecord = doc.Root.GetRadioIdentityModelOptionRecord("VirtualRadioModel");
            // Section 2 uses the same IsPortableOnly test as MFKTableInit and extends the same
            // list from 26 to 29 rows.
            if (virtualModelRecord.IsPortableOnly())
            {
                IRecSet portableNonPbtns = portableControlRs[0].GetChild("PortableSignalIndependentProductIndependentNonProgrammableButtonList") as IRecSet;
                // Example: a list left at 26 rows by MFKTableInit gets 3 rows appended and rows 26
                // to 28 set; a list that already has 29 or more rows is untouched.
                if (portableNonPbtns != null && portableNonPbtns.Count() < 29)
                {
                    while (portableNonPbtns.Count() < 29)
                    {
                        portableNonPbtns.AppendRecordsWiChildSet(1);
                    }
                    // Indexes 26 to 28 are the three rows past the 26 that MFKTableInit prepares.
                    IRecord rec26 = portableNonPbtns[26];
                    IRecord rec27 = portableNonPbtns[27];
                    IRecord rec28 = portableNonPbtns[28];
                    // The lab-tool product model identifier decides the feature of rows 26 and 27.
                    int labtoolProductModelID = (virtualModelRecord.GetField("RadInfoLabtoolProductModelIdentifier_A37178") as IIntegerField).Value;
                    if (rec26 != null)
                    {
                        (rec26.GetField("RadErgoCfgSignalIndependentProductIndependentNonProgrammableButtonBCO_A19777")  as IListField).Value
                            = RadErgoCfgSignalIndependentProductIndependentNonProgrammableButtonBCO_A19777_Lov
                            .ID_PORTABLESIDEUPARROWBUTTON.Key;

                        // When the identifier matches the ProductModelId constant tested here, the
                        // up-arrow row gets the multifunction-button assignment indicator feature;
                        // any other identifier gives ID_CP_NULL.
                        if (UtilityMack.ProductModelID(labtoolProductModelID).Equals(ProductModelId.XTS2500))
                        {
                            (rec26.GetField("RadErgoCfgSignalIndependentProductIndependentNonProgrammableButtonFeature_A19778")
                                as IListField).Value
                                = RadErgoCfgSignalIndependentProductIndependentNonProgrammableButtonFeature_A19778_Lov
                                .ID_MULTIFUNCTIONBUTTONASSIGNMENTINDICATOR.Key;
                        }
                        else
                        {
                            (rec26.GetField("RadErgoCfgSignalIndependentProductIndependentNonProgrammableButtonFeature_A19778")
                                as IListField).Value
                                = RadErgoCfgSignalIndependentProductIndependentNonProgrammableButtonFeature_A19778_Lov
                                .ID_CP_NULL.Key;
                        }
                    }
                    if (rec27 != null)
                    {
                        (rec27.GetField("RadErgoCfgSignalIndependentProductIndependentNonProgrammableButtonBCO_A19777")
                            as IListField).Value
                            = RadErgoCfgSignalIndependentProductIndependentNonProgrammableButtonBCO_A19777_Lov
                            .ID_PORTABLESIDEDOWNARROWBUTTON.Key;

                        // The down-arrow row chooses between the same two features, calling
                        // IsProductModelIdEqual with the same constant.
                        if (UtilityMack.IsProductModelIdEqual(ProductModelId.XTS2500, labtoolProductModelID))
                        {
                            (rec27.GetField("RadErgoCfgSignalIndependentProductIndependentNonProgrammableButtonFeature_A19778")
                                as IListField).Value
                                = RadErgoCfgSignalIndependentProductIndependentNonProgrammableButtonFeature_A19778_Lov
                                .ID_MULTIFUNCTIONBUTTONASSIGNMENTINDICATOR.Key;
                        }
                        else
                        {
                            (rec27.GetField("RadErgoCfgSignalIndependentProductIndependentNonProgrammableButtonFeature_A19778")
                                as IListField).Value
                                = RadErgoCfgSignalIndependentProductIndependentNonProgrammableButtonFeature_A19778_Lov
                                .ID_CP_NULL.Key;
                        }
                    }
                    // Row 28 pairs the smart key fob lock/unlock switch code with the lock
                    // feature, whatever the model.
                    if (rec28 != null)
                    {
                        (rec28.GetField("RadErgoCfgSignalIndependentProductIndependentNonProgrammableButtonBCO_A19777")
                            as IListField).Value
                            = RadErgoCfgSignalIndependentProductIndependentNonProgrammableButtonBCO_A19777_Lov
                            .ID_SMARTKEYFOBSLOCKUNLOCKSWITCH.Key;
                        (rec28.GetField("RadErgoCfgSignalIndependentProductIndependentNonProgrammableButtonFeature_A19778")
                            as IListField).Value
                            = RadErgoCfgSignalIndependentProductIndependentNonProgrammableButtonFeature_A19778_Lov
                            .ID_LOCKSMARTKEYFOB.Key;
                    }
                }
            }
        }



        static void KeypadRecsetAndTableInit(IBLDocument doc)
        {

            IRecord virtualModelRecord = doc.Root.GetRadioIdentityModelOptionRecord("VirtualRadioModel");
            IRecSet portableControlRs = doc.Root.GetRecSetOfTopLevel("PortableControl");
            IRecSet rs = null;
            // A non-portable model or a missing PortableControl leaves rs null, and then the
            // method does nothing.
            if (virtualModelRecord.IsPortable() && portableControlRs != null)
            {
                rs = portableControlRs[0].GetChild("PortableKeypadButton") as IRecSet;
            }

            if (rs != null)
            {
                // Whether the table needs filling is recorded before padding. After the loop the
                // count is always at least 12, so testing it then could no longer tell a short
                // table from a full one.
                bool isNeedInit = false;
                if (rs.Count() < 12)
                {
                    isNeedInit = true;
                }
                // Appends one row at a time until 12 exist. Example: a table with 5 rows gets 7
                // appends.
                while (rs.Count() < 12)
                {
                    rs.AppendRecordsWiChildSet(1);
                }

                if (isNeedInit)
                {
                    // Row i gets name i from this array (digits 0 to 9, then star, then pound) and
                    // BCO entry i from the FixupUtility table.
                    string[] keypadNames = new string[12]
                {
                    RFResources.ID_ZERO0,
                    RFResources.One1_Id,
                    RFResources.Two2_Id,
                    RFResources.Three3_Id,
                    RFResources.Four4_Id,
                    RFResources.Five5_Id,
                    RFResources.Six6_Id,
                    RFResources.Seven7_Id,
                    RFResources.Eight8_Id,
                    RFResources.Nine9_Id,
                    RFResources.Star_Id,
                    RFResources.PoundHash_Id
                };

                    IStrField fld = null;
                    // All 12 rows are rewritten, including any that existed before padding.
                    for (int i = 0; i < 12; i++)
                    {
                        fld = rs[i].GetField("RadErgCtrlKeypadGeneralKeypadButtonName_A41069") as IStrField;
                        IListField fld1 = rs[i].GetField("RadErgCtrlKeypadGeneralKeypadBCO_A41070") as IListField;
                        fld.Value = keypadNames[i];
                        fld1.Value = FixupUtility.indexRadErgCtrlKeypadGeneralKeypadBCO_A41070LovStrs[i];
                    }
                }
            }
        }

        #region UpdateUnpackedFields
        /// <summary>
        /// Runs in two independent parts: it first copies keypad features from the programmable
        /// button list, then copies switch positions from the switch tables.
        /// </summary>
        static void UpdateUnpackedFields(IBLDocument doc)
        {
            IRecSet portableControlRs = doc.Root.GetRecSetOfTopLevel("PortableControl");
            // The TotalNum > 0 test guards the [0] index on PortableControl.
            if (portableControlRs != null && portableControlRs.TotalNum > 0)
            {
                IRecSet keyPadBtns = portableControlRs[0].GetChild("PortableKeypadButton") as IRecSet;
                // For each keypad row, the first programmable-button row with the same BCO value
                // supplies the feature.
                if (keyPadBtns != null && keyPadBtns.TotalNum != 0)
                {
                    IRecSet signalIndependentPbtns = portableControlRs[0].GetChild("PortableSignalIndependentProductIndependentProgrammableButtonList") as IRecSet;
                    for (int i = 0; i < keyPadBtns.TotalNum; i++)
                    {
                        IListField fld1 = keyPadBtns[i].GetField("RadErgCtrlKeypadGeneralKeypadButtonFeature_A41071") as IListField;
                        foreach (IRecord rec in signalIndependentPbtns)
                        {
                            // BCO values are compared with ==. If no programmable row matches, the
                            // keypad feature keeps its current value.
                            if ((keyPadBtns[i].GetField("RadErgCtrlKeypadGeneralKeypadBCO_A41070") as IListField).Value ==
                            (rec.GetField("RadErgoCfgSignalIndependentProductIndependentProgrammableButtonBCO_A19757") as IListField).Value)
                            {
                                IListField fld2 = rec.GetField("RadErgoCfgSignalIndependentProductIndependentProgrammableButtonFeature_A19758") as IListField;
                                // The feature is translated, not copied. fld2's string value
                                // becomes its CP value through fld2's choice map, and fld1's
                                // choice map then gives the string for that CP value, so the two
                                // fields may use different label lists.
                                fld1.Value = fld1.ValueChoiceMap.FindStringValueByCPValue(fld2.ValueChoiceMap.FindCPValueByStringValue(fld2.Value));
                                // break keeps the first match, so any later rows with the same BCO
                                // are ignored.
                                break;
                            }
                        }
                    }
                }
            }

            // This record is read once, for the portable test in the switch part.
            IRecord virtualModelRecord = doc.Root.GetRadioIdentityModelOptionRecord("VirtualRadioModel");

            if (portableControlRs != null && portableControlRs.TotalNum > 0)
            {
                IRecSet switchRs = portableControlRs[0].GetChild("Switches") as IRecSet;
                // Switch positions are copied only for portable models with a non-empty Switches
                // set, and only its first record is written.
                if (switchRs != null && switchRs.TotalNum != 0 && virtualModelRecord.IsPortable())
                {
                    IRecord mainSwitchRec = switchRs[0];
                    // Both switch tables hang off the same first PortableControl record as
                    // Switches.
                    IRecSet conSwitchTable = portableControlRs[0].GetChild("PortableConventionalSwitchTable") as IRecSet;
                    IRecSet trunSwitchTable = portableControlRs[0].GetChild("PortableTrunkingSwitchTable") as IRecSet;

                    /*** Portable Conventional Switch Table ***/
                    if (conSwitchTable != null && conSwitchTable.TotalNum > 0)
                    {
                        IListField con_selection1 = mainSwitchRec.GetField("SwitchConventionalSwitchesPosition1_A7734") as IListField;
                        IListField con_selection2 = mainSwitchRec.GetField("SwitchConventionalSwitchesPosition2_A7735") as IListField;

                        /*** Conventional Switch Table Top-Level Fields ***/
                        IRecord conTopLevelRecord = conSwitchTable[0];
                        IListField conSwitchTable_selection1 = conTopLevelRecord.GetField("SwitchConventionalSwitchTablePosition1Feature_A19655") as IListField;
                        IListField conSwitchTable_selection2 = conTopLevelRecord.GetField("SwitchConventionalSwitchTablePosition2Feature_A19656") as IListField;

                        // Positions 1 and 2 of table record 0 map onto main positions 1 and 2
                        // through the CP value, the same way as in the keypad step.
                        con_selection1.Value = con_selection1.ValueChoiceMap.FindStringValueByCPValue(conSwitchTable_selection1.ValueChoiceMap.FindCPValueByStringValue(conSwitchTable_selection1.Value));
                        con_selection2.Value = con_selection2.ValueChoiceMap.FindStringValueByCPValue(conSwitchTable_selection2.ValueChoiceMap.FindCPValueByStringValue(conSwitchTable_selection2.Value));

                        /*** Conventional Switch Table 4th Position ***/
                        IRecord conSelectionFourRecord = conSwitchTable[3];
                        // Positions 1 to 3 of record index 3 feed main positions 3 to 5, so this
                        // step relies on the conventional table holding at least four records.
                        IListField conFourthSwitchTable_selection1 = conSelectionFourRecord.GetField("SwitchConventionalSwitchTablePosition1Feature_A19655") as IListField;
                        IListField conFourthSwitchTable_selection2 = conSelectionFourRecord.GetField("SwitchConventionalSwitchTablePosition2Feature_A19656") as IListField;
                        IListField conFourthSwitchTable_selection3 = conSelectionFourRecord.GetField("SwitchConventionalSwitchTablePosition3Feature_A19657") as IListField;


                        IListField con_selection3 = mainSwitchRec.GetField("SwitchConventionalSwitchesPosition3_A7737") as IListField;
                        IListField con_selection4 = mainSwitchRec.GetField("SwitchConventionalSwitchesPosition4_A21530") as IListField;
                        IListField con_selection5 = mainSwitchRec.GetField("SwitchConventionalSwitchesPosition5_A21531") as IListField;

                        con_selection3.Value = con_selection3.ValueChoiceMap.FindStringValueByCPValue(conFourthSwitchTable_selection1.ValueChoiceMap.FindCPValueByStringValue(conFourthSwitchTable_selection1.Value));
                        con_selection4.Value = con_selection4.ValueChoiceMap.FindStringValueByCPValue(conFourthSwitchTable_selection2.ValueChoiceMap.FindCPValueByStringValue(conFourthSwitchTable_selection2.Value));
                        con_selection5.Value = con_selection5.ValueChoiceMap.FindStringValueByCPValue(conFourthSwitchTable_selection3.ValueChoiceMap.FindCPValueByStringValue(conFourthSwitchTable_selection3.Value));

                        /*** Portable Trunking Switch Table (Same as Conventional except TRK lists) ***/
                        if (trunSwitchTable != null && trunSwitchTable.TotalNum > 0)
                        {
                            // - Trunking - (IListFields)
                            IListField trk_selection1 = mainSwitchRec.GetField("SwitchTrunkingSwitchesPosition1_A9466") as IListField;
                            // The trunking copy is nested inside the conventional block, so it
                            // runs only when the conventional table is also non-empty. It mirrors
                            // the conventional mapping using the trunking fields.
                            IListField trk_selection2 = mainSwitchRec.GetField("SwitchTrunkingSwitchesPosition2_A9467") as IListField;

                            //Trunking Switch Table Top Level Fields
                            IRecord trkTopLevelRecord = trunSwitchTable[0];
                            IListField trkSwitchTable_selection1 = trkTopLevelRecord.GetField("SwitchTrunkingSwitchTablePosition1Feature_A21004") as IListField;
                            IListField trkSwitchTable_selection2 = trkTopLevelRecord.GetField("SwitchTrunkingSwitchTablePosition2Feature_A21005") as IListField;

                            //assign _Ptable lov to _MA lov for non-recset fields
                            trk_selection1.Value = trk_selection1.ValueChoiceMap.FindStringValueByCPValue(trkSwitchTable_selection1.ValueChoiceMap.FindCPValueByStringValue(trkSwitchTable_selection1.Value));
                            trk_selection2.Value = trk_selection2.ValueChoiceMap.FindStringValueByCPValue(trkSwitchTable_selection2.ValueChoiceMap.FindCPValueByStringValue(trkSwitchTable_selection2.Value));

                            /*** Trunking Switch Table 4th Position ***/
                            IRecord trkSelectionFourRecord = trunSwitchTable[3];
                            // Positions 1 to 3 of trunking record index 3 feed main trunking
                            // positions 3 to 5, so this table also relies on holding at least four
                            // records.
                            IListField trkFourthSwitchTable_selection1 = trkSelectionFourRecord.GetField("SwitchTrunkingSwitchTablePosition1Feature_A21004") as IListField;
                            IListField trkFourthSwitchTable_selection2 = trkSelectionFourRecord.GetField("SwitchTrunkingSwitchTablePosition2Feature_A21005") as IListField;
                            IListField trkFourthSwitchTable_selection3 = trkSelectionFourRecord.GetField("SwitchTrunkingSwitchTablePosition3Feature_A21006") as IListField;

                            IListField trk_selection3 = mainSwitchRec.GetField("SwitchTrunkingSwitchesPosition3_A9468") as IListField;
                            IListField trk_selection4 = mainSwitchRec.GetField("SwitchTrunkingSwitchesPosition4_A21534") as IListField;
                            IListField trk_selection5 = mainSwitchRec.GetField("SwitchTrunkingSwitchesPosition5_A21535") as IListField;

                            trk_selection3.Value = trk_selection3.ValueChoiceMap.FindStringValueByCPValue(trkFourthSwitchTable_selection1.ValueChoiceMap.FindCPValueByStringValue(trkFourthSwitchTable_selection1.Value));
                            trk_selection4.Value = trk_selection4.ValueChoiceMap.FindStringValueByCPValue(trkFourthSwitchTable_selection2.ValueChoiceMap.FindCPValueByStringValue(trkFourthSwitchTable_selection2.Value));
                            trk_selection5.Value = trk_selection5.ValueChoiceMap.FindStringValueByCPValue(trkFourthSwitchTable_selection3.ValueChoiceMap.FindCPValueByStringValue(trkFourthSwitchTable_selection3.Value));
                        }
                    }
                }
            }
        }

        #endregion
    }
}
