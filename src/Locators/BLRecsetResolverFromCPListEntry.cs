/*
 * Maps an entry of a list-type CP record to the BL record set, and the index inside it, that the
 * entry compiles into. Each resolver walks up from the entry to its parent record and the CP
 * document. Most then find the owning CDA record whose list-reference field holds the parent
 * record's item Id, and follow that record's mapped BL records. A parallel name table in
 * PolySetArray chooses the child recset. The talkgroup resolver keeps running per-system offsets
 * in each CP record's Tag, so earlier records of a block shape the indexes of later ones. The
 * zone, voice-announcement and contact resolvers index top-level BL recsets directly by the parent
 * record's index.
 */
namespace ASTRO.RadioFeatures.CompileLogic.Locators
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using BL.Core.Interface;
    using BL.Compile.Interface;
    using Pritatro.CommonCPS.Server.CommonDBConstants;
    using ASTRO.RadioFeatures.CompileLogic.Consts;

    /// <summary>
    /// Static resolver class for the ASTRO product family. Each BLRecsetResolver attribute on a
    /// method names the CP block whose entries that method resolves; one method may carry several.
    /// Every resolver returns a new list, which is empty when nothing matches.
    /// </summary>
    [BLRecsetResolver(ProductFamily.ASTRO)]
    public static class BLRecsetResolverFromCPListEntry
    {
        #region BLRecsetResolver

        /// <summary>
        /// Resolves trunking personality alias text entries through the TRK_PER_CDA block,
        /// accepting a BL record whose parent recset is either the ASTRO25 or the CommonTypeII
        /// trunking personality.
        /// </summary>
        [BLRecsetResolver("TRK_PER_CMP_ALS_TXT_LST_LIST")]
        public static List<BLRecordDescriptor> FindMappedBLRecsetForCPListEntry_forTrkPerAlias(ICPListEntry cpLstEntry, IBLDocument blDoc)
        {
            return FindMappedBLRecsetForCPListEntry_forAlias(cpLstEntry, blDoc, "TRK_PER_CDA",
                name => (name == "ASTRO25TrunkingPersonality" || name == "CommonTypeIITrunkingPersonality"));
        }

        /// <summary>
        /// Resolves trunking system alias text entries through TRK_SYS_CDA, accepting either the
        /// ASTRO25 or the CommonTypeII trunking system recset.
        /// </summary>
        [BLRecsetResolver("TRK_SYS_CMP_ALS_TXT_LST_LIST")]
        public static List<BLRecordDescriptor> FindMappedBLRecsetForCPListEntry_forTrkSysAlias(ICPListEntry cpLstEntry, IBLDocument blDoc)
        {
            return FindMappedBLRecsetForCPListEntry_forAlias(cpLstEntry, blDoc, "TRK_SYS_CDA",
                name => (name == "ASTRO25TrunkingSystem" || name == "CommonTypeIITrunkingSystem"));
        }

        /// <summary>
        /// Shared by both alias resolvers. The CP document sits three parents above the entry
        /// (entry, record, block, document). The list entry's own index selects the record in
        /// blockName, so entry 2 reads blockName record 2. Only the first mapped BL record whose
        /// parent recset name passes the checker is used. The result holds that recset and the
        /// record's RecNum, or is empty when the record is null or no name passes.
        /// </summary>
        public static List<BLRecordDescriptor> FindMappedBLRecsetForCPListEntry_forAlias(ICPListEntry cpLstEntry, IBLDocument blDoc,
             string blockName, SetNameChecker checker)
        {
            ICPDocument doc = cpLstEntry.Parent.Parent.Parent as ICPDocument;
            List<BLRecordDescriptor> descriptors = new List<BLRecordDescriptor>();
            ICPRecord cdaRec = doc[blockName][cpLstEntry.Index];

            if (cdaRec != null)
            {
                foreach (IRecord rec in cdaRec.MappedBLRecords)
                {
                    if (checker(rec.Parent.Name))
                    {
                        descriptors.Add(new BLRecordDescriptor() { Recset = rec.Parent as IRecSet, Index = rec.RecNum });
                        // Stops at the first accepted BL record, so the result never holds more
                        // than one descriptor.
                        break;
                    }
                }
            }
            return descriptors;
        }

        /// <summary>
        /// Resolves site alias entries. The entry's parent is the alias record, and the document is
        /// two parents above that record. The result's recset is a child of the trunking FNE BL
        /// record mapped from the matching TRK_SYS_CDA record, and the index is the entry's own
        /// index.
        /// </summary>
        [BLRecsetResolver("TRK_SYS_SITE_ALS_LIST")]
        public static List<BLRecordDescriptor> FindMappedBLRecset_forTrkFNEEmbeddedSet_SiteAlias(ICPListEntry cpLstEntry, IBLDocument blDoc)
        {
            ICPRecord aliasRec = cpLstEntry.Parent as ICPRecord;
            ICPDocument cpDoc = aliasRec.Parent.Parent as ICPDocument;

            List<BLRecordDescriptor> descriptorList = new List<BLRecordDescriptor>();

            string blockName = CompileUtility.RemoveLastIndex(aliasRec.Name);
            const string cpField_refTrkSys = "TrkSysLabtoolTrunkingSystemSiteAliasListItemID_A19971";

            bool found = false;
            foreach (ICPRecord record in cpDoc["TRK_SYS_CDA"])
            {
                // Only the Id of the reference is compared, not its Type. The cast requires the
                // field's value to be an IshItemName.
                if (((IshItemName)record[cpField_refTrkSys].CPValue).Id == aliasRec.IshItem.Id)
                {
                    foreach (IRecord blRec in record.MappedBLRecords)
                    {
                        // IndexOf gives the position of the BL parent name in the FNE template
                        // table; PolySetArray.TrunkingFNESiteAlias is read at that same position.
                        // For example, a parent name at position 1 selects TrunkingFNESiteAlias[1]
                        // as the child to fetch.
                        int templateIndex = CPRecordResolverUtility.IndexOf(blRec.Parent.Name, PolySetArray.TrunkingFNE);
                        if (templateIndex >= 0)
                        {
                            string targetName = PolySetArray.TrunkingFNESiteAlias[templateIndex];
                            IRecSet tgtRecset = blRec.GetChild(targetName) as IRecSet;
                            descriptorList.Add(new BLRecordDescriptor() { Recset = tgtRecset, Index = cpLstEntry.Index });
                            found = true;
                            break;
                        }
                    }
                }

                // The outer scan stops only after a descriptor was added. A CDA record that
                // references this item but has no BL record in the template table lets the scan go
                // on to later CDA records.
                if (found)
                {
                    break;
                }
            }    

            return descriptorList;
        }

        /// <summary>
        /// Resolves preferred-site-status entries in the same way as site aliases, but through
        /// TRK_PER_CDA. The personality template table picks the position, and the parallel
        /// TrunkingPerPrefSite table names the child recset.
        /// </summary>
        [BLRecsetResolver("TRK_PER_PREF_SITE_STS_LIST")]
        public static List<BLRecordDescriptor> FindMappedBLRecset_forTrkPerEmbeddedSet_PrefSiteAlias(ICPListEntry cpLstEntry, IBLDocument blDoc)
        {
            ICPRecord prefSitStsRec = cpLstEntry.Parent as ICPRecord;
            ICPDocument cpDoc = prefSitStsRec.Parent.Parent as ICPDocument;

            List<BLRecordDescriptor> descriptorList = new List<BLRecordDescriptor>();

            string blockName = CompileUtility.RemoveLastIndex(prefSitStsRec.Name);
            const string cpField_refTrkPer = "TrkPerLabtoolTrunkingPersonalityPreferredSiteStatusListItemID_A19962";

            bool found = false;
            foreach (ICPRecord record in cpDoc["TRK_PER_CDA"])
            {
                if (((IshItemName)record[cpField_refTrkPer].CPValue).Id == prefSitStsRec.IshItem.Id)
                {
                    foreach (IRecord blRec in record.MappedBLRecords)
                    {
                        int templateIndex = CPRecordResolverUtility.IndexOf(blRec.Parent.Name, PolySetArray.TrunkingPersonality);
                        if (templateIndex >= 0)
                        {
                            string targetName = PolySetArray.TrunkingPerPrefSite[templateIndex];
                            IRecSet tgtRecset = blRec.GetChild(targetName) as IRecSet;
                            descriptorList.Add(new BLRecordDescriptor() { Recset = tgtRecset, Index = cpLstEntry.Index });
                            found = true;
                            break;
                        }
                    }
                }

                if (found)
                {
                    break;
                }
            }
            return descriptorList;
        }

        /// <summary>
        /// Resolves talkgroup entries for two blocks and can return two descriptors. The first is
        /// the personality's talkgroup recset at the entry's index. The second is the talkgroup
        /// recset of the trunking FNE that the personality's system refers to. Its index is shifted
        /// by the entries that earlier records of the same block placed for that same system.
        /// </summary>
        [BLRecsetResolver("TRK_PER_AG_TG_FS_LIST")]
        [BLRecsetResolver("TRK_PER_TG_ALS_TXT_LST_LIST")]
        public static List<BLRecordDescriptor> FindMappedBLRecset_forTrkPerEmbeddedSet_TG(ICPListEntry cpLstEntry, IBLDocument blDoc)
        {
            ICPRecord cpRec = cpLstEntry.Parent as ICPRecord;
            // The parent block is kept so the previous record's Tag can be read by index.
            ICPBlockType trkPerCPBlock = cpRec.Parent as ICPBlockType;
            ICPDocument cpDoc = cpRec.Parent.Parent as ICPDocument;

            List<BLRecordDescriptor> descriptorList = new List<BLRecordDescriptor>();

            string blockName = CompileUtility.RemoveLastIndex(cpRec.Name);
            string cpField_refTrkPer = string.Empty;
            string trkSystem = string.Empty;

            // The block name picks which TRK_PER_CDA field holds the reference to this list
            // record.
            if (blockName == "TRK_PER_AG_TG_FS_LIST")
            {
                cpField_refTrkPer = "TrkPerLabtoolTrunkingPersonalityAGTGFSListItemID_A21508";
            }
            else if (blockName == "TRK_PER_TG_ALS_TXT_LST_LIST")
            {
                cpField_refTrkPer = "TrkPerLabtoolTrunkingPersonalityTalkGroupAliasListItemID_A19960";
            }

            bool found = false;
            foreach (ICPRecord record in cpDoc["TRK_PER_CDA"])
            {
                if (((IshItemName)record[cpField_refTrkPer].CPValue).Id == cpRec.IshItem.Id)
                {
                    IshItemName nameItemRef;
                    foreach (IRecord blRec in record.MappedBLRecords)
                    {
                        int templateIndex = CPRecordResolverUtility.IndexOf(blRec.Parent.Name, PolySetArray.TrunkingPersonality);
                        if (templateIndex >= 0)
                        {
                            string tgTargetName = PolySetArray.TrunkingTalkgroup[templateIndex];
                            IRecSet tgtRecset = blRec.GetChild(tgTargetName) as IRecSet;
                            // The system reference's text becomes the key of the per-system offset
                            // maps. It is set only when a personality template matched.
                            trkSystem = record["TrkPerGeneralSystem_A9237"].CPValue.ToString();
                            descriptorList.Add(new BLRecordDescriptor() { Recset = tgtRecset, Index = cpLstEntry.Index });
                            // This break leaves only the inner loop. The FNE lookup below still
                            // runs for the same CDA record.
                            found = true;
                            break;
                        }
                    }

                    // The reference's Type is used as the CP block name and its Id as the record
                    // index in that block, whose mapped BL records are then searched for a
                    // trunking FNE template.
                    nameItemRef = (IshItemName)record["TrkPerGeneralSystem_A9237"].CPValue;
                    foreach (IRecord fneBlRec in cpDoc[nameItemRef.Type][nameItemRef.Id].MappedBLRecords)
                    {
                        int tempIndex = CPRecordResolverUtility.IndexOf(fneBlRec.Parent.Name, PolySetArray.TrunkingFNE);
                        if (tempIndex >= 0)
                        {
                            string tgTarget = PolySetArray.TrunkingFNETalkgroup[tempIndex];
                            IRecSet tgtRecset2 = fneBlRec.GetChild(tgTarget) as IRecSet;

                            // The first record of the block starts at offset 0.
                            int startIndex = 0;

                            // A null Tag means this record's offsets were not yet computed. The
                            // helper computes them once and stores them in cpRec.Tag, so later
                            // entries of the same record reuse them.
                            if (cpRec.Tag == null)
                            {
                                GetFNETgStartPos_Enhancement(blockName, trkSystem, cpRec);
                            }

                            //the first poly self does not need to calculate the start index.
                            if (cpRec.Index > 0)
                            {
                                //get previous ICPRecord
                                Dictionary<string, Dictionary<string, int>> prevRecTgStarts = trkPerCPBlock[cpRec.Index - 1].Tag as Dictionary<string, Dictionary<string, int>>;
                                // Starts as an empty map, so a block or system that the previous
                                // record never recorded gives offset 0.
                                Dictionary<string, int> prevRecTrkSysTgStarts = new Dictionary<string, int>();

                                if (prevRecTgStarts.ContainsKey(blockName))
                                {
                                    prevRecTrkSysTgStarts = prevRecTgStarts[blockName];
                                }

                                // The previous record's value is the end position of its entries
                                // for this system. If the previous Tag maps this block to {"S":
                                // 12}, entry 3 of the current record with system "S" gets FNE
                                // index 15.
                                if (prevRecTrkSysTgStarts.ContainsKey(trkSystem))
                                {
                                    startIndex = prevRecTrkSysTgStarts[trkSystem];
                                }
                            }
                            descriptorList.Add(new BLRecordDescriptor() { Recset = tgtRecset2, Index = startIndex + cpLstEntry.Index });
                            found = true;
                            break;
                        }
                    }
                }

                // Both descriptors of a match come from one CDA record, and the scan ends there.
                if (found)
                {
                    break;
                }
            }
            return descriptorList;
        }

        #region private methods
        /// <summary>
        /// Builds cpRec.Tag as a map from block name to a map from system key to end position. For
        /// the current system, the end is the previous record's end for it, or 0, plus this
        /// record's entry count. Ends for other systems and maps for other blocks are copied from
        /// the previous record. For example, a previous {A:5, B:8} and a current record of system A
        /// with 4 entries gives {A:9, B:8}.
        /// </summary>
        private static void GetFNETgStartPos_Enhancement(string blockName, string currentRefTrkSysCPValue, ICPRecord cpRec)
        {
            Dictionary<string, int> currentTrkSys_TgStartPos = new Dictionary<string, int>();
            Dictionary<string, Dictionary<string, int>> currentRecTrkSysNames_TgStartPos = new Dictionary<string, Dictionary<string, int>>();

            int currentPos = cpRec.Index;
            int startPos = 0;

            //the first poly self does not need to calculate the start index later. But if there is vice versa condition, will need it. So let's keep it.
            if (currentPos > 0)
            {
                // The offsets build on the previous record only, so the previous record must
                // already carry its Tag. Records are expected to be resolved in index order; a
                // record with no entries is never resolved, so its Tag is made here.
                ICPRecord prevCpRec = ((cpRec.Parent as ICPBlockType)[currentPos - 1]);
                // The recursion keeps stepping back through consecutive records that have no
                // entries and no Tag. It stops at one that has entries or a Tag, or at index 0.
                // Each of them is tagged with the same system key.
                if (prevCpRec.Tag == null && prevCpRec.CPListEntries.Count == 0)
                {
                    GetFNETgStartPos_Enhancement(blockName, currentRefTrkSysCPValue, prevCpRec);
                }
                // A previous record that has entries but no Tag yet passes nothing on, so the
                // current record is counted from 0.
                if (prevCpRec.Tag != null)
                {
                    Dictionary<string, Dictionary<string, int>> prevRecTgStarts = prevCpRec.Tag as Dictionary<string, Dictionary<string, int>>;
                    Dictionary<string, int> prevRecTrkSysTgStarts = new Dictionary<string, int>();

                    if (prevRecTgStarts.ContainsKey(blockName))
                    {
                        prevRecTrkSysTgStarts = prevRecTgStarts[blockName];
                    }

                    // Other blocks' maps are added by reference, so these inner dictionaries are
                    // shared between consecutive records' Tags.
                    foreach (string name in prevRecTgStarts.Keys)
                    {
                        if (name != blockName && !currentRecTrkSysNames_TgStartPos.ContainsKey(blockName))
                        {
                            currentRecTrkSysNames_TgStartPos.Add(name, prevRecTgStarts[name]);
                        }
                    }

                    if (prevRecTrkSysTgStarts.ContainsKey(currentRefTrkSysCPValue))
                    {
                        startPos = prevRecTrkSysTgStarts[currentRefTrkSysCPValue];
                    }

                    // Other systems keep their end positions unchanged. Only the current system
                    // advances by this record's entry count.
                    foreach (string trkSysCPValue in prevRecTrkSysTgStarts.Keys)
                    {
                        if (trkSysCPValue != currentRefTrkSysCPValue && !currentTrkSys_TgStartPos.ContainsKey(trkSysCPValue))
                        {
                            currentTrkSys_TgStartPos.Add(trkSysCPValue, prevRecTrkSysTgStarts[trkSysCPValue]);
                        }
                    }
                }
            }

            // The stored end (start plus entry count) is what the next record reads as its start
            // for this system.
            if (!currentTrkSys_TgStartPos.ContainsKey(currentRefTrkSysCPValue))
            {
                currentTrkSys_TgStartPos.Add(currentRefTrkSysCPValue, startPos + cpRec.CPListEntries.Count);
            }

            if (!currentRecTrkSysNames_TgStartPos.ContainsKey(blockName))
            {
                currentRecTrkSysNames_TgStartPos.Add(blockName, currentTrkSys_TgStartPos);
            }
            // Replaces any earlier Tag. The talkgroup resolver and this helper read it back from
            // the next record.
            cpRec.Tag = currentRecTrkSysNames_TgStartPos;
        }

        #endregion

        /// <summary>
        /// Resolves message alias and message alias text entries through TRK_SYS_CDA and the FNE
        /// message-alias template table. It returns the child recset's full path instead of the
        /// recset, so the child must exist for FullName to be read.
        /// </summary>
        [BLRecsetResolver("TRK_SYS_MSG_ALS_LIST")]
        [BLRecsetResolver("TRK_SYS_MSG_ALS_TXT_LIST")]
        public static List<BLRecordDescriptor> FindMappedBLRecset_forTrkSysEmbeddedSet_MsgAlias(ICPListEntry cpLstEntry, IBLDocument blDoc)
        {
            ICPRecord cpRec = cpLstEntry.Parent as ICPRecord;
            ICPDocument cpDoc = cpRec.Parent.Parent as ICPDocument;

            List<BLRecordDescriptor> descriptorList = new List<BLRecordDescriptor>();

            string blockName = CompileUtility.RemoveLastIndex(cpRec.Name);
            string cpField_refTrkSys = string.Empty;

            // The block name chooses which TRK_SYS_CDA field references this list record.
            if (blockName == "TRK_SYS_MSG_ALS_LIST")
            {
                cpField_refTrkSys = "TrkSysLabtoolTrunkingSystemMessageAliasListItemID_A19969";
            }
            else if (blockName == "TRK_SYS_MSG_ALS_TXT_LIST")
            {
                cpField_refTrkSys = "TrkSysLabtoolTrunkingSystemMessageAliasTextListItemID_A19970";
            }

            bool found = false;
            foreach (ICPRecord record in cpDoc["TRK_SYS_CDA"])
            {
                if (((IshItemName)record[cpField_refTrkSys].CPValue).Id == cpRec.IshItem.Id)
                {
                    foreach (IRecord blRec in record.MappedBLRecords)
                    {
                        int templateIndex = CPRecordResolverUtility.IndexOf(blRec.Parent.Name, PolySetArray.TrunkingFNE);
                        if (templateIndex >= 0)
                        {
                            string targetName = PolySetArray.TrunkingFNEMsgAlias[templateIndex];
                            IRecSet tgtRecset = blRec.GetChild(targetName) as IRecSet;
                            descriptorList.Add(new BLRecordDescriptor() { RecsetPath = tgtRecset.FullName, Index = cpLstEntry.Index });
                            found = true;
                            break;
                        }
                    }
                }

                if (found)
                {
                    break;
                }
            }
            return descriptorList;
        }

        /// <summary>
        /// Asks the shared utility with the CommonTypeII FNE container names first. Only when that
        /// yields no descriptor does it retry with the ASTRO25 names, using the same reference
        /// field.
        /// </summary>
        [BLRecsetResolver("TRK_SYS_T2_OBT_CHAN_ASGN_LIST")]
        public static List<BLRecordDescriptor> FindMappedBLRecset_forTrkSysEmbeddedSet_OBTCh(ICPListEntry cpLstEntry, IBLDocument blDoc)
        {
            //refOBTCh record is under CommonTypeIIFNEOBTChanAssign set.
            List<BLRecordDescriptor> descriptorList =
                BLRecsetResolverUtility.FindMappedBLRecset_forEmbeddedPolySet_SingleContainer_FromCPListEntry(
                cpLstEntry, blDoc, "TrkSysLabtoolTrunkingSystemIIOBTChannelAssignmentListItemID_A19966",
                "CommonTypeIIFixedNetworkEquipment", "CommonTypeIIFNEOBTChanAssign");

            if (descriptorList.Count() == 0)
            {
                descriptorList =
                BLRecsetResolverUtility.FindMappedBLRecset_forEmbeddedPolySet_SingleContainer_FromCPListEntry(
                cpLstEntry, blDoc, "TrkSysLabtoolTrunkingSystemIIOBTChannelAssignmentListItemID_A19966",
                "ASTRO25FixedNetworkEquipment", "ASTRO25FNEOBTChanAssign");
            }

            return descriptorList;
        }

        /// <summary>
        /// Same two-step lookup as the OBT channel resolver, but tries the ASTRO25 FNE channel ID
        /// container before the CommonTypeII one.
        /// </summary>
        [BLRecsetResolver("TRK_SYS_APCO_CHAN_ID_LIST")]
        public static List<BLRecordDescriptor> FindMappedBLRecset_forTrkSysEmbeddedSet_APCOChannelID(ICPListEntry cpLstEntry, IBLDocument blDoc)
        {
            List<BLRecordDescriptor> descriptorList =
                BLRecsetResolverUtility.FindMappedBLRecset_forEmbeddedPolySet_SingleContainer_FromCPListEntry(
                cpLstEntry, blDoc, "TrkSysLabtoolTrunkingSystemAPCOChannelIdentifierListItemID_A19965",
                "ASTRO25FixedNetworkEquipment", "ASTRO25FNEChannelID");

            if (descriptorList.Count() == 0)
            {
                descriptorList =
                BLRecsetResolverUtility.FindMappedBLRecset_forEmbeddedPolySet_SingleContainer_FromCPListEntry(
                cpLstEntry, blDoc, "TrkSysLabtoolTrunkingSystemAPCOChannelIdentifierListItemID_A19965",
                "CommonTypeIIFixedNetworkEquipment", "CommonTypeIIFNEChannelID");
            }

            return descriptorList;
        }

        /// <summary>
        /// Resolves conventional channel option entries. The parent record's index is the first
        /// dimension and the entry's index the second. The second index becomes the index in the
        /// ConventionalFreqOptions child of the matching CNV_PER_CDA record's BL record.
        /// </summary>
        [BLRecsetResolver("CNV_PER_CHAN_OPTN_LIST")]
        [BLRecsetResolver("CNV_PER_CHAN_OPTN_ALS_TXT_LST_LIST")]
        public static List<BLRecordDescriptor> FindMappedBLRecset_forCnvPerEmbeddedSet_Global(ICPListEntry cpLstEntry, IBLDocument blDoc)
        {
            ICPDocument cpDoc = cpLstEntry.Parent.Parent.Parent as ICPDocument;

            int cpChanPerFirstDimIdx = (cpLstEntry.Parent as ICPRecord).Index;
            int cpChanPerSecondDimIdx = cpLstEntry.Index;

            // This lookup always reads the CNV_PER_CHAN_OPTN_LIST block, even when the entry
            // belongs to the alias text block.
            ICPListEntry subRecLstEntryCP = cpDoc["CNV_PER_CHAN_OPTN_LIST"][cpChanPerFirstDimIdx].CPListEntries[cpChanPerSecondDimIdx];

            List<BLRecordDescriptor> descriptorList = new List<BLRecordDescriptor>();

            string blockName = CompileUtility.RemoveLastIndex(cpLstEntry.Parent.Name);
            bool foundArec = false;
            foreach (ICPRecord cpRecord in cpDoc["CNV_PER_CDA"])
            {
                if (((IshItemName)cpRecord["CnvPerLabtoolConventionalPersonalityChannelOptionsListItemID_A20474"].CPValue).Id ==
                    (cpLstEntry.Parent as ICPRecord).IshItem.Id)
                {
                    // Only the first mapped BL record is examined. The loop ends after it in every
                    // case.
                    foreach (IRecord blRec in cpRecord.MappedBLRecords)
                    {
                        string targetName = "ConventionalFreqOptions";
                        IRecSet tgtRecset = blRec.GetChild(targetName) as IRecSet;

                        if (tgtRecset != null)
                        {
                            descriptorList.Add(new BLRecordDescriptor() { Recset = tgtRecset, Index = cpChanPerSecondDimIdx });
                        }

                        // The scan ends even when the child recset was absent, and the result then
                        // stays empty.
                        foundArec = true;
                        break;
                    }
                }

                if (foundArec)
                {
                    break;
                }
            }

            return descriptorList;
        }

      

        /// <summary>
        /// Resolves zone channel assignment entries with no CDA lookup. The list record's index
        /// selects the record in the top-level Zones recset, and the entry's index is the position
        /// in its Channel recset.
        /// </summary>
        [BLRecsetResolver("ZN_CHAN_PER_ASGN_LIST")]
        [BLRecsetResolver("ZN_CHAN_PER_ASGN_FRONT_DISPLAY_TXT_LIST")]
        [BLRecsetResolver("ZN_CHAN_PER_ASGN_TOP_DISPLAY_TXT_LIST")]
        public static List<BLRecordDescriptor> FindMappedBLRecset_forZCA(ICPListEntry channelLstEntry, IBLDocument blDoc)
        {
            ICPDocument cpDoc = (channelLstEntry.Parent as ICPRecord).Parent.Parent as ICPDocument;
            ICPRecord subRecord = channelLstEntry.Parent as ICPRecord;
            List<BLRecordDescriptor> descriptorList = new List<BLRecordDescriptor>();

            string blockName = CompileUtility.RemoveLastIndex(subRecord.Name);

            IRecSet recSet = blDoc.Root.GetRecSetOfTopLevel("Zones")[subRecord.Index].GetRecSetFromSelf("Channel");

            descriptorList.Add(new BLRecordDescriptor() { Recset = recSet, Index = channelLstEntry.Index });

            return descriptorList;
        }

        /// <summary>
        /// Maps a voice announcement entry to the VAData recset under the GlobalVoiceAnnouncement
        /// record at the parent record's index. It throws when that recset is null. It carries no
        /// resolver attribute.
        /// </summary>
        public static List<BLRecordDescriptor> FindMappedBLRecset_forVAData(ICPListEntry vaEntry, IBLDocument blDoc)
        {
            ICPDocument doc = vaEntry.Parent.Parent.Parent as ICPDocument;
            IRecSet bLrecSet = null;
            List<BLRecordDescriptor> descriptorList = new List<BLRecordDescriptor>();

            string blockName = CompileUtility.RemoveLastIndex(vaEntry.Parent.Name);
            int currGlobalIdx = (vaEntry.Parent as ICPRecord).Index;

            bLrecSet = blDoc.Root.GetRecSetOfTopLevel("GlobalVoiceAnnouncement")[currGlobalIdx].GetRecSetFromSelf("VAData");
            if (bLrecSet == null)
            {
                throw new Exception("invalid recset path. ");
            }
            descriptorList.Add(new BLRecordDescriptor() { Recset = bLrecSet, Index = vaEntry.Index });

            return descriptorList;
        }

        /// <summary>
        /// Maps a contact master list entry to the ContactRef recset of the Contact record at the
        /// parent record's index, at the entry's own index.
        /// </summary>
        [BLRecsetResolver("UCL_CONTACT_MASTER_LIST Layout")]
        public static List<BLRecordDescriptor> FindMappedBLRecset_forUCLContactEntry(ICPListEntry contactEntry, IBLDocument blDoc)
        {
            ICPDocument doc = contactEntry.Parent.Parent.Parent as ICPDocument;
            ICPRecord signallingRec = contactEntry.Parent as ICPRecord;
            IRecSet bLrecSet = null;
            List<BLRecordDescriptor> descriptorList = new List<BLRecordDescriptor>();

            string blockName = CompileUtility.RemoveLastIndex(contactEntry.Parent.Name);

            bLrecSet = blDoc.Root.GetRecSetOfTopLevel("Contact")[signallingRec.Index].GetRecSetFromSelf("ContactRef");
            descriptorList.Add(new BLRecordDescriptor() { Recset = bLrecSet, Index = contactEntry.Index });
            return descriptorList;
        }

        /// <summary>
        /// Resolves signalling entries of the UCL contact lists, in plain and CPS_PART_ forms. The
        /// Contact record is found by locating the master-list record whose entries reference this
        /// signalling record. The result is a path to that Contact record's signalling recset, with
        /// the entry's index.
        /// </summary>
        [BLRecsetResolver("UCL_CONTACT_CNV_TRK_A25_LIST Layout")]
        [BLRecsetResolver("UCL_CONTACT_CNV_ASTRO_ID_LIST Layout")]
        [BLRecsetResolver("UCL_CONTACT_TRK_T2_LIST Layout")]
        [BLRecsetResolver("UCL_CONTACT_CNV_MDC_ID_LIST Layout")]
        [BLRecsetResolver("UCL_CONTACT_PHONE_NUM_LIST Layout")]

        [BLRecsetResolver("CPS_PART_UCL_CONTACT_CNV_TRK_A25_LIST Layout")]
        [BLRecsetResolver("CPS_PART_UCL_CONTACT_CNV_ASTRO_ID_LIST Layout")]
        [BLRecsetResolver("CPS_PART_UCL_CONTACT_TRK_T2_LIST Layout")]
        [BLRecsetResolver("CPS_PART_UCL_CONTACT_CNV_MDC_ID_LIST Layout")]
        [BLRecsetResolver("CPS_PART_UCL_CONTACT_PHONE_NUM_LIST Layout")]
        public static List<BLRecordDescriptor> FindMappedBLRecset_forUCLContactSignallingEntry(ICPListEntry signallingEntry, IBLDocument blDoc)
        {
            ICPDocument doc = signallingEntry.Parent.Parent.Parent as ICPDocument;
            ICPRecord signallingRec = signallingEntry.Parent as ICPRecord;
            List<BLRecordDescriptor> descriptorList = new List<BLRecordDescriptor>();

            string blockName = CompileUtility.RemoveLastIndex(signallingEntry.Parent.Name);
            // NOT_FOUND marks that no master-list record references this signalling record yet.
            int parentIndex = CPRecordResolverUtility.NOT_FOUND;
            foreach (ICPRecord cpRec in doc["UCL_CONTACT_MASTER_LIST Layout"])
            {
                foreach (ICPListEntry cpListEntry in cpRec.CPListEntries)
                {
                    IshItemName itemRef = (IshItemName)((cpListEntry["List Entry"] as ICPRefField).CPValue);

                    // Both Type and Id must match, since signalling records of different blocks
                    // can share an Id.
                    if (itemRef.Type == signallingRec.IshItem.Type && itemRef.Id == signallingRec.IshItem.Id)
                    {
                        parentIndex = cpRec.Index;
                        break;
                    }
                }

                // Leaves the outer loop once the inner loop has set the index.
                if (parentIndex != CPRecordResolverUtility.NOT_FOUND)
                {
                    break;
                }
            }

            // Every signalling record must be listed in some master-list record; otherwise the
            // resolver throws.
            if (parentIndex == CPRecordResolverUtility.NOT_FOUND)
            {
                throw new Exception("something wrong in PBA.");
            }

            // A name starting with CPS_PART_ (in any letter case) is looked up as the same name
            // without that prefix, so both forms map to one BL ID.
            if (blockName.StartsWith("CPS_PART_", StringComparison.OrdinalIgnoreCase))
            {
                blockName = blockName.Substring("CPS_PART_".Length);
            }

            // UCLIDList_CP and UCLIDList_BL are parallel tables. The position of the CP block name
            // in the first picks the BL child name in the second.
            string UCLID = UCLBlockNameMap.UCLIDList_BL[CPRecordResolverUtility.IndexOf(blockName,
                             UCLBlockNameMap.UCLIDList_CP)];

            // Appends the master-list record's index to the Contact recset's full name, then joins
            // the UCL child name, giving the path of the recset that receives the entry.
            string contactRecFullpath = CompileUtility.AddLastIndex(blDoc.Root.GetRecSetOfTopLevel("Contact").FullName, parentIndex);
            contactRecFullpath = CompileUtility.CombineBLPath(contactRecFullpath, UCLID);
            descriptorList.Add(new BLRecordDescriptor() { RecsetPath = contactRecFullpath, Index = signallingEntry.Index });
            return descriptorList;
        }

        #endregion
    }
}
