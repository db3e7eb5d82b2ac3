/*
 * Converts a data modem password between plain text in the field and an AES-encrypted CP value,
 * using the AESCryptoUtil data modem helpers. Pack caps the password at 32 characters and encrypts
 * it, unless it holds a character outside ASCII, in which case the plain text is stored. UnPack
 * treats only a 66-character CP value as ciphertext. Because stored plain text is at most 32
 * characters, it is never taken for ciphertext on unpack.
 */
using Pritatro.CommonCPS.Server.CommonDBConstants;
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonLib.Utility;
using Pritatro.CommonCPS.Common.CommonUtility;

namespace ASTRO.RadioFeatures.CompileLogic.BLValueConverters
{
    [BLValueConverter("DataWide", "DataWideDataModemPassword_A42848", ProductFamily.P25, "15.00.00")]
    [BLValueConverter("WirelessModemConfigurationList", "DataWideEncryptedModemPassword_43363", ProductFamily.P25, "17.00.00")]
    public class DataModemPasswordConverter : AbstractBLValueConverter
    {
        public override void UnPack(IField dlField)
        {
            IStrField strField = dlField as IStrField;
            string cpValue = (string)dlField.CPValue;
            
            // Any other length, such as a password that Pack stored unencrypted, is shown as it
            // is.
            if (cpValue.Length != 66)
            {
                strField.Value = cpValue;
                return;
            }
            string plainPassword = AESCryptoUtil.AESDecryptWithDefKey_ForDataModemPassword(cpValue);
            // The decrypted text is capped at 32 characters, the same limit that Pack applies.
            strField.Value = plainPassword.Length > 32 ? plainPassword.Substring(0, 32) : plainPassword;
        }

        public override void Pack(IField dlField)
        {
            string plainPassword = (dlField as IStrField).Value;

            if (plainPassword.Length > 32)
            {
                plainPassword = plainPassword.Substring(0, 32);
            }

            // One character above 127 is enough to skip encryption for the whole password.
            foreach (var c in plainPassword)
            {
                if (c > 127)// outof ascii range (50336)
                {
                    dlField.CPValue = plainPassword;
                    return;
                }
            }

            string cpPassword = AESCryptoUtil.AESEncryptWithDefKey_ForDataModemPassword(plainPassword);
            // The ciphertext is capped at 66 characters, the length UnPack looks for.
            dlField.CPValue = cpPassword.Length > 66 ? cpPassword.Substring(0, 66) : cpPassword;
        }
    }
}
