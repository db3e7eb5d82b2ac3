// Stand-in of the missing host platform: AES encryption of stored passwords, with the stand-in's own key.
using System;
using System.Security.Cryptography;
using System.Text;

namespace Pritatro.CommonCPS.Common.CommonUtility
{
    public static class AESCryptoUtil
    {
        // The stand-in's own key and IV (not the product's), set in this one place.
        private static readonly byte[] Key = SHA256.HashData(Encoding.ASCII.GetBytes("compile-host stand-in key"));
        private static readonly byte[] IV = MD5.HashData(Encoding.ASCII.GetBytes("compile-host stand-in iv"));

        private static Aes Create()
        {
            Aes aes = Aes.Create();
            aes.Key = Key;
            aes.IV = IV;
            return aes;
        }

        /// <summary>Hex of the AES-CBC encryption (PKCS7 padding) of the text.</summary>
        public static string AESEncryptWithDefKey(string plain)
        {
            using (Aes aes = Create())
            {
                return Convert.ToHexString(aes.EncryptCbc(Encoding.UTF8.GetBytes(plain), IV, PaddingMode.PKCS7));
            }
        }

        public static string AESDecryptWithDefKey(string cipher)
        {
            using (Aes aes = Create())
            {
                return Encoding.UTF8.GetString(aes.DecryptCbc(Convert.FromHexString(cipher), IV, PaddingMode.PKCS7));
            }
        }

        /// <summary>Text padded with NULs to a fixed block, encrypted without padding, as hex.</summary>
        private static string EncryptFixed(string plain, int size)
        {
            byte[] block = new byte[size];
            Encoding.ASCII.GetBytes(plain, 0, Math.Min(plain.Length, size), block, 0);
            using (Aes aes = Create())
            {
                return Convert.ToHexString(aes.EncryptCbc(block, IV, PaddingMode.None));
            }
        }

        private static string DecryptFixed(string cipher)
        {
            using (Aes aes = Create())
            {
                return Encoding.ASCII.GetString(aes.DecryptCbc(Convert.FromHexString(cipher), IV, PaddingMode.None)).TrimEnd('\0');
            }
        }

        /// <summary>128 hex characters for a password of up to 64 characters.</summary>
        public static string AESEncryptWithDefKey_ForWiFiPassword(string plain)
        {
            return EncryptFixed(plain, 64);
        }

        public static string AESDecryptWithDefKey_ForWiFiPassword(string cipher)
        {
            return DecryptFixed(cipher);
        }

        /// <summary>66 characters for a password of up to 32: its length as two hex digits, then 64 hex digits.</summary>
        public static string AESEncryptWithDefKey_ForDataModemPassword(string plain)
        {
            return Math.Min(plain.Length, 32).ToString("X2") + EncryptFixed(plain, 32);
        }

        public static string AESDecryptWithDefKey_ForDataModemPassword(string cipher)
        {
            string plain = DecryptFixed(cipher.Substring(2));
            int length = Convert.ToInt32(cipher.Substring(0, 2), 16);
            return plain.Length > length ? plain.Substring(0, length) : plain;
        }
    }
}
