/*
 * Supplies a per-installation identifier. It is cached in a static field after the first read,
 * loaded from an encrypted file at AppConfig.SerialNumberFullPath, and generated when the file is
 * missing or unreadable. A generated GUID is encrypted and written to that file, and it is
 * returned as 32 hex digits without hyphens.
 */
using System;
using QuaveDex.Utilities;
using System.IO;

namespace QuaveDex.Core
{
    /// <summary>
    /// 机器识别码
    /// </summary>
    public static class SerialNumber
    {
        /// <summary>
        /// 系列号
        /// </summary>
        static string _sn;

        /// <summary>
        /// 当前正在使用的系列号
        /// </summary>
        public static string Current
        {
            get
            {
                // Reading happens once; later calls return the cached value.
                if(string.IsNullOrEmpty(_sn))
                {
                    _sn = ReadSerialNumber();
                }
                return _sn;
            }
        }

        /// <summary>
        /// 读取系列号
        /// </summary>
        /// <returns></returns>
        private static string ReadSerialNumber()
        {
           
            if (File.Exists(AppConfig.SerialNumberFullPath))
            {
                try
                {
                    byte[] temp = File.ReadAllBytes(AppConfig.SerialNumberFullPath);
                    byte[] outByte = EncryptUtils.Decrypt(temp);
                    Guid value = new Guid(outByte);
                    return value.ToString("N");
                }
                catch
                {
                    // Any failure while reading, decrypting or building the GUID (for example,
                    // decrypted data that is not 16 bytes) replaces the stored serial with a new
                    // one.
                    return GenerateSerialNumber();
                }
                
            }
            else
            {
                return GenerateSerialNumber();
            }
           
        }

        /// <summary>
        /// 生成系列号
        /// </summary>
        /// <returns></returns>
        private static string GenerateSerialNumber()
        {
            Guid value = Guid.NewGuid();
            byte[] temp = value.ToByteArray();
            byte[] outByte=EncryptUtils.Encrypt(temp);
            File.WriteAllBytes(AppConfig.SerialNumberFullPath, outByte);
            // The "N" format gives 32 hex digits with no hyphens, matching what ReadSerialNumber
            // returns.
            return value.ToString("N");
        }
    }
}
