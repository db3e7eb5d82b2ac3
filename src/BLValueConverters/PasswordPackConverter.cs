/*
 * Encrypts the radio password with PasswordCryptor on Pack and decrypts it on UnPack.
 */
using Pritatro.CommonCPS.Server.CommonDBConstants;
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonLib.Utility;
using Pritatro.CommonCPS.Common.CommonUtility;

namespace ASTRO.RadioFeatures.CompileLogic.BLValueConverters
{
    [BLValueConverter("RadioWide", "RadWideLabtoolRadioPassword_A8837", ProductFamily.None)]
    public class PasswordPackConverter : AbstractBLValueConverter
    {
        public override void Pack(IField dlField)
        {
            IStrField strField = base.ConvertTo<IStrField>(dlField);
            dlField.CPValue = ASTRO.Utility.PasswordCryptor.Encrypt(strField.Value);
        }

        public override void UnPack(IField dlField)
        {
            // Decrypts the string form of whatever object the CP value holds, and writes the
            // result through SetFieldValue.
            dlField.SetFieldValue(ASTRO.Utility.PasswordCryptor.Decrypt(dlField.CPValue.ToString()));
        }
    }
}
