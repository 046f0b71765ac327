using System;
using System.IO;

namespace Common.Utilities
{
    /// <summary>
    /// A copy of a file under the given name in the temp folder, deleted on Dispose.
    /// </summary>
    public class TempFile : IDisposable
    {
        public string Path { get; }

        public TempFile(string sourcePath, string fileName)
        {
            Path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), fileName);
            File.Copy(sourcePath, Path);
        }

        public void Dispose() => File.Delete(Path);
    }
}
