/*
 * Packs the system ID for a Type II trunking ID list entry, based on its sibling alias reference.
 * A selected system supplies the system ID of the equipment record it references. A prepended
 * customized choice copies the sibling customized system ID, and a prepended unassigned choice
 * writes null. In every other case, CPValue is not assigned here.
 */
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using ASTRO.RadioFeatures.Consts;

namespace ASTRO.RadioFeatures.CompileLogic.BLValueConverters
{
    [BLValueConverter("TypeIITrunkingIDList",
         "UclT2Trk_SystemID_A00018",
        ProductFamily.ASTRO)]
    public class UclT2Trk_SystemID_Converter : PackOnlyConverter
    {
        public override void Pack(IField dlField)
        {
            IIntegerField dlModel = ConvertTo<IIntegerField>(dlField);

            IRefField trkSysField = dlField.GetSibling("UclT2Trk_SystemAlias_A00017") as IRefField;
            // A selected record is checked first, so the prepend choices apply only when no record
            // is selected.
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
                if (trkSysField.Value == UclT2Trk_SystemAlias_A00017_Lov.ID_CUSTOMIZED.Key)
                {
                    dlModel.CPValue = (dlField.GetSibling("UclT2Trk_CustomizedSystemID_A00021") as IIntegerField).Value;
                }
                else if (trkSysField.Value == UclT2Trk_SystemAlias_A00017_Lov.ID_UNASSIGNED.Key)
                {
                    // UclT2Trk_SystemAlias_Converter reads a null ID back as unassigned, which
                    // completes the round trip.
                    dlModel.CPValue = null;
                }
            }
        }
    }
}
