/*
 * Settings model plus the generic JSON loader that every CALBEVIK_JSON_ class calls.
 */
using System.IO;
using Newtonsoft.Json;

namespace ChouJiang
{
    /// <summary>
    /// 设置文件（JSON）
    /// </summary>
    public class CALBEVIK_JSON_SETTINGS
    {
        public string SETTINGS_WHICH_DATABASE { get; set; }
        public string SETTINGS_DATABASE { get; set; }
        public string SETTINGS_CAN_CONN_YUN { get; set; }

        /// <summary>
        /// 读取设置文件，文件不存在时返回空的设置
        /// </summary>
        public CALBEVIK_JSON_SETTINGS LOAD_SETTINGS_FROM_JSON(string path)
        {
            return LOAD_FROM_JSON<CALBEVIK_JSON_SETTINGS>(path);
        }

        /// <summary>
        /// 读取 JSON 文件，文件不存在时返回空的对象（其它 CALBEVIK_JSON_ 类也用它）
        /// </summary>
        internal static T LOAD_FROM_JSON<T>(string path) where T : new()
        {
            // A missing file is not an error: new T() comes back with every string property null.
            if (!File.Exists(path)) { return new T(); }
            // DeserializeObject returns null for an empty file or the literal null, and throws on
            // malformed JSON. Properties absent from the file stay null.
            return JsonConvert.DeserializeObject<T>(File.ReadAllText(path));
        }
    }
}
