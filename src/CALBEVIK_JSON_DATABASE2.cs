/*
 * Like CALBEVIK_JSON_DATABASE but with one field holding the whole connection string. The loader
 * returns a fresh object, with DATABASE null when the file is absent.
 */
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
            return CALBEVIK_JSON_SETTINGS.LOAD_FROM_JSON<CALBEVIK_JSON_DATABASE2>(path);
        }
    }
}
