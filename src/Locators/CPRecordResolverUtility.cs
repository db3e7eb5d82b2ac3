/*
 * Translates records of the BL model into descriptors of where they sit in the CP document: a
 * block type, a record index and, for list entries, an entry index. A poly set record's position
 * is its own record number plus an offset. That offset is the total record count of the sets that
 * come before its set in a set array. Embedded poly set records become list entries of the CP
 * record that matches their owning record. Trunking FNE records take their index from the records
 * that refer to them. Reverse helpers turn a CP list entry back into a running index across a
 * block type. The UCL helpers split contacts between two master list block types according to hot
 * list references, numbering each block on its own.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BL.Compile.Interface;
using BL.Core.Interface;
using ASTRO.RadioFeatures.CompileLogic.Consts;
using ASTRO.RadioFeatures.CompileLogic.Helper;

namespace ASTRO.RadioFeatures.CompileLogic.Locators
{
    internal static class CPRecordResolverUtility
    {
        #region Consts
        /// <summary>
        /// Used as EntryIndex for descriptors that are not list entries, and as IndexOf's result
        /// when the item is absent.
        /// </summary>
        public const int NOT_FOUND = -1;
        #endregion

        #region Functions
        // A TRK FNE record's index in RCDB structure is determined by the Trunking Personality record. Each Trunking Personality record is mapped sequentially with each TrkFNE record.
        public static List<CPRecordDescriptor> FindMappedCPStructureForBLRecord_TrkFNE(IRecord blRec, ICPDocument cpDoc, int startIndex, string setName)
        {
            // One descriptor is made for each field in setName that refers to blRec, all in
            // TRK_SYS_CDA. The index comes from the referring personality record, not from blRec.
            // For example, with startIndex 2 and references from personality records 0 and 3, the
            // result has RecIndex 2 and 5.
            List<CPRecordDescriptor> ret = new List<CPRecordDescriptor>();
            foreach(IRefField refFld in blRec.ListAllReferFieldsInSet(setName))
            {
                IRecord perRec = refFld.Parent as IRecord;
                CPRecordDescriptor cpRecDesc = new CPRecordDescriptor()
                {
                    BlockType = cpDoc["TRK_SYS_CDA"],
                    IsListEntry = false,
                    RecIndex = startIndex + perRec.RecNum,
                    EntryIndex = CPRecordResolverUtility.NOT_FOUND,
                };
                ret.Add(cpRecDesc);
            }
            return ret;
        }

        public static  List<CPRecordDescriptor> FindMappedCPStructureForBLRecord_PolySet(IRecord blRec, ICPDocument cpDoc, string[] blockNames, int startIndex)
        {
            // Every block name gets the same RecIndex; for example, startIndex 4 and RecNum 1 give
            // record 5 in each block.
            List<CPRecordDescriptor> ret = new List<CPRecordDescriptor>();

            foreach (string blockName in blockNames)
            {
                CPRecordDescriptor cpRecDesc = new CPRecordDescriptor()
                {
                    BlockType = cpDoc[blockName],
                    IsListEntry = false,
                    RecIndex = startIndex + blRec.RecNum,
                    EntryIndex = CPRecordResolverUtility.NOT_FOUND,
                };
                ret.Add(cpRecDesc);
            }
            return ret;
        }

        public static List<CPRecordDescriptor> FindMappedCPStructureForBLRecord_PolySetAlias(IRecord blRec, ICPDocument cpDoc, string[] blockNames, int startIndex)
        {
            // All records of this set are list entries of record 0 in each block. The running
            // index startIndex + RecNum picks the entry.
            List<CPRecordDescriptor> ret = new List<CPRecordDescriptor>();

            foreach (string blockName in blockNames)
            {
                CPRecordDescriptor cpRecDesc = new CPRecordDescriptor()
                {
                    BlockType = cpDoc[blockName],
                    IsListEntry = true,                    
                    RecIndex = 0, // always 0
                    EntryIndex = startIndex + blRec.RecNum, 
                };
                ret.Add(cpRecDesc);
            }
            return ret;
        }

        public static List<CPRecordDescriptor> FindMappedCPStructureForBLRecord_CnvPerFreqOpt(IRecord parentRec, IRecord embeddedRec, ICPDocument cpDoc, string[] blockNames, int startIndex)
        {
            // The parent record, shifted by startIndex, chooses the CP record. The embedded
            // record's own number chooses the entry, with no offset.
            List<CPRecordDescriptor> ret = new List<CPRecordDescriptor>();

            foreach (string blockName in blockNames)
            {
                CPRecordDescriptor cpRecDesc = new CPRecordDescriptor()
                {
                    BlockType = cpDoc[blockName],
                    IsListEntry = true,
                    RecIndex = startIndex + parentRec.RecNum, // index in the poly set
                    EntryIndex = embeddedRec.RecNum, // index in the embedded poly set 
                };
                ret.Add(cpRecDesc);
            }
            return ret;
        }

        // For Poly Set embedded in Poly Set, the bl record is embedded in a poly set record.
        public static List<CPRecordDescriptor> FindMappedCPStructureForBLRecord_Embedded_PolySet(IRecord blRec, ICPDocument cpDoc, string blockName, int startIndex, IRecord baseSet = null)
        {
            List<CPRecordDescriptor> ret = new List<CPRecordDescriptor>();

            // The owning record is baseSet when it is given, otherwise the record two levels above
            // blRec. For example, an owner RecNum of 2, startIndex 3 and blRec RecNum 1 give
            // RecIndex 5 and EntryIndex 1.
            int recIndex = CPRecordResolverUtility.NOT_FOUND;
            if(baseSet != null)
            {
                recIndex = baseSet.RecNum;
            }
            else
            {
                recIndex = (blRec.Parent.Parent as IRecord).RecNum;
            }

            CPRecordDescriptor cpRecDesc = new CPRecordDescriptor()
            {
                BlockType = cpDoc[blockName],
                IsListEntry = true,
                RecIndex = startIndex + recIndex, // index is the record in the poly set
                EntryIndex = blRec.RecNum //index maps the cp list entry in the embedded poly set
            };
            ret.Add(cpRecDesc);

            return ret;
        }
        
        public static List<CPRecordDescriptor> FindMappedCPStructureForBLRecord_TrkFNE_EmbeddedSet(IRecord blRec, ICPDocument cpDoc, string[] blockNames)
        {
            List<CPRecordDescriptor> ret = new List<CPRecordDescriptor>();
            // The trunking system set name is picked by position: the place of the FNE set's name
            // in TrunkingFNE selects the same place in TrunkingSystem. A name not in TrunkingFNE
            // yields -1, and the array access throws.
            string trkSys = PolySetArray.TrunkingSystem[IndexOf(blRec.Parent.Parent.Parent.Name, PolySetArray.TrunkingFNE)];
            // Every trunking system record that refers to the owning FNE record gets its own
            // descriptors. Each uses the offset of that system record's set, so one embedded FNE
            // record can map into several records.
            foreach(IRefField refFld in (blRec.Parent.Parent as IRecord).ListAllReferFieldsInSet(trkSys))
            {
                IRecord trkSysRec = refFld.Parent as IRecord;
                int startIndex = GetCPIndexOffsetForPolySet(trkSysRec, PolySetArray.TrunkingSystem);
                foreach(string blockName in blockNames)
                {
                    ret.AddRange(FindMappedCPStructureForBLRecord_Embedded_PolySet(blRec, cpDoc, blockName, startIndex, trkSysRec));
                }
            }
            return ret;
        }

        public static List<CPRecordDescriptor> FindMappedCPStructureForBLRecord_TrkPer_EmbeddedSet(IRecord blRec, ICPDocument cpDoc, string[] blockNames)
        {
            List<CPRecordDescriptor> ret = new List<CPRecordDescriptor>();
            IRecord perRec = (blRec.Parent.Parent as IRecord);           
            foreach(string blockName in blockNames)
            {
                // The personality record two levels up is both the offset source and the owning
                // record, so its RecNum selects the CP record.
                ret.AddRange(FindMappedCPStructureForBLRecord_Embedded_PolySet(blRec, cpDoc, blockName, GetCPIndexOffsetForPolySet(perRec, PolySetArray.TrunkingPersonality), perRec));
            }
            return ret;

        }

        public static int GetCPIndexOffsetForPolySet(IRecord rec, string[] setArray)
        {
            // The loop adds the top level record counts of each set that comes before the record's
            // own set in setArray. For example, with sets A, B, C holding 3 and 2 records in A and
            // B, a record in C gets offset 5. A set that is not in the array gets the total of all
            // sets.
            var offset = 0;

            foreach (string set in setArray)
            {
                if (set == rec.Parent.Name)
                    break;

                offset += rec.Document.Root.GetRecSetOfTopLevel(set).Count();
            }

            return offset;
        }

        internal static int IndexOf(string item, string[] Array)
        {
            // This returns the position of the first exact match, or NOT_FOUND.
            int i = 0;
            foreach (string node in Array)
            {
                if (node == item)
                    return i;
                i++;
            }
            return CPRecordResolverUtility.NOT_FOUND;
        }

        internal static bool FindItems(string[] items, string[] Array)
        {
            // This returns true as soon as any name appears in both arrays; it returns false when
            // either array is empty.
            foreach(string x in Array)
            {
                foreach(string item in items)
                {
                    if(x == item)
                    {
                        return true;
                    }
                    
                }
            }
            return false;
        }

        // find the index in a series of bl poly set recs
        internal static int GetAbsIndexForCPListEntry(ICPListEntry cpLstEntry, string blockName)
        {
            // The document is reached three parents up from the entry. The loop adds the entry
            // counts of the block's records that come before the entry's record, then adds the
            // entry's own Index. For example, records with 3 and 2 entries followed by the entry
            // at Index 1 in the third record give 6.
            ICPBlockType bt = (cpLstEntry.Parent.Parent.Parent as ICPDocument)[blockName];
            int index = 0;
            foreach(ICPRecord rec in bt)
            {                
                if(rec == cpLstEntry.Parent as ICPRecord)
                {
                    index += cpLstEntry.Index;
                    break;
                }                
                index += rec.CPListEntries.Count();
            }
            return index;
        }

        // find the relative index (within its poly set) in a series of bl poly set recs
        internal static int GetPolySetIndexForCPListEntry(ICPListEntry cpLstEntry, string blockName)
        {
            // Entries are counted across all records of the block until this exact entry is met.
            // If it is never met, the entry's own Index is returned.
            ICPBlockType bt = (cpLstEntry.Parent.Parent.Parent as ICPDocument)[blockName];
            int index = 0;
            foreach (ICPRecord rec in bt)
            {
                foreach(ICPListEntry lstEntry in rec.CPListEntries)
                {
                    if (lstEntry == cpLstEntry)
                    {
                        return index;
                    }
                    index++;
                }
            }
            return cpLstEntry.Index;
        }

        #endregion



        #region UCL related
        public static bool IsReferredByHotList(IRecord rec)
        {
            // A contact counts as hot-list referred only when a list item referring to it is
            // itself referenced from one of the hot list sets.
            IList<IRefField> allRefFlds = rec.ListAllReferFieldsInSet("UnifiedCallListItem"); //All the Refs from the HostList
            // A contact with no referring list items cannot be on a hot list.
            if (!allRefFlds.Any())
                return false;

            foreach (IRefField refFl in allRefFlds)
            {
                IRecord uclItem = refFl.Parent as IRecord;
                List<IRefField> refFld_HotItems = new List<IRefField>();
                // For each list item that refers to the contact, references to that item are
                // gathered from every hot list set.
                PolySetArray.HotListItemArray.ToList().ForEach(s => { refFld_HotItems.AddRange(uclItem.ListAllReferFieldsInSet(s)); });
                if (refFld_HotItems.Any())//HotLists contains the Hosts
                {
                    foreach (var hotItemRefFld in refFld_HotItems)
                    {
                        // The first gathered reference whose set is one of the hot list sets
                        // settles the answer.
                        if (PolySetArray.HotListItemArray.Contains(hotItemRefFld.RecSet.Name))
                            return true;
                    }
                }
            }
            return false;
        }

        public static ICPBlockType FindBlockTypeForContact(IRecord blRec, ICPDocument cpDoc)
        {

            ICPBlockType blockType = null;
            // Contacts on a hot list go to the CPS_PART-prefixed master list; all others go to the
            // plain master list.
            if (IsReferredByHotList(blRec)) 
            {
                blockType = cpDoc["CPS_PART_UCL_CONTACT_MASTER_LIST Layout"];   //With CPS_PART prefix
            }
            else
            {
                blockType = cpDoc["UCL_CONTACT_MASTER_LIST Layout"];
            }
            return blockType;
        }
        
        public static Dictionary<IRecord, CPRecordDescriptor> BuildUpMapForUCLContact(IRecSet Contacts, ICPDocument cpDoc)
        {
            Dictionary<IRecord, CPRecordDescriptor> ret = new Dictionary<IRecord, CPRecordDescriptor>();
            // The two block types are numbered independently. For example, contacts in the order
            // hot, plain, hot, plain put the plain ones at master records 0 and 1 and the hot ones
            // at CPS_PART records 0 and 1.
            int cpsPartIndex = 0, masterListIndex = 0;

            foreach (IRecord blRec in Contacts)
            {
                ICPBlockType blkType = FindBlockTypeForContact(blRec, cpDoc);
                // The block is told apart by its Name, and any block other than the plain master
                // list uses the CPS_PART counter.
                if (blkType.Name == "UCL_CONTACT_MASTER_LIST Layout")
                {
                    ret[blRec] = new CPRecordDescriptor()
                    {
                        BlockType = blkType,
                        RecIndex = masterListIndex++,
                        IsListEntry = false,
                        EntryIndex = CPRecordResolverUtility.NOT_FOUND,
                    };

                }
                else
                {
                    ret[blRec] = new CPRecordDescriptor()
                    {
                        BlockType = blkType,
                        RecIndex = cpsPartIndex++,
                        IsListEntry = false,
                        EntryIndex = CPRecordResolverUtility.NOT_FOUND,
                    };

                }
            }

            return ret;
        }
        #endregion
    }
}
