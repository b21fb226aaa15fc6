/*
 * Encrypts UTF-8 text with DES under a fixed key and IV and returns Base64; DESDecrypt runs the
 * same steps in reverse, so it only reads text produced with this key and IV.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace RALLETRO
{
    /// <summary>
    /// DES encryption of settings and URL values, as Base64 text
    /// </summary>
    public static class EncryptDecrypt
    {
        /// <summary>
        /// DES takes an 8-byte key and IV; each of these ASCII strings yields exactly 8 bytes.
        /// </summary>
        private static readonly byte[] Key = Encoding.ASCII.GetBytes("RaLL3tr0");
        private static readonly byte[] IV = Encoding.ASCII.GetBytes("W3lm3V3x");

        public static string DESEncrypt(string plainText)
        {
            using (DESCryptoServiceProvider des = new DESCryptoServiceProvider())
            using (MemoryStream ms = new MemoryStream())
            {
                using (CryptoStream cs = new CryptoStream(ms, des.CreateEncryptor(Key, IV), CryptoStreamMode.Write))
                {
                    byte[] data = Encoding.UTF8.GetBytes(plainText);
                    cs.Write(data, 0, data.Length);
                }
                // The buffer is read only after the CryptoStream is disposed, because disposal
                // writes the final padded block; a 5-byte input becomes one 8-byte block, which is
                // 12 Base64 characters.
                return Convert.ToBase64String(ms.ToArray());
            }
        }

        public static string DESDecrypt(string encryptedText)
        {
            using (DESCryptoServiceProvider des = new DESCryptoServiceProvider())
            using (MemoryStream ms = new MemoryStream())
            {
                using (CryptoStream cs = new CryptoStream(ms, des.CreateDecryptor(Key, IV), CryptoStreamMode.Write))
                {
                    byte[] data = Convert.FromBase64String(encryptedText);
                    cs.Write(data, 0, data.Length);
                }
                return Encoding.UTF8.GetString(ms.ToArray());
            }
        }
    }
}
