/*
 * Unpacking step that makes sure the first SiteSelectableAlertList record holds at least 15 rows
 * in its SiteSelectableAlertTable. When the table is short, rows are appended up to 15, and each
 * row's front display alias is then set to the resource strings ID_Alert_1 to ID_Alert_15 in
 * order. A table that already has 15 or more rows is left as it is, aliases included.
 */
using Pritatro.CommonCPS.Server.CommonDBConstants;
using BL.Core;
using BL.Core.Interface;
using BL.Compile.Interface;
using BL.Constructor.Service;
using Pritatro.CommonCPS.Server.CommonLib;
using Pritatro.CommonCPS.Server.CommonError;
using System.Linq;
using ASTRO.RadioFeatures.Constraints;
using Pritatro.CommonCPS.Server.Feature.ConstraintLib;
using ASTRO.Utility.Configuration;
using System.Xml.Serialization;
using System;
using Pritatro.CommonCPS.Common.EntityModel.EntityModel.Server;
using Pritatro.CommonCPS.Server.Feature.FeaturesLib;
using Pritatro.CommonCPS.Server.BizLogic.SpecialConstraints;
using Pritatro.CommonCPS.Server.FixUp;

namespace ASTRO.RadioFeatures.CompileLogic.Fixups.Unpacking
{
    [OperationLogic()]
    public class SiteSelectableAlertList
    {
        /// <summary>
        /// This is the number of rows the table is filled up to. The alias array below has the same
        /// count, so every index used stays in range.
        /// </summary>
        private const int SiteSelectableAlertTableRecordMax = 15;

        [OperationLogic(OperationLogicType.FollowingQueueOverwritten, true, ProductFamily.None)]
        [UpdatedTopSet("SiteSelectableAlertList")]
        public static void SiteSelectableAlertListInit(IBLDocument doc, IFixupService sender)
        {
            IRecSet siteSelectableAlertListSet = doc.Root.GetRecSetOfTopLevel("SiteSelectableAlertList");
            // Only the first list record is handled, and an absent or empty set does nothing.
            if (siteSelectableAlertListSet != null && siteSelectableAlertListSet.Count() > 0)
            {
                IRecSet siteSelectableAlertTableSet = siteSelectableAlertListSet[0].GetChild("SiteSelectableAlertTable") as IRecSet;
                if (siteSelectableAlertTableSet != null && siteSelectableAlertTableSet.Count() < SiteSelectableAlertTableRecordMax)
                {
                    // Appends one record at a time, each with its child sets, until the count
                    // reaches the maximum.
                    while (siteSelectableAlertTableSet.Count() < SiteSelectableAlertTableRecordMax)
                    {
                        siteSelectableAlertTableSet.AppendRecordsWiChildSet(1);
                    }
                    string[] sssAlertNames = {RFResourceRepository.RFResources.ID_Alert_1, RFResourceRepository.RFResources.ID_Alert_2, RFResourceRepository.RFResources.ID_Alert_3, RFResourceRepository.RFResources.ID_Alert_4,
                        RFResourceRepository.RFResources.ID_Alert_5, RFResourceRepository.RFResources.ID_Alert_6, RFResourceRepository.RFResources.ID_Alert_7, RFResourceRepository.RFResources.ID_Alert_8,
                        RFResourceRepository.RFResources.ID_Alert_9, RFResourceRepository.RFResources.ID_Alert_10, RFResourceRepository.RFResources.ID_Alert_11, RFResourceRepository.RFResources.ID_Alert_12,
                        RFResourceRepository.RFResources.ID_Alert_13, RFResourceRepository.RFResources.ID_Alert_14, RFResourceRepository.RFResources.ID_Alert_15 };
                    // For example, a table with 10 rows gets 5 appended, then all 15 aliases are
                    // written, replacing the names the first 10 rows had.
                    for (int i = 0; i < SiteSelectableAlertTableRecordMax && siteSelectableAlertTableSet != null && i < siteSelectableAlertTableSet.TotalNum; i++)
                    {
                        (siteSelectableAlertTableSet[i].GetField("SSAFrontDisplayAlertAlias_A41987") as IStrField).Value = sssAlertNames[i];
                    }
                }
            }
        }
    }
}
