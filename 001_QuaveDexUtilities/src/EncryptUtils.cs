/*
 * Encrypts and decrypts data with AES under one key and IV held in static fields, so Decrypt
 * undoes only what Encrypt made with the same values. The string pair wraps the byte pair in UTF-8
 * and Base64, and both byte methods pass their work to Transform.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace QuaveDex.Utilities
{
    public class EncryptUtils
    {
        /// <summary>
        /// 客户端与服务器共用的密钥和向量
        /// </summary>
        private static readonly byte[] Key = Encoding.ASCII.GetBytes("QuaveDex.Uploads");
        /// <summary>
        /// Key and IV are each 16 ASCII characters, so each is 16 bytes: a 128-bit key and an IV
        /// the size of one AES block.
        /// </summary>
        private static readonly byte[] IV = Encoding.ASCII.GetBytes("Uploads.QuaveDex");

        /// <summary>
        /// AES 加密
        /// </summary>
        public static byte[] Encrypt(byte[] data)
        {
            // Aes.Create defaults to CBC with PKCS7 padding, so the output fills whole 16-byte
            // blocks: 5 input bytes give 16, and exactly 16 give 32.
            using (Aes aes = Aes.Create())
            using (ICryptoTransform transform = aes.CreateEncryptor(Key, IV))
            {
                return Transform(transform, data);
            }
        }

        /// <summary>
        /// AES 解密
        /// </summary>
        public static byte[] Decrypt(byte[] data)
        {
            using (Aes aes = Aes.Create())
            using (ICryptoTransform transform = aes.CreateDecryptor(Key, IV))
            {
                return Transform(transform, data);
            }
        }

        /// <summary>
        /// 加密文字：UTF-8 加密后转为 Base64
        /// </summary>
        public static string Encrypt(string text)
        {
            return Convert.ToBase64String(Encrypt(Encoding.UTF8.GetBytes(text)));
        }

        /// <summary>
        /// 解密 Encrypt(string) 的结果；空文字返回空
        /// </summary>
        public static string DEncrypt(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return string.Empty;
            }
            // Text that is not valid Base64 makes FromBase64String throw FormatException.
            return Encoding.UTF8.GetString(Decrypt(Convert.FromBase64String(text)));
        }

        private static byte[] Transform(ICryptoTransform transform, byte[] data)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                // Disposing the CryptoStream before ToArray flushes the final padded block;
                // reading ms inside this using would miss it.
                using (CryptoStream cs = new CryptoStream(ms, transform, CryptoStreamMode.Write))
                {
                    cs.Write(data, 0, data.Length);
                }
                return ms.ToArray();
            }
        }
    }
}
