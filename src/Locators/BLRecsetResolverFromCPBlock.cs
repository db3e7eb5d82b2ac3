/*
 * Maps codeplug records of the BPCL family to the BL record sets they unpack into, with each
 * static method registered through an attribute for one codeplug block name. Every method returns
 * a list of descriptors that pair a target record set, or its path, with the record index to use,
 * and some blocks feed two record sets at once. The trunking resolver picks ASTRO 25 or Type II
 * targets from the record's content. The personality-list resolver reaches its target through
 * TRK_PER_CDA records' existing BL mappings, so it yields nothing until those records carry
 * mappings.
 */
using System;
using System.Collections.Generic;
using BL.Compile.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using BL.Core.Interface;

namespace ASTRO.RadioFeatures.CompileLogic.Locators {
    [BLRecsetResolver(ProductFamily.BPCL)]
    public static class BLRecsetResolverFromCPBLock 
    {

        [BLRecsetResolver("TRK_SYS_CDA", true, ProductFamily.BPCL)]
        public static List<BLRecordDescriptor> FindMappedBLRecset_forTrkSys(ICPRecord cpRec, IBLDocument blDoc)
        {
            IRecSet recSet = null;

            List<BLRecordDescriptor> descriptors = new List<BLRecordDescriptor>();

            // ASTRO 25 is tested first, so a record passing both checks resolves as ASTRO 25, and
            // one passing neither throws.
            if (BLRecsetResolverUtility.IsASTRO25TrkSys(cpRec))
            {
                // One index, computed with the same checker as the branch test, addresses both the
                // trunking system and its fixed network equipment, which keeps the pair aligned.
                int index = BLRecsetResolverUtility.GetIndexForPolySet(cpRec,
                    new PolySetChecker_CPRecord(BLRecsetResolverUtility.IsASTRO25TrkSys));

                recSet = blDoc.Root.GetRecSetOfTopLevel("ASTRO25TrunkingSystem");
                descriptors.Add(new BLRecordDescriptor { Recset = recSet, Index = index });

                recSet = blDoc.Root.GetRecSetOfTopLevel("ASTRO25FixedNetworkEquipment");
                descriptors.Add(new BLRecordDescriptor { Recset = recSet, Index = index });

                return descriptors;
            }
            else if (BLRecsetResolverUtility.IsTypeIITrkSys(cpRec))
            {
                int index = BLRecsetResolverUtility.GetIndexForPolySet(cpRec,
                    new PolySetChecker_CPRecord(BLRecsetResolverUtility.IsTypeIITrkSys));

                recSet = blDoc.Root.GetRecSetOfTopLevel("CommonTypeIITrunkingSystem");
                descriptors.Add(new BLRecordDescriptor { Recset = recSet, Index = index });

                recSet = blDoc.Root.GetRecSetOfTopLevel("CommonTypeIIFixedNetworkEquipment");
                descriptors.Add(new BLRecordDescriptor { Recset = recSet, Index = index });
                return descriptors;
            }
            else
            {
                throw new Exception("Unregoconized trk sys.");
            }
        }

