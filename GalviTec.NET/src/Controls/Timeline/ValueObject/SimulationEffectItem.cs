/*
 * Defines three plain records for a simulation effect. The first is the effect itself, which names
 * a start shape, an end shape and a transform; the second is the transform with its move and
 * rotate settings; the third is the shape with its color and transparency. Each has a
 * parameterless constructor that assigns a new GUID string as its identifier and empty names, and
 * a constructor that fills the core fields from a DataRow by column name. ToString returns Name,
 * so the records display by name.
 */
using System;
using System.Data;
using System.Drawing;

namespace GalviTec.NET.Controls.Timeline.ValueObject
{        
    class SimulationEffectItem 
    {
        public int AnimationID { get; set; }
        public int StartAnimationID { get; set; }
        public int EndAnimationID { get; set; }        
        public string UID { get; set; }
        public int ID { get; set; }
        public float fStartTime { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public SimulationShapeItem StartShape { get; set; }
        public SimulationShapeItem EndShape { get; set; }
        public SimulationTransformItem Transform { get; set; }
        /// <summary>
        /// Defaults to SimulationEffectType.USE under both constructors, since it is a field
        /// initializer.
        /// </summary>
        public SimulationEffectType Type = SimulationEffectType.USE;
        public string StartShapeName { get; set; }
        public string EndShapeName { get; set; }
        public string TransformName { get; set; }

        public SimulationEffectItem()
        {
            UID = System.Guid.NewGuid().ToString();
            Name = string.Empty;
            StartShapeName = string.Empty;
            EndShapeName = string.Empty;
            TransformName = string.Empty;
        }
        public SimulationEffectItem(DataRow row)
        {
            // Every column is read by name and converted from its string form, so a missing column
            // or a non-numeric ID throws instead of loading a partial item; fields not read here
            // keep their defaults.
            UID = row["UID"].ToString();
            ID = Convert.ToInt32(row["ID"].ToString());
            Name = row["Name"].ToString();
            StartShapeName = row["StartShapeName"].ToString();
            EndShapeName = row["EndShapeName"].ToString();
            TransformName = row["TransformName"].ToString();
        }
        public override string ToString()
        {
            return Name.ToString();
        }
    }
    class SimulationTransformItem
    {
        public string ID { get; set; }
        public string Name { get; set; }
        public string MoveAxis { get; set; }
        public string RotateAxis { get; set; }
        public float Time { get; set; }
        public float Distance { get; set; }
        public float Angle { get; set; }
        
        public bool bMove
        {
            get
            {
                // Any nonzero Distance, including a negative one, counts as a move.
                if (Distance != 0)
                    return true;
                return false;
            }
        }
        public bool bRotate
        {
            get
            {
                // Likewise any nonzero Angle counts as a rotation.
                if (Angle != 0)
                    return true;
                return false;
            }
        }

        public SimulationTransformItem()
        {
            ID = System.Guid.NewGuid().ToString();
            Name = string.Empty;
            MoveAxis = "+X";
            RotateAxis = "+X";
            Distance = 0f;
            Angle = 0f;
        }
        public SimulationTransformItem(DataRow row)
        {
            ID = row["ID"].ToString();
            Name = row["Name"].ToString();
            MoveAxis = row["MoveAxis"].ToString();
            // Distance and Angle must parse as floats in the current culture, or Convert.ToSingle
            // throws.
            Distance = Convert.ToSingle(row["Distance"].ToString());
            RotateAxis = row["RotateAxis"].ToString();
            Angle = Convert.ToSingle(row["Angle"].ToString());
        }
        public override string ToString()
        {
            return Name.ToString();
        }
    }
    
    class SimulationShapeItem
    {
        public int StartAnimationID { get; set; }
        public int EndAnimationID { get; set; }
        public string ID { get; set; }
        public string Name { get; set; }
        public Color Color { get; set; }
        public int Transparent { get; set; }
        public float ChangeAlpha
        {
            // Divides the stored percentage by 100: Transparent 35 reads as 0.35.
            get { return (float)Transparent / 100.0f;  }
            // Convert.ToInt32 rounds halves to even, so setting 0.125 stores 12, not 13.
            set { Transparent = Convert.ToInt32(value * 100.0f); }
        }        
        public bool bShow { get; set; }
        public bool bShowKey { get; set; }
        public bool bCurrentGroupTrans { get; set; }
        public Color ChangeColor { get; set; }

        public SimulationShapeItem()
        {
            ID = System.Guid.NewGuid().ToString();
            Name = string.Empty;
            Color = Color.White;
            Transparent = 0;
            bShow = true;
        }
        public SimulationShapeItem(DataRow row)
        {
            ID = row["ID"].ToString();
            Name = row["Name"].ToString();
            int nR = Convert.ToInt32(row["ColorR"].ToString());
            int nG = Convert.ToInt32(row["ColorG"].ToString());
            int nB = Convert.ToInt32(row["ColorB"].ToString());
            // Builds an opaque color from the three channels; a channel outside 0 to 255 makes
            // Color.FromArgb throw.
            Color = Color.FromArgb(nR, nG, nB);
            Transparent = Convert.ToInt32(row["Transparent"].ToString());
        }
        public override string ToString()
        {
            return Name.ToString();
        }
    }
}
