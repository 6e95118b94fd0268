using System.Collections.Generic;
using System.Runtime.Serialization;

namespace GalviTec.NET.Interop
{
    /// <summary>
    /// Root of an animation JSON file: the animations written by ANIMATION_ExportJson.
    /// </summary>
    [DataContract]
    internal class AnimationJsonFile
    {
        [DataMember]
        public List<AnimationJsonItem> Animations = new List<AnimationJsonItem>();
    }

    /// <summary>
    /// One animation: its name, timing and top-level groups.
    /// </summary>
    [DataContract]
    internal class AnimationJsonItem
    {
        [DataMember]
        public string Name;
        [DataMember]
        public double DurationSeconds;
        [DataMember]
        public double StepIntervalMs;
        [DataMember]
        public List<AnimationJsonGroup> Groups = new List<AnimationJsonGroup>();
    }

    /// <summary>
    /// One animation group. The lists stay null when the group has no such items.
    /// </summary>
    [DataContract]
    internal class AnimationJsonGroup
    {
        [DataMember]
        public string Name;
        [DataMember(EmitDefaultValue = false)]
        public List<AnimationJsonNode> Nodes;
        [DataMember(EmitDefaultValue = false)]
        public List<AnimationJsonAction> Actions;
        [DataMember(EmitDefaultValue = false)]
        public List<AnimationJsonGroup> Groups;
    }

    /// <summary>
    /// A node of a group, found again by entity ID and index on import.
    /// </summary>
    [DataContract]
    internal class AnimationJsonNode
    {
        [DataMember]
        public uint EntityId;
        [DataMember]
        public uint Index;
        [DataMember]
        public string Name;
    }

    /// <summary>
    /// One action. Type is "Translation", "Rotation", "Visibility", "ColorAlpha", "Link" or
    /// "Wire"; only the members of that type are filled.
    /// </summary>
    [DataContract]
    internal class AnimationJsonAction
    {
        [DataMember]
        public string Type;
        [DataMember]
        public double TimepointSeconds;
        [DataMember]
        public double DurationSeconds;
        [DataMember(EmitDefaultValue = false)]
        public float[] Direction;
        [DataMember(EmitDefaultValue = false)]
        public string DirectionCoord;
        [DataMember]
        public float Distance;
        [DataMember(EmitDefaultValue = false)]
        public float[] Center;
        [DataMember(EmitDefaultValue = false)]
        public string CenterCoord;
        [DataMember(EmitDefaultValue = false)]
        public float[] Axis;
        [DataMember(EmitDefaultValue = false)]
        public string AxisCoord;
        [DataMember]
        public float AngleRadian;
        [DataMember]
        public bool IsVisible;
        [DataMember(EmitDefaultValue = false)]
        public float[] ColorAlpha;
        [DataMember(EmitDefaultValue = false)]
        public string TargetGroupPath;
        [DataMember(EmitDefaultValue = false)]
        public List<float[]> Wires;
    }
}
