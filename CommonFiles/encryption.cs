using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace CommonFiles
{
    /// <summary>
    /// AES encryption of short texts (stored passwords, Config.naz values) under a passphrase.
    /// The Base64 output holds a random salt and IV followed by the cipher text, so the same
    /// passphrase reads it back.
    /// </summary>
    public static class encryption
    {
        private const int SaltSize = 16;

        public static string EncryptString(string text, string key)
        {
            byte[] salt = new byte[SaltSize];
            using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
            {
                rng.GetBytes(salt);
            }
            using (Aes aes = createAes(key, salt))
            using (MemoryStream output = new MemoryStream())
            {
                aes.GenerateIV();
                output.Write(salt, 0, salt.Length);
                output.Write(aes.IV, 0, aes.IV.Length);
                using (CryptoStream crypto = new CryptoStream(output, aes.CreateEncryptor(), CryptoStreamMode.Write))
                {
                    byte[] plain = Encoding.UTF8.GetBytes(text);
                    crypto.Write(plain, 0, plain.Length);
                }
                return Convert.ToBase64String(output.ToArray());
            }
        }

        /// <summary>
        /// An empty text (nothing stored yet) reads back as empty. A wrong passphrase or a text
        /// that was not made by EncryptString throws.
        /// </summary>
        public static string DecryptString(string text, string key)
        {
            if (string.IsNullOrEmpty(text))
            {
                return string.Empty;
            }
            byte[] data = Convert.FromBase64String(text);
            byte[] salt = new byte[SaltSize];
            Array.Copy(data, salt, SaltSize);
            using (Aes aes = createAes(key, salt))
            {
                byte[] iv = new byte[aes.BlockSize / 8];
                Array.Copy(data, SaltSize, iv, 0, iv.Length);
                aes.IV = iv;
                int offset = SaltSize + iv.Length;
                byte[] plain = aes.CreateDecryptor().TransformFinalBlock(data, offset, data.Length - offset);
                return Encoding.UTF8.GetString(plain);
            }
        }

        /// <summary>
        /// The AES key is the SHA-256 hash of the salt and the passphrase.
        /// </summary>
        private static Aes createAes(string key, byte[] salt)
        {
            Aes aes = Aes.Create();
            using (SHA256 sha = SHA256.Create())
            {
                byte[] passphrase = Encoding.UTF8.GetBytes(key);
                byte[] material = new byte[salt.Length + passphrase.Length];
                salt.CopyTo(material, 0);
                passphrase.CopyTo(material, salt.Length);
                aes.Key = sha.ComputeHash(material);
            }
            return aes;
        }
    }
}
