using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace ChouJiang.Tests
{
    /// <summary>
    /// The program reads its settings beside its exe (Application.StartupPath). Under `dotnet test`
    /// that exe is the test host, so the shipped files are put beside it for the run and taken
    /// away afterwards.
    /// </summary>
    public class ProgramFolder : IDisposable
    {
        readonly Dictionary<string, string> before = new Dictionary<string, string>();

        public ProgramFolder()
        {
            Plant("SETTINGS.JSON", File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SETTINGS.JSON")));
        }

        void Plant(string name, string text)
        {
            string path = Path.Combine(Application.StartupPath, name);
            before[path] = File.Exists(path) ? File.ReadAllText(path) : null;
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, text);
        }

        public void Dispose()
        {
            foreach (KeyValuePair<string, string> file in before)
            {
                if (file.Value == null) { File.Delete(file.Key); } else { File.WriteAllText(file.Key, file.Value); }
            }
        }
    }

    [CollectionDefinition("window")]
    public class WindowCollection : ICollectionFixture<ProgramFolder>
    {
    }
}
