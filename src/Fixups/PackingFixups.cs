/*
 * Adjusts a radio configuration document in place before it is written. It copies derived values
 * between fields, points disabled channel and scan list references at the first available record,
 * and inserts default Unified Call List records. It also reorders unassigned scan list members and
 * spreads voice announcement bytes into one record per byte. Public static methods, most marked
 * with OperationLogic attributes, are the entry points, and some call the private helpers. Order
 * matters in the UCL path: the default contact is inserted before the per-list defaults, and
 * contact references are added only after both.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BL.Compile.Interface;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using ASTRO.RadioFeatures.Utility;
using ASTRO.Utility.RadioFeatures;
using ASTRO.RadioFeatures.Consts;
using System.Globalization;
using ASTRO.RadioFeatures.CompileLogic.Consts;
using ASTRO.ConfigurationEditor.SpecialOperations;
using ASTRO.RadioFeatures.Constraints;
namespace ASTRO.RadioFeatures.CompileLogic.Fixups
{
    [OperationLogic]
    public class PackingFixups
    {
        #region ASTRO_PackingLogic
        /// <summary>
        /// If the DVRS hardware flag of the first DVRSWide record is set, this builds a
        /// DvrsMsuDataSync over the whole document and stores its HashCode in the sync-fields hash
        /// field. If the flag is clear, that hash keeps its previous value. The PIN copy and the
        /// preamp sync then run in every case, even when DVRSWide is absent.
        /// </summary>
        [OperationLogic(OperationLogicType.Fixup, true, ProductFamily.ASTRO25, DisplayName = "", ErrInstance = 0)]
        [UpdatedTopSet("DVRSWide")]
        [UpdatedTopSet("RadioWide")]
        public static void ASTRO_Packing_Fixups(IBLDocument doc, IFixupService sender)
        {
            // A missing DVRSWide set or first record skips only the hash step; the record is
            // expected to carry the enable field as a boolean.
            IRecSet dvrsWideSet = doc.Root.GetRecSetOfTopLevel("DVRSWide");
            if (dvrsWideSet != null)
            {
                IRecord dvrsWide = dvrsWideSet[0];
                if (dvrsWide != null)
                {
                    IBoolField dVRSHardwareEnable = dvrsWide.GetField("RadErgoWideDigitalVehicularRepeaterSystemDVRSHardwareEnable_A7911") as IBoolField;
                    if (dVRSHardwareEnable.Value)
                    {
                        DvrsMsuDataSync syncTool = new DvrsMsuDataSync();
                        syncTool.Build(doc);
                        uint hashcode = syncTool.HashCode;
                        IDecimalField dvrsSyncFieldsHash = dvrsWide.GetField("DVRSWideLabtoolDVRSSyncFieldsHash_A41811") as IDecimalField;
                        dvrsSyncFieldsHash.Value = hashcode;
                    }
                }
            }

            // Move this to the radio right before writing to get current user-entered data.
            UpdatePINPasswordBeforeWrite(doc);
            // Synchronize Preamps before validation and write operations.
            SynPreAmpFixup_RadioWide(doc);
        }

        #region PreAmp Synchonize Fixup
        /// <summary>
        /// Synchorinze the Mobile_PreAmp Fixup
        /// </summary>
        /// <param name="doc">Document to update</param>
        private static void SynPreAmpFixup_RadioWide(IBLDocument doc)
        {
            IRecSet radiowideSet = doc.Root.GetRecSetOfTopLevel("RadioWide");
            // Returns without change when RadioWide is missing or has no records, so the [0]
            // lookup below has a record.
            if (radiowideSet == null || radiowideSet.TotalNum < 1)
            {
                return;
            }
            IRecord radiowide = doc.Root.GetRecSetOfTopLevel("RadioWide")[0];
            bool isVirtualMobileVoter = false;

            IBoolField advancePreamp = radiowide.GetField("RadWideAdvancedPreAmp_A8733") as IBoolField;
            IBoolField preampVHF = radiowide.GetField("RadWideFeaturePreAmpVHF_A42960") as IBoolField;
            IBoolField preampUHF = radiowide.GetField("RadWideFeaturePreAmpUHF_A42962") as IBoolField;


            IRecord productRecord = doc.Root.GetRadioIdentityModelOptionRecord("VirtualRadioModel");
            if (UtilityMack.IsProductModelIdEqual(ProductModelId.MOBILE_VIRTUAL_VOTER, productRecord))
                isVirtualMobileVoter = true;
            else
                isVirtualMobileVoter = false;

            // Only mobile products other than the virtual mobile voter are synced, and both band
            // flags are forced to the advanced preamp value. For example, advanced true, VHF false
            // and UHF true ends with VHF set to true and UHF left alone. Other products keep their
            // band flags.
            if (UtilityMack.IsMobile(productRecord) && !isVirtualMobileVoter)
            {
                if (advancePreamp.Value != preampVHF.Value)
                {
                    preampVHF.Value = advancePreamp.Value;
                }
                if (advancePreamp.Value != preampUHF.Value)
                {
                    preampUHF.Value = advancePreamp.Value;
                }
            }

        }
        #endregion

        #region MobileMFK PackingLogic
        /// <summary>
        /// Copies feature assignments from MobileMFKAssignmentControl entries onto
        /// MobileSwitchesMFKAssignmentControl entries of the first MobileControl record, matched by
        /// name. Every switch entry with a matching name is updated, so if two MFK entries share a
        /// name, the later one wins. Switch entries with no match are left alone.
        /// </summary>
        [OperationLogic(OperationLogicType.Fixup, true, ProductFamily.ASTRO25,
        DisplayName = "", ErrInstance = 0)]
        [UpdatedTopSet("MobileControl")]
        public static void MobileMFK_Packing_Fixups(IBLDocument doc, IFixupService sender)
        {
            IRecSet mobileControlSet = doc.Root.GetRecSetOfTopLevel("MobileControl");
            // Returns on a missing or empty MobileControl set; both child sets are then expected
            // under its first record.
            if (mobileControlSet == null || mobileControlSet.TotalNum==0)
            {
                return;
            }
            IRecord mobileControlRecord = mobileControlSet[0];
            IRecSet mobileControlSwitchSet = mobileControlRecord.GetChild("MobileSwitchesMFKAssignmentControl") as IRecSet;
            foreach (IRecord autoMFK in mobileControlRecord.GetChild("MobileMFKAssignmentControl") as IRecSet)
            {
                foreach (IRecord switchMFK in mobileControlSwitchSet)
                {
                    // Names are compared with string ==, which is ordinal and case-sensitive, so
                    // "Mic" and "mic" do not match.
                    if ((switchMFK.GetField("SwitchMFKAssignmentControlName_A38529") as IStrField).Value == (autoMFK.GetField("O2MFKAssignmentControlName_A41274") as IStrField).Value)
                    {
                        if ((switchMFK.GetField("RadErgoControlSwitchsMFKFeatureAssignment_A38514") as IListField).Value != (autoMFK.GetField("RadErgoControlO2MFKFeatureAssignment_A41275") as IListField).Value)
                        {
                            (switchMFK.GetField("RadErgoControlSwitchsMFKFeatureAssignment_A38514") as IListField).Value = (autoMFK.GetField("RadErgoControlO2MFKFeatureAssignment_A41275") as IListField).Value;
                        }
                    }
                }
            }

        }
        #endregion

		/// <summary>
		/// Copies the PIN password string from the Radios identity model option record into the
		/// first RadioWide record, unchanged. It needs RadioWide to hold at least one record.
		/// </summary>
		private static void UpdatePINPasswordBeforeWrite(IBLDocument doc)
        {
			// This is always only one radio in the tree.
			IRecord radio = doc.Root.GetRecSetOfTopLevel("RadioWide")[0];
			IRecord radioModel = doc.Root.GetRadioIdentityModelOptionRecord("Radios");
			string PINPassword = (radioModel.GetField("RadWideUserInformationandPINPassword_41303") as IStrField).Value;
            (radio.GetField("RadWideLabtoolEncryptedPINPassword_A41702") as IStrField).Value = PINPassword;
		}

		#endregion
		#region Zone Channel Fixup
		/// <summary>
		/// In every zone, a conventional channel whose conventional reference is disabled, or a
		/// trunked channel whose talkgroup is disabled, is pointed at the first available record.
		/// Channels of other types, and references with no available record, keep their values.
		/// </summary>
		[OperationLogic(OperationLogicType.Fixup, true, ProductFamily.ASTRO25,
		DisplayName = "", ErrInstance = 0)]
		[UpdatedTopSet("Zones")]
		public static void ChannelListFixup(IBLDocument doc, IFixupService sender)
		{
			IRecSet zoneSet = doc.Root.GetRecSetOfTopLevel("Zones");
			if (!zoneSet.Any())
			{
				return;
			}

			foreach (IRecord zoneRec in zoneSet)
			{
				IRecSet channelSet = zoneRec.GetRecSetFromSelf("Channel");
				if (!channelSet.Any())
				{
					continue;
				}

				foreach (IRecord channelRec in channelSet)
				{
					IListField channelType = channelRec.GetField("ZnChanCfgChannelsChannelType_A22241") as IListField;

					if (channelType.Value == Consts.ZnChanCfgChannelsChannelType_A22241_Lov.ID_CNV.Key)
					{
						IRefField Convention_Ref = channelRec.GetField("ZnChanCfgChannelsConventionalChannelReference_A20560") as IRefField;

						if (Convention_Ref.Value == ZnChanCfgChannelsConventionalChannelReference_A20560_Lov.ID_DISABLED.Key)
						{
							// With available records A, B and C, the reference takes A's UUID.
							if (Convention_Ref.AllAvailableRecords.Any())
								Convention_Ref.Value = Convention_Ref.AllAvailableRecords[0].UUID;
						}

					}
					else if (channelType.Value == Consts.ZnChanCfgChannelsChannelType_A22241_Lov.ID_TRK.Key)
					{
						IRefField Talkgroup_Ref = channelRec.GetField("ZnChanCfgChannelsTalkgroup_A9276") as IRefField;

						if (Talkgroup_Ref.Value == ZnChanCfgChannelsTalkgroup_A9276_Lov.ID_DISABLED.Key)
						{
							if (Talkgroup_Ref.AllAvailableRecords.Any())
								Talkgroup_Ref.Value = Talkgroup_Ref.AllAvailableRecords[0].UUID;
						}
					}
				}
			}
		}
		#endregion Zone Channel Fixup		

        #region Scan List Fixup
        /// <summary>
        /// For every scan list, a general record reference left at NoValidSelection is replaced by
        /// the first available record when one exists. Then each list's members are reordered.
        /// </summary>
        [OperationLogic(OperationLogicType.Fixup, true, ProductFamily.ASTRO25, DisplayName = "", ErrInstance = 0)]
        [UpdatedTopSet("ScanList")]
        public static void ScanListFixup(IBLDocument doc, IFixupService sender)
        {
            IRecSet scanListSet = doc.Root.GetRecSetOfTopLevel("ScanList");
            if (!scanListSet.Any())
            {
                return;
            }

            foreach (IRecord scanListRec in scanListSet)
            {
                IRefField pScanLstGeneralRecord = scanListRec.GetField("ScanLstGeneralRecord_A8921") as IRefField;
                if (pScanLstGeneralRecord.Value == BLElementsConst.NoValidSelection.Key && pScanLstGeneralRecord.AllAvailableRecords.Any())
                {
                    pScanLstGeneralRecord.Value = pScanLstGeneralRecord.AllAvailableRecords[0].UUID;
                }
            }
            MoveUnassignedScanListMembersToBottom(doc);
        }
        #endregion Scan List Fixup

        #region UCL_PackingLogic
        /// <summary>
        /// Inserts the default UCL records first, because AddContactRefEntry links to the first
        /// record of each list, which the insertion step has just placed there.
        /// </summary>
        [OperationLogic(OperationLogicType.PackingLogic, true, ProductFamily.ASTRO25,
        DisplayName = "", ErrInstance = 0)]
        [UpdatedTopSet("UnifiedCallList")]
        [UpdatedTopSet("Contact")]
        public static void PackingLogic_For_UCL(IBLDocument doc, IFixupService sender)
        {
			InsertDefaultRecordForUCL(doc);
			AddContactRefEntry(doc);
        }
        #endregion UCL_PackingLogic

        #region VA_PackingLogic
        /// <summary>
        /// Reshapes each voice announcement's VAData child set to hold one record per byte of its
        /// binary data, then writes the bytes in order into each record's VoiceAnnouncementFile
        /// field. The first VoiceAnnouncementWide record must exist.
        /// </summary>
        public static void PackingLogic_For_VA(IBLDocument doc)
        {
            IRecSet recs = doc.Root.GetRecSetOfTopLevel("VoiceAnnouncementWide")[0].GetRecSetFromSelf("VoiceAnnouncementList");

            foreach (IRecord voiceRecord in recs)
            {
                byte[] data = (voiceRecord.GetField("VoiceFileDataInfo_A21213") as IBinaryField).BinValue;

                IRecSet filesSets = voiceRecord.GetRecSetByAbsOrRelPath("VAData");
                // Makes the VAData set one record per byte: records past the data go, and the
                // missing ones are appended.
                filesSets.DelRecords(filesSets.Skip(data.Length).ToList());
                // The count is taken after the deletion, so the difference is never negative. With
                // 3 bytes and 5 records, 2 are deleted and 0 appended; with 3 bytes and 1 record,
                // 2 are appended.
                filesSets.AppendRecordsWiChildSet(data.Length - filesSets.Count());

                for (int i = 0; i < data.Length; i++)
                {
                    IRecord record = filesSets[i];
                    if (record == null)
                    {
                        // Aborts the whole method, and voice records handled before this one stay
                        // updated.
                        throw new Exception("internal error.");
                    }

                    record.GetField("VoiceAnnouncementFile").CPValue = data[i];
                }
            }
        }
        #endregion

        #region RadioInformation
        /// <summary>
        /// Stores the current local time, cut to whole minutes, as a string. The invariant "G"
        /// pattern gives month/day/year with a 24-hour time, so 14:05:37 is stored ending in
        /// 14:05:00, and two writes in the same minute store the same string.
        /// </summary>
        public static void PackingLogic_RefreshLastProgrammedDate(IBLDocument doc)
        {
            var radioRecord = (doc.Root.GetNode("Radios") as IRecSet)[0];
            IStrField DBTimeStamp = radioRecord.GetField("RadInfoLabtoolLastProgrammedDateDBValue_A8411") as IStrField;

            DateTime now = DateTime.Now;
            DateTime dateToDBString = new DateTime(now.Year, now.Month, now.Day, now.Hour, now.Minute, 0);
            DBTimeStamp.Value = dateToDBString.ToString("G", CultureInfo.InvariantCulture);
        }
        #endregion

        #region DVRSSyncFieldsHashCode
        /// <summary>
        /// Takes the fixup parameters but its body is empty; the DVRS sync-fields hash is written
        /// by ASTRO_Packing_Fixups.
        /// </summary>
        public static void PackingLogic_DVRSSyncFieldsHashCode(IBLDocument doc, IFixupService sender)
        {

        }
        #endregion

        #region Private_UCL_Util
        private static void InsertDefaultRecordForUCL(IBLDocument doc)
        {
            #region Sub_Record_For_UCL

            // Must run before the loop, since InsertDefaultUCLRecord writes under whichever
            // contact is first, which is then this new one.
            InsertOneDefaultContact(doc);
            //// ASTRO 25 Trunking ID List contains no child and Type II Trunking ID List
            //// contains no child and ASTRO Conventional ID List and MDC Conventional ID
            //// List and Phone Number List are all leaf lists. So no init operation is 
            //// needed for them.
            //// Other lists are init here.
            foreach (string id in UCLBlockNameMap.UCLIDList_BL)
            {
                InsertDefaultUCLRecord(doc, id);
            }
            #endregion Sub_Record_For_UCL
        }

        /// <summary>
        /// Inserts default records for the elements in the UCL lists. 
        /// Must invoke this method after Contact records are inserted.  
        /// Step1. Insert one default Contact.
        /// Step2. Insert one default UCL record.
        /// </summary>
        /// <param name="doc">BLDocument</param>
        /// <param name="setName">Name of the UCL record set</param>
        private static void InsertDefaultUCLRecord(IBLDocument doc, string setName)
        {
            // Contact[0] is the contact just inserted. Clearing its alias matches the empty-alias
            // test that UCL_UnpackingFixups.RemoveEmptyContact uses to delete a contact and its
            // UCL item.
            IRecSet contactSet = doc.Root.GetRecSetOfTopLevel("Contact");
            IRecord contactRecord = contactSet[0];
            IStrField uclListAlias = (IStrField)contactRecord.GetField("UclGen_ContactAlias_A00009");
            uclListAlias.Value = string.Empty;

            IRecSet uclSet = contactRecord.GetRecSetFromSelf(setName);

            InsertOneDefaultRecord(uclSet);
        }

        /// <summary>
        /// Insert one default record with or without subrecord. If there're no records,
        /// append one record.
        /// </summary>
        /// <param name="recset">The recset to be operated on</param>
        /// <returns>The newly inserted record</returns>
        private static IRecord InsertOneDefaultRecord(IRecSet recset)
        {
            // To insert one entry, make sure there's at least one entry.
            if (recset.Count() > 0)
            {
                // A non-empty set gets the new record, children included, inserted at index 0; an
                // empty set gets an append, so the new record is first either way.
                return (recset as IRecSetInternal).InsertRecordWiChildSet(0);
            }
            else
            {
                return recset.AppendRecordWiChildSet();
            }
        }

        /// <summary>
        /// Inserts one blank contact and one unified call list item referring to it in
        /// the document. 
        /// </summary>
        /// <param name="doc">BLDocument</param>
        private static void InsertOneDefaultContact(IBLDocument doc)
        {
            IRecSet contactSet = doc.Root.GetRecSetOfTopLevel("Contact");

            IRecord contactRecord = InsertOneDefaultRecord(contactSet);

            // We are connecting the default unified call list item to default contact
            IRecSet uclSet = doc.Root.GetRecSetOfTopLevel("UnifiedCallList")[0].GetRecSetFromSelf("UnifiedCallListItem");

            IRecord appendedUcl = InsertOneDefaultRecord(uclSet);
            // Links the new UCL item to the new contact by UUID; both sit first in their sets.
            IRefField contactAlias = (IRefField)appendedUcl.GetField("UclContactAlias_A00001");
            contactAlias.Value = contactRecord.UUID;
        }

        /// <summary>
        /// For every contact, and every list in UCLIDList_BL that has records, this appends a
        /// ContactRef. Its List Entry reference gets the list's name as set type and the first
        /// record's UUID as value. Empty lists get no entry, and each call appends entries without
        /// checking for existing ones.
        /// </summary>
        private static void AddContactRefEntry(IBLDocument doc)
        {
            IRecSet contactSet = doc.Root.GetRecSetOfTopLevel("Contact");

            foreach (IRecord contactRecord in contactSet)
            {
                IRecSet contactRefSet = contactRecord.GetRecSetFromSelf("ContactRef");

                foreach (string setName in UCLBlockNameMap.UCLIDList_BL)
                {
                    IRecSet uclSet = contactRecord.GetRecSetFromSelf(setName);
                    if (uclSet.Count() > 0)
                    {
                        IRecord record = uclSet[0];

                        IRefField refField = contactRefSet.AppendRecordWiChildSet().GetField("List Entry") as IRefField;
                        refField.CurReferSetType = uclSet.Name;
                        refField.Value = record.UUID;
                    }
                }
            }
        }

        #endregion Private_UCL_Util

        #region Private_ScanList_Util
        /// <summary>
        /// A member is fully assigned when both zone and channel are set, and fully unassigned when
        /// both are unassigned. A list with any member that has exactly one of the two set is left
        /// unchanged. Otherwise, fully unassigned members in the first assignedCnt positions are
        /// moved with offset lastAssigned - current.
        /// </summary>
        private static void MoveUnassignedScanListMembersToBottom(IBLDocument doc)
        {
            foreach (IRecord scanListRecord in doc.Root.GetRecSetOfTopLevel("ScanList"))
            {
                // Must fixup unassigned records only when all other scan list members are 
                // internally assigned.
                IRecSet childSet = scanListRecord.GetRecSetByAbsOrRelPath("ScanMemberList");
                bool needfixup = true;
                int current = 0;
                int lastAssigned = 0;
                int assignedCnt = 0;

                // An empty member list leaves assignedCnt at 0, so no move happens.
                for (int i = 0; i < childSet.TotalNum; i++)
                {
                    IRecord childRecord = childSet[i];
                    IRefField zoneRef = childRecord.GetField("ScanLstScanListZone_A9718") as IRefField;
                    IRefField channelRef = childRecord.GetField("ScanLstScanListChannel_A7620") as IRefField;
                    if ((zoneRef.Value == ScanLstScanListZone_A9718_Lov.ID_UNASSIGNED.Key 
                        && channelRef.Value != ScanLstScanListChannel_A7620_Lov.ID_UNASSIGNED.Key)
                        || (zoneRef.Value != ScanLstScanListZone_A9718_Lov.ID_UNASSIGNED.Key 
                        && channelRef.Value == ScanLstScanListChannel_A7620_Lov.ID_UNASSIGNED.Key))
                    {
                        needfixup = false;
                    }

                    if (zoneRef.Value != ScanLstScanListZone_A9718_Lov.ID_UNASSIGNED.Key
                        && channelRef.Value != ScanLstScanListChannel_A7620_Lov.ID_UNASSIGNED.Key)
                    {
                        // Members U, A, A give assignedCnt 2 and lastAssigned 2.
                        lastAssigned = current;
                        assignedCnt++;
                    }
                    current++;
                    // The break follows current++, so the scan stops at the first half-assigned
                    // member.
                    if (!needfixup)
                    {
                        break;
                    }
                }

                current = 0;

                if (needfixup)
                {
                    // current advances only past a member that is not fully unassigned, and after
                    // a move the same index is checked again. With U, A, A, the first pass calls
                    // MoveRecord(0, 2).
                    while (current < assignedCnt)
                    {
                        IRecord childRecord = childSet[current];
                        IRefField zoneRef = childRecord.GetField("ScanLstScanListZone_A9718") as IRefField;
                        IRefField channelRef = childRecord.GetField("ScanLstScanListChannel_A7620") as IRefField;
                        if (zoneRef.Value == ScanLstScanListZone_A9718_Lov.ID_UNASSIGNED.Key
                            && channelRef.Value == ScanLstScanListChannel_A7620_Lov.ID_UNASSIGNED.Key)
                        {
                            childSet.MoveRecord(current, lastAssigned - current);
                        }
                        else
                        {
                            current++;
                        }
                    }
                }
            }
        }

        #endregion Private_ScanList_Util        
    }
}
