/*
 * Packs the ASTRO conventional system group number from the system alias reference, the reverse of
 * the customized-number unpack. A selected conventional system record supplies its own group
 * number. Without one, a prepended alias value chooses either the customized sibling number or no
 * value at all.
 */
using BL.Core.Interface;
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using ASTRO.RadioFeatures.Consts;

namespace ASTRO.RadioFeatures.CompileLogic.BLValueConverters
{
    /// <summary>
    /// Pack <instance version="4.16.00.00" id="8339">
    /// <ASTROConventionalIDList>UclAstroCnv_SystemGroupNumber_A00023</ASTROConventionalIDList>
    /// <PackFrom>UclAstroCnv_CustomizedSysGrpNumber_A00027</PackFrom>
    /// <PackFrom>UclAstroCnv_SystemAlias_A00022</PackFrom>
    /// </instance>
    /// </summary>
    [BLValueConverter("ASTROConventionalIDList", "UclAstroCnv_SystemGroupNumber_A00023")]
    public class UclAstro_Cnv_SystemGroupNumber_Converter : PackOnlyConverter
    {
        public override void Pack(IField dlField)
        {
            IIntegerField field = this.ConvertTo<IIntegerField>(dlField);
            IRefField iField = dlField.GetSibling("UclAstroCnv_SystemAlias_A00022") as IRefField;

            // A selected record takes precedence over the prepended choices, so the customized
            // number is ignored while a system record is linked.
            if (iField.SelRecord != null)
            {
                field.CPValue = (iField.SelRecord.GetField("CnvSysGeneralSystemGroupNumber_A21960") as IIntegerField).Value;
            }
            else
            {
                // If no record is selected and the alias has no prepended value, or its prepended
                // value is neither choice, CPValue is left as it was.
                if  (iField.IsValuePrepend)
                {
                    if (iField.Value == UclAstroCnv_SystemAlias_A00022_Lov.ID_CUSTOMIZED.Key)
                    {
                        field.CPValue = (dlField.GetSibling("UclAstroCnv_CustomizedSysGrpNumber_A00027") as IIntegerField).Value;
                    }
                    else if (iField.Value == UclAstroCnv_SystemAlias_A00022_Lov.ID_UNASSIGNED.Key)
                    {
                        // Unassigned packs as null, which the unpack side turns back into the
                        // customized field's default.
                        field.CPValue = null;
                    }
                }
            }
            
               
        }
    }
}
