/*
 * Converts the site selectable alert alias reference. The field points at a
 * SiteSelectableAlertList record, while the CP value refers to the first row of that list's
 * SiteSelectableAlertTable. Pack builds that row reference by hand. UnPack climbs back from the
 * referenced row to the list record and marks the reference resolved. Whenever the expected shape
 * is missing, both directions fall back to the base reference converter.
 */
using Pritatro.CommonCPS.Server.CommonDBConstants;
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;

namespace ASTRO.RadioFeatures.CompileLogic.BLValueConverters
{
    [BLValueConverter("ASTRO25TrunkingSystem", "SiteSelectableAlertAliasList_A42100", ProductFamily.None)]
    public class SiteSelectableAlertAliasList_Converter : BLRefFieldConverter
    {
        public override void UnPack(IField dlField)
        {
            IRefField siteSelectableAlertAliasField = ConvertTo<IRefField>(dlField);

            ReferenceValue refValue = siteSelectableAlertAliasField.CPValue as ReferenceValue;
            // Null and prepend references are left entirely to the base converter.
            if (refValue == null || refValue.IsPrependValue)
            {
                base.UnPack(dlField);
                return;
            }

            // Asks the referenced row for a SiteSelectableAlertList record in its top-level set.
            // The set name check below decides whether the returned record is used.
            IRecord siteSelectableAlertListRecord = refValue.ReferRecord.GetIntraTopSetRecord("SiteSelectableAlertList");
            // there is site sselectable alert in the same instance..
            if (siteSelectableAlertListRecord.RecSet.Name == "SiteSelectableAlertList")
            {
                // The field's Value becomes the list record's UUID, and the reference is marked
                // resolved here without going through the base converter.
                siteSelectableAlertAliasField.Value = siteSelectableAlertListRecord.UUID;
                refValue.ResolveStatus = ResolvedStatus.Resolved;
            }
            else
            {
                base.UnPack(dlField);
            }
        }

        public override void Pack(IField dlField)
        {
            IRefField siteSelectableAlertAliasField = ConvertTo<IRefField>(dlField);            
            if (siteSelectableAlertAliasField.SelRecord != null)
            {
                IRecSet connectedRecordSet = siteSelectableAlertAliasField.SelRecord.GetRecSetByAbsOrRelPath("SiteSelectableAlertTable");
                // With no table, or an empty table, there is no row to point at, so the base
                // converter packs the reference.
                if (connectedRecordSet == null || connectedRecordSet.TotalNum == 0)
                {
                    base.Pack(dlField);
                    return;
                }

                ReferenceValue refValue = new ReferenceValue();
                refValue.IsPrependValue = false;
                refValue.ReferRecord = connectedRecordSet[0];
                // Index 0 matches the first table row chosen just above.
                refValue.ReferenceIndex = 0;// legacy default behavior.                                   

                siteSelectableAlertAliasField.CPValue = refValue;
            }
            else
            {
                base.Pack(dlField);
            }
        }
    }
}
