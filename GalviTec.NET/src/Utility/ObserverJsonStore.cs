/*
 * Maps observer entries to and from a JSON string holding an "observers" array. ToJson copies each
 * non-null entry into a contract object, leaving out optional settings that are null and sizes
 * that are not positive, and serializes through an in-memory writer. FromJson reverses this while
 * repairing what it can. Entries without a usable position are dropped, a missing, invalid or zero
 * direction becomes (1, 0, 0) before normalizing, and absent or non-finite settings take the
 * values of a fresh ObserverOptions. Neither method throws: ToJson yields an empty string and
 * FromJson yields null.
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
    internal static class ObserverJsonStore
    {
        [DataContract]
        internal class VectorJson
        {
            [DataMember(Name = "x", Order = 0)] public float X;
            [DataMember(Name = "y", Order = 1)] public float Y;
            [DataMember(Name = "z", Order = 2)] public float Z;
        }

        /// <summary>
        /// With EmitDefaultValue false, a null setting is left out of the JSON entirely. Reading a
        /// document that lacks it gives null, which FromJson replaces with a default.
        /// </summary>
        [DataContract]
        internal class ObserverJsonItem
        {
            [DataMember(Name = "name", Order = 0)] public string Name;
            [DataMember(Name = "position", Order = 1)] public VectorJson Position;
            [DataMember(Name = "direction", Order = 2)] public VectorJson Direction;
            [DataMember(Name = "maxDistanceMm", Order = 3, EmitDefaultValue = false)] public double? MaxDistanceMm;
            [DataMember(Name = "angularStepDeg", Order = 4, EmitDefaultValue = false)] public double? AngularStepDeg;
            [DataMember(Name = "coneAngleDeg", Order = 5, EmitDefaultValue = false)] public double? ConeAngleDeg;
            [DataMember(Name = "sizeMm", Order = 6, EmitDefaultValue = false)] public double? SizeMm;
        }

        [DataContract]
        internal class ObserverJsonRoot
        {
            [DataMember(Name = "observers", Order = 0)] public List<ObserverJsonItem> Observers = new List<ObserverJsonItem>();
        }

        /// <summary>
        /// Null maps to null, which is written as a JSON null. FromJson later drops any entry whose
        /// position is null.
        /// </summary>
        internal static VectorJson ToVectorJson(Vector3D v)
        {
            if (v == null)
            {
                return null;
            }
            return new VectorJson { X = v.X, Y = v.Y, Z = v.Z };
        }

        /// <summary>
        /// Returns null for a missing vector or for any NaN or infinite component. Callers then
        /// decide whether to drop the entry or substitute a value.
        /// </summary>
        internal static Vector3D ToVector(VectorJson v)
        {
            if (v == null)
            {
                return null;
            }
            if (IsInvalid(v.X) || IsInvalid(v.Y) || IsInvalid(v.Z))
            {
                return null;
            }
            return new Vector3D(v.X, v.Y, v.Z);
        }

        private static bool IsInvalid(float value)
        {
            return float.IsNaN(value) || float.IsInfinity(value);
        }

        /// <summary>
        /// Returns the fallback for a null or non-finite value. A finite value passes through
        /// unchanged, including zero and negatives.
        /// </summary>
        private static double Value(double? value, double fallback)
        {
            if (!value.HasValue)
            {
                return fallback;
            }
            if (double.IsNaN(value.Value) || double.IsInfinity(value.Value))
            {
                return fallback;
            }
            return value.Value;
        }

        internal static string ToJson(List<ObserverEntry> entries)
        {
            // A null list gives the same empty string as a failed serialization.
            if (entries == null)
            {
                return string.Empty;
            }
            try
            {
                ObserverJsonRoot root = new ObserverJsonRoot();
                foreach (ObserverEntry entry in entries)
                {
                    if (entry == null)
                    {
                        continue;
                    }
                    // A size of zero or below is omitted here, and FromJson turns the missing size
                    // back into 0.
                    root.Observers.Add(new ObserverJsonItem
                    {
                        Name = entry.Name,
                        Position = ToVectorJson(entry.Position),
                        Direction = ToVectorJson(entry.Direction),
                        MaxDistanceMm = entry.MaxDistanceMm,
                        AngularStepDeg = entry.AngularStepDeg,
                        ConeAngleDeg = entry.ConeAngleDeg,
                        SizeMm = (entry.SizeMm > 0) ? entry.SizeMm : (double?)null,
                    });
                }

                DataContractJsonSerializer serializer =
                    new DataContractJsonSerializer(typeof(ObserverJsonRoot));
                // Because ownsStream is true, closing the writer also closes this stream.
                // MemoryStream.ToArray still works on a closed stream, so the bytes are read after
                // the inner using block ends.
                using (MemoryStream stream = new MemoryStream())
                {
                    using (XmlDictionaryWriter writer = JsonReaderWriterFactory.CreateJsonWriter(
                        stream, Encoding.UTF8, true, true, "  "))
                    {
                        serializer.WriteObject(writer, root);
                        writer.Flush();
                    }
                    return Encoding.UTF8.GetString(stream.ToArray());
                }
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        internal static List<ObserverEntry> FromJson(string json)
        {
            // Null or empty input, an unparsable document, a null root and a missing observers
            // array all return null. An empty observers array returns an empty list, so callers
            // can tell failure from an empty result.
            if (string.IsNullOrEmpty(json))
            {
                return null;
            }
            try
            {
                // Defaults come from a freshly constructed ObserverOptions on each call.
                ObserverOptions defaults = new ObserverOptions();
                DataContractJsonSerializer serializer =
                    new DataContractJsonSerializer(typeof(ObserverJsonRoot));
                using (MemoryStream stream = new MemoryStream(Encoding.UTF8.GetBytes(json)))
                {
                    ObserverJsonRoot root = serializer.ReadObject(stream) as ObserverJsonRoot;
                    if (root == null || root.Observers == null)
                    {
                        return null;
                    }

                    List<ObserverEntry> observers = new List<ObserverEntry>();
                    foreach (ObserverJsonItem item in root.Observers)
                    {
                        if (item == null)
                        {
                            continue;
                        }
                        Vector3D position = ToVector(item.Position);
                        // An observer without a finite position cannot be placed, so it is skipped
                        // instead of failing the whole read.
                        if (position == null)
                        {
                            continue;
                        }

                        Vector3D direction = ToVector(item.Direction);
                        // A zero, missing or non-finite direction is replaced by (1, 0, 0) before
                        // Normalize is called, so Normalize never receives a zero vector.
                        if (direction == null || direction.IsZero())
                        {
                            direction = new Vector3D(1, 0, 0);
                        }
                        direction.Normalize();

                        ObserverEntry entry = new ObserverEntry();
                        entry.Name = item.Name;
                        entry.Position = position;
                        entry.Direction = direction;
                        entry.MaxDistanceMm = Value(item.MaxDistanceMm, defaults.MaxDistanceMm);
                        entry.AngularStepDeg = Value(item.AngularStepDeg, defaults.AngularStepDeg);
                        entry.ConeAngleDeg = Value(item.ConeAngleDeg, defaults.ConeAngleDeg);
                        // Size has no option default. A missing size reads back as 0, matching how
                        // ToJson omits non-positive sizes.
                        entry.SizeMm = Value(item.SizeMm, 0);
                        observers.Add(entry);
                    }
                    return observers;
                }
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
