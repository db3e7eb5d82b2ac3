/*
 * On unpack, rebuilds the conventional system alias reference from the system group number already
 * held by its sibling field. A null or zero group number maps to the unassigned choice. Otherwise
 * the top-level ConventionalSystem records are scanned in order, skipping any whose system type is
 * neither the ID_ASTRO nor the ID_DVRS value. The first remaining record with an equal group
 * number supplies its UUID, and if none matches, the customized choice is set.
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
    [BLValueConverter("ASTROConventionalIDList",
        "UclAstroCnv_SystemAlias_A00022",
        ProductFamily.ASTRO)]
    public class UclAstro_Cnv_SystemAlias_Converter : UnpackOnlyConverter
    {
        public UclAstro_Cnv_SystemAlias_Converter()
        {
            // Clears the base checkCPValueForUnpack flag, because the alias is computed from the
            // group number sibling rather than from its own CPValue.
            checkCPValueForUnpack = false;
        }

        public override void UnPack(IField dlField)
        {
            IBLDocument document = dlField.Document;
            IRefField uclCnvSystemAliasField = this.ConvertTo<IRefField>(dlField);
            IIntegerField systemGroupNumberField = dlField.GetSibling("UclAstroCnv_SystemGroupNumber_A00023") as IIntegerField;

            // Zero is treated like null, so a group number of 0 never starts the search.
            if (null == systemGroupNumberField.CPValue ||
                0 == Convert.ToInt32(systemGroupNumberField.CPValue, CultureInfo.InvariantCulture))
            {
                uclCnvSystemAliasField.Value = UclAstroCnv_SystemAlias_A00022_Lov.ID_UNASSIGNED.Key;
                return;
            }

            IRecSet cnvSystemRecSet = document.Root.GetRecSetOfTopLevel("ConventionalSystem");
            foreach (IRecord dlRecord in cnvSystemRecSet)
            {
                IIntegerField sysGrpNumField = dlRecord.GetField("CnvSysGeneralSystemGroupNumber_A21960") as IIntegerField;
                //Get Convetional system type
                int cnvSystemType = Convert.ToInt32((dlRecord.GetField("CnvSysGeneralSystemType_A13262") as IListField).CPValue, CultureInfo.InvariantCulture);
                // Only records of those two types take part in the search; any other record is
                // skipped even when its group number matches.
                if (cnvSystemType != CnvSysGeneralSystemType_A13262_Lov.ID_ASTRO.Value &&
                    cnvSystemType != CnvSysGeneralSystemType_A13262_Lov.ID_DVRS.Value)
                {
                    continue;
                }

                // Equals compares boxed values, so a match needs the same numeric type as well as
                // the same number. The comparison uses each record's CPValue, not its Value.
                if (systemGroupNumberField.CPValue.Equals(sysGrpNumField.CPValue))
                {
                    uclCnvSystemAliasField.Value = dlRecord.UUID;
                    return;
                }
            }
            // This line runs only when no qualifying record matched, which includes the case where
            // the record set is empty.
            uclCnvSystemAliasField.Value = UclAstroCnv_SystemAlias_A00022_Lov.ID_CUSTOMIZED.Key;
        }

    }
}
