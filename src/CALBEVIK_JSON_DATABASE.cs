/*
 * Four connection fields read from JSON by the shared loader in CALBEVIK_JSON_SETTINGS. The load
 * method ignores its own instance and returns a new object, so callers must use the returned
 * value. A missing file leaves every field null.
 */
namespace ChouJiang
{
    /// <summary>
    /// 数据库连接文件（JSON），各项为 AES 加密
    /// </summary>
    public class CALBEVIK_JSON_DATABASE
    {
        public string DATABASE_SERVER { get; set; }
        public string DATABASE_USER { get; set; }
        public string DATABASE_PWD { get; set; }
        public string DATABASE_DB { get; set; }

        /// <summary>
        /// 读取数据库连接文件，文件不存在时返回空的连接信息
        /// </summary>
        public CALBEVIK_JSON_DATABASE LOAD_DATABASE_FROM_JSON(string path)
        {
            return CALBEVIK_JSON_SETTINGS.LOAD_FROM_JSON<CALBEVIK_JSON_DATABASE>(path);
        }
    }
}
