/*
 * Holds the plain data objects the timeline either creates fresh or loads from database rows:
 * animation tree nodes with their keys, simulation options, column mappings and column titles.
 * Each DataRow constructor reads fixed column names and fills the remaining fields with defaults.
 * New and loaded objects therefore share the same sentinels: -1 for integer IDs and empty strings
 * for GUID links. No constructor sets Parent or adds to SubItems, so the caller links the tree
 * after creating the items.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Resources;
using GalviTec.NET.Controls.Timeline;

namespace GalviTec.NET.Controls.Timeline.ValueObject
{
    internal class AnimationItem
    {
        /// <summary>
        /// The parameterless constructor leaves this at the enum's default value; only the other
        /// two constructors assign it.
        /// </summary>
        public AnimationItemType type;
        public string ProjectID { get; set; }
        public string ParentID { get; set; }
        public AnimationItem Parent { get; set; }

        public string Title { get; set; }

        public bool Enable { get; set; }
        public string GUID { get; set; }

        public int AnimationID { get; set; }
        public int AddedAnimationKeyID { get; set; }

        /// <summary>
        /// 인터페이스 연동을 위해 GUID 추가
        /// </summary>
        public string AddedAnimationKeyGUID { get; set; }

        public int GroupID { get; set; }
        /// <summary>
        /// 인터페이스 연동을 위해 GUID 추가
        /// </summary>
        public string GroupGUID { get; set; }

        public byte[] MemBlock { get; set; }

        /// <summary>
        /// The initializers give every instance empty lists. The constructors replace KeyItems with
        /// another empty list, while SubItems keeps the list created here.
        /// </summary>
        public List<AnimationKeyItem> KeyItems = new List<AnimationKeyItem>();
        public List<AnimationItem> SubItems = new List<AnimationItem>();

        public string strBackupGroupNames = string.Empty;

        /// <summary>
        /// A GUID is generated here, so a fresh item has its own identity before it is stored
        /// anywhere. Integer IDs start at -1, the same value the other constructors use.
        /// </summary>
        public AnimationItem()
        {
            GUID = System.Guid.NewGuid().ToString();
            Title = "New Animation";
            Enable = true;
            AnimationID = -1;
            KeyItems = new List<AnimationKeyItem>();
            GroupID = -1;
            AddedAnimationKeyID = -1;
            ParentID = "";
            MemBlock = null;
            AddedAnimationKeyGUID = string.Empty;
            GroupGUID = string.Empty;
            Parent = null;
        }

        /// <summary>
        /// A type not listed in the switch gets the same title as the parameterless constructor.
        /// </summary>
        public AnimationItem(AnimationItemType type)
        {
            GUID = System.Guid.NewGuid().ToString();
            // NONE gets the same scene title as SCENE.
            switch (type)
            {
                case AnimationItemType.NONE:
                    Title = "New Scene"; break;
                case AnimationItemType.SCENE:
                    Title = "New Scene"; break;
                case AnimationItemType.FOLDER:
                    Title = "New Folder"; break;
                case AnimationItemType.MODEL:
                    Title = "New Animation"; break;
                case AnimationItemType.CAMERA:
                    Title = "New Camera"; break;
                default:
                    Title = "New Animation"; break;
            }
            this.type = type;
            Enable = true;
            KeyItems = new List<AnimationKeyItem>();
            GroupID = -1;
            AnimationID = -1;
            AddedAnimationKeyID = -1;
            ParentID = "";
            MemBlock = null;
            AddedAnimationKeyGUID = string.Empty;
            GroupGUID = string.Empty;
            Parent = null;
        }

        /// <summary>
        /// Reads the columns GUID, Type, Name, Enable, ParentID, ProjectUID, MemBlock and
        /// GroupGUID. A missing column makes the indexer throw ArgumentException, and only the
        /// Enable read catches that. DBNull text columns become empty strings through ToString. The
        /// integer IDs are not read from the row and stay -1.
        /// </summary>
        public AnimationItem(DataRow row)
        {
            GUID = row["GUID"].ToString();
            type = (AnimationItemType)Convert.ToInt32(row["Type"]);
            Title = row["Name"].ToString();
            // Any failure to convert Enable, such as DBNull or text that is not a boolean, leaves
            // the item enabled instead of failing the whole load.
            try
            {
                Enable = Convert.ToBoolean(row["Enable"]);
            }
            catch (Exception)
            {
                Enable = true;
            }
            KeyItems = new List<AnimationKeyItem>();
            GroupID = -1;
            AnimationID = -1;
            AddedAnimationKeyID = -1;
            ParentID = row["ParentID"].ToString();
            ProjectID = row["ProjectUID"].ToString();
            // The direct cast requires the column to hold a byte array. A DBNull value throws
            // InvalidCastException, which is not caught here.
            MemBlock = (byte[])row["MemBlock"];
            AddedAnimationKeyGUID = string.Empty;
            GroupGUID = row["GroupGUID"].ToString();
            Parent = null;
        }

        /// <summary>
        /// Formatting the item yields its Title, so any list or tree that displays the object shows
        /// its title.
        /// </summary>
        public override string ToString()
        {
            return Title.ToString();
        }
    }

    /// <summary>
    /// Links one key to its animation and its group by both integer ID and GUID. fStartTime stays 0
    /// unless the row constructor reads it.
    /// </summary>
    internal class AnimationKeyItem
    {
        public int AnimationID { get; set; }
        public string AnimationGUID { get; set; }
        public int AnimationKeyID { get; set; }
        public string AnimationKeyGUID { get; set; }
        public int GroupID { get; set; }
        public string GroupGUID { get; set; }
        public float fStartTime { get; set; }

        public AnimationKeyItem()
        {
            AnimationID = -1;
            AnimationKeyID = -1;
            GroupID = -1;
            AnimationKeyGUID = string.Empty;
            AnimationGUID = string.Empty;
            GroupGUID = string.Empty;
        }

        /// <summary>
        /// Only the GUIDs, GroupID and the Time column come from the row; AnimationID and
        /// AnimationKeyID stay -1. Convert.ToInt32 and Convert.ToSingle throw on DBNull or
        /// unparsable text, with no fallback here.
        /// </summary>
        public AnimationKeyItem(DataRow row)
        {
            AnimationKeyGUID = row["KeyGUID"].ToString();
            AnimationGUID = row["AnimationGUID"].ToString();
            AnimationID = -1;
            AnimationKeyID = -1;
            GroupID = Convert.ToInt32(row["GroupID"]);
            fStartTime = Convert.ToSingle(row["Time"]);
            GroupGUID = row["GroupGUID"].ToString();
        }
    }

    internal class SimulationOption
    {
        public string UID { get; set; }
        public bool Init { get; set; }
        public bool UsePeriod { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public int SimulationTime { get; set; }
        public bool SimulationUseTime { get; set; }
        public int SimulationIntervalValue { get; set; }
        public bool SimulationViewSchedule { get; set; }
        public bool SimulationViewComment { get; set; }

        /// <summary>
        /// Fresh options get a new UID, a SimulationTime of 10 and an interval of 1. The other
        /// booleans stay false and both dates stay DateTime.MinValue.
        /// </summary>
        public SimulationOption()
        {
            this.UID = System.Guid.NewGuid().ToString();
            this.SimulationTime = 10;
            this.SimulationIntervalValue = 1;
            this.SimulationUseTime = false;
        }

        public SimulationOption(DataRow row)
        {
        }
    }

    /// <summary>
    /// 인터페이스 기능을 위한 컬럼 연동 추가.
    /// </summary>
    internal class MappingColumn
    {
        /// <summary>
        /// Pairs a source column with a target column, each given by an integer key and a
        /// DescriptionVO.
        /// </summary>
        public int SourceKey { get; set; }
        public DescriptionVO Source { get; set; }
        public int TargetKey { get; set; }
        public DescriptionVO Target { get; set; }
        public MappingColumn() { }
    }

    internal class ColumnTitle
    {
        public int Index { get; set; }
        public string SimulationUID { get; set; }
        public string Title { get; set; }


        public ColumnTitle(DataRow row)
        {
            // The fields are read in order inside one try block, so a failure keeps whatever was
            // assigned before it. Debug.Assert reports the failure only in debug builds; in
            // release builds it passes silently.
            try
            {
                SimulationUID = row["SimulationUID"].ToString();
                // Index is parsed from text, so the column may hold a number or numeric text.
                // DBNull becomes an empty string, which fails to parse and lands in the catch.
                Index = Convert.ToInt32(row["Index"].ToString());
                Title = row["Title"].ToString();
            }
            catch (Exception)
            {
                Debug.Assert(false, "ColumnTitle");
            }
        }
    }
}
