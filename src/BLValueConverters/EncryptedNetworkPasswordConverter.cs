/*
 * Converts network passwords between plain text and an AES-encrypted CP value, using the
 * AESCryptoUtil Wi-Fi helpers. Pack caps the password at 64 characters and encrypts it, unless it
 * contains a character above 127. UnPack decrypts only a CP value of exactly 128 characters. Since
 * stored plain text is at most 64 characters, it is never taken for ciphertext.
 */
using Pritatro.CommonCPS.Server.CommonDBConstants;
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonLib.Utility;
using Pritatro.CommonCPS.Common.CommonUtility;

namespace ASTRO.RadioFeatures.CompileLogic.BLValueConverters
{
    [BLValueConverter("ConfiguredNetworksList", "DataWideWiFiNetworkEncryptedNetworkPassword_42517", ProductFamily.None)]
    [BLValueConverter("WirelessModemConfigurationList", "DataWideEncryptedNetworkPassword_43361", ProductFamily.None)]
    public class EncryptedNetworkPasswordConverter : AbstractBLValueConverter
    {

        public override void UnPack(IField dlField)
        {
            IStrField strField = dlField as IStrField;
            string cpValue = (string)dlField.CPValue;
            

            // Any other length is taken as plain text, which is how Pack stores non-ASCII
            // passwords.
            if (cpValue.Length != 128)
            {
                strField.Value = cpValue;
                return;
            }
            
            // needs to decrypt
            strField.Value = AESCryptoUtil.AESDecryptWithDefKey_ForWiFiPassword(cpValue);
        }

        public override void Pack(IField dlField)
        {
            string plainPassword = (dlField as IStrField).Value;
            
            if (plainPassword.Length > 64)
            {
                plainPassword = plainPassword.Substring(0, 64);
            }  

            // One character above 127 keeps the whole password unencrypted.
            foreach (var c in plainPassword)
            {
                if (c > 127)// outof ascii range (50336)
                {
                    dlField.CPValue = plainPassword;
                    return;
                }
            }

            // Unlike the data modem converter, this converter does not cap the ciphertext length.
            dlField.CPValue = AESCryptoUtil.AESEncryptWithDefKey_ForWiFiPassword(plainPassword);
        }
    }
}
