/*
 * On unpack, rebuilds the conventional system alias from its sibling system group number. It
 * follows the same steps as UclAstro_Cnv_SystemAlias_Converter but accepts only ConventionalSystem
 * records whose type equals the ID_MDC value. A null or zero group number maps to unassigned, the
 * first matching record supplies its UUID, and no match gives the customized choice.
 */
using System;
using System.Globalization;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using ASTRO.RadioFeatures.Consts;

namespace ASTRO.RadioFeatures.CompileLogic.BLValueConverters
{
    [BLValueConverter("MDCConventionalIDList",
        "UclMDCCnv_SystemAlias_A00028",
        ProductFamily.ASTRO)]
    public class UclMDCCnv_SystemAlias_Converter : UnpackOnlyConverter
    {
        public UclMDCCnv_SystemAlias_Converter()
        {
            // Clears the base checkCPValueForUnpack flag, because the alias is computed from the
            // group number sibling rather than from its own CPValue.
            checkCPValueForUnpack = false;
        }

        public override void UnPack(IField dlField)
        {
            IBLDocument document = dlField.Document;
            IRefField uclCnvSystemAliasField = this.ConvertTo<IRefField>(dlField);
            IIntegerField systemGroupNumberField = dlField.GetSibling("UclMDCCnv_SystemGroupNumber_A00029") as IIntegerField;

            // For example, a group number of 0 gives unassigned without looking at any system.
            if (null == systemGroupNumberField.CPValue ||
                0 == Convert.ToInt32(systemGroupNumberField.CPValue, CultureInfo.InvariantCulture))
            {
                uclCnvSystemAliasField.Value = UclMDCCnv_SystemAlias_A00028_Lov.ID_UNASSIGNED.Key;
                return;
            }

            IRecSet cnvSystemRecSet = document.Root.GetRecSetOfTopLevel("ConventionalSystem");
            foreach (IRecord dlRecord in cnvSystemRecSet)
            {
                IIntegerField sysGrpNumField = dlRecord.GetField("CnvSysGeneralSystemGroupNumber_A21960") as IIntegerField;
                //Get Convetional system type
                int cnvSystemType = Convert.ToInt32((dlRecord.GetField("CnvSysGeneralSystemType_A13262") as IListField).CPValue, CultureInfo.InvariantCulture);
                // Records of any other type are skipped even when their group number matches.
                if (cnvSystemType != CnvSysGeneralSystemType_A13262_Lov.ID_MDC.Value)
                {
                    continue;
                }

                // Boxed Equals requires the same numeric type. When several records share a group
                // number, the first in record-set order wins.
                if (systemGroupNumberField.CPValue.Equals(sysGrpNumField.CPValue))
                {
                    uclCnvSystemAliasField.Value = dlRecord.UUID;
                    return;
                }
            }
            // This line runs only when no record of the ID_MDC type matched.
            uclCnvSystemAliasField.Value = UclMDCCnv_SystemAlias_A00028_Lov.ID_CUSTOMIZED.Key;
        }
    }
}
