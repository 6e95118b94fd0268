/*
 * Holds one simulation: its title, dates, state, tasks, animations, options and a side table of
 * external strings keyed by integer. The parameterless constructor gives it a fresh GUID, empty
 * lists, a default option and a link-play animation marked PLAY, with RollbackSceneID at -1.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace GalviTec.NET.Controls.Timeline.ValueObject
{    
    class SimulationVO
    {
        public string UID { get; set; }
        public int SimulationID { get; set; }
        public string Title { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime CheckedDate { get; set; }
        public DateTime EndDate { get; set; }
        public int DateType { get; set; }
        public bool bSetPeriod { get; set; }
        public bool IsEdit { get; set; }
        public string Creator { get; set; }
        public string ProjectName { get; set; }
        public DateTime CreateDate { get; set; }
        public string strState { get; set; }
        public DescriptionVO State { get; set; }
        public string Description { get; set; }
        public List<TaskItem> listTask { get; set; }
        public List<AnimationItem> listAnimation { get; set; }
        public AnimationItem LinkPlayAnimation { get; set; }
        public SimulationOption Option { get; set; }
        public string OptionUID { get; set; }
        public int RollbackSceneID { get; set; }
        
        /// <summary>
        /// Created by field initializers, so both dictionaries exist whichever constructor runs.
        /// </summary>
        public Dictionary<int, string> ExternalData = new Dictionary<int, string>();
        public Dictionary<int, string> ColumnTitleList = new Dictionary<int, string>();
        public SimulationVO()
        {
            UID = System.Guid.NewGuid().ToString();
            ProjectName = string.Empty;
            Title = string.Empty;            
            listTask = new List<TaskItem>();
            listAnimation = new List<AnimationItem>();
            Option = new SimulationOption();
            // After this constructor LinkPlayAnimation is never null, and its type is PLAY.
            LinkPlayAnimation = new AnimationItem();
            LinkPlayAnimation.type = AnimationItemType.PLAY;            
            RollbackSceneID = -1;
        }
        public SimulationVO(DataRow row)
        {            
        }
        #region External Data 관련 Function

        public void SetExternalData(int nKey, string strData)
        {
            // First write wins: a second call with an existing key leaves the stored string
            // unchanged rather than replacing it or throwing.
            if( !ExternalData.ContainsKey(nKey) )
                ExternalData.Add(nKey, strData);
        }

        public string GetExternalData(int nKey)
        {
            // A missing key yields an empty string, so callers cannot tell an absent entry from
            // one stored as empty.
            string strData = string.Empty;
            if (ExternalData.ContainsKey(nKey))
                strData = ExternalData[nKey];

            return strData;
        }

        #endregion
    }
}
