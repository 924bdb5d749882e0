/*
 * Turns a password into Base64 AES ciphertext for the project file and back. Encrypt and Decrypt
 * derive the same key and IV from one fixed string, so a stored value reads back only through this
 * pair.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace Project
{
    /// <summary>
    /// Keeps the SQL password out of the project file as plain text: AES, written as Base64.
    /// </summary>
    public static class Security
    {
        /// <summary>
        /// The 32-byte SHA-256 digest serves as a 256-bit AES key, and the 16-byte MD5 digest
        /// exactly fills the 128-bit block IV.
        /// </summary>
        private static readonly byte[] Key = SHA256.Create().ComputeHash(Encoding.UTF8.GetBytes("RemoteDataLog.UserPwd"));
        private static readonly byte[] IV = MD5.Create().ComputeHash(Encoding.UTF8.GetBytes("RemoteDataLog.UserPwd"));

        public static string Encrypt(string text)
        {
            if (text == "") return "";
            byte[] plain = Encoding.UTF8.GetBytes(text);
            using (Aes aes = Aes.Create())
            {
                return Convert.ToBase64String(aes.CreateEncryptor(Key, IV).TransformFinalBlock(plain, 0, plain.Length));
            }
        }

        public static string Decrypt(string text)
        {
            if (text == "") return "";
            // Text that is not valid Base64 throws FormatException here.
            byte[] cipher = Convert.FromBase64String(text);
            using (Aes aes = Aes.Create())
            {
                return Encoding.UTF8.GetString(aes.CreateDecryptor(Key, IV).TransformFinalBlock(cipher, 0, cipher.Length));
            }
        }
    }
}
