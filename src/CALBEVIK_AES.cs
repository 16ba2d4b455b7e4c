/*
 * Decrypts Base64 text with AES in CBC mode and PKCS7 padding. The key and IV are the UTF-8 bytes
 * of the strings given to the constructor, and every call reuses them.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace ChouJiang
{
    /// <summary>
    /// AES-CBC，PKCS7 填充，密钥和向量取字符串的 UTF-8 字节
    /// </summary>
    public class CALBEVIK_AES
    {
        private byte[] key;
        private byte[] iv;

        /// <summary>
        /// Aes accepts only 16, 24 or 32-byte keys and a 16-byte IV, so CreateDecryptor throws if
        /// the strings encode to other lengths.
        /// </summary>
        public CALBEVIK_AES(string key, string iv)
        {
            this.key = Encoding.UTF8.GetBytes(key);
            this.iv = Encoding.UTF8.GetBytes(iv);
        }

        /// <summary>
        /// 解密 Base64 密文，返回明文
        /// </summary>
        public string AESDecrypt(string base64)
        {
            using (Aes aes = Aes.Create())
            {
                aes.Mode = CipherMode.CBC;
                aes.Padding = PaddingMode.PKCS7;
                using (ICryptoTransform decryptor = aes.CreateDecryptor(key, iv))
                {
                    // Bad Base64 throws FormatException, and a wrong key or damaged data makes
                    // TransformFinalBlock throw when the padding fails to check. Neither exception
                    // is caught here.
                    byte[] cipherBytes = Convert.FromBase64String(base64);
                    return Encoding.UTF8.GetString(decryptor.TransformFinalBlock(cipherBytes, 0, cipherBytes.Length));
                }
            }
        }
    }
}
