/*
 * Converts a list of clash-move test items into a versioned, indented JSON file and reads such
 * files back as raw path records. Export walks the items in order and keeps running sums of each
 * item's distance and angle. Each record therefore carries its own vectors, the rounded cumulative
 * totals up to that point, and the translation and full array of its matrix. Import peeks at the
 * file to tell a bare-array layout from the object layout, rewinds, and deserializes with the
 * matching contract. Both methods catch every exception and report failure as false or null.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Text;
using System.Xml;
using GalviTec.NET.Data;

namespace GalviTec.NET.Utility
{
    internal static class ClashPathJsonStore
    {
        /// <summary>
        /// Written into every exported root. Import rejects files whose formatVersion is higher,
        /// while lower or missing versions are still accepted.
        /// </summary>
        private const int FORMAT_VERSION = 1;

        /// <summary>
        /// PosX to PosZ hold the matrix translation. The int angle and distance fields hold rounded
        /// running totals, and the three arrays hold the item's own distance, angle and matrix
        /// values.
        /// </summary>
        [DataContract]
        internal class ClashPathJsonItem
        {
            [DataMember(Name = "number", Order = 0)] public int Number;
            [DataMember(Name = "posX", Order = 1)] public float PosX;
            [DataMember(Name = "posY", Order = 2)] public float PosY;
            [DataMember(Name = "posZ", Order = 3)] public float PosZ;
            [DataMember(Name = "angleX", Order = 4)] public int AngleX;
            [DataMember(Name = "angleY", Order = 5)] public int AngleY;
            [DataMember(Name = "angleZ", Order = 6)] public int AngleZ;
            [DataMember(Name = "distX", Order = 7)] public int DistX;
            [DataMember(Name = "distY", Order = 8)] public int DistY;
            [DataMember(Name = "distZ", Order = 9)] public int DistZ;
            [DataMember(Name = "vDistance", Order = 10)] public float[] VDistance;
            [DataMember(Name = "vAngle", Order = 11)] public float[] VAngle;
            [DataMember(Name = "matrix", Order = 12)] public float[] Matrix;
        }

        /// <summary>
        /// When deserializing, the serializer does not run these field initializers. A file without
        /// formatVersion therefore reads as version 0, and one without paths leaves Paths null.
        /// </summary>
        [DataContract]
        internal class ClashPathJsonRoot
        {
            [DataMember(Name = "formatVersion", Order = 0)] public int FormatVersion = FORMAT_VERSION;
            [DataMember(Name = "paths", Order = 1)] public List<ClashPathJsonItem> Paths = new List<ClashPathJsonItem>();
        }

        /// <summary>
        /// A missing vector is written as three zeros rather than null, so every record has a
        /// three-element array.
        /// </summary>
        private static float[] ToArray(Vector3D v)
        {
            if (v == null)
            {
                return new float[] { 0, 0, 0 };
            }
            return new float[] { v.X, v.Y, v.Z };
        }

        private static float[] ToArray(Matrix3D m)
        {
            if (m == null)
            {
                return new Matrix3D().ToArray();
            }
            return m.ToArray();
        }

        /// <summary>
        /// NaN and infinities become 0. Other values round to the nearest integer with ties going
        /// to the even one, so 2.5 gives 2 and 3.5 gives 4.
        /// </summary>
        private static int ToDisplayValue(float value)
        {
            if (float.IsNaN(value) || float.IsInfinity(value))
            {
                return 0;
            }
            return (int)Math.Round(value);
        }

        /// <summary>
        /// Only the first three elements are read and any beyond are ignored. A null or shorter
        /// array yields the zero vector instead of throwing.
        /// </summary>
        internal static Vector3D ToVector(float[] values)
        {
            if (values == null || values.Length < 3)
            {
                return new Vector3D(0, 0, 0);
            }
            return new Vector3D(values[0], values[1], values[2]);
        }

        internal static bool Export(List<ClashMoveTestItem> items, string filePath)
        {
            try
            {
                ClashPathJsonRoot root = new ClashPathJsonRoot();
                // These sums persist across loop iterations, so each record's totals include every
                // earlier non-null item.
                float DistXSum = 0.0f;
                float DistYSum = 0.0f;
                float DistZSum = 0.0f;
                float AngleXSum = 0.0f;
                float AngleYSum = 0.0f;
                float AngleZSum = 0.0f;

                foreach (ClashMoveTestItem item in items)
                {
                    if (item == null)
                    {
                        continue;
                    }

                    // A null distance or angle adds nothing to the totals, but the item is still
                    // exported with zero arrays.
                    Vector3D distance = item.Distance;
                    Vector3D angle = item.Angle;

                    if (distance != null)
                    {
                        DistXSum += distance.X;
                        DistYSum += distance.Y;
                        DistZSum += distance.Z;
                    }

                    if (angle != null)
                    {
                        AngleXSum += angle.X;
                        AngleYSum += angle.Y;
                        AngleZSum += angle.Z;
                    }

                    Vector3D matrixTranslate = (item.Matrix == null)
                        ? new Vector3D(0, 0, 0)
                        : item.Matrix.GetTranslate();

                    // Example: distance X values of 1.4 and then 2.3 give sums of 1.4 and 3.7. The
                    // two records get DistX 1 and 4, while their vDistance arrays keep 1.4 and
                    // 2.3.
                    root.Paths.Add(new ClashPathJsonItem
                    {
                        Number = item.ID,
                        PosX = matrixTranslate.X,
                        PosY = matrixTranslate.Y,
                        PosZ = matrixTranslate.Z,
                        AngleX = ToDisplayValue(AngleXSum),
                        AngleY = ToDisplayValue(AngleYSum),
                        AngleZ = ToDisplayValue(AngleZSum),
                        DistX = ToDisplayValue(DistXSum),
                        DistY = ToDisplayValue(DistYSum),
                        DistZ = ToDisplayValue(DistZSum),
                        VDistance = ToArray(distance),
                        VAngle = ToArray(angle),
                        Matrix = ToArray(item.Matrix),
                    });
                }

                DataContractJsonSerializer serializer =
                    new DataContractJsonSerializer(typeof(ClashPathJsonRoot));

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
                // Any failure, including a null list or an I/O error, ends here as false.
                return false;
            }
        }

        internal static List<ClashPathJsonItem> Import(string filePath)
        {
            try
            {
                using (FileStream stream = new FileStream(filePath, FileMode.Open, FileAccess.Read))
                {
                    // A file whose first significant character is '[' uses the bare-array layout.
                    // It has no version field, so it is returned without a version check.
                    if (IsLegacyArray(stream))
                    {
                        DataContractJsonSerializer legacySerializer =
                            new DataContractJsonSerializer(typeof(List<ClashPathJsonItem>));

                        return legacySerializer.ReadObject(stream) as List<ClashPathJsonItem>;
                    }

                    DataContractJsonSerializer serializer =
                        new DataContractJsonSerializer(typeof(ClashPathJsonRoot));

                    ClashPathJsonRoot root = serializer.ReadObject(stream) as ClashPathJsonRoot;
                    if (root == null || root.Paths == null)
                    {
                        return null;
                    }

                    // Newer files are refused rather than partially read.
                    if (root.FormatVersion > FORMAT_VERSION)
                    {
                        return null;
                    }

                    return root.Paths;
                }
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Skips leading UTF-8 byte-order-mark bytes and whitespace, then decides on the first
        /// other byte. An empty or all-whitespace file is not treated as legacy, so the object read
        /// that follows fails and Import returns null.
        /// </summary>
        private static bool IsLegacyArray(FileStream stream)
        {
            bool legacy = false;
            int b;
            while ((b = stream.ReadByte()) != -1)
            {
                if (b == 0xEF || b == 0xBB || b == 0xBF || char.IsWhiteSpace((char)b))
                {
                    continue;
                }
                legacy = (b == (int)'[');
                break;
            }
            // Rewinds so the serializer reads from the start; without this it would begin after
            // the peeked byte.
            stream.Seek(0, SeekOrigin.Begin);
            return legacy;
        }
    }
}
