using Pritatro.CommonCPS.Common.CommonUtility;

namespace ASTRO.Utility
{
    /// <summary>
    /// Reversible encryption of the radio password as the codeplug stores it: AES with the
    /// platform's default key, as hex text. An empty password is stored empty.
    /// </summary>
    public static class PasswordCryptor
    {
        public static string Encrypt(string plain)
        {
            return string.IsNullOrEmpty(plain) ? "" : AESCryptoUtil.AESEncryptWithDefKey(plain);
        }

        /// <summary>Text that is not a password encrypted by Encrypt throws.</summary>
        public static string Decrypt(string cipher)
        {
            return string.IsNullOrEmpty(cipher) ? "" : AESCryptoUtil.AESDecryptWithDefKey(cipher);
        }
    }
}
