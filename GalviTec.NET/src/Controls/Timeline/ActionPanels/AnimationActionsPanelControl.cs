/*
 * Hosts one editing panel per animation action type and keeps at most one of them visible under a
 * shared title label. Panels are registered through SetActionPanel. SetLaneItem runs when a lane
 * item on the timeline is chosen: it offers to save or discard unsaved edits in another panel,
 * settles every panel, expands the panel for the item's type and hands the item to it. The title
 * follows a per-type Default/Add/Modify state in _titleTypeDict. UpdateTitleText derives the label
 * from whichever registered panel is currently visible, so the visibility change must come before
 * the title update.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GalviTec.NET.Controls.Timeline.ValueObject;

namespace GalviTec.NET.Controls.Timeline.ActionPanels
{
    using GalviTec.NET.Manager;
    /// <summary>
    /// Coordinates the registered action panels, their visibility and the title text; it reaches
    /// the timeline and animation views through their static Active instances.
    /// </summary>
    internal class AnimationActionsPanelControl : UserControl, ILocalizable
    {
        /// <summary>
        /// Disposed in Dispose only when non-null.
        /// </summary>
        private IContainer components;
        /// <summary>
        /// Shows either the generic action title or the type-specific Default/Add/Modify title of
        /// the visible panel.
        /// </summary>
        private Label lblTitle;
        /// <summary>
        /// Scrolling host for the registered panels, which are stacked with top docking and shown
        /// one at a time.
        /// </summary>
        private Panel pnlContent;

        /// <summary>
        /// [Key: Type / Value: actionPanel]
        /// </summary>
        private readonly Dictionary<AnimationActionType, IAnimationActionPanel> _actionPanelDict = new Dictionary<AnimationActionType, IAnimationActionPanel>();

        /// <summary>
        /// [Key: Type / Value: Title Type]
        /// </summary>
        private readonly Dictionary<AnimationActionType, TitleTextType> _titleTypeDict =
            new Dictionary<AnimationActionType, TitleTextType>();

        /// <summary>
        /// Title 표시 타입
        /// </summary>
        enum TitleTextType
        {
            /// <summary>
            /// Being 0, Default is also what a failed TryGetValue on _titleTypeDict yields, so a
            /// type never titled reads as collapsed.
            /// </summary>
            Default = 0,
            Add = 1,
            Modify = 2
        }


        public AnimationActionsPanelControl()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// action panel
        /// </summary>
        /// <param name="actionPanel"></param>
        public void SetActionPanel(IAnimationActionPanel actionPanel)
        {
            // Registering the same panel instance again is ignored; a different panel with an
            // already registered type makes Dictionary.Add throw.
            if (this._actionPanelDict.ContainsValue(actionPanel))
            {
                return;
            }

            this._actionPanelDict.Add(actionPanel.AnimationActionType, actionPanel);

            // A panel that is not a UserControl stays registered for save/cancel logic but is
            // never placed on screen.
            if (!(actionPanel is UserControl userControl))
            {
                return;
            }

            userControl.Dock = DockStyle.Top;
            // New panels start hidden; ExpandOnlyOneWithActionType decides which one shows.
            userControl.Visible = false;
            this.pnlContent.Controls.Add(userControl);
        }

        /// <summary>
        /// lane item
        /// </summary>
        /// <param name="isAdd"></param>
        /// <param name="animation"></param>
        /// <param name="laneItem"></param>
        public void SetLaneItem(bool isAdd, Animation animation, LaneItem laneItem)
        {
            // Lane items whose action type has no registered panel are ignored.
            this._actionPanelDict.TryGetValue(laneItem.ActionBase.Type, out var actionPanel);
            if (actionPanel == null)
            {
                return;
            }
            // 수정을 위해 클릭 시, 초기 값 세팅

            if (actionPanel.AnimationActionBase == laneItem.ActionBase)
            {
                // The panel already edits this exact action, so it only moves the timeline cursor
                // to the item's start index and keeps the current edits untouched.
                TimelineControl.Active.render.SetCurrentIndex(laneItem.StartIndex, false, false);
                return;
            }

            // Unsaved edits in any panel, including the target one when it holds a different
            // action, must be resolved before the panel is rebound; anyIsAdd picks the wording for
            // a pending add versus a pending modify.
            if (this.IsAnyActionPanelHasAnyChanged(out var anyIsAdd, out var changedActionPanel))
            {
                var message = anyIsAdd
                    ? LanguageManager.GetString("T01748", "추가 중인 액션을 저장하시겠습니까?")
                    : LanguageManager.GetString("T01688", "수정 중인 액션을 저장하시겠습니까?");

                var dialogResult = MessageBox.Show(message,
                    LanguageManager.GetString("T0002", "확인"),
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                // Runs right after the modal dialog, which interrupts the timeline canvas's mouse
                // handling.
                TimelineControl.Active.InitOnMouseUpOnTimelineCanvas();

                if (dialogResult == DialogResult.Yes)
                {
                    // Panel의 저장 버튼 클릭 한 것처럼 수행한다.
                    changedActionPanel.Ok();
                    // IsOkDone reports whether the simulated save succeeded; on failure the user
                    // stays on the unsaved panel instead of switching.
                    if (!changedActionPanel.IsOkDone)
                    {
                        // 저장이 실패한 경우.. lane item이 추가되지 않은 경우 lane item 정리 
                        if (isAdd)
                        {
                            // When the click came from adding a new lane item, that item is
                            // removed again so no action remains without a saved panel.
                            laneItem.AnimationGroupItem.AnimationGroup.DeleteAction(laneItem.ActionBase);
                            AnimationControl.Active.OnAnimationActionDeleted(new List<LaneItem>() { laneItem }, true);
                        }

                        // The cursor returns to the lane item that still has pending edits.
                        TimelineControl.Active.render.SetCurrentIndex(changedActionPanel.LaneItem.StartIndex, false, false);
                        return;
                    }
                }
                else
                {
                    // 편집 취소    
                    changedActionPanel.Cancel();
                }
            }

            // 나머지 다 접기
            this.CancelOrOkForAllActionPanel();

            // 해당 타입 폴딩
            this.ExpandOnlyOneWithActionType(laneItem.ActionBase.Type);
            // title 표시
            this.SetTitleForActionPanel(laneItem.ActionBase.Type, false, isAdd);

            // 선택된 Type에 대하여 초기값 세팅 및 표시
            actionPanel.SetLaneItem(isAdd, animation, laneItem);
        }

        /// <summary>
        /// 하나의 action panel만 보여준다.
        /// </summary>
        /// <param name="actionType"></param>
        public void ExpandOnlyOneWithActionType(AnimationActionType actionType)
        {
            foreach (var pair in this._actionPanelDict)
            {
                if (!(pair.Value is UserControl userControl))
                {
                    continue;
                }

                // Only the entry whose key matches is shown; with no panel for actionType every
                // panel ends up hidden.
                var isVisible = pair.Key == actionType;
                if (userControl.Visible != isVisible)
                {
                    userControl.Visible = isVisible;
                }
            }
        }

        public void CollapseAllActionPanel()
        {
            // Walks every enum value, not only registered ones, so types without panels still get
            // a Default title entry.
            foreach (AnimationActionType actionType in Enum.GetValues(typeof(AnimationActionType)))
            {
                this.CollapseActionPanel(actionType);
            }
        }

        /// <summary>
        /// isSkipCancel lets a caller hide a panel without triggering its save/cancel step.
        /// </summary>
        public void CollapseActionPanel(AnimationActionType actionType, bool isSkipCancel = false)
        {
            if (!isSkipCancel)
            {
                this.CancelOrOkForActionPanel(actionType);
            }

            // title 표시
            this.SetTitleForActionPanel(actionType, true, false);

            // The title entry is already reset above even when no panel exists for this type.
            if (!this._actionPanelDict.TryGetValue(actionType, out var actionPanel))
            {
                return;
            }

            if (!(actionPanel is UserControl userControl))
            {
                return;
            }

            if (userControl.Visible)
            {
                userControl.Visible = false;
            }
        }

        public void SetTitleForActionPanel(AnimationActionType actionType, bool isCollapse, bool isAdd)
        {
            // Collapse wins over isAdd; for example isCollapse false and isAdd true stores Add,
            // while isCollapse true always stores Default.
            this._titleTypeDict[actionType] = isCollapse ? TitleTextType.Default : isAdd ? TitleTextType.Add : TitleTextType.Modify;
            this.UpdateTitleText();
        }

        private void UpdateTitleText()
        {
            // The first visible UserControl panel in dictionary order decides the title.
            foreach (var pair in this._actionPanelDict)
            {
                if (!(pair.Value is UserControl userControl))
                {
                    continue;
                }
                // Visible action panel, 해당 panel이 보여지고 있는 panel이면 그것으로 title 세팅
                if (userControl.Visible)
                {
                    // key Action Type 일치하는 title 세팅                   
                    this._titleTypeDict.TryGetValue(pair.Key, out var titleType);
                    this.lblTitle.Text = GetTitleText(pair.Key, titleType);
                    return;
                }
            }

            // 일치하지 않으면, default title = "액션" 리턴
            this.lblTitle.Text = LanguageManager.GetString("T01710", "액션");
        }

        /// <summary>
        /// Maps a type and title state to a language code and fallback text; for example Rotation
        /// with Add gives code T01754, and Rotation with Default gives T01753.
        /// </summary>
        private static string GetTitleText(AnimationActionType actionType, TitleTextType titleType)
        {
            string languageCode, defaultText;

            switch (actionType)
            {
                case AnimationActionType.Translation:
                    {
                        // Each case checks Modify first, then Add, and falls back to the plain
                        // name for Default.
                        languageCode = titleType == TitleTextType.Modify
                                            ? "T01731"
                                            : titleType == TitleTextType.Add
                                                ? "T01732"
                                                : "T01730";
                        defaultText = titleType == TitleTextType.Modify
                                            ? "이동 액션 수정"
                                            : titleType == TitleTextType.Add
                                                ? "이동 액션 추가"
                                                : "이동 액션";
                    }
                    break;
                case AnimationActionType.Rotation:
                    {
                        languageCode = titleType == TitleTextType.Modify
                                            ? "T01755"
                                            : titleType == TitleTextType.Add
                                                ? "T01754"
                                                : "T01753";
                        defaultText = titleType == TitleTextType.Modify
                                            ? "회전 액션 수정"
                                            : titleType == TitleTextType.Add
                                                ? "회전 액션 추가"
                                                : "회전 액션";
                    }
                    break;
                case AnimationActionType.Link:
                    {
                        languageCode = titleType == TitleTextType.Modify
                                            ? "T01718"
                                            : titleType == TitleTextType.Add
                                                ? "T01717"
                                                : "T01716";
                        defaultText = titleType == TitleTextType.Modify
                                            ? "연결 액션 수정"
                                            : titleType == TitleTextType.Add
                                                ? "연결 액션 추가"
                                                : "연결 액션";
                    }
                    break;
                case AnimationActionType.Wire:
                    {

                        languageCode = titleType == TitleTextType.Modify
                                            ? "T01723"
                                            : titleType == TitleTextType.Add
                                                ? "T01722"
                                                : "T01721";
                        defaultText = titleType == TitleTextType.Modify
                                            ? "와이어 액션 수정"
                                            : titleType == TitleTextType.Add
                                                ? "와이어 액션 추가"
                                                : "와이어 액션";
                    }
                    break;
                case AnimationActionType.Visibility:
                    {

                        languageCode = titleType == TitleTextType.Modify
                                            ? "T01645"
                                            : titleType == TitleTextType.Add
                                                ? "T01644"
                                                : "T01643";
                        defaultText = titleType == TitleTextType.Modify
                                            ? "가시성 액션 수정"
                                            : titleType == TitleTextType.Add
                                                ? "가시성 액션 추가"
                                                : "가시성 액션";
                    }
                    break;
                case AnimationActionType.ColorAlpha:
                    {
                        languageCode = titleType == TitleTextType.Modify
                                            ? "T01683"
                                            : titleType == TitleTextType.Add
                                                ? "T01682"
                                                : "T01681";
                        defaultText = titleType == TitleTextType.Modify
                                            ? "색상 액션 수정"
                                            : titleType == TitleTextType.Add
                                                ? "색상 액션 추가"
                                                : "색상 액션";
                    }
                    break;
                default:
                    // Types not listed above get the generic title whatever the title state.
                    languageCode = "T01710";
                    defaultText = "액션";
                    break;
            }

            // LanguageManager resolves the code and uses defaultText as the fallback.
            return LanguageManager.GetString(languageCode, defaultText);
        }

        public void CancelOrOkForAllActionPanel()
        {
            foreach (AnimationActionType actionType in Enum.GetValues(typeof(AnimationActionType)))
            {
                this.CancelOrOkForActionPanel(actionType);
            }
        }

        public void CancelOrOkForActionPanel(AnimationActionType actionType)
        {
            if (!this._actionPanelDict.TryGetValue(actionType, out var actionPanel))
            {
                return;
            }

            // Only a panel currently in use is settled: one with changes is cancelled, one without
            // changes is confirmed through Ok.
            if (actionPanel.IsInUse(out _))
            {
                if (actionPanel.HasAnyChanged(out _))
                {
                    actionPanel.Cancel();
                }
                else
                {
                    actionPanel.Ok();
                }
            }

            // title 표시
            this.SetTitleForActionPanel(actionType, true, false);
        }

        /// <summary>
        /// panel 이 수정된 것이 있는지 확인하고, 추가/수정 혹은 추가? 등을 리턴
        /// </summary>
        /// <param name="isAdd">]추가인지, 수정인지</param>
        /// <param name="actionPanel">변경된 pannel</param>
        /// <returns>panel 이 수정된 것이 있는지</returns>
        public bool IsAnyActionPanelHasAnyChanged(out bool isAdd, out IAnimationActionPanel actionPanel)
        {
            // Returns the first panel in dictionary order that reports changes; isAdd comes
            // straight from that panel's HasAnyChanged.
            foreach (var pair in this._actionPanelDict)
            {
                if (pair.Value.HasAnyChanged(out isAdd))
                {
                    actionPanel = pair.Value;

                    return true;
                }
            }

            // Out parameters must be assigned on the no-change path as well; callers receive null
            // for the panel.
            isAdd = false;
            actionPanel = null;
            return false;
        }

        public void RefreshInUseActionPanel()
        {
            foreach (var pair in this._actionPanelDict)
            {
                // Only the first in-use panel reloads its controls from its action, then the loop
                // stops.
                if (pair.Value.IsInUse(out _))
                {
                    pair.Value.SetValuesFromActionToControl();
                    break;
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Releases designer-held components before the base control disposes its child
            // controls.
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lblTitle = new Label();
            this.pnlContent = new Panel();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.Dock = DockStyle.Top;
            this.lblTitle.Font = new Font("맑은 고딕", 9F, FontStyle.Bold);
            this.lblTitle.Location = new Point(0, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Padding = new Padding(8, 0, 0, 0);
            this.lblTitle.Size = new Size(300, 26);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "액션";
            this.lblTitle.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // pnlContent
            // 
            this.pnlContent.AutoScroll = true;
            this.pnlContent.Dock = DockStyle.Fill;
            this.pnlContent.Location = new Point(0, 26);
            this.pnlContent.Name = "pnlContent";
            this.pnlContent.Size = new Size(300, 574);
            this.pnlContent.TabIndex = 1;
            // 
            // AnimationActionsPanelControl
            // 
            this.Controls.Add(this.pnlContent);
            this.Controls.Add(this.lblTitle);
            this.Name = "AnimationActionsPanelControl";
            this.Size = new Size(300, 600);
            this.ResumeLayout(false);
        }

        #region Localization
        public void SetLanguage()
        {
            // Resets the label to the generic title even while a type-specific panel is visible,
            // until the next UpdateTitleText call.
            this.lblTitle.Text = LanguageManager.GetString("T01710", "액션");
        }
        #endregion
    }
}
