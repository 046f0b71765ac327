/*
 * Loads canvases from a .ttlg or .zip archive. The path is checked first, then the archive is
 * opened as a TempFile and extracted into a TempDirectory, both held in using blocks. The Realm
 * database inside is read: its canvas records that have a property are put in chain order and
 * converted. The Realm instance is then disposed and its file deleted. The callback passed to
 * ExtractRealmFileAndMediaDir runs while the extracted files still exist, so all reading happens
 * inside it.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Collections.Generic;
using Realms;
using Common.FieldBook;
using Common.Utilities;
using DataLoadException;
using DataLoader.Entities;

namespace DataLoader
{
    public class DataLoader: IDataLoader
    {
        public Canvas[] Load(string path)
        {
            ValidatedFilePath(path);

            // Captured by the callback below, which replaces it with the converted canvases.
            Canvas[] result = new Canvas[0];
            ExtractRealmFileAndMediaDir(path, (realmPath, mediaPath) => {
                var config = new RealmConfiguration(realmPath)
                {
                    SchemaVersion = 99
                };
                var realm = Realm.GetInstance(config);
                try
                {
                    var canvasObjects = realm
                        .All<CanvasObject>()
                        .Where(canvasObject => canvasObject.Property != null)
                        .Sort();

                    var dataConverter = new DataConverter(mediaPath);
                    // Convert materialises the result with ToArray, so every Realm object is read
                    // before Unload closes the Realm in the finally block.
                    result = dataConverter.Convert(canvasObjects);
                }
                finally
                {
                    // Runs even when conversion throws, so the Realm is always closed and its file
                    // deleted.
                    Unload(realm, config);
                }
            });

            return result;
        }

        private void ExtractRealmFileAndMediaDir(string path, Action<string, string> action)
        {
            using (var zipFile = new TempFile(path, $"{Guid.NewGuid().ToString("N")}.zip"))
            using (var extractDir = new TempDirectory($"{Guid.NewGuid().ToString("N")}"))
            {
                ZipFile.ExtractToDirectory(zipFile.Path, extractDir.Path);

                // Expects the archive to hold one top-level directory containing a .realm file and
                // a directory ending in "media"; the first match of each is used, and an index
                // exception is thrown when one is absent.
                var realmDirPath = Directory.GetDirectories(extractDir.Path)[0];
                var realmPath = Directory.GetFiles(realmDirPath, "*.realm")[0];
                var mediaPath = Directory.GetDirectories(realmDirPath, "*media")[0];
                action(realmPath, mediaPath);
            }
        }

        /// <summary>
        /// Null or empty paths are rejected, and then the extension is compared case-sensitively,
        /// so "data.ZIP" is rejected.
        /// </summary>
        private string ValidatedFilePath(string path)
        {
            if (path == null || path == "")
            {
                throw new InvalidFilePathException("パスを指定してください。");
            }

            var extension = Path.GetExtension(path);
            if (extension != ".ttlg" && extension != ".zip")
            {
                throw new InvalidFilePathException(".ttlgファイルまたは.zipファイルを指定してください。");
            }

            return path;
        }

        private void Unload(Realm realm, RealmConfiguration config)
        {
            // The Realm is disposed before deletion because Realm will not delete a file that
            // still has open instances.
            realm?.Dispose();
            if (config != null)
            {
                Realm.DeleteRealm(config);
            }
        }
    }

    static class CanvasObjectsExtension
    {
        /// <summary>
        /// Orders canvases with a property as a linked chain: it starts with the one whose PrevId
        /// is null and then repeatedly takes the first whose PrevId equals the last Id added. For
        /// example, A(prev null), B(prev C), C(prev A) gives A, C, B. Entries that are not reached
        /// from the head are left out. Canvases without a property are appended after the chain.
        /// </summary>
        public static IEnumerable<CanvasObject> Sort(this IEnumerable<CanvasObject> canvasObjects)
        {
            var result = new List<CanvasObject>();
            string targetId = null;
            CanvasObject sortKeyCanvas = null;

            var withProperty = canvasObjects.Where(canvasObject => canvasObject.Property != null);

            do
            {
                sortKeyCanvas = withProperty.FirstOrDefault(canvasObject => canvasObject.Property.PrevId == targetId);
                targetId = sortKeyCanvas?.Id;
                if (sortKeyCanvas != null) result.Add(sortKeyCanvas);
            } while (sortKeyCanvas != null);

            return result.Concat(canvasObjects.Where(canvasObject => canvasObject.Property == null));
        }
    }
}
