/*
 * Builds survey zip fixtures for tests. Shape, text and colour helpers return anonymous objects,
 * and their nested colour, dash and fill values go through Json into UTF-8 JSON bytes. Path and R
 * pack geometry into binary records. Write serializes the canvases into default.realm, adds the
 * media images and zips the content folder. NewFolder supplies a fresh temporary folder for Write.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using Newtonsoft.Json;

namespace Tests
{
    /// <summary>
    /// Writes a survey zip as the field app does: a top folder holding the Realm file (JSON for
    /// the Realm stand-in) and a media folder of images named after their ids.
    /// </summary>
    internal static class SurveyFile
    {
        public static byte[] Json(object value) => Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(value));

        public static object Color(double r, double g, double b, double a = 1) => new { red = r, green = g, blue = b, alpha = a };

        /// <summary>Path records: two-byte tag, one unused byte, then x, y doubles.</summary>
        public static byte[] Path(params (string Tag, double[] Values)[] records)
        {
            var stream = new MemoryStream();
            using (var writer = new BinaryWriter(stream))
            {
                foreach (var (tag, values) in records)
                {
                    // Tag bytes go out raw with no length prefix, so a tag that is not two ASCII
                    // characters shifts every later record.
                    writer.Write(Encoding.ASCII.GetBytes(tag));
                    writer.Write((byte)0);
                    // Each double takes eight bytes, so tag "ab" with values 1 and 2 adds 2 + 1 +
                    // 16 = 19 bytes.
                    foreach (var v in values) writer.Write(v);
                }
            }
            // MemoryStream.ToArray still works after disposing the writer has closed the stream.
            return stream.ToArray();
        }

        public static (string, double[]) R(string tag, params double[] values) => (tag, values);

        /// <summary>
        /// When Write serializes canvases, Json.NET turns byte arrays such as pathElements and the
        /// Json results into base64 strings.
        /// </summary>
        public static object CaShape(string id, byte[] path, string position, object dash = null, object fill = null, double lineWidth = 2) => new
        {
            shapeId = id,
            pathElements = path,
            position,
            strokeColor = Json(Color(1, 0, 0)),
            lineWidth,
            lineCap = "round",
            lineDashPattern = Json(dash ?? new { none = "" }),
            fillMode = Json(fill ?? new { none = new { } }),
        };

        public static object Text(string id, string text, string bounds, string alignment = "left") => new
        {
            shapeId = id,
            text,
            bounds,
            transform = "[1, 0, 0, 1, 0, 0]",
            font = "serif",
            size = 12.0,
            weight = 0.0,
            color = Json(Color(0, 0, 1)),
            alignment,
        };

        /// <summary>A stored shape whose current version holds the given part.</summary>
        public static object Shape(string id, string type, object part) => new
        {
            shapeId = id,
            type,
            currentShapeObject = new { shapeId = id, shape = part },
        };

        public static string Write(string folder, object canvases, IDictionary<string, byte[]> media)
        {
            var top = Directory.CreateDirectory(System.IO.Path.Combine(folder, "content", "survey"));
            File.WriteAllText(System.IO.Path.Combine(top.FullName, "default.realm"), JsonConvert.SerializeObject(new { CanvasObject = canvases }));
            var mediaDir = Directory.CreateDirectory(System.IO.Path.Combine(top.FullName, "media"));
            // Each media entry becomes img_{id}.png beside default.realm.
            foreach (var (id, bytes) in media)
                File.WriteAllBytes(System.IO.Path.Combine(mediaDir.FullName, $"img_{id}.png"), bytes);

            var zipPath = System.IO.Path.Combine(folder, "survey.zip");
            // Leaving out the base directory makes survey the archive's top folder rather than
            // content.
            ZipFile.CreateFromDirectory(System.IO.Path.Combine(folder, "content"), zipPath);
            return zipPath;
        }

        /// <summary>
        /// The name is "t" followed by 32 hex digits, so each call gets a new folder.
        /// </summary>
        public static string NewFolder() => Directory.CreateDirectory(System.IO.Path.Combine(System.IO.Path.GetTempPath(), "t" + Guid.NewGuid().ToString("N"))).FullName;
    }
}
