/*
 * Links the records built from a TRK_PER_AG_TG_FS_LIST entry. Among the records mapped from that
 * entry, CompileUtility.SetupCompileReference points the TrunkingTalkgroup record's
 * TrkPerTalkgroup_42163 reference at the TrunkingFNETalkgroup record.
 */
using System.Collections.Generic;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using BL.Core.Interface;
using BL.Compile.Interface;
using ASTRO.RadioFeatures.CompileLogic.Consts;

namespace ASTRO.RadioFeatures.CompileLogic.Classifier
{
    [BLRelationshipClassifier(ProductFamily.None)]
    public static class BLRecordSetupFromCPListEntry
    {        

        [BLRelationshipClassifier("TRK_PER_AG_TG_FS_LIST", false, ProductFamily.None)]//TRK_PER_AG_TG_FS_LIST
        public static void BLRelationshipSetupForCPListEntry_TrkPerTG(ICPListEntry cpListEntry, List<IRecord> blRecords)
        {
            IRecord trkPerTg = BLRecordClassifierUtilities.GetMatchedBLRecordForPolySet(blRecords, ASTRO.RadioFeatures.CompileLogic.Consts.PolySetArray.TrunkingTalkgroup);
            IRecord trkFNETg = BLRecordClassifierUtilities.GetMatchedBLRecordForPolySet(blRecords, ASTRO.RadioFeatures.CompileLogic.Consts.PolySetArray.TrunkingFNETalkgroup);

            // If either record is missing, or the field is not a reference field, the entry is
            // left unlinked without an error.
            if (trkPerTg != null && trkFNETg != null)
            {
                IRefField trkPerTgRefField = trkPerTg.GetField("TrkPerTalkgroup_42163") as IRefField;
                if (trkPerTgRefField != null)
                {
                    CompileUtility.SetupCompileReference(trkPerTgRefField, trkFNETg);
                }
            }
        }

    }
}
