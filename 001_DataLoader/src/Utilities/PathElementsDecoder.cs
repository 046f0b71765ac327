/*
 * Decodes a binary path record into PathElement values. Each element starts with a two-character
 * ASCII tag and one further byte. That byte is followed by zero to three points, and the given
 * offset is added to each point. Tags map to Move (1 point), Line (1), QuadraticCurve (2),
 * BezierCurve (3) and Complete (none). Decoding continues until the stream position reaches the
 * end of the buffer.
 */
using System.IO;
using System.Text;
using System.Linq;
using System.Collections.Generic;
using Common.Utilities;

namespace DataLoader.Utilities
{
    class PathElementsDecoder
    {
        public static PathElement[] Decode(byte[] binaryPathElements, Point offset)
        {
            var stream = new MemoryStream(binaryPathElements);

            // Disposing the BinaryReader also disposes the MemoryStream it wraps.
            using (BinaryReader reader = new BinaryReader(stream))
            {
                var pathElements = new List<PathElement>();
                // The loop only checks position before a tag; if the buffer ends partway through
                // an element, the BinaryReader read calls throw EndOfStreamException.
                while (stream.Position < binaryPathElements.Length)
                {
                    var buf = new byte[2];
                    if (reader.Read(buf, 0, 2) < 0) break;

                    PathElement pathElement = null;
                    // The two tag bytes are compared as ASCII text, so the bytes 0x6D 0x31 read as
                    // "m1".
                    var hex = Encoding.ASCII.GetString(buf);
                    if (hex == "m1")
                    {
                        reader.ReadByte(); // pathには1byteの逆さみたいな謎データが入っています。
                        pathElement = new PathElement(
                            PathElement.PathType.Move,
                            new Point[] {
                                ReadPoint(reader) + offset
                            }
                        );
                    }
                    else if (hex == "a1")
                    {
                        reader.ReadByte();
                        pathElement = new PathElement(
                            PathElement.PathType.Line,
                            new Point[] {
                                ReadPoint(reader) + offset
                            }
                        );
                    }
                    else if (hex == "a2")
                    {
                        reader.ReadByte();
                        pathElement = new PathElement(
                            PathElement.PathType.QuadraticCurve,
                            new Point[] {
                                ReadPoint(reader) + offset,
                                ReadPoint(reader) + offset,
                            }
                        );
                    }
                    else if (hex == "a3")
                    {
                        reader.ReadByte();
                        pathElement = new PathElement(
                            PathElement.PathType.BezierCurve,
                            new Point[] {
                                ReadPoint(reader) + offset,
                                ReadPoint(reader) + offset,
                                ReadPoint(reader) + offset,
                            }
                        );
                    }
                    else if (hex == "c1")
                    {
                        reader.ReadByte();
                        pathElement = new PathElement(PathElement.PathType.Complete);
                    }
                    else
                    {
                        // An unknown tag is also read as Complete, after skipping one byte, with no
                        // points.
                        reader.ReadByte();
                        pathElement = new PathElement(PathElement.PathType.Complete);
                    }

                    if (pathElement != null)
                    {
                        pathElements.Add(pathElement);
                    }
                }

                return pathElements.ToArray();
            }
        }

        /// <summary>
        /// Reads x then y as two 8-byte little-endian doubles, so a Line element takes 2 + 1 + 16 =
        /// 19 bytes and a BezierCurve element takes 2 + 1 + 48 = 51 bytes.
        /// </summary>
        private static Point ReadPoint(BinaryReader reader)
        {
            return new Point(reader.ReadDouble(), reader.ReadDouble());
        }
    }
}
