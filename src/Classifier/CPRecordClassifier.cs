/*
 * Fills CP fields according to which business set a CP item came from. For TRK_SYS_CDA blocks, the
 * system type field is set from the trunking set name. Unified call list items get null head and
 * tail item names.
 */
using System;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using BL.Compile.Interface;
using BL.Core.Interface;
using ASTRO.RadioFeatures.CompileLogic.Consts;

namespace ASTRO.RadioFeatures.CompileLogic.Classifier
{
    [CPStructureClassifier(ProductFamily.None)]
    public static class CPRecordClassifier
    {
        [CPStructureClassifier("ASTRO25TrunkingSystem", ProductFamily.None)]//TRK_SYS_CDA
        [CPStructureClassifier("CommonTypeIITrunkingSystem", ProductFamily.None)]//TRK_SYS_CDA
        public static void ClassifyCPStructureByIdentifiers_TrkSys(IRecord blRec, ICPFieldContainer cpRec)
        {
            string blockName = CPRecordClassifierUtilities.GetBlockName(cpRec);
            string trunkingSysSetName = blRec.Parent.Name;
            // Blocks with other names are left unchanged.
            if (blockName == "TRK_SYS_CDA")
            {
                if (trunkingSysSetName == "ASTRO25TrunkingSystem")
                {
                    // The stored code is 3 for ASTRO25TrunkingSystem and 2 for
                    // CommonTypeIITrunkingSystem, and any other set name throws.
                    cpRec["TrkSysGeneralSystemType_A9252"].CPValue = 3;
                }
                else if (trunkingSysSetName == "CommonTypeIITrunkingSystem")
                {
                    cpRec["TrkSysGeneralSystemType_A9252"].CPValue = 2;
                }
                else
                {
                    throw new Exception("unrecognized trk set name = " + trunkingSysSetName);
                }
            }
        }

        public static void ClassifyCPStructureByIdentifiers_UCL(IRecord blRec, ICPFieldContainer cpLE)
        {
            // GetBlockName throws for a container that is neither a CP record nor a list entry.
            string blockName = CPRecordClassifierUtilities.GetBlockName(cpLE);
            string uclset = blRec.Parent.Name;
            
            // Both item names are cleared on every call, whatever the block name.
            cpLE["UCL Head Item Name"].CPValue = IshItemName.Null;
            cpLE["UCL Tail Item Name"].CPValue = IshItemName.Null;
        }

    }
}
