/*
 * Packs the WACN ID for a trunking ID list entry, following the same steps as the home system ID
 * converter but reading the home WACN ID field. A selected trunking system supplies the value from
 * the equipment record it references. A prepended customized choice copies the sibling customized
 * WACN ID, and a prepended unassigned choice writes null. Any other case leaves CPValue
 * unassigned.
 */
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using ASTRO.RadioFeatures.Consts;

namespace ASTRO.RadioFeatures.CompileLogic.BLValueConverters
{
    [BLValueConverter(
         "ASTRO25TrunkingIDList",
        "UclAstro25Trk_WACNID_A00011",
        ProductFamily.ASTRO
    )]
    public class UclAstro25Trk_WACNID_Converter : PackOnlyConverter
    {
        public override void Pack(IField dlField)
        {
            IIntegerField dlModel = ConvertTo<IIntegerField>(dlField);

            IRefField trkSysField = dlField.GetSibling("UclAstro25Trk_SystemAlias_A00010") as IRefField;
            // Because of the if/else order, a selected record takes precedence over any prepend
            // choice.
            if (null != trkSysField.SelRecord)
            {
                IRefField hNEField = trkSysField.SelRecord.GetField("TrkSysFixedNetworkEquipment_42165") as IRefField;
                if (null != hNEField.SelRecord)
                {
                    IIntegerField wacnIDField = hNEField.SelRecord.GetField("TrkSysGeneralHomeWACNID_A8205") as IIntegerField;
                    dlModel.CPValue = wacnIDField.Value;
                }
            }
            else if (true == trkSysField.IsValuePrepend)
            {
                if (trkSysField.Value == UclAstro25Trk_SystemAlias_A00010_Lov.ID_CUSTOMIZED.Key)
                {
                    dlModel.CPValue = (dlField.GetSibling("UclAstro25Trk_CustomizedWACNID_A00015") as IIntegerField).Value;
                }
                else if (trkSysField.Value == UclAstro25Trk_SystemAlias_A00010_Lov.ID_UNASSIGNED.Key)
                {
                    // Together with a null system ID, UclAstro25Trk_SystemAlias_Converter reads
                    // this back as unassigned.
                    dlModel.CPValue = null;
                }
            }
        }
    }
}
