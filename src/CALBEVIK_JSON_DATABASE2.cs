using System.IO;
using Newtonsoft.Json;

namespace ChouJiang
{
    /// <summary>
    /// 数据库连接文件（JSON），整条连接字符串 AES 加密
    /// </summary>
    public class CALBEVIK_JSON_DATABASE2
    {
        public string DATABASE { get; set; }

        /// <summary>
        /// 读取数据库连接文件，文件不存在时返回空的连接字符串
        /// </summary>
        public CALBEVIK_JSON_DATABASE2 LOAD_DATABASE2_FROM_JSON(string path)
        {
            if (!File.Exists(path)) { return new CALBEVIK_JSON_DATABASE2(); }
            return JsonConvert.DeserializeObject<CALBEVIK_JSON_DATABASE2>(File.ReadAllText(path));
        }
    }
}
