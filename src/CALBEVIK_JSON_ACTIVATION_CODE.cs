/*
 * Holds the activation code read from a JSON file. It loads through the shared generic loader in
 * CALBEVIK_JSON_SETTINGS, so a missing file yields an instance whose code is null.
 */
namespace ChouJiang
{
    /// <summary>
    /// 注册码文件（JSON）
    /// </summary>
    public class CALBEVIK_JSON_ACTIVATION_CODE
    {
        public string ACTIVATION_CODE_STR { get; set; }

        /// <summary>
        /// 读取注册码文件，文件不存在时返回空的注册码
        /// </summary>
        public CALBEVIK_JSON_ACTIVATION_CODE LOAD_ACTIVATION_CODE_FROM_JSON(string path)
        {
            return CALBEVIK_JSON_SETTINGS.LOAD_FROM_JSON<CALBEVIK_JSON_ACTIVATION_CODE>(path);
        }
    }
}
