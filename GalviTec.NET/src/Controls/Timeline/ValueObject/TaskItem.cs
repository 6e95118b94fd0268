/*
 * Models a task node in a simulation schedule tree, with a parent link, a child list, planned and
 * actual time ranges, an optional linked animation and free-form custom and external data. Changes
 * are announced through OnDataChanged, whose arguments carry flags for grid, time item, parent
 * recursion and sub-node check changes. OnTestEvent lets a subscriber answer a yes/no callback.
 * Copy moves the scheduling fields over from another task, sharing its effect and linked animation
 * objects.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace GalviTec.NET.Controls.Timeline.ValueObject
{
    /// <summary>
    /// All four flags default to false; OnDataChangedEvent fills them from its arguments.
    /// </summary>
    internal class TaskItemDataChangedEventArgs : EventArgs
    {
        public bool bChangeGrid;
        public bool bChangeTimeItem;
        public bool bRecursiveParent;
        public bool bChangeCheckSubNode;

        public TaskItemDataChangedEventArgs() { }
    }

    internal class TaskItem
    {        
        public TaskItem taskSource;
        public string ProjectUID { get; set; }
        public TaskItem Parent { get; set; }
        public List<TaskItem> SubItems { get; set; }

        public string UID { get; set; }        
        public string Name { get; set; }
        public DateTime StartTime { get; set; }
        public DateTime EndTime { get; set; }        
        public DateTime ActualStartTime { get; set; }
        public DateTime ActualEndTime { get; set; }
        public bool bSetActualStartTime {
            get
            {
                // Year 1900 is the not-set value the constructor assigns, so any later year counts
                // as an actual start.
                if (ActualStartTime.Year > 1900)
                    return true;
                else
                    return false;
            } }
        public bool bSetActualEndTime
        {
            get
            {
                if (ActualEndTime.Year > 1900)
                    return true;
                else
                    return false;
            }
        }
        public bool Enable { get; set; }
        public bool HalfCheck { get; set; }        
        public string EffectName { get; set; }
        public string AnimationUID { get; set; }
        
        public string ParentUID { get; set; }       
        public SimulationEffectItem Effect { get; set; }

        public string Comment { get; set; }
                
        public bool bLinkAnimation
        {
            get
            {
                // A task counts as linked exactly when linkAnimationItem is non-null; linkGroupID
                // is separate and defaults to -1.
                if (this.linkAnimationItem == null)
                    return false;
                else
                    return true;
            }
        }
        public AnimationItem linkAnimationItem { get; set; }
        public int linkGroupID = -1;

        public event TaskItemChangedEventHandler OnDataChanged;

        #region 사용자 지정 데이터 값
        public string CustomData1 { get; set; }
        public string CustomData2 { get; set; }
        public string CustomData3 { get; set; }
        public string CustomData4 { get; set; }
        public string CustomData5 { get; set; }

        public string AnimationName { get; set; }
        #endregion
        
        public Dictionary<int, string> ExternalData = new Dictionary<int, string>();
        public string strBackupGroupNames = string.Empty;

        #region 콜백 이벤트
        public event TestEventHandler OnTestCallbackEvent;
        public bool OnTestEvent()
        {
            // With no subscriber the answer is false; with several, the multicast delegate returns
            // the last handler's result.
            if (OnTestCallbackEvent != null)
            {
                TaskItemDataChangedEventArgs e = new TaskItemDataChangedEventArgs();
                return OnTestCallbackEvent(this, e);
            }
            return false;
        }
        #endregion

        public TaskItem()
        {
            Parent = null;
            SubItems = new List<TaskItem>();
            UID = System.Guid.NewGuid().ToString();
            Name = "New Task";
            // The default planned range covers today in local time, from 00:00:00 to 23:59:59.
            StartTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 0, 0, 0);
            EndTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 23, 59, 59);
            // Both actual times start in 1900, so bSetActualStartTime and bSetActualEndTime read
            // false until real dates are assigned.
            ActualStartTime = new DateTime(1900, 1, 1, 0, 0, 0);
            ActualEndTime = new DateTime(1900, 1, 1, 23, 59, 59);
            Enable = true;
            HalfCheck = false;
            Comment = string.Empty;

            CustomData1 = string.Empty;
            CustomData2 = string.Empty;
            CustomData3 = string.Empty;
            CustomData4 = string.Empty;
            CustomData5 = string.Empty;            
            AnimationName = string.Empty;
        }

        public TaskItem(DataRow row)
        { }

        public void OnDataChangedEvent(bool bChangeGrid, bool bChangeTimeitem, bool bRecursiveParent, bool bChangeCheckSubNode = false)
        {
            // Raises nothing when no handler is attached; otherwise the handlers receive all four
            // flags, with bChangeCheckSubNode false unless passed.
            if (OnDataChanged != null)
            {
                TaskItemDataChangedEventArgs e = new TaskItemDataChangedEventArgs();
                e.bChangeGrid = bChangeGrid;
                e.bChangeTimeItem = bChangeTimeitem;
                e.bRecursiveParent = bRecursiveParent;
                e.bChangeCheckSubNode = bChangeCheckSubNode;

                OnDataChanged(this, e);
            }
        }

        /// <summary>
        /// 동일한 Property 값 참조시킴
        /// </summary>
        /// <param name="source"></param>
        public void Copy(TaskItem source)
        {
            // UID is copied too, so afterwards both tasks carry the same identifier; among the
            // fields not copied are Parent, SubItems, Comment, the custom data, ExternalData and
            // the event handlers.
            UID = source.UID;
            Name = source.Name;
            StartTime = source.StartTime;
            EndTime = source.EndTime;            
            ActualStartTime = source.ActualStartTime;
            ActualEndTime = source.ActualEndTime;
            Enable = source.Enable;
            HalfCheck = source.HalfCheck;            
                       
            // Effect and linkAnimationItem are reference assignments, so both tasks share those
            // objects and edits made through one show in the other.
            Effect = source.Effect;
            linkGroupID = source.linkGroupID;
            linkAnimationItem = source.linkAnimationItem;
            AnimationName = source.AnimationName;
        }

        #region External Data 관련 Function

        public void SetExternalData(int nKey, string strData)
        {
            // As with the simulation's table, the first value for a key is kept and later ones are
            // ignored.
            if (!ExternalData.ContainsKey(nKey))
                ExternalData.Add(nKey, strData);
        }

        public string GetExternalData(int nKey)
        {
            // Returns an empty string for a missing key.
            string strData = string.Empty;
            if (ExternalData.ContainsKey(nKey))
                strData = ExternalData[nKey];

            return strData;
        }

        #endregion

    }
}
