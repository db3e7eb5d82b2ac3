/*
 * Unpacks the key selection reference fields listed in the attributes. For codeplugs whose version
 * compares below R11.00.00, a reference that is unsupported, invalid or absent from the codeplug
 * is reset instead of unpacked. This happens only when the field has no prepended choices and the
 * stored reference index is zero. Every other case falls through to the one-base reference
 * unpacking of the base class.
 */
using System.Linq;
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using BL.Utility;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace ASTRO.RadioFeatures.CompileLogic.BLValueConverters
{
    /// <summary>
    /// For MultiKey Key selection field converter.
    /// For codeplugs older than R11.00.00: if resolve status is not resolved, and there is no prepended choice, reset the field.
    /// </summary>
    [BLValueConverter("ASTROConvPersonality", "CnvPerSignalingRevertTGKeySel_A40154", ProductFamily.IMPRES)]
    [BLValueConverter("ASTROConvPersonality", "CnvPerAGAGKeySel_A40159", ProductFamily.IMPRES)]
    [BLValueConverter("ConventionalSystem", "CnvSysSecureDynTGKeySel_A40133", ProductFamily.IMPRES)]
    [BLValueConverter("ConventionalSystem", "CnvSysSecureFSKeySel_A40134", ProductFamily.IMPRES)]
    [BLValueConverter("ConventionalSystem", "CnvSysSecureInterConnectKeySel_A40135", ProductFamily.IMPRES)]
    [BLValueConverter("ConventionalSystem", "CnvSysSecurePatchKeySel_A40136", ProductFamily.IMPRES)]
    [BLValueConverter("ConventionalSystem", "CnvSysSecurePrivateCallKeySel_A40137", ProductFamily.IMPRES)]
    [BLValueConverter("DataProfiles", "DataProfNLSKeySele_A36410", ProductFamily.IMPRES)]
    public class KeySelectionRefConverter : OneBaseRefFieldConverter
    {
        /// <summary>
        /// Unpack value for shared data type field.
        /// </summary>
        /// <param name="dlField">Shared data type field.</param>
        public override void UnPack(IField dlField)
        {
            var field = ConvertTo<IRefField>(dlField);
            // A CPValue that is not a ReferenceValue yields null here, so the version check is
            // skipped and the field goes straight to base.UnPack.
            var cpReferenceValue = field.CPValue as ReferenceValue;
            if (cpReferenceValue != null && dlField.Document.CodeplugVersion.CompareVersion("R11.00.00") < 0)
            {
                if (cpReferenceValue.ResolveStatus == ResolvedStatus.Unsupported ||
                    cpReferenceValue.FieldNotExistInCP ||
                    cpReferenceValue.ResolveStatus == ResolvedStatus.Invalid)
                {
                    // Both conditions must hold. With a prepended choice, or with a nonzero index
                    // such as 3, the field is still unpacked by the base class even though its
                    // reference did not resolve.
                    if (field.PrependKeyValueList.Count() == 0  && cpReferenceValue.ReferenceIndex == 0)
                    {
                        field.Reset(true);
                        return;
                    }
                }
            }
            base.UnPack(dlField);
        }
    }
}
