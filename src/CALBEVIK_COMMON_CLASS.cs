/*
 * Wraps Directory.Exists, which returns false for a null or empty path and for a file path instead
 * of throwing.
 */
using System.IO;

namespace ChouJiang
{
    public class CALBEVIK_COMMON_CLASS
    {
        public bool isDirExists(string path)
        {
            return Directory.Exists(path);
        }
    }
}
