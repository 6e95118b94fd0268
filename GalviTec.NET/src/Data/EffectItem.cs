namespace GalviTec.NET.Data
{
    /// <summary>
    /// One entry of the effect ledger: which effect (type and ID), its group, where it is, a short
    /// description and whether it expires by itself.
    /// </summary>
    public class EffectItem
    {
        public EffectType Type { get; }
        public uint ID { get; }
        /// <summary>Group name given when the effect was added; may be null.</summary>
        public string Group { get; }
        /// <summary>Anchor position of the effect; may be null.</summary>
        public Vector3D Position { get; }
        /// <summary>Short text describing the effect.</summary>
        public string Summary { get; set; }
        /// <summary>True when the effect is removed automatically after a time.</summary>
        public bool HasExpiry { get; }

        internal EffectItem(EffectType type, uint id, string group, Vector3D position, string summary, bool hasExpiry)
        {
            Type = type;
            ID = id;
            Group = group;
            Position = position;
            Summary = summary;
            HasExpiry = hasExpiry;
        }
    }
}
