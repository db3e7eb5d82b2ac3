/*
 * Clears scan list members whose channel leads to an ASTRO conventional talkgroup of the DYN or
 * ATG kind, only when the DVRS PSU activation option on the virtual radio options record is on.
 * ScanListInit hands the document to one pass that walks every scan list and then every member. It
 * follows reference fields from member to channel, then from channel to its personality and its
 * conventional channel record, and from that record to the talkgroup ID. On a match, both the
 * member's channel and zone references are set to their Unassigned keys; every other member stays
 * as it is.
 */
namespace ASTRO.RadioFeatures.CompileLogic.Fixups.Unpacking
{
    using Pritatro.CommonCPS.Server.CommonDBConstants;
    using BL.Compile.Interface;
    using BL.Core.Interface;
    using BL.Utility;
    using ASTRO.RadioFeatures.Consts;
    using ASTRO.ModelTiering.Special;

    /// <summary>
    /// This is the fixup file for ScanList
    /// </summary>
    [OperationLogic]
    public class ScanList
    {
        #region Initialization
        /// <summary>
        /// The ScanListInit fixup will do something related with ScanList feature
        /// </summary>
        /// <param name="doc">the reference key for top set</param>
        /// <param name="sender">the reference of fixup service</param>
        [OperationLogic(OperationLogicType.Fixup, true, ProductFamily.ASTRO25, "", 0)]
        [UpdatedTopSet("ScanList")]
        public static void ScanListInit(IBLDocument doc, IFixupService sender)
        {
            RestoreScanZoneChannelWhenCNVTalkGroupIsDVNOrATG(doc);
        }

        /// <summary>
        /// Restore the Scan Zone/Channel to Unassigned, when CNV TalkGroup is DVN or ATG
        /// </summary>
        /// <param name="doc">the reference key for top set</param>
        private static void RestoreScanZoneChannelWhenCNVTalkGroupIsDVNOrATG(IBLDocument doc)
        {
            // The gate comes from the VirtualRadioOptions model option record; without that
            // record, or with the activation flag false, no scan list is read.
            IRecord vroRcd = doc.Root.GetRadioIdentityModelOptionRecord("VirtualRadioOptions");
            if (vroRcd != null &&
                (((IBoolField)vroRcd.GetField("RadioInfoLabToolQA00631DvrsPsuActivation_A40166")).Value))
            {
                IRecSet listRst = doc.Root.GetRecSetOfTopLevel("ScanList");
                if (listRst != null)
                {
                    // Index-based loops run over TotalNum entries of each set; a null record at an
                    // index is skipped rather than ending the walk.
                    for (int i = 0; i < listRst.TotalNum; i++)
                    {
                        IRecord listRcd = listRst[i];
                        if (listRcd != null)
                        {
                            IRecSet memberRst = listRcd.GetChild("ScanMemberList") as IRecSet;
                            for (int j = 0; j < memberRst.TotalNum; j++)
                            {
                                IRecord memberRcd = memberRst[j];
                                if (memberRcd != null)
                                {
                                    IRefField chandRefFld = (IRefField)memberRcd.GetField("ScanLstScanListChannel_A7620");
                                    // An Unassigned channel is skipped before SelRecord is
                                    // consulted, and a set channel whose reference resolves to no
                                    // record is skipped as well.
                                    if (chandRefFld.Value != ScanLstScanListChannel_A7620_Lov.ID_UNASSIGNED.Key && chandRefFld.SelRecord != null)
                                    {
                                        IRecord chandRcd = chandRefFld.SelRecord;
                                        IRefField persRefFld = (IRefField)chandRcd.GetField("ZnChanCfgChannelsPersonality_A8698");
                                        // Only personalities drawn from the ASTROConvPersonality
                                        // set qualify; a channel referring to any other set type,
                                        // or to no resolved record, stops here.
                                        if (persRefFld != null && persRefFld.CurReferSetType == "ASTROConvPersonality" && persRefFld.SelRecord != null)
                                        {
                                            IRecord persRcd = persRefFld.SelRecord;
                                            IListField rxSignTypFld = (IListField)persRcd.GetField("CnvPerRxOptionsRxVoiceSignalType_A9044");
                                            IBoolField tgEnFld = (IBoolField)persRcd.GetField("CnvPerASTROTalkgroupOptionsTalkGroupEnable_A9272");
                                            // The receive voice signal type must be something
                                            // other than Non-ASTRO and talkgroups must be enabled.
                                            // For example, Non-ASTRO with talkgroups on leaves the
                                            // member untouched.
                                            if (rxSignTypFld != null && tgEnFld != null && rxSignTypFld.Value != CnvPerRxOptionsRxVoiceSignalType_A9044_Lov.ID_NONASTRO.Key && tgEnFld.Value)
                                            {
                                                // The talkgroup ID is read from the record that the
                                                // channel's conventional channel reference points
                                                // to, not from the personality.
                                                IRefField tgRefFld = (IRefField)chandRcd.GetField("ZnChanCfgChannelsConventionalChannelReference_A20560");
                                                if (tgRefFld != null)
                                                {
                                                    IRecord tgRcd = tgRefFld.SelRecord;
                                                    if (tgRcd != null)
                                                    {
                                                        IRefField id = (IRefField)tgRcd.GetField("CnvPerConventionalChannelOptionsASTROTalkgroupID_A9281");
                                                        // Only the DYN and ATG keys trigger the reset; any
                                                        // other talkgroup ID leaves the member as it is.
                                                        if (id.Value == CnvPerConventionalChannelOptionsASTROTalkgroupID_A9281_Lov.ID_DYN.Key || id.Value == CnvPerConventionalChannelOptionsASTROTalkgroupID_A9281_Lov.ID_ATG.Key)
                                                        {
                                                            // Channel and zone are cleared together on the same
                                                            // member record, leaving it with neither a zone nor
                                                            // a channel assigned.
                                                            chandRefFld.Value = ScanLstScanListChannel_A7620_Lov.ID_UNASSIGNED.Key;
                                                            IRefField zoneRefFld = (IRefField)memberRcd.GetField("ScanLstScanListZone_A9718");
                                                            zoneRefFld.Value = ScanLstScanListZone_A9718_Lov.ID_UNASSIGNED.Key;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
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
