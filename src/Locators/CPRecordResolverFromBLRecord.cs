/*
 * Maps a record from the BL document to the CP records and list entries it corresponds to,
 * returning a list of CPRecordDescriptor values. Each public static method handles the BL set
 * names given in its CPStructureResolver attributes; most pass CP block names and an index offset
 * on to CPRecordResolverUtility helpers. CommonTypeII trunking entries get an offset equal to the
 * count of top-level "ASTRO25TrunkingSystem" records. The UCL resolvers share a dictionary cached
 * on the Tag of the "UCL_CONTACT_MASTER_LIST Layout" block. The Contact resolver builds that
 * dictionary when it is missing, while the ID-list and ContactRef resolvers only read it, so they
 * rely on a Contact having been resolved first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BL.Core.Interface;
using BL.Compile.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using ASTRO.RadioFeatures.CompileLogic.Consts;

namespace ASTRO.RadioFeatures.CompileLogic.Locators
{
    /// <summary>
    /// Defines the Locator Rule Sets used by the compile framework to find the next CP structure. To use these rules, 
    /// the resolvers have to be registered with the framework.
    /// </summary>
    [CPStructureResolver(ProductFamily.ASTROEndUserEquipment, "")]

    public static class CPRecordResolverFromBLRecord
    {

        #region ASTRO25TrunkingSystem
        /// <summary>
        /// Resolver function for RF data related to ASTRO25TrunkingSystem set in BLRecord.
        /// </summary>
        [CPStructureResolver("ASTRO25TrunkingSystem", ProductFamily.ASTROEndUserEquipment, "")]
        public static List<CPRecordDescriptor> FindMappedCPStructureForBLRecord_ASTRO25TrkSys(IRecord blRec, ICPDocument cpDoc)
        {

            // ASTRO25 systems use an index offset of 0 in the shared "TRK_SYS_CDA" block, so their
            // entries come before the CommonTypeII systems, which start after them.
            List<CPRecordDescriptor> descriptors = CPRecordResolverUtility.FindMappedCPStructureForBLRecord_PolySet(blRec, cpDoc,
                new string[1] { "TRK_SYS_CDA" },
                0);

            //handling SystemAlias with same type as TrunkingSystem
            descriptors.AddRange(CPRecordResolverUtility.FindMappedCPStructureForBLRecord_PolySetAlias(blRec, cpDoc,
                new string[1] { "TRK_SYS_CMP_ALS_TXT_LST_LIST" },
                0));

            // The list holds the system descriptors first, then the alias descriptors, both
            // resolved with the same offset.
            return descriptors;
        }

        #endregion

        #region CommonTypeIITrunkingSystem
        /// <summary>
        /// Resolver function for RF data related to CommonTypeIITrunkingSystem set in BLRecord.
        /// </summary>
        [CPStructureResolver("CommonTypeIITrunkingSystem", ProductFamily.ASTROEndUserEquipment, "")]
        public static List<CPRecordDescriptor> FindMappedCPStructureForBLRecord_TypeIITrkSys(IRecord blRec, ICPDocument cpDoc)
        {
            // The CommonTypeII resolver counts ASTRO25 systems to get its offset. For example,
            // with 3 top-level ASTRO25TrunkingSystem records the offset passed on is 3, so these
            // descriptors are computed past the ASTRO25 ones in the same block. Adding or removing
            // an ASTRO25 system shifts every Type II index.
            int CPIndexOffset = blRec.Document.Root.GetRecSetOfTopLevel("ASTRO25TrunkingSystem").Count();
            // The offset from above is used for both the system block and the alias list, so a
            // system and its alias text stay aligned.
            List<CPRecordDescriptor> descriptors = CPRecordResolverUtility.FindMappedCPStructureForBLRecord_PolySet(blRec, cpDoc,
                new string[1] { "TRK_SYS_CDA" },
                CPIndexOffset);

            //handling SystemAlias with same type as TrunkingSystem
            descriptors.AddRange(CPRecordResolverUtility.FindMappedCPStructureForBLRecord_PolySetAlias(blRec, cpDoc,
                new string[1] { "TRK_SYS_CMP_ALS_TXT_LST_LIST" },
                CPIndexOffset));

            return descriptors;
        }

        #endregion

        #region ASTRO25FixedNetworkEquipment
        /// <summary>
        /// Resolver function for RF data related to ASTRO25FixedNetworkEquipment set in BLRecord.
        /// </summary>
        [CPStructureResolver("ASTRO25FixedNetworkEquipment", ProductFamily.ASTROEndUserEquipment, "")]
        public static List<CPRecordDescriptor> FindMappedCPStructureForBLRecord_ASTRO25FNE(IRecord blRec, ICPDocument cpDoc)
        {
            // The second argument is the index offset of 0, which matches the ASTRO25 system
            // resolver. The set name tells the helper which trunking system set to work with.
            return CPRecordResolverUtility.FindMappedCPStructureForBLRecord_TrkFNE(blRec, cpDoc, 0, "ASTRO25TrunkingSystem");
        }

        #endregion

        #region CommonTypeIIFixedNetworkEquipment
        /// <summary>
        /// Resolver function for RF data related to CommonTypeIIFixedNetworkEquipment set in BLRecord.
        /// </summary>
        [CPStructureResolver("CommonTypeIIFixedNetworkEquipment", ProductFamily.ASTROEndUserEquipment, "")]
        public static List<CPRecordDescriptor> FindMappedCPStructureForBLRecord_TypeIIFNE(IRecord blRec, ICPDocument cpDoc)
        {
            // The set name is hardcoded, and the index offset is based on the size of the ASTRO25TrunkingSystem set.
            int CPIndexOffset = blRec.Document.Root.GetRecSetOfTopLevel("ASTRO25TrunkingSystem").Count();
            // The set that is counted (ASTRO25) differs from the set name passed (CommonTypeII),
            // because the offset has to skip past the ASTRO25 entries.
            return CPRecordResolverUtility.FindMappedCPStructureForBLRecord_TrkFNE(blRec, cpDoc, CPIndexOffset, "CommonTypeIITrunkingSystem");
        }

        #endregion


        #region ASTRO25TrunkingOneTouch, CommonTypeIITrunkingOneTouch
        /// <summary>
        /// Resolver function for RF data related to ASTRO25TrunkingOneTouch, CommonTypeIITrunkingOneTouch set in BLRecord.
        /// </summary>
        [CPStructureResolver("ASTRO25TrunkingOneTouch", ProductFamily.ASTROEndUserEquipment, "")]
        [CPStructureResolver("CommonTypeIITrunkingOneTouch", ProductFamily.ASTROEndUserEquipment, "")]
        public static List<CPRecordDescriptor> FindMappedCPStructureForBLRecord_TrkSys_OneTouch(IRecord blRec, ICPDocument cpDoc)
        {
            // The offset comes from the grandparent record of blRec and its position within the
            // PolySetArray.TrunkingSystem sets. This is how one method can serve both registered
            // set names. The last argument, the context record, is null here.
            return CPRecordResolverUtility.FindMappedCPStructureForBLRecord_Embedded_PolySet(blRec, cpDoc,
                 "TRK_SYS_ONE_TOUCH_LIST",
                 CPRecordResolverUtility.GetCPIndexOffsetForPolySet(blRec.Parent.Parent as IRecord, PolySetArray.TrunkingSystem),
                 null
                 );

        }

        #endregion

        #region ASTRO25FNEControlChannel, CommonTypeIIFNEControlChannel
        /// <summary>
        /// Resolver function for RF data related to ASTRO25FNEControlChannel, CommonTypeIIFNEControlChannel set in BLRecord.
        /// </summary>
        [CPStructureResolver("ASTRO25FNEControlChannel", ProductFamily.ASTROEndUserEquipment, "")]
        [CPStructureResolver("CommonTypeIIFNEControlChannel", ProductFamily.ASTROEndUserEquipment, "")]
        public static List<CPRecordDescriptor> FindMappedCPStructureForBLRecord_TrkSys_CC(IRecord blRec, ICPDocument cpDoc)
        {
            // Both registered set names use the same single block list. Any per-family offset is
            // left to the embedded-set helper.
            return CPRecordResolverUtility.FindMappedCPStructureForBLRecord_TrkFNE_EmbeddedSet(blRec, cpDoc, new string[1] { "TRK_SYS_CC_LIST" });
        }

        #endregion

        #region ASTRO25FNEChannelID, CommonTypeIIFNEChannelID
        /// <summary>
        /// Resolver function for RF data related to ASTRO25FNEChannelID, CommonTypeIIFNEChannelID set in BLRecord.
        /// </summary>
        [CPStructureResolver("ASTRO25FNEChannelID", ProductFamily.ASTROEndUserEquipment, "")]
        [CPStructureResolver("CommonTypeIIFNEChannelID", ProductFamily.ASTROEndUserEquipment, "")]
        public static List<CPRecordDescriptor> FindMappedCPStructureForBLRecord_TrkSys_ChannelID(IRecord blRec, ICPDocument cpDoc)
        {
            // This follows the same pattern as the control channel resolver, with a different
            // block list.
            return CPRecordResolverUtility.FindMappedCPStructureForBLRecord_TrkFNE_EmbeddedSet(blRec, cpDoc, new string[1] { "TRK_SYS_APCO_CHAN_ID_LIST" });
        }

        #endregion

        #region CommonTypeIIFNESiteAlias
        /// <summary>
        /// Resolver function for RF data related to CommonTypeIIFNESiteAlias set in BLRecord.
        /// </summary>
        [CPStructureResolver("CommonTypeIIFNESiteAlias", ProductFamily.ASTROEndUserEquipment, "")]
        public static List<CPRecordDescriptor> FindMappedCPStructureForBLRecord_TypeIITrkSys_SiteAlias(IRecord blRec, ICPDocument cpDoc)
        {
            // Each site alias is resolved against two blocks, the alias list and its text list, in
            // that order.
            return CPRecordResolverUtility.FindMappedCPStructureForBLRecord_TrkFNE_EmbeddedSet(blRec, cpDoc, new string[2] { "TRK_SYS_SITE_ALS_LIST", "TRK_SYS_SITE_ALS_TXT_LIST" });
        }
        #endregion

        #region ASTRO25FNESiteAlias
        /// <summary>
        /// Resolver function for RF data related to ASTRO25FNESiteAlias set in BLRecord.
        /// </summary>
        [CPStructureResolver("ASTRO25FNESiteAlias", ProductFamily.ASTROEndUserEquipment, "")]
        public static List<CPRecordDescriptor> FindMappedCPStructureForBLRecord_ASTRO25TrkSys_SiteAlias(IRecord blRec, ICPDocument cpDoc)
        {
            // The FNE-embedded descriptors are collected first. Preferred-site entries from each
            // personality that refers to this alias are appended after them.
            List<CPRecordDescriptor> descriptors = CPRecordResolverUtility.FindMappedCPStructureForBLRecord_TrkFNE_EmbeddedSet(blRec, cpDoc, new string[2] { "TRK_SYS_SITE_ALS_LIST", "TRK_SYS_SITE_ALS_TXT_LIST" });

            // Each reference field inside an "ASTRO25TrkPreferredSite" set that points at blRec
            // yields one batch. An alias referenced by several preferred-site records therefore
            // produces several batches.
            foreach (IRefField refField in blRec.ListAllReferFieldsInSet("ASTRO25TrkPreferredSite"))
            {
                // refField.Parent is the preferred-site record that holds the reference.
                IRecord refRec = refField.Parent as IRecord;
                // The grandparent of the preferred-site record is the record that owns its set.
                // That record is used both for the offset and as the context record.
                IRecord per = refRec.Parent.Parent as IRecord;
                // The offset comes from the owning record's position among the
                // PolySetArray.TrunkingPersonality sets, so personalities from different sets do
                // not map to the same index.
                int CPIndexOffset = CPRecordResolverUtility.GetCPIndexOffsetForPolySet(per, PolySetArray.TrunkingPersonality);
                // refRec is resolved here, not blRec, because the CP entry belongs to the
                // referencing record's list.
                descriptors.AddRange(CPRecordResolverUtility.FindMappedCPStructureForBLRecord_Embedded_PolySet(refRec, cpDoc,
                    "TRK_PER_PREF_SITE_STS_LIST",
                    CPIndexOffset, per));
            }
            return descriptors;
        }

        #endregion

        #region CommonTypeIIFNEStatusAlias, ASTRO25FNEStatusAlias
        /// <summary>
        /// Resolver function for RF data related to CommonTypeIIFNEStatusAlias, ASTRO25FNEStatusAlias set in BLRecord.
        /// </summary>
        [CPStructureResolver("CommonTypeIIFNEStatusAlias", ProductFamily.ASTROEndUserEquipment, "")]
        [CPStructureResolver("ASTRO25FNEStatusAlias", ProductFamily.ASTROEndUserEquipment, "")]
        public static List<CPRecordDescriptor> FindMappedCPStructureForBLRecord_TrkSys_StutasAlias(IRecord blRec, ICPDocument cpDoc)
        {
            // For each referencing system, the alias list and then its text list are resolved, in
            // this order.
            string[] prioFNELst = new string[2] { "TRK_SYS_STS_ALS_LIST", "TRK_SYS_STS_ALS_TXT_LIST" };
            List<CPRecordDescriptor> descriptors = new List<CPRecordDescriptor>();
            // The great-grandparent set name of blRec is looked up in PolySetArray.TrunkingFNE,
            // and the index found there picks the entry in PolySetArray.TrunkingSystem. For
            // example, if the name sits at position 1 in TrunkingFNE, the set searched is
            // TrunkingSystem[1]. The two arrays must therefore stay in the same order.
            string setName = PolySetArray.TrunkingSystem[CPRecordResolverUtility.IndexOf(blRec.Parent.Parent.Parent.Name, PolySetArray.TrunkingFNE)];
            // The grandparent record of blRec may be referenced from several system records. Each
            // reference gives its own set of descriptors, so one status alias can map to several
            // CP entries.
            foreach (IRefField refField in (blRec.Parent.Parent as IRecord).ListAllReferFieldsInSet(setName))
            {
                IRecord refRec = refField.Parent as IRecord;
                // The offset is computed for each referencing system separately, because systems
                // in different sets are placed at different offsets.
                int CPIndexOffset = CPRecordResolverUtility.GetCPIndexOffsetForPolySet(refRec, PolySetArray.TrunkingSystem);
                foreach (string polySetName in prioFNELst)
                {
                    // blRec is resolved once per block name, with the referencing system as the
                    // context record.
                    descriptors.AddRange(CPRecordResolverUtility.FindMappedCPStructureForBLRecord_Embedded_PolySet(blRec, cpDoc, polySetName,
                                         CPIndexOffset, refRec));
                }
            }
            return descriptors;
        }

        #endregion

        #region CommonTypeIIFNEMessageAlias, ASTRO25FNEMessageAlias
        /// <summary>
        /// Resolver function for RF data related to CommonTypeIIFNEMessageAlias, ASTRO25FNEMessageAlias set in BLRecord.
        /// </summary>
        [CPStructureResolver("CommonTypeIIFNEMessageAlias", ProductFamily.ASTROEndUserEquipment, "")]
        [CPStructureResolver("ASTRO25FNEMessageAlias", ProductFamily.ASTROEndUserEquipment, "")]
        public static List<CPRecordDescriptor> FindMappedCPStructureForBLRecord_TrkSys_MessageAlias(IRecord blRec, ICPDocument cpDoc)
        {
            // This uses the same reference walk as the status alias resolver, with the message
            // alias list and text list in its place.
            string[] prioFNELst = new string[2] { "TRK_SYS_MSG_ALS_LIST", "TRK_SYS_MSG_ALS_TXT_LIST" };
            List<CPRecordDescriptor> descriptors = new List<CPRecordDescriptor>();
            // As in the status alias resolver, PolySetArray.TrunkingFNE and
            // PolySetArray.TrunkingSystem are used as parallel arrays indexed by the
            // great-grandparent set name.
            string setName = PolySetArray.TrunkingSystem[CPRecordResolverUtility.IndexOf(blRec.Parent.Parent.Parent.Name, PolySetArray.TrunkingFNE)];
            foreach (IRefField refField in (blRec.Parent.Parent as IRecord).ListAllReferFieldsInSet(setName))
            {
                IRecord refRec = refField.Parent as IRecord;
                // Each referencing system gets its own offset from its position among the trunking
                // system sets.
                int CPIndexOffset = CPRecordResolverUtility.GetCPIndexOffsetForPolySet(refRec, PolySetArray.TrunkingSystem);
                foreach (string polySetName in prioFNELst)
                {
                    descriptors.AddRange(CPRecordResolverUtility.FindMappedCPStructureForBLRecord_Embedded_PolySet(blRec, cpDoc, polySetName,
                                         CPIndexOffset, refRec));
                }
            }
            return descriptors;
        }

        #endregion

        #region CommonTypeIIFNEOBTChanAssign, ASTRO25FNEOBTChanAssign
        /// <summary>
        /// Resolver function for RF data related to CommonTypeIIFNEOBTChanAssign, ASTRO25FNEOBTChanAssign set in BLRecord.
        /// </summary>
        [CPStructureResolver("CommonTypeIIFNEOBTChanAssign", ProductFamily.ASTROEndUserEquipment, "")]
        [CPStructureResolver("ASTRO25FNEOBTChanAssign", ProductFamily.ASTROEndUserEquipment, "")]
        public static List<CPRecordDescriptor> FindMappedCPStructureForBLRecord_TrkSys_OBTChannelAssign(IRecord blRec, ICPDocument cpDoc)
        {
            // This uses a single-block FNE-embedded lookup shared by both registered set names.
            return CPRecordResolverUtility.FindMappedCPStructureForBLRecord_TrkFNE_EmbeddedSet(blRec, cpDoc, new string[1] { "TRK_SYS_T2_OBT_CHAN_ASGN_LIST" });
        }

        #endregion

        #region Channel
        /// <summary>
        /// this resolver is needed for Radio Channel
        /// </summary>
        /// <param name="blRec"></param>
        /// <param name="cpDoc"></param>
        /// <returns></returns>
        [CPStructureResolver("Channel", ProductFamily.ASTROEndUserEquipment, "")]
        public static List<CPRecordDescriptor> FindMappedCPStructureForBLRecord_Channel(IRecord blRec, ICPDocument cpDoc)
        {
            // A channel is resolved into three blocks with offset 0, in this order: front display
            // text, assignment list, top display text.
            List<CPRecordDescriptor> descriptors = new List<CPRecordDescriptor>();
            // The grandparent record of the channel is passed as the context record to all three
            // lookups.
            IRecord refRec = blRec.Parent.Parent as IRecord;
            descriptors.AddRange(CPRecordResolverUtility.FindMappedCPStructureForBLRecord_Embedded_PolySet(blRec, cpDoc,
                                 "ZN_CHAN_PER_ASGN_FRONT_DISPLAY_TXT_LIST", 0, refRec)
                                 );
            descriptors.AddRange(CPRecordResolverUtility.FindMappedCPStructureForBLRecord_Embedded_PolySet(blRec, cpDoc,
                                 "ZN_CHAN_PER_ASGN_LIST",
                                 0, refRec)
                                 );
            descriptors.AddRange(CPRecordResolverUtility.FindMappedCPStructureForBLRecord_Embedded_PolySet(blRec, cpDoc,
                                 "ZN_CHAN_PER_ASGN_TOP_DISPLAY_TXT_LIST",
                                 0, refRec)
                                 );
            return descriptors;

        }

        #endregion

        #region ASTRO25FNETalkgroup, CommonTypeIIFNETalkgroup
        /// <summary>
        /// Resolver function for RF data related to ASTRO25FNETalkgroup, CommonTypeIIFNETalkgroup set in BLRecord.
        /// </summary>
        [CPStructureResolver("ASTRO25FNETalkgroup", ProductFamily.ASTROEndUserEquipment, "")]
        [CPStructureResolver("CommonTypeIIFNETalkgroup", ProductFamily.ASTROEndUserEquipment, "")]
        public static List<CPRecordDescriptor> FindMappedCPStructureForBLRecord_TrkTalkgroup(IRecord blRec, ICPDocument cpDoc)
        {
            List<CPRecordDescriptor> descriptors = new List<CPRecordDescriptor>();

            // The parent set name of blRec is found in PolySetArray.TrunkingFNETalkgroup, and the
            // same index picks the set name from PolySetArray.TrunkingTalkgroup. The two arrays
            // are parallel and must keep matching order.
            string setName = PolySetArray.TrunkingTalkgroup[CPRecordResolverUtility.IndexOf(blRec.Parent.Name, PolySetArray.TrunkingFNETalkgroup)];
            // Each talkgroup record that refers to blRec produces descriptors. A talkgroup with no
            // referencing records yields an empty list.
            foreach (IRefField refField in blRec.ListAllReferFieldsInSet(setName))
            {
                IRecord refRec = refField.Parent as IRecord;
                // The referencing record's grandparent is the owning record, used for both the
                // offset and the context.
                IRecord per = refRec.Parent.Parent as IRecord;
                // The offset comes from the owning record's position among the
                // PolySetArray.TrunkingPersonality sets.
                int CPIndexOffset = CPRecordResolverUtility.GetCPIndexOffsetForPolySet(per, PolySetArray.TrunkingPersonality);
                // Both lists are resolved for the referencing record with the same offset and
                // context, so the talkgroup entry and its alias text share a position.
                descriptors.AddRange(CPRecordResolverUtility.FindMappedCPStructureForBLRecord_Embedded_PolySet(refRec, cpDoc, "TRK_PER_AG_TG_FS_LIST", CPIndexOffset, per));
                descriptors.AddRange(CPRecordResolverUtility.FindMappedCPStructureForBLRecord_Embedded_PolySet(refRec, cpDoc, "TRK_PER_TG_ALS_TXT_LST_LIST", CPIndexOffset, per));
            }
            return descriptors;
        }

        #endregion

        #region ASTRO25TrkPreferredSite, CommonTypeIITrkPreferredSite
        /// <summary>
        /// Resolver function for RF data related to ASTRO25TrkPreferredSite, CommonTypeIITrkPreferredSite set in BLRecord.
        /// </summary>
        [CPStructureResolver("ASTRO25TrkPreferredSite", ProductFamily.ASTROEndUserEquipment, "")]
        [CPStructureResolver("CommonTypeIITrkPreferredSite", ProductFamily.ASTROEndUserEquipment, "")]
        public static List<CPRecordDescriptor> FindMappedCPStructureForBLRecord_TrkPer_PrefSite(IRecord blRec, ICPDocument cpDoc)
        {
            // Preferred sites are resolved through the helper for sets embedded in a personality,
            // against a single status list block.
            return CPRecordResolverUtility.FindMappedCPStructureForBLRecord_TrkPer_EmbeddedSet(blRec, cpDoc, new string[1] { "TRK_PER_PREF_SITE_STS_LIST" });
        }

        #endregion

        #region ASTROTalkgroupList
        /// <summary>
        /// Resolver function for RF data related to ASTROTalkgroupList set in BLRecord.
        /// </summary>
        [CPStructureResolver("ASTROTalkgroupList", ProductFamily.ASTROEndUserEquipment, "")]
        public static List<CPRecordDescriptor> FindMappedCPStructureForBLRecord_AstroTalkgroupList(IRecord blRec, ICPDocument cpDoc)
        {
            List<CPRecordDescriptor> descriptors = new List<CPRecordDescriptor>();
            // Both named blocks are resolved as a poly-set with offset 0.
            descriptors.AddRange(CPRecordResolverUtility.FindMappedCPStructureForBLRecord_PolySet(blRec, cpDoc,
                new string[2] { "ASTRO_TG_LIST", "ASTRO_TG_ALS_TXT_LIST" }, 0));
            // The alias text list is resolved as an embedded set with no context record.
            descriptors.AddRange(CPRecordResolverUtility.FindMappedCPStructureForBLRecord_Embedded_PolySet(blRec, cpDoc,
                "ASTRO_TG_LST_ALS_TXT_LIST", 0, null));
            return descriptors;
        }

        #endregion

        #region ASTRO25VA
        /// <summary>
        /// Resolver function for RF data related to ASTRO25VA set in BLRecord.
        /// </summary>
        public static List<CPRecordDescriptor> FindMappedCPStructureForBLRecord_GlobalVA(IRecord blRec, ICPDocument cpDoc)
        {
            // For each "VoiceAnnouncementList" record that refers to blRec, the referencing record
            // is resolved rather than blRec itself.
            List<CPRecordDescriptor> descriptors = new List<CPRecordDescriptor>();
            foreach (IRefField refField in blRec.ListAllReferFieldsInSet("VoiceAnnouncementList"))
            {
                IRecord refRec = refField.Parent as IRecord;
                // Each referencing announcement is mapped into "VOICE_ANNOUNCEMENT_LIST" at offset
                // 0, in the same way as the VoiceAnnouncementList resolver below.
                descriptors.AddRange(CPRecordResolverUtility.FindMappedCPStructureForBLRecord_PolySet(refRec, cpDoc, new string[1] { "VOICE_ANNOUNCEMENT_LIST" }, 0));
            }
            return descriptors;
        }
        #endregion
        #region VoiceAnnouncementList
        /// <summary>
        /// Resolver function for RF data related to VoiceAnnouncementList set in BLRecord.
        /// </summary>
        [CPStructureResolver("VoiceAnnouncementList", ProductFamily.ASTROEndUserEquipment, "")]
        public static List<CPRecordDescriptor> FindMappedCPStructureForBLRecord_VAList(IRecord blRec, ICPDocument cpDoc)
        {
            List<CPRecordDescriptor> descriptors = new List<CPRecordDescriptor>();
            // An announcement record resolved directly maps to the same block and offset as one
            // reached through a reference in the method above.
            descriptors.AddRange(CPRecordResolverUtility.FindMappedCPStructureForBLRecord_PolySet(blRec, cpDoc, new string[1] { "VOICE_ANNOUNCEMENT_LIST" }, 0));
            return descriptors;
        }
        #endregion
        #region ASTROConventionalIDList, MDCConventionalIDList, PhoneNumberList, TypeIITrunkingIDList, ASTRO25TrunkingIDList

        /// <summary>
        /// Resolver function for UCL related records 
        /// </summary>
        [CPStructureResolver("ASTROConventionalIDList", ProductFamily.ASTROEndUserEquipment, "")]
        [CPStructureResolver("MDCConventionalIDList", ProductFamily.ASTROEndUserEquipment, "")]
        [CPStructureResolver("PhoneNumberList", ProductFamily.ASTROEndUserEquipment, "")]
        [CPStructureResolver("ASTRO25TrunkingIDList", ProductFamily.ASTROEndUserEquipment, "")]
        [CPStructureResolver("TypeIITrunkingIDList", ProductFamily.ASTROEndUserEquipment, "")]

        public static List<CPRecordDescriptor> FindMappedCPStructureForBLRecord_UCLIDList(IRecord blRec, ICPDocument cpDoc)
        {
            // The name is assigned below from one of two parallel name arrays.
            string name = string.Empty;
            // The parent set name of the ID record selects, through its index in
            // UCLBlockNameMap.UCLIDList_BL, the entry in whichever CP name array applies.
            string blUidType = blRec.Parent.Name;
            List<CPRecordDescriptor> descList = new List<CPRecordDescriptor>();
            // The contact map sits on the Tag of this block. It is built by the Contact resolver,
            // so it is null until a Contact has been resolved.
            ICPBlockType dictBlock = cpDoc["UCL_CONTACT_MASTER_LIST Layout"];
            // If the Tag is null or holds another type, dict is null and the indexer below throws.
            // A contact missing from the map throws KeyNotFoundException.
            Dictionary<IRecord, CPRecordDescriptor> dict = dictBlock.Tag as Dictionary<IRecord, CPRecordDescriptor>;

            //UCLContact from UCL
            CPRecordDescriptor desc = dict[(blRec.Parent.Parent as IRecord)];

            // The block type stored for the owning contact picks the name table. Contacts mapped
            // to the master list layout use UCLIDList_CP, and every other block type uses
            // UCLIDList_CPAPP.
            if (desc.BlockType.Name == "UCL_CONTACT_MASTER_LIST Layout")
            {
                //__UCL DB
                name = UCLBlockNameMap.UCLIDList_CP[CPRecordResolverUtility.IndexOf(blUidType, UCLBlockNameMap.UCLIDList_BL)];
            }
            else
            {
                //__UCL APP
                name = UCLBlockNameMap.UCLIDList_CPAPP[CPRecordResolverUtility.IndexOf(blUidType, UCLBlockNameMap.UCLIDList_BL)];
            }

            // The chosen name is used as the key into cpDoc to get the block type for this ID
            // list.
            ICPBlockType blockType = cpDoc[name];
            // The record index comes from the contact's descriptor, so the ID entry lands in its
            // contact's record, and EntryIndex is the ID's own RecNum. For example, an ID with
            // RecNum 2 under a contact at RecIndex 5 becomes entry 2 of record 5.
            descList.Add(new CPRecordDescriptor() { BlockType = blockType, RecIndex = desc.RecIndex, IsListEntry = true, EntryIndex = blRec.RecNum });
            return descList;
        }
        #endregion
        #region ContactRef
        /// <summary>
        /// Resolver function for UCL related records 
        /// </summary>
        [CPStructureResolver("ContactRef", ProductFamily.ASTROEndUserEquipment, "")]
        public static List<CPRecordDescriptor> FindMappedCPStructureForBLRecord_UCLContactRef(IRecord blRec, ICPDocument cpDoc)
        {
            List<CPRecordDescriptor> descList = new List<CPRecordDescriptor>();
            // This reads the same contact map that the Contact resolver caches on the block Tag,
            // and has the same precondition that it has been built.
            ICPBlockType dictBlock = cpDoc["UCL_CONTACT_MASTER_LIST Layout"];
            Dictionary<IRecord, CPRecordDescriptor> dict = dictBlock.Tag as Dictionary<IRecord, CPRecordDescriptor>;
            // The grandparent of the ContactRef record is the contact used as the key.
            CPRecordDescriptor desc = dict[(blRec.Parent.Parent as IRecord)];
            // Unlike the ID lists, the contact's own block type is reused, with no lookup into a
            // name table. The entry position is the ref record's RecNum within the contact's
            // record.
            descList.Add(new CPRecordDescriptor() { BlockType = desc.BlockType, RecIndex = desc.RecIndex, IsListEntry = true, EntryIndex = blRec.RecNum });
            return descList;
        }
        #endregion

        #region Contact
        /// <summary>
        /// Resolver function for UCL related records 
        /// </summary>
        [CPStructureResolver("Contact", ProductFamily.ASTROEndUserEquipment, "")]
        public static List<CPRecordDescriptor> FindMappedCPStructureForBLRecord_UCLContact(IRecord blRec, ICPDocument cpDoc)
        {
            List<CPRecordDescriptor> descList = new List<CPRecordDescriptor>();
            ICPBlockType dictBlock = cpDoc["UCL_CONTACT_MASTER_LIST Layout"];

            // The map is built lazily the first time a Contact is resolved, and is then reused for
            // every later contact.
            if (dictBlock.Tag == null)
            {
                // The map is built from the whole set containing blRec, so one build covers all of
                // its sibling contacts. It stays on the block for as long as cpDoc keeps it.
                dictBlock.Tag = CPRecordResolverUtility.BuildUpMapForUCLContact((blRec.Parent) as IRecSet, cpDoc);
            }

            Dictionary<IRecord, CPRecordDescriptor> dict = dictBlock.Tag as Dictionary<IRecord, CPRecordDescriptor>;
            // The indexer throws KeyNotFoundException if blRec is not in the map, for example a
            // contact from a set other than the one the map was built from.
            descList.Add(dict[blRec]);
            return descList;
        }
        #endregion

        #region PersonnelAccountability
        /// <summary>
        /// Resolver function for the RF Software lists for Personnel Accountability section.
        /// </summary>
        [CPStructureResolver("PersonnelAccountability", ProductFamily.ASTROEndUserEquipment, "15.00.00")]
        public static List<CPRecordDescriptor> FindMappedCPStructureForBLRecord_PersonnelAccountability(IRecord blRec, ICPDocument cpDoc)
        {
            List<CPRecordDescriptor> descriptors = new List<CPRecordDescriptor>();

            // Each record maps to two blocks: a whole record in the first block and a list entry
            // in the second.
            ICPBlockType paListBT = cpDoc["PA_LST_ALS_LIST"];
            ICPBlockType persAcctListBT = cpDoc["PERS_ACCOUNT_ALERT_LST_ALS_LIST"];
            // The BL record number is used directly as the record index.
            descriptors.Add(new CPRecordDescriptor() { BlockType = paListBT, RecIndex = blRec.RecNum });
            // All entries share record 0 of the alert alias list, and the position is the BL
            // record number. For example, RecNum 4 gives record 4 of PA_LST_ALS_LIST and entry 4
            // of record 0 of PERS_ACCOUNT_ALERT_LST_ALS_LIST.
            descriptors.Add(new CPRecordDescriptor() { BlockType = persAcctListBT, RecIndex = 0, IsListEntry = true, EntryIndex = blRec.RecNum });
            return descriptors;
        }

        #endregion

        #region EnhancedDataPortList
        /// <summary>
        /// Resolver function for the RF Software lists for EnhancedDataPortList section.
        /// </summary>
        [CPStructureResolver("EnhancedDataPortList", ProductFamily.ASTROEndUserEquipment, "12.00.00")]
        public static List<CPRecordDescriptor> FindMappedCPStructureForBLRecord_EnhancedDataPortList(IRecord blRec, ICPDocument cpDoc)
        {
            List<CPRecordDescriptor> descriptors = new List<CPRecordDescriptor>();

            // This uses the same two-block pattern as PersonnelAccountability: a configuration
            // record, plus an alias text entry in a shared record.
            ICPBlockType desBT = cpDoc["DATA_PORT_CFG_LIST"];
            ICPBlockType aliBT = cpDoc["DATA_PORT_CFG_LST_ALS_TXT_LIST"];
            // The configuration record index equals the BL record number.
            descriptors.Add(new CPRecordDescriptor() { BlockType = desBT, RecIndex = blRec.RecNum });
            // Alias text entries all live in record 0, one entry per data port at the data port's
            // RecNum.
            descriptors.Add(new CPRecordDescriptor() { BlockType = aliBT, RecIndex = 0, IsListEntry = true, EntryIndex = blRec.RecNum });
            return descriptors;
        }


        #endregion






    }
}
