/*
 * Exports selection boxes to a versioned JSON file holding a "spaces" array and reads such files
 * back as raw contract items. Export converts each box's colors to channel fractions between 0 and
 * 1. It writes the minimum and maximum corners along with their midpoint as the center, and leaves
 * the category empty. ToColor performs the reverse color conversion with clamping and a fallback
 * for a missing color. Export returns false and Import returns null on any failure.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Text;
using System.Xml;
using GalviTec.NET.Data;

namespace GalviTec.NET.Utility
{
    internal static class SelectionBoxJsonStore
    {
        /// <summary>
        /// Import refuses files with a higher formatVersion; lower or missing versions are
        /// accepted.
        /// </summary>
        private const int FORMAT_VERSION = 1;

        /// <summary>
        /// Each channel is stored as a fraction of 255, so 255 becomes 1 and 0 stays 0.
        /// </summary>
        [DataContract]
        internal class ColorJson
        {
            [DataMember(Name = "a", Order = 0)] public float A;
            [DataMember(Name = "r", Order = 1)] public float R;
            [DataMember(Name = "g", Order = 2)] public float G;
            [DataMember(Name = "b", Order = 3)] public float B;
        }

        [DataContract]
        internal class VectorJson
        {
            [DataMember(Name = "x", Order = 0)] public float X;
            [DataMember(Name = "y", Order = 1)] public float Y;
            [DataMember(Name = "z", Order = 2)] public float Z;
        }

        [DataContract]
        internal class BoundingBoxJson
        {
            [DataMember(Name = "center", Order = 0)] public VectorJson Center;
            [DataMember(Name = "min", Order = 1)] public VectorJson Min;
            [DataMember(Name = "max", Order = 2)] public VectorJson Max;
        }

        [DataContract]
        internal class SelectionBoxJsonItem
        {
            [DataMember(Name = "name", Order = 0)] public string Name;
            [DataMember(Name = "category", Order = 1)] public string Category;
            [DataMember(Name = "boundaryStrokeColor", Order = 2)] public ColorJson BoundaryStrokeColor;
            [DataMember(Name = "faceFillColor", Order = 3)] public ColorJson FaceFillColor;
            [DataMember(Name = "boundingBox", Order = 4)] public BoundingBoxJson BoundingBox;
        }

        /// <summary>
        /// On reading, the serializer skips these initializers. A file without formatVersion
        /// therefore reads as 0, and one without spaces leaves Spaces null.
        /// </summary>
        [DataContract]
        internal class SelectionBoxJsonRoot
        {
            [DataMember(Name = "formatVersion", Order = 0)] public int FormatVersion = FORMAT_VERSION;
            [DataMember(Name = "spaces", Order = 1)] public List<SelectionBoxJsonItem> Spaces = new List<SelectionBoxJsonItem>();
        }

        /// <summary>
        /// Example: a channel value of 128 is written as about 0.50196.
        /// </summary>
        private static ColorJson ToColorJson(Color color)
        {
            return new ColorJson
            {
                A = color.A / 255.0f,
                R = color.R / 255.0f,
                G = color.G / 255.0f,
                B = color.B / 255.0f,
            };
        }

        /// <summary>
        /// A missing color object gives the fallback. Each present channel goes through
        /// ToColorByte, and Color.FromArgb takes alpha first, matching the field order.
        /// </summary>
        internal static Color ToColor(ColorJson color, Color fallback)
        {
            if (color == null)
            {
                return fallback;
            }

            return Color.FromArgb(
                ToColorByte(color.A),
                ToColorByte(color.R),
                ToColorByte(color.G),
                ToColorByte(color.B));
        }

        /// <summary>
        /// Clamps the result to 0 to 255. NaN and values at or below 0 give 0, and values at or
        /// above 1 give 255, which covers infinity. Other values are scaled and rounded with ties
        /// to even, so 0.5 gives 127.5 and then 128. A stored 128 / 255 therefore reads back as
        /// 128.
        /// </summary>
        private static int ToColorByte(float value)
        {
            if (float.IsNaN(value))
            {
                return 0;
            }
            if (value <= 0.0f)
            {
                return 0;
            }
            if (value >= 1.0f)
            {
                return 255;
            }
            return (int)Math.Round(value * 255.0f);
        }

        private static VectorJson ToVectorJson(Vertex3D v)
        {
            return new VectorJson
            {
                X = v.X,
                Y = v.Y,
                Z = v.Z,
            };
        }

        internal static bool Export(List<SelectionBox> items, string filePath)
        {
            try
            {
                SelectionBoxJsonRoot root = new SelectionBoxJsonRoot();

                // A null list throws here and the catch returns false. Null boxes are skipped.
                foreach (SelectionBox item in items)
                {
                    if (item == null)
                    {
                        continue;
                    }

                    Vertex3D minPoint = item.MinPoint;
                    Vertex3D maxPoint = item.MaxPoint;
                    // The center is the midpoint of the two corners; for example, min X 0 and max
                    // X 10 give 5.
                    float centerX = (minPoint.X + maxPoint.X) / 2.0f;
                    float centerY = (minPoint.Y + maxPoint.Y) / 2.0f;
                    float centerZ = (minPoint.Z + maxPoint.Z) / 2.0f;

                    root.Spaces.Add(new SelectionBoxJsonItem
                    {
                        Name = item.Title,
                        Category = string.Empty,
                        BoundaryStrokeColor = ToColorJson(item.LineColor),
                        FaceFillColor = ToColorJson(item.FaceColor),
                        BoundingBox = new BoundingBoxJson
                        {
                            Center = new VectorJson { X = centerX, Y = centerY, Z = centerZ },
                            Min = ToVectorJson(minPoint),
                            Max = ToVectorJson(maxPoint),
                        },
                    });
                }

                DataContractJsonSerializer serializer =
                    new DataContractJsonSerializer(typeof(SelectionBoxJsonRoot));

                // FileMode.Create truncates an existing file. The writer owns the stream and
                // indents with two spaces.
                using (FileStream stream = new FileStream(filePath, FileMode.Create, FileAccess.Write))
                using (XmlDictionaryWriter writer = JsonReaderWriterFactory.CreateJsonWriter(
                    stream, Encoding.UTF8, true, true, "  "))
                {
                    serializer.WriteObject(writer, root);
                    writer.Flush();
                }

                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// There is no bare-array fallback here: the file must be an object with a spaces array. A
        /// missing file, malformed JSON, a null root, missing spaces or a newer version all give
        /// null.
        /// </summary>
        internal static List<SelectionBoxJsonItem> Import(string filePath)
        {
            try
            {
                DataContractJsonSerializer serializer =
                    new DataContractJsonSerializer(typeof(SelectionBoxJsonRoot));

                using (FileStream stream = new FileStream(filePath, FileMode.Open, FileAccess.Read))
                {
                    SelectionBoxJsonRoot root = serializer.ReadObject(stream) as SelectionBoxJsonRoot;
                    if (root == null || root.Spaces == null)
                    {
                        return null;
                    }

                    if (root.FormatVersion > FORMAT_VERSION)
                    {
                        return null;
                    }

                    return root.Spaces;
                }
            }
            catch
            {
                return null;
            }
        }
    }
}
