/*
 * Links the records built from one CP record, using CompileUtility.SetupCompileReference to set a
 * reference field from one mapped record to another. The trunking system handler quietly skips
 * when records are missing, while the unified call list handler throws.
 */
using System;
using System.Collections.Generic;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using BL.Core.Interface;
using BL.Compile.Interface;
using ASTRO.RadioFeatures.CompileLogic.Consts;

namespace ASTRO.RadioFeatures.CompileLogic.Classifier
{
    [BLRelationshipClassifier(ProductFamily.None)]
    public static class BLRecordSetupFromCPRecord
    {     

        [BLRelationshipClassifier("TRK_SYS_CDA", true, ProductFamily.None)]//TRK_SYS_CDA
        public static void BLRelationshipSetupForCPRecord_TrkSys(ICPRecord cpRecord, List<IRecord> blRecords)
        {
            // Finds the system record and its TrunkingFNE record by the set names in PolySetArray.
            IRecord trkSys = BLRecordClassifierUtilities.GetMatchedBLRecordForPolySet(blRecords, ASTRO.RadioFeatures.CompileLogic.Consts.PolySetArray.TrunkingSystem);
            IRecord trkFNE = BLRecordClassifierUtilities.GetMatchedBLRecordForPolySet(blRecords, ASTRO.RadioFeatures.CompileLogic.Consts.PolySetArray.TrunkingFNE);

            // Missing records, or a field that is not a reference field, leave the system unlinked
            // without an error.
            if (trkSys != null && trkFNE != null)
            {
                IRefField trkSysFNEField = trkSys.GetField("TrkSysFixedNetworkEquipment_42165") as IRefField;
                if (trkSysFNEField != null)
                {
                    CompileUtility.SetupCompileReference(trkSysFNEField, trkFNE);
                }
            }
        }

        public static void BLRelationshipSetupForCPRecord_VAList(ICPRecord cpRecord, List<IRecord> blRecords)
        {

        }
        
        [BLRelationshipClassifier("UCL_CONTACT_MASTER_LIST Layout", true, ProductFamily.None)]
        public static void BLRelationshipSetupForCPRecord_UCLList(ICPRecord cpRecord, List<IRecord> blRecords)
        {
            // Takes the first record from each set, so any later match is ignored.
            IRecord contactRec = blRecords.Find(s => s.Parent.Name == "Contact");
            IRecord uclMasterRec = blRecords.Find(s => s.Parent.Name == "UnifiedCallListItem");

            // Unlike the trunking handler, this handler treats a missing record as an error.
            if (contactRec == null || uclMasterRec == null)
            {
                throw new Exception("invalid resolver result for VA");
            }

            // The alias is fetched with GetChild and must be a reference field.
            IRefField uclContactAlias = uclMasterRec.GetChild("UclContactAlias_A00001") as IRefField;

            if (uclContactAlias == null)
            {
                throw new Exception("UCL ref field do not exist??? ");
            }

            // Points the call list item's contact alias at the contact record.
            CompileUtility.SetupCompileReference(uclContactAlias, contactRec);
        }        
    }
}
