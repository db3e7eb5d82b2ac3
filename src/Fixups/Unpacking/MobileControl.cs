/*
 * Pads the child recordsets of the document's MobileControl record up to fixed record counts,
 * writes default BCO, name and feature values into lists that were padded, and copies values
 * between lists that describe the same buttons. MobileControlInit is the entry point and calls the
 * private helpers in a fixed order; they share nothing but the document. Later helpers index into
 * positions that earlier padding creates, such as non-programmable button records 24 to 35. Most
 * helpers act only for models that UtilityMack reports as mobile-only, some for any mobile, and a
 * few also only when the codeplug version number is below 9.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ASTRO.RadioFeatures.CompileLogic.Fixups;
using BL.Compile.Interface;
using BL.Core.Interface;

using ASTRO.RadioFeatures.Consts;
using ASTRO.RadioFeatures.Utility;
using CommonASK.Constraint;
using RFResourceRepository;
using CommonASK.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using System.Globalization;

namespace ASTRO.RadioFeatures.CompileLogic.Fixups.Unpacking
{
    /// <summary>
    /// TASK #20490 : FIXUP - Mobile Control Constraints
    /// Provides the fixup which will initialize dummy records for mobile control node.
    /// </summary>
    [OperationLogic]
    public class MobileControl
    {
        /// <summary>
        /// Runs every step against the same document, and the order matters. O9TableInit's padding
        /// and its returned flag feed AddO9PhephedRecord, and keypad records must exist before the
        /// O2 MFK steps. The non-programmable siren entries are written before SyncO9PASirenButtons
        /// copies them and before UpdateUnpackedFields reads that list. The three shepherd resets
        /// run last, after every padding step, so they reach every record those lists finally hold.
        /// </summary>
        [OperationLogic(OperationLogicType.Custom, true, ProductFamily.ASTRO, "", 100)]
        [UpdatedTopSet("MobileControl")]
        public static void MobileControlInit(IBLDocument doc, IFixupService sender)
        {
            // Read once here only to decide whether the keypad and O2 MFK steps run; each helper
            // fetches the same record again for its own model check.
            IRecord virtualRadioModel = doc.Root.GetRadioIdentityModelOptionRecord("VirtualRadioModel");

            // True only when O9TableInit appended records to the RadioWide RelayPattern list,
            // which can happen only for a mobile-only model. The same value is handed to the
            // sender as a named flag and also decides below whether AddO9PhephedRecord runs.
            bool needAddO9PhephedRecord = O9TableInit(doc);

            //add a flag to O9 file for adding O9 Phephed Record.
            sender.AddFixupFlag("needAddO9PhephedRecord", needAddO9PhephedRecord);

            //initialize for mobile only
            DEKVipTableInit(doc);

            //  initialize for all mobiles
            if (UtilityMack.IsMobile(virtualRadioModel))
            {
                // Keypad Recordset and table need to be initialize before O2, O7, O8 are initialized.
                KeypadRecsetAndTableInit(doc);

                // Gives the O2 MFK list at least two records, writing the channel-select
                // assignment into the second one when any were appended.
                O2MFKTableInit(doc);
                // O7MFKTableInit has an empty body, so this call leaves the document unchanged.
                O7MFKTableInit(doc);
                // Copies switch MFK feature assignments onto O2 MFK records with the same name. It
                // runs before MFKTableInit, so switch records that MFKTableInit appends later in
                // this pass are not part of the comparison.
                SynO2O7MFK(doc);
            }

            // Called outside the mobile branch; MFKTableInit itself returns without change for
            // portable models and otherwise pads the switch MFK list up to its default count.
            MFKTableInit(doc);
            // O2NavigationControlsTableInit does nothing, so navigation button lists keep whatever
            // records they already had.
            O2NavigationControlsTableInit(doc);

            // The non-programmable siren, backlight, day/night and surveillance entries get their
            // default assignments only when relay pattern records were just appended; a codeplug
            // that already has three or more relay patterns keeps its own values.
            if (needAddO9PhephedRecord)
            {
                // Writes records 24 to 33 of the non-programmable button list, which O9TableInit
                // pads to 34 records earlier in the same pass.
                AddO9PhephedRecord(doc);
            }

            // Runs after AddO9PhephedRecord so that the PA siren feature fields pick up the
            // features just written to the non-programmable list; for version numbers below 9 it
            // first rewrites some of those features from the radio-wide siren settings.
            SyncO9PASirenButtons(doc, true);
            // Blanks the three directional button features for mobile-only models below version 9
            // that have no universal relay controller; it reads the three directional records that
            // O9TableInit pads in.
            O9DirectionalButtonsFixup(doc);

            //update the unpacked files.
            UpdateUnpackedFields(doc);

            //logic to initialize the Mobile Conventional Button List Shepherd MTF data file during compile
            MobileConventionalShepherdMTFInit(doc);

            //logic to initialize the Mobile Global Button list Shepherd MTF data file during compile
            MobileGlobalShepherdMTFInit(doc);

            //logic to initialize the Mobile Trunking Button list Shepherd MTF data file during compile
            MobileTrunkingShepherdMTFInit(doc);
        }

        /// <summary>
        /// Description: O9 table initialize (Portable should not need this)
        ///1.	O9 Bottom Function Button BCO List Initialize – if fewer than 6, add records up to 6.
        ///2.	O9 Bottom Programmable Button Initialize – if fewer than 5, add records up to 5.
        ///3.	O9 Relay pattern Initialize – if fewer than 3, add records up to 3.
        ///4.	O9 Directional Button Initialize – if fewer than 3, add records up to 3.
        ///5.	O9 Relay Pattern BCO List Initialize – if fewer than 3, add records up to 3.
        ///6.1.Global Shepherd List Initialize – if fewer than 9, add records up to 9.
        ///6.2.Conventional Shepherd List Initialize – if fewer than 4, add records up to 4.
        ///6.3.Trunking Shepherd List Initialize – if fewer than 4, add records up to 4.
        ///7. PA/Siren Buttons Initialize – if fewer than 6, add records up to 6.
        ///8.	O9 Top Programmable Button Initialize – if fewer than 5, add records up to 5.
        ///9.	O9 Response Selector Initialize – if fewer than 4, add records up to 4.
        /// </summary>
        /// <param name="doc"></param>
        /// <returns>True if relay pattern records were added.</returns>
        private static bool O9TableInit(IBLDocument doc)
        {
            // Becomes true only inside the relay pattern padding loop; no other list affects the
            // returned value.
            bool isChange = false;

            IRecord identityRecord = doc.Root.GetRadioIdentityModelOptionRecord("VirtualRadioModel");
            // Models that UtilityMack does not report as mobile-only return false here before any
            // list is touched.
            if (!UtilityMack.IsMobileOnly(identityRecord))
            {
                return isChange;
            }

            #region RadioWide

            // The RadioWide recordset is read once and reused further down for the relay pattern
            // list; each use checks it for null.
            IRecSet recSetR = doc.Root.GetRecSetOfTopLevel("RadioWide");
            if (recSetR != null)
            {
                // RelockTimer records are padded to three with no default values written, so
                // appended records keep whatever AppendRecordsWiChildSet gives them.
                IRecSet radioWideRecSet = recSetR[0].GetChild("RelockTimer") as IRecSet;
                if (radioWideRecSet != null)
                {
                    // The count is re-read after each append, so the loop stops once three records
                    // exist; a list that already holds three or more is left as is.
                    while (radioWideRecSet.Count() < 3)
                    {
                        radioWideRecSet.AppendRecordsWiChildSet();
                    }
                }
            }
            #endregion

            // Every MobileControl list in this method is read from the first record of this
            // recordset.
            IRecSet recSe = doc.Root.GetRecSetOfTopLevel("MobileControl");
            if (recSe != null)
            {
                #region Button List 5 + 1 + 5

                // O9 Bottom Programmable Button Initialize
                // O9 Bottom Function Button BCO List Initialize
                IRecSet bottomProgButtonList = recSe[0].GetChild("O9BottomFunctionProgrammableButton") as IRecSet;

                // Fetched before the programmable list is padded, because the programmable setup
                // below copies its feature values from this list by position.
                IRecSet bottomFunctionButtonList = recSe[0].GetChild("O9BottomFunctionButtonBCOList") as IRecSet;

                // refresh or update the bottom function button BCO list including the response selector
                if (bottomFunctionButtonList != null)
                {
                    // Tracks whether any record was appended; only then are the BCO values
                    // rewritten.
                    bool isUpdate6435 = false;
                    while (bottomFunctionButtonList.Count() < 6)
                    {
                        bottomFunctionButtonList.AppendRecordsWiChildSet();
                        isUpdate6435 = true;
                    }

                    // When padding happened, all six BCO values are overwritten, including those
                    // of records that already existed. For example, a list with four records gains
                    // two; then positions 0 to 4 get bottom programmable buttons 1 to 5 and
                    // position 5 becomes the response selector.
                    if (isUpdate6435)
                    {
                        (bottomFunctionButtonList[0].GetField("CHO9BottomFunctionButtonBCO_A36827") as IListField).Value =
                             CHO9BottomFunctionButtonBCO_A36827_Lov.ID_BOTTOMPROGRAMMABLEBUTTON1.Key;
                        (bottomFunctionButtonList[1].GetField("CHO9BottomFunctionButtonBCO_A36827") as IListField).Value =
                            CHO9BottomFunctionButtonBCO_A36827_Lov.ID_BOTTOMPROGRAMMABLEBUTTON2.Key;
                        (bottomFunctionButtonList[2].GetField("CHO9BottomFunctionButtonBCO_A36827") as IListField).Value =
                            CHO9BottomFunctionButtonBCO_A36827_Lov.ID_BOTTOMPROGRAMMABLEBUTTON3.Key;
                        (bottomFunctionButtonList[3].GetField("CHO9BottomFunctionButtonBCO_A36827") as IListField).Value =
                            CHO9BottomFunctionButtonBCO_A36827_Lov.ID_BOTTOMPROGRAMMABLEBUTTON4.Key;
                        (bottomFunctionButtonList[4].GetField("CHO9BottomFunctionButtonBCO_A36827") as IListField).Value =
                            CHO9BottomFunctionButtonBCO_A36827_Lov.ID_BOTTOMPROGRAMMABLEBUTTON5.Key;
                        // The sixth record is the only one here that also has its feature set, to
                        // the response selector, matching its BCO.
                        IRecord responseSelectorRecord = bottomFunctionButtonList[5];
                        (responseSelectorRecord.GetField("CHO9BottomFunctionButtonBCO_A36827") as IListField).Value =
                            CHO9BottomFunctionButtonBCO_A36827_Lov.ID_RESPONSESELECTOR.Key;
                        (responseSelectorRecord.GetField("CHO9BottomFunctionButtonFeature_A36826") as IListField).Value =
                            CHO9BottomFunctionButtonFeature_A36826_Lov.ID_RESPONSESELECTOR.Key;
                    }
                }

                // Padded to five records; these five positions pair one-to-one with the first five
                // records of the BCO list.
                if (bottomProgButtonList != null)
                {
                    bool isUpdate6361 = false;
                    while (bottomProgButtonList.Count() < 5)
                    {
                        bottomProgButtonList.AppendRecordsWiChildSet();
                        isUpdate6361 = true;
                    }

                    // Runs only if records were appended, and then rewrites all five records. It
                    // indexes the BCO list at positions 0 to 4, so that list must hold at least
                    // five records; the padding above gives it six whenever it exists.
                    if (isUpdate6361)
                    {
                        // fix the button feature matching with the bottom function button BCO list
                        IRecord progRecord = bottomProgButtonList[0];
                        // The feature is copied from the BCO record at the same position, so a BCO
                        // list left unpadded in this run still passes its existing features
                        // through.
                        IRecord bcoRecord = bottomFunctionButtonList[0];

                        (progRecord.GetField("CHO9BottomFunctionButtonBCO_A36660") as IListField).Value =
                            CHO9BottomFunctionButtonBCO_A36660_Lov.ID_BOTTOMPROGRAMMABLEBUTTON1.Key;
                        (progRecord.GetField("CHO9BottomFunctionButtonName_A36657") as IStrField).Value =
                            RFResourceRepository.RFResources.ID_P1;
                        (progRecord.GetField("CHO9BottomFunctionButtonFeature_A36664") as IListField).Value =
                            (bcoRecord.GetField("CHO9BottomFunctionButtonFeature_A36826") as IListField).Value;

                        // Position 1 gets the same three writes: the BCO for programmable button
                        // 2, the P2_Id name resource, and the feature of BCO record 1.
                        progRecord = bottomProgButtonList[1];
                        bcoRecord = bottomFunctionButtonList[1];
                        (progRecord.GetField("CHO9BottomFunctionButtonBCO_A36660") as IListField).Value =
                            CHO9BottomFunctionButtonBCO_A36660_Lov.ID_BOTTOMPROGRAMMABLEBUTTON2.Key;
                        (progRecord.GetField("CHO9BottomFunctionButtonName_A36657") as IStrField).Value =
                            RFResourceRepository.RFResources.P2_Id;
                        (progRecord.GetField("CHO9BottomFunctionButtonFeature_A36664") as IListField).Value =
                            (bcoRecord.GetField("CHO9BottomFunctionButtonFeature_A36826") as IListField).Value;

                        // Position 2 follows the same pattern with button 3 and the P3_Id name.
                        progRecord = bottomProgButtonList[2];
                        bcoRecord = bottomFunctionButtonList[2];
                        (progRecord.GetField("CHO9BottomFunctionButtonBCO_A36660") as IListField).Value =
                            CHO9BottomFunctionButtonBCO_A36660_Lov.ID_BOTTOMPROGRAMMABLEBUTTON3.Key;
                        (progRecord.GetField("CHO9BottomFunctionButtonName_A36657") as IStrField).Value =
                            RFResourceRepository.RFResources.P3_Id;
                        (progRecord.GetField("CHO9BottomFunctionButtonFeature_A36664") as IListField).Value =
                            (bcoRecord.GetField("CHO9BottomFunctionButtonFeature_A36826") as IListField).Value;

                        // Position 3 uses button 4 and the P4_Id name.
                        progRecord = bottomProgButtonList[3];
                        bcoRecord = bottomFunctionButtonList[3];
                        (progRecord.GetField("CHO9BottomFunctionButtonBCO_A36660") as IListField).Value =
                            CHO9BottomFunctionButtonBCO_A36660_Lov.ID_BOTTOMPROGRAMMABLEBUTTON4.Key;
                        (progRecord.GetField("CHO9BottomFunctionButtonName_A36657") as IStrField).Value =
                            RFResourceRepository.RFResources.P4_Id;
                        (progRecord.GetField("CHO9BottomFunctionButtonFeature_A36664") as IListField).Value =
                            (bcoRecord.GetField("CHO9BottomFunctionButtonFeature_A36826") as IListField).Value;

                        // Position 4 uses button 5 and the P5_Id name, completing the five pairs.
                        progRecord = bottomProgButtonList[4];
                        bcoRecord = bottomFunctionButtonList[4];
                        (progRecord.GetField("CHO9BottomFunctionButtonBCO_A36660") as IListField).Value =
                            CHO9BottomFunctionButtonBCO_A36660_Lov.ID_BOTTOMPROGRAMMABLEBUTTON5.Key;
                        (progRecord.GetField("CHO9BottomFunctionButtonName_A36657") as IStrField).Value =
                            RFResourceRepository.RFResources.P5_Id;
                        (progRecord.GetField("CHO9BottomFunctionButtonFeature_A36664") as IListField).Value =
                            (bcoRecord.GetField("CHO9BottomFunctionButtonFeature_A36826") as IListField).Value;
                    }
                }

                #endregion
            }

            #region O9 Relay Pattern Initialize

            // The relay pattern list lives under RadioWide, not MobileControl, so it is guarded by
            // recSetR rather than recSe.
            if (recSetR != null)
            {
                IRecSet relayPatternRecord = recSetR[0].GetChild("RelayPattern") as IRecSet;
                if (relayPatternRecord != null)
                {
                    // The outer count test and the loop test are the same condition. isChange is
                    // set on every append, so it ends true only when at least one record was
                    // added.
                    if (relayPatternRecord.Count() < 3)
                    {
                        while (relayPatternRecord.Count() < 3)
                        {
                            relayPatternRecord.AppendRecordsWiChildSet();

                            //set init value to true to indicate the O9 Phephed record list should be fixed up too
                            isChange = true;
                        }
                    }
                }
            }

            #endregion

            #region O9 Directional Button & O9 Relay Pattern Bco List Initialize

            // O9 Directional Button Initialize – if fewer than 3, add records up to 3.
            // O9 Relay Pattern BCO List Initialize – if fewer than 3, add records up to 3.
            if (recSe != null)
            {
                // Both lists are fetched before either is padded; neither depends on the other's
                // contents here.
                IRecSet oRelayPatternBcoList = recSe[0].GetChild("O9RelayPatternBCOList") as IRecSet;
                // oLightBarBcoList holds the O9DirectionalButtons child list, which receives BCO
                // and name defaults below.
                IRecSet oLightBarBcoList = recSe[0].GetChild("O9DirectionalButtons") as IRecSet;

                if (oLightBarBcoList != null)
                {
                    bool isAdd = false;
                    while (oLightBarBcoList.Count() < 3)
                    {
                        oLightBarBcoList.AppendRecordsWiChildSet();
                        isAdd = true;
                    }

                    // When any record was added, positions 0, 1 and 2 are rewritten as the front,
                    // left and right light buttons with the Top_Center, Left_Id and Right_ID name
                    // resources, replacing values in records that already existed.
                    if (isAdd)
                    {
                        (oLightBarBcoList[0].GetField("RadErgCtrlHeadO9DirLightBarBCO_A36559") as IListField).Value =
                            RadErgCtrlHeadO9DirLightBarBCO_A36559_Lov.ID_FRONTLIGHTBUTTON.Key;
                        (oLightBarBcoList[0].GetField("RadErgCtrlHeadO9DirLightBarName_A36558") as IStrField).Value =
                            RFResources.Top_Center;

                        (oLightBarBcoList[1].GetField("RadErgCtrlHeadO9DirLightBarBCO_A36559") as IListField).Value =
                            RadErgCtrlHeadO9DirLightBarBCO_A36559_Lov.ID_LEFTLIGHTBUTTON.Key;
                        (oLightBarBcoList[1].GetField("RadErgCtrlHeadO9DirLightBarName_A36558") as IStrField).Value =
                            RFResources.Left_Id;

                        (oLightBarBcoList[2].GetField("RadErgCtrlHeadO9DirLightBarBCO_A36559") as IListField).Value =
                            RadErgCtrlHeadO9DirLightBarBCO_A36559_Lov.ID_RIGHTLIGHTBUTTON.Key;
                        (oLightBarBcoList[2].GetField("RadErgCtrlHeadO9DirLightBarName_A36558") as IStrField).Value =
                            RFResources.Right_ID;
                    }
                }

                // Padded to three like the directional list above, and given the same front, left,
                // right order.
                if (oRelayPatternBcoList != null)
                {
                    bool isAdd = false;
                    while (oRelayPatternBcoList.Count() < 3)
                    {
                        oRelayPatternBcoList.AppendRecordsWiChildSet();
                        isAdd = true;
                    }

                    // UpdateUnpackedFields later pairs these pattern entries with directional,
                    // top, bottom and keypad buttons by comparing BCO values for equality, so the
                    // BCO values written here decide which buttons receive each pattern's index.
                    if (isAdd)
                    {
                        (oRelayPatternBcoList[0].GetField("RdEgoO9DirLtbarPatternBcoListBco_A36661") as IListField).Value =
                            RdEgoO9DirLtbarPatternBcoListBco_A36661_Lov.ID_FRONTLIGHTBUTTON.Key;
                        (oRelayPatternBcoList[1].GetField("RdEgoO9DirLtbarPatternBcoListBco_A36661") as IListField).Value =
                            RdEgoO9DirLtbarPatternBcoListBco_A36661_Lov.ID_LEFTLIGHTBUTTON.Key;
                        (oRelayPatternBcoList[2].GetField("RdEgoO9DirLtbarPatternBcoListBco_A36661") as IListField).Value =
                            RdEgoO9DirLtbarPatternBcoListBco_A36661_Lov.ID_RIGHTLIGHTBUTTON.Key;
                    }
                }
            }

            #endregion

            // These shepherd lists get records but no values; MobileControlInit resets their type
            // fields at the end of the pass.
            if (recSe != null)
            {
                #region Shepherd Indicator List

                // Global Shepherd List Initialize – if fewer than 9, add records up to 9.
                // Conventional Shepherd List Initialize – if fewer than 4, add records up to 4.
                // Trunking Shepherd List Initialize – if fewer than 4, add records up to 4.
                IRecSet globalButtonIndicatorList = recSe[0].GetChild("MobileGlobalShepherdList") as IRecSet;
                // The global list is padded until nine records exist.
                if (globalButtonIndicatorList != null)
                {
                    while (globalButtonIndicatorList.Count() < 9)
                    {
                        globalButtonIndicatorList.AppendRecordsWiChildSet();
                    }
                }

                IRecSet conventionalButtonIndicatorList = recSe[0].GetChild("MobileConventionalShepherdList") as IRecSet;
                // The conventional list is padded to four records.
                if (conventionalButtonIndicatorList != null)
                {
                    while (conventionalButtonIndicatorList.Count() < 4)
                    {
                        conventionalButtonIndicatorList.AppendRecordsWiChildSet();
                    }
                }

                IRecSet trunkingButtonIndicatorList = recSe[0].GetChild("MobileTrunkingShepherdList") as IRecSet;
                // The trunking list is padded to four records, the same as the conventional list.
                if (trunkingButtonIndicatorList != null)
                {
                    while (trunkingButtonIndicatorList.Count() < 4)
                    {
                        trunkingButtonIndicatorList.AppendRecordsWiChildSet();
                    }
                }

                #endregion

                #region FR 17464: Add Options to a Subset of Non-Programmable Buttons

                // Thirty-four records are needed because AddO9PhephedRecord, FixupSirenButtons and
                // SyncO9PASirenButtons address positions 24 to 33 of this list directly; no
                // defaults are written here.
                IRecSet nonProgramButtons = recSe[0].GetChild("MobileSignalIndependentProductIndependentNonProgrammableButtonList") as IRecSet;
                if (nonProgramButtons != null)
                {
                    while (nonProgramButtons.Count() < 34)
                    {
                        nonProgramButtons.AppendRecordsWiChildSet();
                    }
                }

                // recSe is already known to be non-null at this point, so this test always passes.
                if (recSe != null)
                {
                    // PASirenButtons uses a fixed order by position: airhorn, manual, wail, yelp,
                    // hilo, PA.
                    IRecSet nonPressButtons = recSe[0].GetChild("PASirenButtons") as IRecSet;
                    if (nonPressButtons != null)
                    {
                        bool isAddPASiren = false;
                        while (nonPressButtons.Count() < 6)
                        {
                            nonPressButtons.AppendRecordsWiChildSet();
                            isAddPASiren = true;
                        }

                        // The six records are read even when nothing was appended; the padding
                        // loop above makes positions 0 to 5 present. This order differs from the
                        // non-programmable list, where yelp is at 26 and wail at 28;
                        // SyncO9PASirenButtons maps between the two lists by explicit index.
                        IRecord airhornRecord = nonPressButtons[0];
                        IRecord manualRecord = nonPressButtons[1];
                        IRecord wailRecord = nonPressButtons[2];
                        IRecord yelpRecord = nonPressButtons[3];
                        IRecord hiloRecord = nonPressButtons[4];
                        IRecord paRecord = nonPressButtons[5];
                        // BCO and name are written only for a freshly padded list, and then for
                        // all six records, existing ones included.
                        if (isAddPASiren)
                        {
                            (airhornRecord.GetField("CHO9PASirenButtonsBCO_A41538") as IListField).Value =
                                CHO9PASirenButtonsBCO_A41538_Lov.ID_SIRENAIRHORN.Key;
                            (airhornRecord.GetField("CHO9PASirenButtonsName_A41537") as IStrField).Value =
                                RFResources.O9_Siren_Airhorn;

                            (manualRecord.GetField("CHO9PASirenButtonsBCO_A41538") as IListField).Value =
                                CHO9PASirenButtonsBCO_A41538_Lov.ID_SIRENMANUAL.Key;
                            (manualRecord.GetField("CHO9PASirenButtonsName_A41537") as IStrField).Value =
                                RFResources.O9_Siren_Manual;

                            (wailRecord.GetField("CHO9PASirenButtonsBCO_A41538") as IListField).Value =
                                CHO9PASirenButtonsBCO_A41538_Lov.ID_SIRENWAIL.Key;
                            (wailRecord.GetField("CHO9PASirenButtonsName_A41537") as IStrField).Value =
                                RFResources.O9_Siren_Wail;

                            (yelpRecord.GetField("CHO9PASirenButtonsBCO_A41538") as IListField).Value =
                                CHO9PASirenButtonsBCO_A41538_Lov.ID_SIRENYELP.Key;
                            (yelpRecord.GetField("CHO9PASirenButtonsName_A41537") as IStrField).Value =
                                RFResources.O9_Siren_Yelp;

                            (hiloRecord.GetField("CHO9PASirenButtonsBCO_A41538") as IListField).Value =
                                CHO9PASirenButtonsBCO_A41538_Lov.ID_SIRENHILO_1.Key;
                            (hiloRecord.GetField("CHO9PASirenButtonsName_A41537") as IStrField).Value =
                                RFResources.O9_Siren_Hilo;

                            (paRecord.GetField("CHO9PASirenButtonsBCO_A41538") as IListField).Value =
                                CHO9PASirenButtonsBCO_A41538_Lov.ID_SIRENPA.Key;
                            (paRecord.GetField("CHO9PASirenButtonsName_A41537") as IStrField).Value =
                                RFResources.O9_Siren_PA;
                        }
                    }
                }

                #endregion
            }

            // CR 7627
            // O9 Top Programmable Button Initialize – if fewer than 5, add records up to 5.
            // O9 Response Selector Initialize – if fewer than 4, add records up to 4.
            if (recSe != null)
            {

                // Top programmable buttons are padded only when fewer than five exist.
                IRecSet topProgButtonList = recSe[0].GetChild("O9TopFunctionProgrammableButton") as IRecSet;
                if (topProgButtonList != null && topProgButtonList.Count() < 5)
                {
                    // Inside this branch at least one append always happens, so this flag ends
                    // true whenever the branch runs.
                    bool needInitialTopProgButtonList = false;
                    while (topProgButtonList.Count() < 5)
                    {
                        topProgButtonList.AppendRecordsWiChildSet();
                        needInitialTopProgButtonList = true;
                    }

                    if (needInitialTopProgButtonList)
                    {
                        // Each top record receives matching trunking and conventional BCO values
                        // for the same button number, plus a Button_n name resource. The
                        // conventional BCO is the value that UpdateUnpackedFields later matches
                        // against the DEK, consolidated action and pattern lists.
                        IRecord top1 = topProgButtonList[0];
                        (top1.GetField("O9CHTrkTopFunctionButtonBCO_A36636") as IListField).Value =
                            O9CHTrkTopFunctionButtonBCO_A36636_Lov.ID_TOPPROGRAMMABLEBUTTON1.Key;
                        (top1.GetField("CnvTopFunctionButtonBCO_A36628") as IListField).Value =
                            CnvTopFunctionButtonBCO_A36628_Lov.ID_TOPPROGRAMMABLEBUTTON1.Key;
                        (top1.GetField("CHO9TopFunctionButton_A36618") as IStrField).Value = RFResources.Button_1;

                        // Position 1 gets button 2 in both BCO fields and the Button_2 name.
                        IRecord top2 = topProgButtonList[1];
                        (top2.GetField("O9CHTrkTopFunctionButtonBCO_A36636") as IListField).Value =
                            O9CHTrkTopFunctionButtonBCO_A36636_Lov.ID_TOPPROGRAMMABLEBUTTON2.Key;
                        (top2.GetField("CnvTopFunctionButtonBCO_A36628") as IListField).Value =
                            CnvTopFunctionButtonBCO_A36628_Lov.ID_TOPPROGRAMMABLEBUTTON2.Key;
                        (top2.GetField("CHO9TopFunctionButton_A36618") as IStrField).Value = RFResources.Button_2;

                        // Position 2 gets button 3 and the Button_3 name, and position 3 below
                        // gets button 4 in the same way.
                        IRecord top3 = topProgButtonList[2];
                        (top3.GetField("O9CHTrkTopFunctionButtonBCO_A36636") as IListField).Value =
                            O9CHTrkTopFunctionButtonBCO_A36636_Lov.ID_TOPPROGRAMMABLEBUTTON3.Key;
                        (top3.GetField("CnvTopFunctionButtonBCO_A36628") as IListField).Value =
                            CnvTopFunctionButtonBCO_A36628_Lov.ID_TOPPROGRAMMABLEBUTTON3.Key;
                        (top3.GetField("CHO9TopFunctionButton_A36618") as IStrField).Value = RFResources.Button_3;

                        IRecord top4 = topProgButtonList[3];
                        (top4.GetField("O9CHTrkTopFunctionButtonBCO_A36636") as IListField).Value =
                            O9CHTrkTopFunctionButtonBCO_A36636_Lov.ID_TOPPROGRAMMABLEBUTTON4.Key;
                        (top4.GetField("CnvTopFunctionButtonBCO_A36628") as IListField).Value =
                            CnvTopFunctionButtonBCO_A36628_Lov.ID_TOPPROGRAMMABLEBUTTON4.Key;
                        (top4.GetField("CHO9TopFunctionButton_A36618") as IStrField).Value = RFResources.Button_4;

                        // Position 4 completes the set with button 5; all five writes rely on the
                        // padding above having left at least five records.
                        IRecord top5 = topProgButtonList[4];
                        (top5.GetField("O9CHTrkTopFunctionButtonBCO_A36636") as IListField).Value =
                            O9CHTrkTopFunctionButtonBCO_A36636_Lov.ID_TOPPROGRAMMABLEBUTTON5.Key;
                        (top5.GetField("CnvTopFunctionButtonBCO_A36628") as IListField).Value =
                            CnvTopFunctionButtonBCO_A36628_Lov.ID_TOPPROGRAMMABLEBUTTON5.Key;
                        (top5.GetField("CHO9TopFunctionButton_A36618") as IStrField).Value = RFResources.Button_5;
                    }
                }

                // The response selector list is padded only when fewer than four records exist.
                IRecSet responseSelectorList = recSe[0].GetChild("O9ResponseSelector") as IRecSet;
                if (responseSelectorList != null && responseSelectorList.Count() < 4)
                {
                    bool needInitialResponseSelectorList = false;
                    while (responseSelectorList.Count() < 4)
                    {
                        responseSelectorList.AppendRecordsWiChildSet();
                        needInitialResponseSelectorList = true;
                    }

                    if (needInitialResponseSelectorList)
                    {
                        // Mode names Mode_0 to Mode_3 go to positions 0 to 3; only the first
                        // record also gets an index reference.
                        IRecord rs1 = responseSelectorList[0];
                        (rs1.GetField("CHO9PursuitKnobMode_A36683") as IStrField).Value = RFResources.Mode_0;
                        // The first record's index field references the first ActionConsolidation
                        // record by its UUID; this requires that recordset to exist and hold at
                        // least one record.
                        IRecSet actionSet = doc.Root.GetRecSetOfTopLevel("ActionConsolidation");
                        (rs1.GetField("CHO9PursuitKnobIndex_A36685") as IRefField).Value = actionSet[0].UUID;

                        // The remaining records get only a mode name; their index fields are not
                        // written.
                        IRecord rs2 = responseSelectorList[1];
                        (rs2.GetField("CHO9PursuitKnobMode_A36683") as IStrField).Value = RFResources.Mode_1;

                        IRecord rs3 = responseSelectorList[2];
                        (rs3.GetField("CHO9PursuitKnobMode_A36683") as IStrField).Value = RFResources.Mode_2;

                        IRecord rs4 = responseSelectorList[3];
                        (rs4.GetField("CHO9PursuitKnobMode_A36683") as IStrField).Value = RFResources.Mode_3;
                    }
                }
            }

            // Returns whether relay pattern records were added; the other lists padded above do
            // not affect this value.
            return isChange;
        }
        /// <summary>
        /// CR#11444:MFK unpack column does not work correctly.
        /// Description: MFK Table initialize
        /// Refreshes the mobile switches MFK records up to the default number of records.
        /// Portable radios are skipped.
        /// </summary>
        /// <param name="doc"></param>
        private static void MFKTableInit(IBLDocument doc)
        {
            // Only portable models are skipped, so this also runs for models that UtilityMack
            // would not call mobile-only.
            IRecord model = doc.Root.GetRadioIdentityModelOptionRecord("VirtualRadioModel");
            if (UtilityMack.IsPortable(model))
            {
                return;
            }

            //MFK
            IRecSet recSetM = doc.Root.GetRecSetOfTopLevel("MobileControl")[0].GetChild("MobileSwitchesMFKAssignmentControl") as IRecSet;
            // Pads to the recordset's own DefaultNum rather than a fixed count; if TotalNum
            // already meets or exceeds DefaultNum, nothing is added.
            if (recSetM != null)
            {
                // TotalNum is re-read on each pass, so the loop ends once the default count is
                // reached.
                while (recSetM.TotalNum < recSetM.DefaultNum)
                {
                    recSetM.AppendRecordsWiChildSet();
                }
            }
        }
        /// <summary>
        /// This method will initialize the o2 MFK table. Here we will refresh the last table for UD2, because M3 introduce a issue
        /// when release/SW version is UD1M3 or earlier, it only has one secondary feature for O2 MFK.
        /// </summary>
        /// <param name="doc"></param>
        private static void O2MFKTableInit(IBLDocument doc)
        {
            // Requires a non-empty MobileControl recordset before its first record is read.
            IRecSet recSet = doc.Root.GetRecSetOfTopLevel("MobileControl");
            if (recSet != null && recSet.Any())
            {
                IRecSet recSetO2 = recSet[0].GetChild("MobileMFKAssignmentControl") as IRecSet;

                // Only lists with zero or one record are changed; a list with two or more keeps
                // its contents.
                if (recSetO2 != null && recSetO2.Count() < 2)
                {
                    while (recSetO2.Count() < 2)
                    {
                        recSetO2.AppendRecordsWiChildSet();
                    }

                    // Position 1 is set to channel select with the Secondary_Function name. If the
                    // list held one record, position 0 is left alone and only the appended record
                    // is written; if it held none, position 0 is appended but keeps its appended
                    // values.
                    IRecord channelSelect = recSetO2[1];
                    if (channelSelect != null)
                    {
                        (channelSelect.GetField("RadErgoControlO2MFKFeatureAssignment_A41275") as IListField).Value =
                            RadErgoControlO2MFKFeatureAssignment_A41275_Lov.ID_CHANNELSELECT.Key;
                        (channelSelect.GetField("O2MFKAssignmentControlName_A41274") as IStrField).Value =
                        RFResourceRepository.RFResources.Secondary_Function;
                    }
                }
            }
        }

        /// <summary>
        /// Empty body; MobileControlInit calls it for mobile models and it changes nothing.
        /// </summary>
        private static void O7MFKTableInit(IBLDocument doc)
        {
        }
        
        /// <summary>
        /// This is the only way we can sync up the reference fields. It is the tricky part we
        /// have no way to fix the issue in a gnenral way as M3 have a lot other non-common features.
        /// </summary>
        /// <param name="doc"></param>
        private static void SynO2O7MFK(IBLDocument doc)
        {
            IRecSet recSet = doc.Root.GetRecSetOfTopLevel("MobileControl");
            if (recSet != null && recSet.Any())
            {
                // prgRecSet is the O2 MFK list and switchRecSet the switch MFK list; both come
                // from the first MobileControl record.
                IRecSet prgRecSet = recSet[0].GetChild("MobileMFKAssignmentControl") as IRecSet;
                IRecSet switchRecSet = recSet[0].GetChild("MobileSwitchesMFKAssignmentControl") as IRecSet;
                // Every switch record is compared with every O2 record by name, and a name match
                // copies the switch feature onto the O2 record. If two switch records share a
                // name, the O2 record keeps the feature of the later one.
                foreach (IRecord switchRec in switchRecSet)
                {
                    foreach (IRecord prgRec in prgRecSet)
                    {
                        if ((prgRec.GetField("O2MFKAssignmentControlName_A41274") as IStrField).Value ==
                            (switchRec.GetField("SwitchMFKAssignmentControlName_A38529") as IStrField).Value)
                        {
                            // Writing only when the values differ leaves fields that already match
                            // untouched.
                            if ((prgRec.GetField("RadErgoControlO2MFKFeatureAssignment_A41275") as IListField).Value !=
                                (switchRec.GetField("RadErgoControlSwitchsMFKFeatureAssignment_A38514") as IListField).Value)
                            {
                                (prgRec.GetField("RadErgoControlO2MFKFeatureAssignment_A41275") as IListField).Value =
                                    (switchRec.GetField("RadErgoControlSwitchsMFKFeatureAssignment_A38514") as IListField).Value;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// O2Navigation
        /// </summary>
        /// <param name="doc"></param>
        private static void O2NavigationControlsTableInit(IBLDocument doc)
        {
            //it is not required to initialize O2 navigation button list.           
        }

        /// <summary>
        /// Description: Keypad recordset and table initialize
        /// Adds keypad button records up to 12 and initializes their names and BCOs.
        /// </summary>
        /// <param name="doc"></param>
        private static void KeypadRecsetAndTableInit(IBLDocument doc)
        {
            // Reads the first MobileControl record directly, so a MobileControl record must exist;
            // MobileControlInit calls this only for mobile models.
            IRecSet recSetC = doc.Root.GetRecSetOfTopLevel("MobileControl")[0].GetChild("MobileKeypadButton") as IRecSet;

            // Set only when the keypad list had fewer than twelve records before padding; it
            // controls whether the name and BCO writes below run.
            bool needAddRecord = false;

            // Keypad Recordset
            if (recSetC != null)
            {
                if (recSetC.Count() < 12)
                {
                    needAddRecord = true;
                }

                // The loop stops at twelve; longer lists keep their length.
                while (recSetC.Count() < 12)
                {
                    recSetC.AppendRecordsWiChildSet();
                }

            }

            //Keypad table
            if (needAddRecord)
            {
                // CR#20500 : Mobile Controls - Fixup to Initialize the Mobile Control Button Recordsset
                string[] keypadCommand = {
                    RFResourceRepository.RFResources.ID_ZERO0,
                    RFResourceRepository.RFResources.One1_Id,
                    RFResourceRepository.RFResources.Two2_Id,
                    RFResourceRepository.RFResources.Three3_Id,
                    RFResourceRepository.RFResources.Four4_Id,
                    RFResourceRepository.RFResources.Five5_Id,
                    RFResourceRepository.RFResources.Six6_Id,
                    RFResourceRepository.RFResources.Seven7_Id,
                    RFResourceRepository.RFResources.Eight8_Id,
                    RFResourceRepository.RFResources.Nine9_Id,
                    RFResourceRepository.RFResources.Star_Id,
                    RFResourceRepository.RFResources.PoundHash_Id
                };
                // When padding happened, all twelve records are overwritten by position: names for
                // 0 to 9, star and pound come from keypadCommand, and BCOs come from the same
                // index of the FixupUtility keypad BCO table, so the two arrays must stay aligned.
                // For example, record 10 gets Star_Id and table entry 10.
                IStrField keypadNameField = null;
                for (int i = 0; i < 12; i++)
                {
                    keypadNameField = recSetC[i].GetField("RadErgCtrlKeypadGeneralKeypadButtonName_A41069") as IStrField;
                    IListField keypadTypeField = recSetC[i].GetField("RadErgCtrlKeypadGeneralKeypadBCO_A41070") as IListField;
                    keypadNameField.Value = keypadCommand[i];
                    // CR#20500 : Mobile Controls - Fixup to Initialize the Mobile Control Button Recordsset
                    keypadTypeField.Value = FixupUtility.indexRadErgCtrlKeypadGeneralKeypadBCO_A41070LovStrs[i];
                }
            }
        }

        /// <summary>
        /// Description: DEK VIP table initialize
        ///1.	DEK VIP Initialize:
        ///    Check if O4(DEK Interface -> #(VIP IO Boxes # to configure) = 0 then:
        ///    ●	Set all DEK VIP  -> FI A 21338 : (Null)
        ///    ●	Set all DEK VIP  -> FO A 21346 : (Null)
        /// 
        /// 2.RadioVIP Initialize:
        ///    Check if O4(DEK Interface -> #(VIP IO Boxes # to configure) != 0
        ///    ●	Set all RadVIP RadVip Input Feature A 21329 : (Null)
        ///    ●	Set all RadVIP RadVip Output Feature A 20947 : (Null)
        /// </summary>
        /// <param name="doc"></param>
        private static void DEKVipTableInit(IBLDocument doc)
        {
            // Only mobile-only models are processed; others return before any record is read.
            IRecord identityRecord = doc.Root.GetRadioIdentityModelOptionRecord("VirtualRadioModel");
            if (!UtilityMack.IsMobileOnly(identityRecord))
            {
                return;
            }

            IRecord controlRecord = doc.Root.GetRecSetOfTopLevel("MobileControl")[0];
            IRecSet dekvipRecSetM = controlRecord.GetChild("DEKVIP") as IRecSet;
            IRecSet radiovipRecSetM = controlRecord.GetChild("RadioVIP") as IRecSet;
            // The list field holds a display string; it is converted to its CP value through
            // ValueChoiceMap so that the zero test compares numbers.
            String numberOfDekBoxesStr = (controlRecord.GetField("DEKNumberofDEKBoxes_A8579") as IListField).Value;
            int numberOfDekBoxesCP = (controlRecord.GetField("DEKNumberofDEKBoxes_A8579") as IListField).ValueChoiceMap.FindCPValueByStringValue(numberOfDekBoxesStr);
            // Zero DEK boxes clears the DEK VIP list; any other count clears the radio VIP list
            // instead, so at most one of the two lists changes per call.
            if (numberOfDekBoxesCP == 0)
            {
                //If O4(DEK Interface -> #VIP IO Boxes # to configure) = 0 then set all the fields of DEK VIP node to null.
                for (int i = 0; i < 9; i++)
                {
                    // The null test is repeated on each pass; a missing DEK VIP list ends the loop
                    // at once.
                    if (dekvipRecSetM == null)
                    {
                        break;
                    }
                    // Exactly nine positions are visited whatever the list's record count; records
                    // that come back null are skipped.
                    IRecord tempRecord = dekvipRecSetM[i];
                    if (tempRecord != null)
                    {
                        // The input feature is set to ID_BLANK and the output feature to ID_NULL;
                        // each is written only when it differs.
                        if ((tempRecord.GetField("DEKVIPInputFeature_A21338") as IListField).Value !=
                            DEKVIPInputFeature_A21338_Lov.ID_BLANK.Key)
                        {
                            (tempRecord.GetField("DEKVIPInputFeature_A21338") as IListField).Value =
                                DEKVIPInputFeature_A21338_Lov.ID_BLANK.Key;
                        }
                        if ((tempRecord.GetField("DEKVIPOutputFeature_A21346") as IListField).Value !=
                            DEKVIPOutputFeature_A21346_Lov.ID_NULL.Key)
                        {
                            (tempRecord.GetField("DEKVIPOutputFeature_A21346") as IListField).Value =
                                DEKVIPOutputFeature_A21346_Lov.ID_NULL.Key;
                        }
                    }
                }

                return;
            }
            else if (numberOfDekBoxesCP != 0 && radiovipRecSetM != null)
            {
                //If O4(DEK Interface -> #VIP IO Boxes # to configure) != 0 then set all the fields of Radio VIP node to null.
                for (int i = 0; i < radiovipRecSetM.TotalNum; i++)
                {
                    // Every radio VIP record up to TotalNum gets its input set to ID_BLANK and its
                    // output to ID_NULL, each written only when different.
                    IRecord tempRecord = radiovipRecSetM[i];
                    if (tempRecord != null)
                    {
                        if ((tempRecord.GetField("RadVipInputFeature_A21329") as IListField).Value !=
                            RadVipInputFeature_A21329_Lov.ID_BLANK.Key)
                        {
                            (tempRecord.GetField("RadVipInputFeature_A21329") as IListField).Value =
                                RadVipInputFeature_A21329_Lov.ID_BLANK.Key;
                        }
                        if ((tempRecord.GetField("RadVipOutputFeature_A20947") as IListField).Value !=
                            RadVipOutputFeature_A20947_Lov.ID_NULL.Key)
                        {
                            (tempRecord.GetField("RadVipOutputFeature_A20947") as IListField).Value =
                                RadVipOutputFeature_A20947_Lov.ID_NULL.Key;
                        }
                    }
                }

                return;
            }
        }

        /// <summary>
        /// Writes BCO and feature to fixed positions of the non-programmable button list: 24
        /// airhorn, 25 manual, 26 yelp, 27 hilo and 28 wail, each with an ID_CP_NULL feature; 29 PA
        /// with the PA feature; 30 and 31 backlight up and down with brightness features; 32
        /// day/night; 33 surveillance. The list must already hold at least 34 records.
        /// </summary>
        private static void AddO9PhephedRecord(IBLDocument doc)
        {
            IRecSet recSetC = doc.Root.GetRecSetOfTopLevel("MobileControl")[0].GetChild("MobileSignalIndependentProductIndependentNonProgrammableButtonList") as IRecSet;
            IRecord airhornRecord = recSetC[24];
            (airhornRecord.GetField("RadErgoCfgSignalIndependentProductIndependentNonProgrammableButtonBCO_A19777") as IListField).Value =
                RadErgoCfgSignalIndependentProductIndependentNonProgrammableButtonBCO_A19777_Lov.ID_SIRENAIRHORN.Key;
            (airhornRecord.GetField("RadErgoCfgSignalIndependentProductIndependentNonProgrammableButtonFeature_A19778") as IListField).Value =
                RadErgoCfgSignalIndependentProductIndependentNonProgrammableButtonFeature_A19778_Lov.ID_CP_NULL.Key;

            IRecord manualRecord = recSetC[25];
            (manualRecord.GetField("RadErgoCfgSignalIndependentProductIndependentNonProgrammableButtonBCO_A19777") as IListField).Value =
                RadErgoCfgSignalIndependentProductIndependentNonProgrammableButtonBCO_A19777_Lov.ID_SIRENMANUAL.Key;
            (manualRecord.GetField("RadErgoCfgSignalIndependentProductIndependentNonProgrammableButtonFeature_A19778") as IListField).Value =
                RadErgoCfgSignalIndependentProductIndependentNonProgrammableButtonFeature_A19778_Lov.ID_CP_NULL.Key;

            IRecord yelpRecord = recSetC[26];
            (yelpRecord.GetField("RadErgoCfgSignalIndependentProductIndependentNonProgrammableButtonBCO_A19777") as IListField).Value =
                RadErgoCfgSignalIndependentProductIndependentNonProgrammableButtonBCO_A19777_Lov.ID_SIRENYELP.Key;
            (yelpRecord.GetField("RadErgoCfgSignalIndependentProductIndependentNonProgrammableButtonFeature_A19778") as IListField).Value =
                RadErgoCfgSignalIndependentProductIndependentNonProgrammableButtonFeature_A19778_Lov.ID_CP_NULL.Key;

            IRecord hiloRecord = recSetC[27];
            (hiloRecord.GetField("RadErgoCfgSignalIndependentProductIndependentNonProgrammableButtonBCO_A19777") as IListField).Value =
                RadErgoCfgSignalIndependentProductIndependentNonProgrammableButtonBCO_A19777_Lov.ID_SIRENHILO.Key;
            (hiloRecord.GetField("RadErgoCfgSignalIndependentProductIndependentNonProgrammableButtonFeature_A19778") as IListField).Value =
                RadErgoCfgSignalIndependentProductIndependentNonProgrammableButtonFeature_A19778_Lov.ID_CP_NULL.Key;

            IRecord wailRecord = recSetC[28];
            (wailRecord.GetField("RadErgoCfgSignalIndependentProductIndependentNonProgrammableButtonBCO_A19777") as IListField).Value =
                RadErgoCfgSignalIndependentProductIndependentNonProgrammableButtonBCO_A19777_Lov.ID_SIRENWAIL.Key;
            (wailRecord.GetField("RadErgoCfgSignalIndependentProductIndependentNonProgrammableButtonFeature_A19778") as IListField).Value =
                RadErgoCfgSignalIndependentProductIndependentNonProgrammableButtonFeature_A19778_Lov.ID_CP_NULL.Key;

            // PA is the only siren position given a real feature here; the others stay at
            // ID_CP_NULL unless FixupSirenButtons later fills them.
            IRecord paRecord = recSetC[29];
            (paRecord.GetField("RadErgoCfgSignalIndependentProductIndependentNonProgrammableButtonBCO_A19777") as IListField).Value =
                RadErgoCfgSignalIndependentProductIndependentNonProgrammableButtonBCO_A19777_Lov.ID_SIRENPA.Key;
            (paRecord.GetField("RadErgoCfgSignalIndependentProductIndependentNonProgrammableButtonFeature_A19778") as IListField).Value =
                RadErgoCfgSignalIndependentProductIndependentNonProgrammableButtonFeature_A19778_Lov.ID_PA.Key;

            // Positions 30 to 33 hold the non-siren buttons: backlight up, backlight down,
            // day/night and surveillance.
            IRecord topupRecord = recSetC[30];
            (topupRecord.GetField("RadErgoCfgSignalIndependentProductIndependentNonProgrammableButtonBCO_A19777") as IListField).Value =
                RadErgoCfgSignalIndependentProductIndependentNonProgrammableButtonBCO_A19777_Lov.ID_BACKLIGHTUP.Key;
            (topupRecord.GetField("RadErgoCfgSignalIndependentProductIndependentNonProgrammableButtonFeature_A19778") as IListField).Value =
                RadErgoCfgSignalIndependentProductIndependentNonProgrammableButtonFeature_A19778_Lov.ID_BRIGHTNESSUP.Key;

            IRecord topDnRecord = recSetC[31];
            (topDnRecord.GetField("RadErgoCfgSignalIndependentProductIndependentNonProgrammableButtonBCO_A19777") as IListField).Value =
                RadErgoCfgSignalIndependentProductIndependentNonProgrammableButtonBCO_A19777_Lov.ID_BACKLIGHTDOWN.Key;
            (topDnRecord.GetField("RadErgoCfgSignalIndependentProductIndependentNonProgrammableButtonFeature_A19778") as IListField).Value =
                RadErgoCfgSignalIndependentProductIndependentNonProgrammableButtonFeature_A19778_Lov.ID_BRIGHTNESSDOWN.Key;

            IRecord dayNightRecord = recSetC[32];
            (dayNightRecord.GetField("RadErgoCfgSignalIndependentProductIndependentNonProgrammableButtonBCO_A19777") as IListField).Value =
                RadErgoCfgSignalIndependentProductIndependentNonProgrammableButtonBCO_A19777_Lov.ID_DAYNIGHTMODE.Key;
            (dayNightRecord.GetField("RadErgoCfgSignalIndependentProductIndependentNonProgrammableButtonFeature_A19778") as IListField).Value =
                RadErgoCfgSignalIndependentProductIndependentNonProgrammableButtonFeature_A19778_Lov.ID_DAYNIGHT.Key;

            IRecord surveillanceRecord = recSetC[33];
            (surveillanceRecord.GetField("RadErgoCfgSignalIndependentProductIndependentNonProgrammableButtonBCO_A19777") as IListField).Value =
                RadErgoCfgSignalIndependentProductIndependentNonProgrammableButtonBCO_A19777_Lov.ID_SURVEILLANCE.Key;
            (surveillanceRecord.GetField("RadErgoCfgSignalIndependentProductIndependentNonProgrammableButtonFeature_A19778") as IListField).Value =
                RadErgoCfgSignalIndependentProductIndependentNonProgrammableButtonFeature_A19778_Lov.ID_SURVEILLANCE.Key;
        }

        /// <summary>
        /// Mirrors the six siren features of the non-programmable list into the PA siren button
        /// list for mobile-only models, after first letting FixupSirenButtons adjust them. Any
        /// exception in the body is caught and ignored, so a failure partway leaves the earlier
        /// copies in place and the later ones unwritten.
        /// </summary>
        private static void SyncO9PASirenButtons(IBLDocument doc, bool isCompareCpgPortable = true)
        {
            IRecSet controlRecSet = doc.Root.GetRecSetOfTopLevel("MobileControl");

            IRecord virtualRadioModelNode = doc.Root.GetRadioIdentityModelOptionRecord("VirtualRadioModel");
            try
            {
                // Init for portable product
                if (!UtilityMack.IsMobileOnly(virtualRadioModelNode))
                {
                    return;
                }

                // Runs first so the features copied below reflect any version-dependent siren
                // assignments it makes.
                FixupSirenButtons(doc);

                IRecord controlRecord = doc.Root.GetRecSetOfTopLevel("MobileControl")[0];
                IRecSet mobileNoneProgrammableButtonList = controlRecord.GetChild("MobileSignalIndependentProductIndependentNonProgrammableButtonList") as IRecSet;
                IRecSet oPASirenButtons = controlRecord.GetChild("PASirenButtons") as IRecSet;
                // Each block reads a PA siren record by its position and the non-programmable
                // record that holds the same siren: PA positions 0 to 5 map to non-programmable
                // positions 24, 25, 28, 26, 27 and 29.
                IRecord airhornModelNone = mobileNoneProgrammableButtonList[24];
                IListField airhornCH = oPASirenButtons[0].GetField("CHO9PASirenButtonsFeature_A41540") as IListField;
                IListField airhornCP = airhornModelNone.GetField("RadErgoCfgSignalIndependentProductIndependentNonProgrammableButtonFeature_A19778") as IListField;
                // Converts through CP values because the two fields use different value lists: the
                // source string becomes its CP number in the source map, and that number is looked
                // up in the destination map to get the string to store.
                airhornCH.Value = airhornCH.ValueChoiceMap.FindStringValueByCPValue(airhornCP.ValueChoiceMap.FindCPValueByStringValue(airhornCP.Value));

                IRecord manualModelNone = mobileNoneProgrammableButtonList[25];
                IListField manualCH = oPASirenButtons[1].GetField("CHO9PASirenButtonsFeature_A41540") as IListField;
                IListField manualCP = manualModelNone.GetField("RadErgoCfgSignalIndependentProductIndependentNonProgrammableButtonFeature_A19778") as IListField;
                manualCH.Value = manualCH.ValueChoiceMap.FindStringValueByCPValue(manualCP.ValueChoiceMap.FindCPValueByStringValue(manualCP.Value));

                // Wail sits at PA position 2 but at non-programmable position 28.
                IRecord wailModelNone = mobileNoneProgrammableButtonList[28];
                IListField wailCH = oPASirenButtons[2].GetField("CHO9PASirenButtonsFeature_A41540") as IListField;
                IListField wailCP = wailModelNone.GetField("RadErgoCfgSignalIndependentProductIndependentNonProgrammableButtonFeature_A19778") as IListField;
                wailCH.Value = wailCH.ValueChoiceMap.FindStringValueByCPValue(wailCP.ValueChoiceMap.FindCPValueByStringValue(wailCP.Value));

                // Yelp is PA position 3 and non-programmable position 26.
                IRecord yelpModelNone = mobileNoneProgrammableButtonList[26];
                IListField yelpCH = oPASirenButtons[3].GetField("CHO9PASirenButtonsFeature_A41540") as IListField;
                IListField yelpCP = yelpModelNone.GetField("RadErgoCfgSignalIndependentProductIndependentNonProgrammableButtonFeature_A19778") as IListField;
                yelpCH.Value = yelpCH.ValueChoiceMap.FindStringValueByCPValue(yelpCP.ValueChoiceMap.FindCPValueByStringValue(yelpCP.Value));

                // Hilo is PA position 4 and non-programmable position 27.
                IRecord hiloModelNone = mobileNoneProgrammableButtonList[27];
                IListField hiloCH = oPASirenButtons[4].GetField("CHO9PASirenButtonsFeature_A41540") as IListField;
                IListField hiloCP = hiloModelNone.GetField("RadErgoCfgSignalIndependentProductIndependentNonProgrammableButtonFeature_A19778") as IListField;
                hiloCH.Value = hiloCH.ValueChoiceMap.FindStringValueByCPValue(hiloCP.ValueChoiceMap.FindCPValueByStringValue(hiloCP.Value));

                // PA is position 5 and reads non-programmable position 29.
                IRecord paModelNone = mobileNoneProgrammableButtonList[29];
                IListField paCH = oPASirenButtons[5].GetField("CHO9PASirenButtonsFeature_A41540") as IListField;
                IListField paCP = paModelNone.GetField("RadErgoCfgSignalIndependentProductIndependentNonProgrammableButtonFeature_A19778") as IListField;
                paCH.Value = paCH.ValueChoiceMap.FindStringValueByCPValue(paCP.ValueChoiceMap.FindCPValueByStringValue(paCP.Value));
            }
            catch (Exception)
            {
            }
        }

        private static void FixupSirenButtons(IBLDocument doc)
        {
            // The version number is the two characters after the first character of the codeplug
            // version string, parsed as an integer with invariant culture. For example, a string
            // whose second and third characters are 08 gives 8, so the body runs; 09 or higher
            // skips it.
            if (int.Parse((doc.Root.GetRadioIdentityModelOptionRecord("Radios").GetField("RadInfoGeneralCodeplugVersion_A7683") as IStrField).Value.Substring(1, 2), CultureInfo.InvariantCulture.NumberFormat) < 9)
            {
                IRecord node = doc.Root.GetRecSetOfTopLevel("RadioErgonomicsWide")[0];
                // Features are rewritten only when radio-wide siren operation is ID_SIRENPA_1.
                if ((node.GetField("RadErgoWidePASirenSirenOperation_A9139") as IListField).Value == RadErgoWidePASirenSirenOperation_A9139_Lov.ID_SIRENPA_1.Key)
                {
                    IRecSet mobileNoneProgrammableButtonList = doc.Root.GetRecSetOfTopLevel("MobileControl")[0].GetChild("MobileSignalIndependentProductIndependentNonProgrammableButtonList") as IRecSet;
                    // With the HiLoAirhornTones flag false, airhorn at position 24 gets the
                    // airhorn feature; with it true, position 24 keeps its feature. Manual at 25,
                    // yelp at 26 and wail at 28 are set every time this branch runs.
                    if (!(node.GetField("RadErgoWidePASirenHiLoAirhornTones_A8200") as IBoolField).Value)
                        (mobileNoneProgrammableButtonList[24].GetField("RadErgoCfgSignalIndependentProductIndependentNonProgrammableButtonFeature_A19778") as IListField).Value = RadErgoCfgSignalIndependentProductIndependentNonProgrammableButtonFeature_A19778_Lov.ID_AIRHORN.Key;
                    (mobileNoneProgrammableButtonList[25].GetField("RadErgoCfgSignalIndependentProductIndependentNonProgrammableButtonFeature_A19778") as IListField).Value = RadErgoCfgSignalIndependentProductIndependentNonProgrammableButtonFeature_A19778_Lov.ID_DIRECTMANUAL.Key;
                    (mobileNoneProgrammableButtonList[26].GetField("RadErgoCfgSignalIndependentProductIndependentNonProgrammableButtonFeature_A19778") as IListField).Value = RadErgoCfgSignalIndependentProductIndependentNonProgrammableButtonFeature_A19778_Lov.ID_YELP.Key;
                    // The same flag governs hilo at position 27.
                    if (!(node.GetField("RadErgoWidePASirenHiLoAirhornTones_A8200") as IBoolField).Value)
                        (mobileNoneProgrammableButtonList[27].GetField("RadErgoCfgSignalIndependentProductIndependentNonProgrammableButtonFeature_A19778") as IListField).Value = RadErgoCfgSignalIndependentProductIndependentNonProgrammableButtonFeature_A19778_Lov.ID_HILO.Key;
                    (mobileNoneProgrammableButtonList[28].GetField("RadErgoCfgSignalIndependentProductIndependentNonProgrammableButtonFeature_A19778") as IListField).Value = RadErgoCfgSignalIndependentProductIndependentNonProgrammableButtonFeature_A19778_Lov.ID_WAIL.Key;
                }
            }
        }

        /// <summary>
        /// Description: The ControlHead directional buttons must be blank if this is a MobileOnly codeplug family and
        /// the ReleaseVersion is less than 9.
        /// </summary>
        /// <param name="doc"></param>
        private static void O9DirectionalButtonsFixup(IBLDocument doc)
        {
            // Applies only to mobile-only models whose version number is below 9, parsed the same
            // way as in FixupSirenButtons.
            IRecord virtualRadioModelNode = doc.Root.GetRadioIdentityModelOptionRecord("VirtualRadioModel");
            if (UtilityMack.IsMobileOnly(virtualRadioModelNode))
            {
                if (int.Parse((doc.Root.GetRadioIdentityModelOptionRecord("Radios").GetField("RadInfoGeneralCodeplugVersion_A7683") as IStrField).Value.Substring(1, 2), CultureInfo.InvariantCulture.NumberFormat) >= 9)
                {
                    return;
                }
                IRecSet recSetR = doc.Root.GetRecSetOfTopLevel("RadioWide");
                if (recSetR != null)
                {
                    IRecord radioWideRecord = recSetR[0];
                    if (radioWideRecord != null)
                    {
                        //RadWideUniversalRelayControllerEquipped
                        if (!(radioWideRecord.GetField("RadWideUniversalRelayControllerEquipped_A37191") as IBoolField).Value)
                        {
                            // Reached only when the universal relay controller flag is false; all
                            // three directional button features are then set to ID_BLANK.
                            IRecSet controlRecSet = doc.Root.GetRecSetOfTopLevel("MobileControl");
                            IRecord controlRecord = controlRecSet[0];
                            // Indexes positions 0 to 2, which O9TableInit pads for mobile-only
                            // models.
                            IRecSet controlButtonSet = controlRecord.GetChild("O9DirectionalButtons") as IRecSet;
                            (controlButtonSet[0].GetField("RadErgCtrlHeadO9DirLightBarFeature_A36597") as IListField).Value =
                                RadErgCtrlHeadO9DirLightBarFeature_A36597_Lov.ID_BLANK.Key;
                            (controlButtonSet[1].GetField("RadErgCtrlHeadO9DirLightBarFeature_A36597") as IListField).Value =
                                RadErgCtrlHeadO9DirLightBarFeature_A36597_Lov.ID_BLANK.Key;
                            (controlButtonSet[2].GetField("RadErgCtrlHeadO9DirLightBarFeature_A36597") as IListField).Value =
                                RadErgCtrlHeadO9DirLightBarFeature_A36597_Lov.ID_BLANK.Key;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Update unpacked files for the mobile control node.
        /// </summary>
        /// <param name="doc">Document</param>
        private static void UpdateUnpackedFields(IBLDocument doc)
        {
            // The first region runs only for mobile-only models; the virtual button and O3 regions
            // further down use their own checks.
            IRecord virtualRadioModelNode = doc.Root.GetRadioIdentityModelOptionRecord("VirtualRadioModel");
            if (UtilityMack.IsMobileOnly(virtualRadioModelNode))
            {
                #region Update Data on the mobile

                IRecord controlRecord = doc.Root.GetRecSetOfTopLevel("MobileControl")[0];

                //fix NavigationControl reference
                // O2
                IListField mobileNavigationControlUpButtonF =
                    controlRecord.GetField("MobileNavigationControlUpButton_A41278") as IListField;
                // Both navigation fields must exist before the non-programmable list is scanned.
                IListField mobileNavigationControlDownButtonF =
                    controlRecord.GetField("MobileNavigationControlDownButton_A41278") as IListField;
                if (mobileNavigationControlUpButtonF != null && mobileNavigationControlDownButtonF != null)
                {
                    // Every record is scanned without stopping, so if several records carry the
                    // up-arrow BCO, the up-button field ends with the last one's feature; the down
                    // button works the same way.
                    foreach (IRecord signlIndepNonPRgRec in (controlRecord.GetChild(
                        "MobileSignalIndependentProductIndependentNonProgrammableButtonList") as IRecSet))
                    {
                        IListField bcoF =
                            signlIndepNonPRgRec.GetField(
                                "RadErgoCfgSignalIndependentProductIndependentNonProgrammableButtonBCO_A19777") as
                                IListField;
                        IListField featureF =
                            signlIndepNonPRgRec.GetField(
                                "RadErgoCfgSignalIndependentProductIndependentNonProgrammableButtonFeature_A19778") as
                                IListField;
                        // The feature string is converted through CP values into the navigation
                        // field's own value list, as elsewhere in this class.
                        if (bcoF.Value == RadErgoCfgSignalIndependentProductIndependentNonProgrammableButtonBCO_A19777_Lov.ID_UPARROW.Key)
                        {
                            mobileNavigationControlUpButtonF.Value =
                                mobileNavigationControlUpButtonF.ValueChoiceMap.FindStringValueByCPValue(featureF.ValueChoiceMap.
                                                                                     FindCPValueByStringValue(featureF.Value));
                        }
                        if (bcoF.Value == RadErgoCfgSignalIndependentProductIndependentNonProgrammableButtonBCO_A19777_Lov.ID_DOWNARROW.Key)
                        {
                            mobileNavigationControlDownButtonF.Value =
                                mobileNavigationControlDownButtonF.ValueChoiceMap.FindStringValueByCPValue(featureF.ValueChoiceMap.
                                                                                     FindCPValueByStringValue(featureF.Value));
                        }
                    }
                }

                // O3
                IRecSet dekButtonSet = controlRecord.GetChild("DEKButton") as IRecSet;
                // The DEK box count is converted to its CP value as in DEKVipTableInit; the DEK
                // button index, zone and channel updates below run only when it is above zero.
                String numberOfDekBoxesStr = (controlRecord.GetField("DEKNumberofDEKBoxes_A8579") as IListField).Value;
                int numberOfDekBoxesCP = (controlRecord.GetField("DEKNumberofDEKBoxes_A8579") as IListField).ValueChoiceMap.FindCPValueByStringValue(numberOfDekBoxesStr);
                IRecSet dekDirectMessageSet = controlRecord.GetChild("DEKDirectMessageList") as IRecSet;
                IRecSet dekStatusSet = controlRecord.GetChild("DEKDirectStatusBCOList") as IRecSet;
                IRecSet dekDirectModeSet = controlRecord.GetChild("DEKDirectModeBCOList") as IRecSet;
                if (numberOfDekBoxesCP > 0)                                 //we need to initialize all dek records.
                {
                    // Message list positions become one-based indexes: the message at position i
                    // writes i + 1 into DEKButtonIndex of the first DEK button with the same BCO.
                    // For example, a matching message at position 2 writes 3. Messages whose BCO
                    // is ID_NULL are skipped.
                    int count = dekDirectMessageSet.TotalNum;
                    for (int i = 0; i < count; i++)
                    {
                        IRecord dekMessage = dekDirectMessageSet[i];
                        if ((dekMessage.GetField("DEKDirectMessageBCO_A8506") as IListField).Value !=
                            DEKDirectMessageBCO_A8506_Lov.ID_NULL.Key)
                        {
                            foreach (IRecord button in dekButtonSet)
                            {
                                if ((button.GetField("DEKButtonBCO_A21352") as IListField).Value ==
                                    (dekMessage.GetField("DEKDirectMessageBCO_A8506") as IListField).Value)
                                {
                                    (button.GetField("DEKButtonIndex_A22570") as IIntegerField).Value = i + 1;
                                    // Only the first matching button is updated per message; a
                                    // later message with the same BCO overwrites that button's
                                    // index.
                                    break;
                                }
                            }
                        }
                    }

                    // Status entries use the same one-based scheme and write into the same index
                    // field; a button matched by both a message and a status keeps the status
                    // index, since this loop runs second.
                    count = dekStatusSet.TotalNum;
                    for (int i = 0; i < count; i++)
                    {
                        IRecord dekstatus = dekStatusSet[i];
                        if ((dekstatus.GetField("DEKDirectStatusBCO_A9196") as IListField).Value !=
                            DEKDirectStatusBCO_A9196_Lov.ID_NULL.Key)
                        {
                            foreach (IRecord button in dekButtonSet)
                            {
                                if ((button.GetField("DEKButtonBCO_A21352") as IListField).Value ==
                                    (dekstatus.GetField("DEKDirectStatusBCO_A9196") as IListField).Value)
                                {
                                    (button.GetField("DEKButtonIndex_A22570") as IIntegerField).Value = i + 1;
                                    break;
                                }
                            }
                        }
                    }

                    // Direct mode entries copy their zone and channel references onto the first
                    // DEK button with the same BCO instead of writing an index.
                    count = dekDirectModeSet.TotalNum;
                    for (int i = 0; i < count; i++)
                    {
                        IRecord dekMode = dekDirectModeSet[i];
                        if ((dekMode.GetField("DEKDirectModeBCO_A8534") as IListField).Value !=
                            DEKDirectModeBCO_A8534_Lov.ID_NULL.Key)
                        {
                            foreach (IRecord button in dekButtonSet)
                            {
                                if ((button.GetField("DEKButtonBCO_A21352") as IListField).Value ==
                                    (dekMode.GetField("DEKDirectModeBCO_A8534") as IListField).Value)
                                {
                                    (button.GetField("DEKZone_A22566") as IRefField).Value =
                                        (dekMode.GetField("DEKDirectModeZone_A8538") as IRefField).Value;
                                    (button.GetField("DEKChannel_A22565") as IRefField).Value =
                                        (dekMode.GetField("DEKDirectModeChannel_A8535") as IRefField).Value;
                                    break;
                                }
                            }
                        }
                    }
                }

                // O9
                // Update the top button index
                IRecSet topButtonSet = controlRecord.GetChild("O9TopFunctionProgrammableButton") as IRecSet;
                // From here on the DEK lists are read whatever the DEK box count is.
                int num = 0;

                // Top buttons get the one-based message position in both their conventional and
                // trunking status message index fields, matched on the conventional BCO field
                // only.
                num = dekDirectMessageSet.TotalNum;
                for (int i = 0; i < num; i++)
                {
                    IRecord dekMessage = dekDirectMessageSet[i];
                    if ((dekMessage.GetField("DEKDirectMessageBCO_A8506") as IListField).Value !=
                        DEKDirectMessageBCO_A8506_Lov.ID_NULL.Key)
                    {
                        foreach (IRecord button in topButtonSet)
                        {
                            if ((button.GetField("CnvTopFunctionButtonBCO_A36628") as IListField).Value ==
                                (dekMessage.GetField("DEKDirectMessageBCO_A8506") as IListField).Value)
                            {
                                (button.GetField("O9CHCnvTopFunctionButtonStsMsgIndex_A36781") as IIntegerField).Value = i + 1;
                                (button.GetField("O9CHTrkTopFunctionButtonStsMsgIndex_A36782") as IIntegerField).Value = i + 1;
                                break;
                            }
                        }
                    }
                }

                // Status entries follow; a top button matched by both a message and a status keeps
                // the status position.
                num = dekStatusSet.TotalNum;
                for (int i = 0; i < num; i++)
                {
                    IRecord dekstatus = dekStatusSet[i];
                    if ((dekstatus.GetField("DEKDirectStatusBCO_A9196") as IListField).Value !=
                        DEKDirectStatusBCO_A9196_Lov.ID_NULL.Key)
                    {
                        foreach (IRecord button in topButtonSet)
                        {
                            if ((button.GetField("CnvTopFunctionButtonBCO_A36628") as IListField).Value ==
                                (dekstatus.GetField("DEKDirectStatusBCO_A9196") as IListField).Value)
                            {
                                (button.GetField("O9CHCnvTopFunctionButtonStsMsgIndex_A36781") as IIntegerField).Value = i + 1;
                                (button.GetField("O9CHTrkTopFunctionButtonStsMsgIndex_A36782") as IIntegerField).Value = i + 1;
                                break;
                            }
                        }
                    }
                }

                // Update the bottom button indexes
                IRecSet bottomButtonSet = controlRecord.GetChild("O9BottomFunctionProgrammableButton") as IRecSet;
                // Consolidated actions, relay patterns and DEK modes each carry a BCO and an index
                // or reference; the loops below copy those onto any top, bottom, directional or
                // keypad button whose BCO value is equal.
                IRecSet conAction = controlRecord.GetChild("O9ConsolidatedActionBCOList") as IRecSet;
                IRecSet bottomBCO = controlRecord.GetChild("O9BottomFunctionButtonBCOList") as IRecSet;
                num = conAction.TotalNum;
                for (int i = 0; i < num; i++)
                {
                    IRecord aconAction = conAction[i];
                    foreach (IRecord top in topButtonSet)
                    {
                        if ((top.GetField("CnvTopFunctionButtonBCO_A36628") as IListField).Value ==
                            (aconAction.GetField("RadErgoControlO9ACBCOListBco_A36666") as IListField).Value)
                        {
                            (top.GetField("O9CHCnvTopFunctionButtonIndex_A36634") as IRefField).Value =
                                (aconAction.GetField("RadErgoControlO9ACBCOListIndex_A36668") as IRefField).Value;
                            // The trunking index is an integer rather than a reference, computed
                            // as the selected record's RecNum plus the count of PrependKeys; for
                            // example, RecNum 2 with one prepend key gives 3.
                            IRefField tempFieldOForTrkIndex = aconAction.GetField("RadErgoControlO9ACBCOListIndex_A36668") as IRefField;
                            (top.GetField("O9CHTrkTopFunctionButtonIndex_A36639") as IIntegerField).Value =
                                tempFieldOForTrkIndex.SelRecord.RecNum + tempFieldOForTrkIndex.PrependKeys.Count;
                            // At most one top button is updated per consolidated action.
                            break;
                        }
                    }

                    // Bottom buttons take only the reference; they have no separate trunking
                    // index.
                    foreach (IRecord bottom in bottomButtonSet)
                    {
                        if ((bottom.GetField("CHO9BottomFunctionButtonBCO_A36660") as IListField).Value ==
                            (aconAction.GetField("RadErgoControlO9ACBCOListBco_A36666") as IListField).Value)
                        {
                            (bottom.GetField("CHO9BottomFunctionButtonIndex_A36665") as IRefField).Value =
                                (aconAction.GetField("RadErgoControlO9ACBCOListIndex_A36668") as IRefField).Value;
                            break;
                        }
                    }
                }

                // Update the rountine pattern index
                IRecSet routinePatternSet = controlRecord.GetChild("O9RelayPatternBCOList") as IRecSet;
                IRecSet directionalButtonSet = controlRecord.GetChild("O9DirectionalButtons") as IRecSet;

                // Relay pattern entries run after consolidated actions, so a top or bottom button
                // whose BCO matches both keeps the pattern's index.
                num = routinePatternSet.TotalNum;
                for (int i = 0; i < num; i++)
                {
                    IRecord pattern = routinePatternSet[i];
                    // For top buttons the trunking index here comes from GetItemIndexOfField on
                    // the pattern's reference, not from RecNum plus prepend keys as above.
                    foreach (IRecord topButton in topButtonSet)
                    {
                        if ((topButton.GetField("CnvTopFunctionButtonBCO_A36628") as IListField).Value ==
                            (pattern.GetField("RdEgoO9DirLtbarPatternBcoListBco_A36661") as IListField).Value)
                        {
                            (topButton.GetField("O9CHCnvTopFunctionButtonIndex_A36634") as IRefField).Value =
                                (pattern.GetField("RdEgoO9DirLtbarPatternBcoListIndex_A36707") as IRefField).Value;
                            (topButton.GetField("O9CHTrkTopFunctionButtonIndex_A36639") as IIntegerField).Value =
                                (pattern.GetField("RdEgoO9DirLtbarPatternBcoListIndex_A36707") as IRefField).GetItemIndexOfField();
                            break;
                        }
                    }

                    foreach (IRecord bottomButton in bottomButtonSet)
                    {
                        if ((bottomButton.GetField("CHO9BottomFunctionButtonBCO_A36660") as IListField).Value ==
                            (pattern.GetField("RdEgoO9DirLtbarPatternBcoListBco_A36661") as IListField).Value)
                        {
                            (bottomButton.GetField("CHO9BottomFunctionButtonIndex_A36665") as IRefField).Value =
                                (pattern.GetField("RdEgoO9DirLtbarPatternBcoListIndex_A36707") as IRefField).Value;
                            break;
                        }
                    }

                    // Directional buttons match on their light bar BCO; O9TableInit gives both
                    // this list and the pattern list front, left and right values.
                    foreach (IRecord directionButton in directionalButtonSet)
                    {
                        if ((directionButton.GetField("RadErgCtrlHeadO9DirLightBarBCO_A36559") as IListField).Value ==
                            (pattern.GetField("RdEgoO9DirLtbarPatternBcoListBco_A36661") as IListField).Value)
                        {
                            (directionButton.GetField("RadErgCtrlHeadO9DirLightBarIndex_A36601") as IRefField).Value =
                                (pattern.GetField("RdEgoO9DirLtbarPatternBcoListIndex_A36707") as IRefField).Value;
                            break;
                        }
                    }

                    // Keypad buttons also receive a pattern reference when their BCO equals a
                    // pattern's BCO; the keypad list is fetched again for every pattern.
                    foreach (IRecord keypad in controlRecord.GetChild("MobileKeypadButton") as IRecSet)
                    {
                        if ((keypad.GetField("RadErgCtrlKeypadGeneralKeypadBCO_A41070") as IListField).Value
                            == (pattern.GetField("RdEgoO9DirLtbarPatternBcoListBco_A36661") as IListField).Value)
                        {
                            (keypad.GetField("RadErgCtrlKeypadGeneralKeypadButtonIndex_41415") as IRefField).Value =
                                (pattern.GetField("RdEgoO9DirLtbarPatternBcoListIndex_A36707") as IRefField).Value;
                            break;
                        }
                    }
                }

                //Update Zone and channels for conventional/trunking.
                num = dekDirectModeSet.TotalNum;
                // DEK direct mode entries copy their zone and channel into both the conventional
                // and trunking zone and channel fields of the first matching top button.
                for (int i = 0; i < num; i++)
                {
                    IRecord dekMode = dekDirectModeSet[i];
                    if ((dekMode.GetField("DEKDirectModeBCO_A8534") as IListField).Value !=
                        DEKDirectModeBCO_A8534_Lov.ID_NULL.Key)
                    {
                        foreach (IRecord button in topButtonSet)
                        {
                            if ((button.GetField("CnvTopFunctionButtonBCO_A36628") as IListField).Value ==
                                (dekMode.GetField("DEKDirectModeBCO_A8534") as IListField).Value)
                            {
                                (button.GetField("TopFunctionBtnCnvZone_A36942") as IRefField).Value =
                                    (dekMode.GetField("DEKDirectModeZone_A8538") as IRefField).Value;
                                (button.GetField("TopFunctionBtnCnvChannel_A36943") as IRefField).Value =
                                    (dekMode.GetField("DEKDirectModeChannel_A8535") as IRefField).Value;
                                (button.GetField("TopFunctionBtnTrkZone_A36944") as IRefField).Value =
                                    (dekMode.GetField("DEKDirectModeZone_A8538") as IRefField).Value;
                                (button.GetField("TopFunctionBtnTrkChannel_A36945") as IRefField).Value =
                                    (dekMode.GetField("DEKDirectModeChannel_A8535") as IRefField).Value;
                                break;
                            }
                        }
                    }
                }

                #endregion
            }

            #region Fixup Virtual buttons CP

            // Runs for every model, outside the mobile-only check, whenever MobileControl has
            // records.
            IRecSet recSet = doc.Root.GetRecSetOfTopLevel("MobileControl");
            if (recSet != null && recSet.TotalNum > 0)
            {
                IRecSet keypadRecSet = recSet[0].GetChild("MobileKeypadButton") as IRecSet;
                if (keypadRecSet != null && keypadRecSet.TotalNum != 0)
                {
                    IRecSet signalIndependentProductIndependentProgrammableButtonList =
                        recSet[0].GetChild("MobileSignalIndependentProductIndependentProgrammableButtonList") as IRecSet;
                    // For each keypad record, the first programmable button with the same BCO
                    // supplies the feature, converted through CP values into the keypad field's
                    // value list; keypad records with no match keep their feature.
                    for (int i = 0; i < keypadRecSet.TotalNum; i++)
                    {
                        IListField featureListField =
                            keypadRecSet[i].GetField("RadErgCtrlKeypadGeneralKeypadButtonFeature_A41071") as IListField;
                        foreach (IRecord virtualButtonRecord in signalIndependentProductIndependentProgrammableButtonList)
                        {
                            if ((keypadRecSet[i].GetField("RadErgCtrlKeypadGeneralKeypadBCO_A41070") as IListField).Value ==
                                (virtualButtonRecord.GetField("RadErgoCfgSignalIndependentProductIndependentProgrammableButtonBCO_A19757") as IListField).Value)
                            {
                                IListField virtualFeatureListField =
                                    virtualButtonRecord.GetField("RadErgoCfgSignalIndependentProductIndependentProgrammableButtonFeature_A19758") as IListField;

                                featureListField.Value = featureListField.ValueChoiceMap.FindStringValueByCPValue(virtualFeatureListField.ValueChoiceMap.
                                                                                                                    FindCPValueByStringValue(virtualFeatureListField.Value));
                                break;
                            }
                        }
                    }
                }
            }

            #endregion

            #region Update the mobile O3 button CP due to the feature release M3

            // Uses IsMobile rather than IsMobileOnly, so this region covers a wider set of models
            // than the first region.
            if (UtilityMack.IsMobile(virtualRadioModelNode))
            {
                // Stays false when VirtualRadioOptions has no emergency access field or that field
                // is not a bool field.
                bool isEmergencyAccess = false;
                // Reads the first VirtualRadioOptions record, so that recordset must exist.
                IRecord virtualRadioOptionsRecord = doc.Root.GetRecSetOfTopLevel("VirtualRadioOptions")[0];

                if (virtualRadioOptionsRecord != null && (virtualRadioOptionsRecord.GetField("RadWideLabtoolMFKEmergencyAccess_A42216") is IBoolField))
                {
                    isEmergencyAccess = ((virtualRadioOptionsRecord.GetField("RadWideLabtoolMFKEmergencyAccess_A42216") as IBoolField).Value == true);
                }

                // CR15778:Update the Mobile O2 ErgoControl
                IListField o2ButtonPress = null;
                // o2ButtonPress stays null if the field is absent; the later branches then break
                // out instead of writing to it.
                IRecord cntlRd = doc.Root.GetRecSetOfTopLevel("MobileControl")[0];
                if (cntlRd != null)
                {
                    // CR15778:
                    o2ButtonPress = cntlRd.GetField("RadErgoControlO2MFKButtonPress_A42217") as IListField;
                }
                // The conventional and trunking data button references are written together below,
                // so they stay equal.
                IRefField dataButtonConvRef = cntlRd.GetField("CHO3DataButtonConvIndex_A41419") as IRefField;
                IRefField dataButtonTrkRef = cntlRd.GetField("CHO3DataButtonTrkIndex_A41420") as IRefField;

                // Derive the drp index.
                foreach (IRecord record in cntlRd.GetChild("O9ConsolidatedActionBCOList") as IRecSet)
                {
                    // Scans for a consolidated action with the data button BCO. The first one
                    // whose reference differs from the conventional data button reference is
                    // copied to both fields and the scan stops; a matching action whose reference
                    // already equals it does not stop the scan.
                    if ((record.GetField("RadErgoControlO9ACBCOListBco_A36666") as IListField).Value
                        == RadErgoControlO9ACBCOListBco_A36666_Lov.ID_DATABUTTON_1.Key)
                    {
                        IRefField refField = record.GetField("RadErgoControlO9ACBCOListIndex_A36668") as IRefField;
                        if (refField != null && refField.Value != dataButtonConvRef.Value)
                        {
                            dataButtonConvRef.Value = refField.Value;
                            dataButtonTrkRef.Value = refField.Value;
                            break;
                        }
                    }
                }

                // CR16117:MSO Mobile: Fields for O3-Emergency when "Emergency Access" button is present
                // Beging.
                IRecSet nonProgButtonList = cntlRd.GetChild("MobileSignalIndependentProductIndependentNonProgrammableButtonList") as IRecSet;
                if (nonProgButtonList != null)
                {
                    // A list below 36 records is padded in one call with the shortfall as the
                    // count; for example, 34 records gives a count of 2. Positions 34 and 35 are
                    // then set, overwriting position 34 if the list already had 35 records.
                    if (nonProgButtonList.TotalNum < 36)
                    {
                        nonProgButtonList.AppendRecordsWiChildSet(36 - nonProgButtonList.TotalNum);
                        // Position 34 becomes the continuous rotary button with the continuous
                        // rotary feature.
                        IRecord record = nonProgButtonList[34];
                        if (record != null)
                        {
                            (record.GetField("RadErgoCfgSignalIndependentProductIndependentNonProgrammableButtonBCO_A19777") as IListField).Value =
                                RadErgoCfgSignalIndependentProductIndependentNonProgrammableButtonBCO_A19777_Lov.ID_CONTINUOUSROTARY.Key;
                            (record.GetField("RadErgoCfgSignalIndependentProductIndependentNonProgrammableButtonFeature_A19778") as IListField).Value =
                                RadErgoCfgSignalIndependentProductIndependentNonProgrammableButtonFeature_A19778_Lov.ID_CONTINUOUSROTARY.Key;
                        }
                        // Position 35 becomes the combined volume and channel change button; its
                        // feature is the emergency footswitch when emergency access is on and
                        // continuous rotary feature select otherwise.
                        record = nonProgButtonList[35];
                        if (record != null)
                        {
                            (record.GetField("RadErgoCfgSignalIndependentProductIndependentNonProgrammableButtonBCO_A19777") as IListField).Value =
                                RadErgoCfgSignalIndependentProductIndependentNonProgrammableButtonBCO_A19777_Lov.ID_COMBINEDVOLUMEANDCHANNELCHANGE.Key;
                            if (isEmergencyAccess)
                            {
                                (record.GetField("RadErgoCfgSignalIndependentProductIndependentNonProgrammableButtonFeature_A19778") as IListField).Value =
                                    RadErgoCfgSignalIndependentProductIndependentNonProgrammableButtonFeature_A19778_Lov.ID_EMERGENCYFOOTSWITCH.Key;
                            }
                            else
                            {
                                (record.GetField("RadErgoCfgSignalIndependentProductIndependentNonProgrammableButtonFeature_A19778") as IListField).Value =
                                    RadErgoCfgSignalIndependentProductIndependentNonProgrammableButtonFeature_A19778_Lov.ID_CONTINOUSROTARYFEATURESELECT.Key;
                            }
                        }
                    }

                    // With emergency access on, the first record carrying the combined volume and
                    // channel BCO decides the O2 MFK button press: emergency when its feature is
                    // the emergency footswitch, rotary feature select otherwise. The method
                    // returns right after writing, and breaks without writing if the button press
                    // field is absent. Without emergency access the button press is left as is.
                    if (isEmergencyAccess)
                    {
                        foreach (IRecord record in nonProgButtonList)
                        {
                            if ((record.GetField("RadErgoCfgSignalIndependentProductIndependentNonProgrammableButtonBCO_A19777") as IListField).Value ==
                                RadErgoCfgSignalIndependentProductIndependentNonProgrammableButtonBCO_A19777_Lov.ID_COMBINEDVOLUMEANDCHANNELCHANGE.Key)
                            {
                                if ((record.GetField("RadErgoCfgSignalIndependentProductIndependentNonProgrammableButtonFeature_A19778") as IListField).Value ==
                                    RadErgoCfgSignalIndependentProductIndependentNonProgrammableButtonFeature_A19778_Lov.ID_EMERGENCYFOOTSWITCH.Key)
                                {
                                    if (o2ButtonPress == null)
                                    {
                                        break;
                                    }
                                    else
                                    {
                                        o2ButtonPress.Value = RadErgoControlO2MFKButtonPress_A42217_Lov.ID_EMERGENCY.Key;
                                        return;
                                    }
                                }
                                else
                                {
                                    if (o2ButtonPress == null)
                                    {
                                        break;
                                    }
                                    else
                                    {
                                        o2ButtonPress.Value = RadErgoControlO2MFKButtonPress_A42217_Lov.ID_ROTARYFEATURESELECT.Key;
                                        return;
                                    }
                                }
                            }
                        }
                    }
                }
                // End.
            }
            #endregion
        }
        /// <summary>
        /// Initializes the dummy records of O15~O18 so that DU shows the default value.
        /// </summary>
        /// <param name="doc"></param>
        public static void MobileConventionalShepherdMTFInit(IBLDocument doc)
        {
            // Resets the conventional shepherd type field of every record with Reset(true); it
            // skips the work when the MobileControl recordset or the list is null.
            IRecSet recSet = doc.Root.GetRecSetOfTopLevel("MobileControl");

            if (recSet != null)
            {
                // The list is looked up from the first MobileControl record; a null result skips
                // the resets.
                IRecSet recSet2Update = recSet[0].GetRecSetFromSelf("MobileConventionalShepherdList");

                if (recSet2Update != null)
                {
                    foreach (IRecord record in recSet2Update)
                    {
                        record.GetField("RadErgoCfgCnvBtnListType_A21164").Reset(true);
                    }
                }
            }
        }

        /// <summary>
        /// Initializes the dummy records of O15~O18 so that DU shows the default value.
        /// </summary>
        /// <param name="doc"></param>
        public static void MobileGlobalShepherdMTFInit(IBLDocument doc)
        {
            // Same reset for the global shepherd list, on that list's own type field.
            IRecSet recSet = doc.Root.GetRecSetOfTopLevel("MobileControl");

            if (recSet != null)
            {
                IRecSet recSet2Update = recSet[0].GetRecSetFromSelf("MobileGlobalShepherdList");

                if (recSet2Update != null)
                {
                    foreach (IRecord record in recSet2Update)
                    {
                        // Every record's type field is reset, not only the ones O9TableInit
                        // appended in this pass.
                        record.GetField("RadErgoCfgSignalIndepBtnListType_A21172").Reset(true);
                    }
                }
            }
        }

        /// <summary>
        /// Initializes the dummy records of O15~O18 so that DU shows the default value.
        /// </summary>
        /// <param name="doc"></param>
        public static void MobileTrunkingShepherdMTFInit(IBLDocument doc)
        {
            // Trunking shepherd list, reset the same way on the trunking type field.
            IRecSet recSet = doc.Root.GetRecSetOfTopLevel("MobileControl");

            if (recSet != null)
            {
                IRecSet recSet2Update = recSet[0].GetRecSetFromSelf("MobileTrunkingShepherdList");

                if (recSet2Update != null)
                {
                    foreach (IRecord record in recSet2Update)
                    {
                        record.GetField("RadErgoCfgTrkBtnListType_A21167").Reset(true);
                    }
                }
            }
        }
    }
}
