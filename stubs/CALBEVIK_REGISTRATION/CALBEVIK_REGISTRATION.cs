// Stand-in for the maker's licence library CALBEVIK_REGISTRATION, which cannot be had here.
// It computes a machine code from this machine and always refuses the registration: no key,
// setting or file makes it pass.
using System;
using System.Security.Cryptography;
using System.Text;

namespace CALBEVIK_REGISTRATION
{
    public static class CALBEVIK_REGISTRATION
    {
        private const string REFUSAL = "无法验证注册信息，请联系软件开发人员！";

        /// <summary>
        /// Machine code: the MD5 of this machine's name, processor count and operating system, in
        /// upper-case hex.
        /// </summary>
        public static string GetLocalRegCode()
        {
            string machine = Environment.MachineName + "|" + Environment.ProcessorCount + "|" + Environment.OSVersion;
            using (MD5 md5 = MD5.Create())
            {
                return BitConverter.ToString(md5.ComputeHash(Encoding.UTF8.GetBytes(machine))).Replace("-", "");
            }
        }

        public static string GET_CALBEVIK_REGISTRATION_INFO(string localRegCode, string activationCode)
        {
            return REFUSAL;
        }

        public static string GET_CALBEVIK_DATABASECONN_INFO(string localRegCode, string value)
        {
            return REFUSAL;
        }
    }
}
