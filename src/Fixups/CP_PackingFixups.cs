/*
 * Prepares a codeplug document for packing. The registered Pronto entry point clears the contact
 * alias of the first contact master record. It then rewrites zone channel list entries according
 * to their channel type. A separate R14 method reads the radio model number and deletes one of two
 * feature description block types depending on whether that model belongs to a model group.
 */
using System;
using System.Globalization;
using System.Linq;
using BL.Compile.Interface;
using BL.Core.Interface;
using ASTRO.RadioFeatures.Consts;
using Pritatro.CommonCPS.Server;

namespace ASTRO.RadioFeatures.CompileLogic.Fixups
{
    [OperationLogic]
    public class CP_PackingFixups
    {
        [OperationLogic(OperationLogicType.CpsPackingFixups, false, Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.Pronto, "", 0)]
        public static void ASTRO_Packing_Fixups(ICPDocument doc, IFixupService sender)
        {
            // The two fixups work on different block types, so neither depends on the other's
            // result.
            ContactNameFixup(doc);
            ChannelFixup(doc);

        }

        public static void ASTRO_Packing_Fixups_R14(ICPDocument doc, IFixupService sender)
        {
            // The "as string" cast gives null when the stored value is not a string, and that null
            // is what gets passed to the model group check.
            string value = doc["RAD_PROTECTION_INFO_CDA"][0]["RadInfoGeneralModelNumber_A8539"].CPValue as string; // Don't call codeplug xpath
            // Exactly one block type is removed: FEAT_DESCR_CDA when the model is in the group,
            // otherwise FEAT_DESCR_CDA_2.
            if (sender.CheckModelNumberInModelGroup(doc.ProductFamily, value, "ae_PORT_8000_DENALI_ALL"))
            {
                doc.DelBlockType("FEAT_DESCR_CDA");
            }
            else
            {
                doc.DelBlockType("FEAT_DESCR_CDA_2");
            }
        }

        //defect 1267267 : added packing fixup to remove contactname
        /// <summary>
        /// Clears the Contact name string of the first contact master record
        /// </summary>
        /// <param name="doc">CP document to be fixed for RCDB</param>
       private static void ContactNameFixup(ICPDocument doc)
        {
            ICPBlockType contactMasterBlkType = doc["UCL_CONTACT_MASTER_LIST Layout"];
            // This guard keeps the [0] lookup below from running on an empty block type.
            if (!contactMasterBlkType.Any())
            {
                return;
            }

            // Only the first master record is cleared; any later records keep their aliases.
            contactMasterBlkType[0]["UclGen_ContactAlias_A00009"].CPValue = string.Empty;

        }

        private static void ChannelFixup(ICPDocument doc)
        {
            ICPBlockType blkType_ZnChanPerAsgn = doc["ZN_CHAN_PER_ASGN_LIST"];
            if (!blkType_ZnChanPerAsgn.Any()) return;

            foreach (ICPRecord rec in blkType_ZnChanPerAsgn)
            {
                foreach (ICPListEntry lstEntry in rec.CPListEntries)
                {
                    var chanType = lstEntry["ZnChanCfgChannelsChannelType_A22241"];
                    // A conventional entry gets talkgroup 1 and a trunked entry gets conventional
                    // reference 0. Entries of any other channel type are left as they are. The
                    // type is parsed with the invariant culture on each comparison.
                    if (Convert.ToInt16(chanType.CPValue, CultureInfo.InvariantCulture) == ZnChanCfgChannelsChannelType_A22241_Lov.ID_CNV.Value)
                    {
                        lstEntry["ZnChanCfgChannelsTalkgroup_A9276"].CPValue = 1;
                    }
                    else if (Convert.ToInt16(chanType.CPValue, CultureInfo.InvariantCulture) == ZnChanCfgChannelsChannelType_A22241_Lov.ID_TRK.Value)
                    {
                        lstEntry["ZnChanCfgChannelsConventionalChannelReference_A20560"].CPValue = 0;
                    }
                }
            }

        }
       
    }
}
