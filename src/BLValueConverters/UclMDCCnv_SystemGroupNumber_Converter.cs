/*
 * Packs the MDC conventional system group number from the system alias reference. A linked system
 * record provides the group number from its own field. Without a record, a prepended Customized
 * choice copies the customized sibling number, and Unassigned packs no value.
 * UclMDCCnv_CustomizedSysGrpNumber_Converter reverses this during unpack.
 */
using BL.Core.Interface;
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using ASTRO.RadioFeatures.Consts;

namespace ASTRO.RadioFeatures.CompileLogic.BLValueConverters
{
    /// <summary>
    /// Pack <instance version="4.19.00.00" id="8294">
    /// <MDCConventionalIDList>UclMDCCnv_SystemGroupNumber_A00029</MDCConventionalIDList>
    /// <PackFrom>UclMDCCnv_SystemAlias_A00028</PackFrom>
    /// <PackFrom>UclMDCCnv_CustomizedSysGrpNumber_A00032</PackFrom>
    /// </instance>
    /// </summary>
    [BLValueConverter("MDCConventionalIDList", "UclMDCCnv_SystemGroupNumber_A00029")]
    public class UclMDCCnv_SystemGroupNumber_Converter : PackOnlyConverter
    {
        public override void Pack(IField dlField)
        {
            IIntegerField field = this.ConvertTo<IIntegerField>(dlField);
            IRefField iField = dlField.GetSibling("UclMDCCnv_SystemAlias_A00028") as IRefField;

            // The selected record is checked first, so a customized number on the entry has no
            // effect while a system is linked.
            if (iField.SelRecord != null)
            {
                field.CPValue = (iField.SelRecord.GetField("CnvSysGeneralSystemGroupNumber_A21960") as IIntegerField).Value;
            }
            else
            {
                // Without a record, only a prepended alias value changes CPValue; any other state
                // leaves the previous CP value in place.
                if  (iField.IsValuePrepend)
                {
                    if (iField.Value == UclMDCCnv_SystemAlias_A00028_Lov.ID_CUSTOMIZED.Key)
                    {
                        field.CPValue = (dlField.GetSibling("UclMDCCnv_CustomizedSysGrpNumber_A00032") as IIntegerField).Value;
                    }
                    else if (iField.Value == UclMDCCnv_SystemAlias_A00028_Lov.ID_UNASSIGNED.Key)
                    {
                        // A null CP value later unpacks into the customized field's default.
                        field.CPValue = null;
                    }
                }
            }
            
        }
    }
}
