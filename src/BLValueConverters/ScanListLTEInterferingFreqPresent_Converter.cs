/*
 * Packs the scan list flag that marks an LTE interfering frequency as present, computing it from a
 * constraint helper rather than from a user-entered value.
 */
using BL.Core.Interface;
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using ASTRO.RadioFeatures.Constraints.Utility;
using ASTRO.RadioFeatures.Constraints;
using ASTRO.RadioFeatures.Consts;

namespace ASTRO.RadioFeatures.CompileLogic.BLValueConverters
{
    /// <summary>
    /// Pack <instance version="7.16.00.00" id="8940"> <RadioSet>
    /// <ScanMemberList>ScanLstScanListLTEInterferingFreqPresent_A42196</ScanMemberList>
    /// <PackFrom>SourceRadioSetOptionsRadioSWLevel_A41920</PackFrom>
    /// </instance>
    /// </summary>
    [BLValueConverter("ScanMemberList", "ScanLstScanListLTEInterferingFreqPresent_A42196", ProductFamily.ASTRO, "12.00.00")]
    public class ScanListLTEInterferingFreqPresent_Converter : PackOnlyConverter
    {
        public override void Pack(IField dlField)
        {
            IBoolField field = this.ConvertTo<IBoolField>(dlField);
            // The helper is called with null as its first argument and this field as its second,
            // and its result is stored directly as the CP value.
            field.CPValue = ConstraintUtility.GetScanLstScanListLTEInterferingFreqPresent_A42196Value(null, field);
        }
    }
}
