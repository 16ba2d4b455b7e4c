/*
 * Process-wide static values: the version suffix, the chosen database type, the cloud strings, the
 * program name and the settings file path.
 */
using System.IO;
using System.Windows.Forms;

namespace ChouJiang
{
    /// <summary>
    /// 全局变量
    /// </summary>
    public static class GlobalVariables
    {
        /// <summary>
        /// 软件版本，显示在窗口标题之后
        /// </summary>
        public static string SharedVariable_softwareVER = " V1.0";

        /// <summary>
        /// 数据库类型（1、2、3），注册通过后 initi_db 按它选择数据库连接文件
        /// </summary>
        public static int SharedVariable_whichDatabase = 0;

        // 云端激活及数据库信息（AES 加密），本程序中没有地方给它们赋值，保持为空
        public static string CALBEVIK_YUN_ACTIVATION = "";
        public static string CALBEVIK_YUN_USER = "";
        public static string CALBEVIK_YUN_PASSWORD = "";
        public static string CALBEVIK_YUN_SERVER = "";
        public static string CALBEVIK_YUN_DATABASE = "";

        public static string getSoftwareName()
        {
            return "ChouJiang";
        }

        /// <summary>
        /// 设置文件，位于程序所在目录
        /// </summary>
        public static string getSettingPath()
        {
            // Application.StartupPath is the executable's folder, so the settings file is found
            // there whatever the current directory is.
            return Path.Combine(Application.StartupPath, "SETTINGS.JSON");
        }
    }
}
