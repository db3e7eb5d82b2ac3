/*
 * Packs the home system ID for a trunking ID list entry, based on its sibling system-alias
 * reference. If the alias selects a trunking system record, the ID is copied from the system ID
 * field of the equipment record that system references. If the alias holds a prepended choice, the
 * customized choice copies the sibling customized ID and the unassigned choice writes null. In
 * every other case, CPValue is not assigned here.
 */
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using ASTRO.RadioFeatures.Consts;

namespace ASTRO.RadioFeatures.CompileLogic.BLValueConverters
{
    [BLValueConverter("ASTRO25TrunkingIDList",
         "UclAstro25Trk_HomeSystemID_A00012",
        ProductFamily.ASTRO)]
    public class UclAstro25Trk_HomeSystemID_Converter : PackOnlyConverter
    {
        public override void Pack(IField dlField)
        {
            IIntegerField dlModel = ConvertTo<IIntegerField>(dlField);

            IRefField trkSysField = dlField.GetSibling("UclAstro25Trk_SystemAlias_A00010") as IRefField;
            // A selected record is checked before IsValuePrepend, so the prepend choices apply
            // only when no record is selected.
            if (null != trkSysField.SelRecord)
            {
                IRefField hNEField = trkSysField.SelRecord.GetField("TrkSysFixedNetworkEquipment_42165") as IRefField;
                if (null != hNEField.SelRecord)
                {
                    IIntegerField systemIDField = hNEField.SelRecord.GetField("TrkSysGeneralSystemID_A9239") as IIntegerField;
                    dlModel.CPValue = systemIDField.Value;
                }
            }
            else if (true == trkSysField.IsValuePrepend)
            {
                if (trkSysField.Value == UclAstro25Trk_SystemAlias_A00010_Lov.ID_CUSTOMIZED.Key)
                {
                    dlModel.CPValue = (dlField.GetSibling("UclAstro25Trk_CustomizedHomeSystemID_A00016") as IIntegerField).Value;
                }
                else if (trkSysField.Value == UclAstro25Trk_SystemAlias_A00010_Lov.ID_UNASSIGNED.Key)
                {
                    // UclAstro25Trk_SystemAlias_Converter reads a null home system ID, together
                    // with a null WACN ID, back as unassigned.
                    dlModel.CPValue = null;
                }
            }
        }
    }
}