        [BLRecsetResolver("TRK_PER_AG_TG_FS_LIST", true, ProductFamily.BPCL)]
        public static List<BLRecordDescriptor> FindMappedBLRecset_forTrkPerEmbeddedSet(ICPRecord cpRec, IBLDocument blDoc)
        {
            // The owning codeplug document sits two levels above the record.
            ICPDocument cpDoc = cpRec.Parent.Parent as ICPDocument;
            IRecSet recSet = null;

            List<BLRecordDescriptor> descriptors = new List<BLRecordDescriptor>();

            // Strips the trailing index so the name compares against the plain block name.
            string blckName = CompileUtility.RemoveLastIndex(cpRec.Name);
            string fieldName = string.Empty;
            if (blckName == "TRK_PER_AG_TG_FS_LIST")
            {
                fieldName = "TrkPerLabtoolTrunkingPersonalityAGTGFSListItemID_A21508";
            }

            bool found = false;
            foreach (ICPRecord trkPerCpRec in cpDoc["TRK_PER_CDA"])
            {
                // A TRK_PER_CDA record matches when its list-item ID field points at this record's
                // item. The first matching record with a BL record under an ASTRO 25 or Type II
                // personality supplies that recset and record number, and the found flag then
                // stops the outer scan. No match leaves the list empty.
                if (((IshItemName)trkPerCpRec[fieldName].CPValue).Id == cpRec.IshItem.Id)
                {
                    foreach (IRecord perRec in trkPerCpRec.MappedBLRecords)
                    {
                        if (perRec.Parent.Name == "ASTRO25TrunkingPersonality" || perRec.Parent.Name == "CommonTypeIITrunkingPersonality")
                        {
                            int index = perRec.RecNum;
                            recSet = perRec.Parent as IRecSet;
                            descriptors.Add(new BLRecordDescriptor { Recset = recSet, Index = index });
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
            return descriptors;
        }

        [BLRecsetResolver("UCL_CONTACT_MASTER_LIST Layout", true, ProductFamily.BPCL)]
        public static List<BLRecordDescriptor> FindMappedBLRecset_forUCLContact(ICPRecord cpRec, IBLDocument blDoc)
        {
            IRecSet recSet = null;

            List<BLRecordDescriptor> descriptors = new List<BLRecordDescriptor>();

            recSet = blDoc.Root.GetRecSetOfTopLevel("Contact");
            // The contact and the unified call list item share the codeplug record's index, so
            // record 4 maps to Contact[4] and to item 4.
            descriptors.Add(new BLRecordDescriptor { Recset = recSet, Index = cpRec.Index });
            recSet = blDoc.Root.GetRecSetOfTopLevel("UnifiedCallList");
            // The item recset is given only by path, built under the first UnifiedCallList record
            // (index 0), with Recset left null.
            string path = CompileUtility.AddLastIndex(recSet.FullName,0);
            path = CompileUtility.CombineBLPath(path, "UnifiedCallListItem");
            descriptors.Add(new BLRecordDescriptor { Recset = null, RecsetPath = path, Index = cpRec.Index });
            return descriptors;
        }

        [BLRecsetResolver("VOICE_ANNOUNCEMENT_LIST", true, ProductFamily.BPCL)]
        public static List<BLRecordDescriptor> FindMappedBLRecset_forVA(ICPRecord cpRec, IBLDocument blDoc)
        {
            IRecSet recSet = null;

            List<BLRecordDescriptor> descriptors = new List<BLRecordDescriptor>();

            // Takes the first VoiceAnnouncementWide record and resolves its VoiceAnnouncementList
            // recset.
            recSet = (blDoc.Root.GetRecSetOfTopLevel("VoiceAnnouncementWide")[0]).GetRecSetByAbsOrRelPath("VoiceAnnouncementList");
            descriptors.Add(new BLRecordDescriptor { Recset = recSet, Index = cpRec.Index });
            return descriptors;
        }

        [BLRecsetResolver("PA_LST_ALS_LIST", true, ProductFamily.BPCL)]
        public static List<BLRecordDescriptor> FindMappedBLRecsetForLRecset_PersonnelAccountability(ICPRecord cpRec, IBLDocument blDoc)
        {
            List<BLRecordDescriptor> descriptors = new List<BLRecordDescriptor>();

            // This resolver and the data port one pass a path built from the top-level recset's
            // full name instead of the recset object, indexed by the codeplug record's index.
            string path = (blDoc.Root.GetRecSetOfTopLevel("PersonnelAccountability")).FullName;
            descriptors.Add(new BLRecordDescriptor { RecsetPath = path, Index = cpRec.Index });
            return descriptors;
        }

        [BLRecsetResolver("DATA_PORT_CFG_LIST", true, ProductFamily.BPCL)]
        public static List<BLRecordDescriptor> FindMappedBLRecsetForLRecset_EnhancedDataPortList(ICPRecord cpRec, IBLDocument blDoc)
        {
            List<BLRecordDescriptor> descriptors = new List<BLRecordDescriptor>();

            string path = (blDoc.Root.GetRecSetOfTopLevel("EnhancedDataPortList")).FullName;
            descriptors.Add(new BLRecordDescriptor { RecsetPath = path, Index = cpRec.Index });
            return descriptors;
        }
    }
}
