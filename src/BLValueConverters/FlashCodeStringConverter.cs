/*
 * Copies the FLASH code string between Value and CP value in both directions. Any string of 16 or
 * more characters is cut down to its first 15. A null source leaves the target unchanged.
 */
using Pritatro.CommonCPS.Server.CommonDBConstants;
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;

namespace ASTRO.RadioFeatures.CompileLogic.BLValueConverters
{
    [BLValueConverter("VirtualRadioOptions", "RadInfoFLASHportFLASHcode_A8132", ProductFamily.None)]
    public class FlashCodeStringConverter : AbstractBLValueConverter
    {
        public override void UnPack(IField dlField)
        {
            IStrField strField = dlField as IStrField;
            string s = (string)dlField.CPValue;
            if (s != null)
            {
                // The cut is to 15 characters even at exactly 16, so a 16-character code loses its
                // last character while a 15-character code is kept whole.
                if (s.Length >= 16)
                {
                    strField.Value = s.Substring(0, 15);
                }
                else
                {
                    strField.Value = s;
                }
            }
        }

        public override void Pack(IField dlField)
        {
            string s = (dlField as IStrField).Value;
            if (s != null)
            {
                if (s.Length >= 16)
                {
                    // Pack applies the same 15-character limit, so both directions agree.
                    dlField.CPValue = s.Substring(0, 15);
                }
                else
                {
                    dlField.CPValue = s;
                }
            }
        }
    }
}
