/*
 * Hashes UTF-8 text with MD5 and writes the 16 digest bytes as 32 lowercase hex characters, two
 * per byte.
 */
using System.Security.Cryptography;
using System.Text;

namespace ChouJiang
{
    public class CALBEVIK_MD5
    {
        /// <summary>
        /// 文本（UTF-8）的 MD5，32 位小写十六进制
        /// </summary>
        public string ComputeMD5Hash(string text)
        {
            using (MD5 md5 = MD5.Create())
            {
                StringBuilder sb = new StringBuilder(32);
                foreach (byte b in md5.ComputeHash(Encoding.UTF8.GetBytes(text)))
                {
                    // "x2" keeps the leading zero, so byte 0x0A becomes "0a" and the result stays
                    // 32 characters long.
                    sb.Append(b.ToString("x2"));
                }
                return sb.ToString();
            }
        }
    }
}
