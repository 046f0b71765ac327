using System;
using System.IO;

namespace Common.Utilities
{
    /// <summary>
    /// A new folder of the given name in the temp folder, deleted with its content on Dispose.
    /// </summary>
    public class TempDirectory : IDisposable
    {
        public string Path { get; }

        public TempDirectory(string name)
        {
            Path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), name);
            Directory.CreateDirectory(Path);
        }

        public void Dispose() => Directory.Delete(Path, true);
    }
}
