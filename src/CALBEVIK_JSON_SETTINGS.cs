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
            if (!File.Exists(path)) { return new CALBEVIK_JSON_SETTINGS(); }
            return JsonConvert.DeserializeObject<CALBEVIK_JSON_SETTINGS>(File.ReadAllText(path));
        }
    }
}
