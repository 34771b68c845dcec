using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace ZennoRel.Common
{
    /// <summary>
    /// AES (CBC, PKCS7) with the add-in's fixed key and IV; cipher text is base64.
    /// </summary>
    public static class Encryption
    {
        private static readonly byte[] key = Encoding.ASCII.GetBytes("Zr7#kQ2m!Vx9pL4s@Nc6Wd1$Hb8tFy3j");
        private static readonly byte[] iv = Encoding.ASCII.GetBytes("p5Gv!Rz2Lk8@Qw4e");

        /// <summary>
        /// Encrypts the ASCII bytes of the text (tokens carried in URLs).
        /// </summary>
        public static string EncryptAscii(string text)
        {
            return Convert.ToBase64String(Transform(Encoding.ASCII.GetBytes(text ?? string.Empty), true));
        }

        /// <summary>
        /// Encrypts the UTF-8 bytes of the text (the password kept in the registry).
        /// </summary>
        public static string EncryptUtf8(string text)
        {
            return Convert.ToBase64String(Transform(Encoding.UTF8.GetBytes(text ?? string.Empty), true));
        }

        /// <summary>
        /// Reverses EncryptUtf8.
        /// </summary>
        public static string DecryptUtf8(string cipherText)
        {
            if (string.IsNullOrEmpty(cipherText))
                return string.Empty;
            return Encoding.UTF8.GetString(Transform(Convert.FromBase64String(cipherText), false));
        }

        private static byte[] Transform(byte[] input, bool encrypt)
        {
            using (Aes aes = Aes.Create())
            {
                aes.Key = key;
                aes.IV = iv;
                aes.Mode = CipherMode.CBC;
                aes.Padding = PaddingMode.PKCS7;
                using (ICryptoTransform transform = encrypt ? aes.CreateEncryptor() : aes.CreateDecryptor())
                using (MemoryStream stream = new MemoryStream())
                {
                    using (CryptoStream crypto = new CryptoStream(stream, transform, CryptoStreamMode.Write))
                    {
                        crypto.Write(input, 0, input.Length);
                    }
                    return stream.ToArray();
                }
            }
        }
    }
}
