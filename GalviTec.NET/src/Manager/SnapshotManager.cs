using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GalviTec.NET.Event;
using GalviTec.NET.Interop;
using GalviTec.NET.Utility;

namespace GalviTec.NET.Manager
{
    using GalviTec.NET.Data;
  /// <summary>
  /// <para>[En]. Manages all snapshot operations including creation, deletion, restoration, and UI integration.</para>
  /// <para>[Ko]. 스냅샷 생성, 삭제, 복원, UI 통합을 포함한 모든 스냅샷 작업을 관리합니다.</para>
  /// </summary>
  public class SnapshotManager : ManagerBase
  {
    /// <summary>
    /// Hosting control. Select restores into the active view reached through its View, and
    /// EditSnapshotText refreshes its SnapshotCtrl.
    /// </summary>
    internal GalviTecControl VIZCtrl;

    public event EventManager.SnapshotEventHandler OnSnapshotCreated;
    public event EventManager.SnapshotEventHandler OnSnapshotDeleted;
    public event EventManager.SnapshotEventHandler OnSnapshotRestored;
    public event EventManager.SnapshotEventHandler OnSnapshotNameChanged;


    internal Dialogs.SnapshotDialog _SnapshotDialog;

    /// <summary>
    /// Camera data keyed by snapshot ID. IClear empties it, and Clear empties it even when no file
    /// is open.
    /// </summary>
    internal Dictionary<uint, CameraData> CameraMap;


    #region Event
    /// <summary>
    /// Handlers run synchronously on the caller's thread. With no subscriber, nothing is raised.
    /// </summary>
    internal void FireOnSnapshotCreated(uint snapshitID)
    {
      if (OnSnapshotCreated is null) return;
      OnSnapshotCreated(this, new EventManager.SnapshotEventArgs(snapshitID));
    }
    internal void FireOnSnapshotDeleted(uint snapshitID)
    {
      if (OnSnapshotDeleted is null) return;
      OnSnapshotDeleted(this, new EventManager.SnapshotEventArgs(snapshitID));
    }
    internal void FireOnSnapshotRestored(uint snapshitID)
    {
      if (OnSnapshotRestored is null) return;
      OnSnapshotRestored(this, new EventManager.SnapshotEventArgs(snapshitID));
    }
    internal void FireOnSnapshotNameChanged(uint snapshotID)
    {
      if (OnSnapshotNameChanged is null) return;
      OnSnapshotNameChanged(this, new EventManager.SnapshotEventArgs(snapshotID));
    }
    #endregion


    /// <summary>
    /// <para>[En]. Gets the last operation result.</para>
    /// <para>[Ko]. 마지막 작업 결과를 가져옵니다.</para>
    /// </summary>
    /// <value>
    /// <para>[En]. The result of the last operation.</para>
    /// <para>[Ko]. 마지막 작업의 결과입니다.</para>
    /// </value>
    public OperationResult LastOperationResult { get; private set; }

    /// <summary>
    /// <para>[En]. Gets the last operation status with context.</para>
    /// <para>[Ko]. 컨텍스트와 함께 마지막 작업 상태를 가져옵니다.</para>
    /// </summary>
    /// <value>
    /// <para>[En]. The operation status with context information.</para>
    /// <para>[Ko]. 컨텍스트 정보와 함께 작업 상태입니다.</para>
    /// </value>
    public OperationStatus LastOperationStatus => OperationStatus.From("Snapshot", LastOperationResult);


    #region Member Collection
    /// <summary>
    /// <para>[En]. Gets the list of all snapshots.</para>
    /// <para>[Ko]. 모든 스냅샷 목록을 가져옵니다.</para>
    /// </summary>
    /// <value>
    /// <para>[En]. A list of all snapshots in the model.</para>
    /// <para>[Ko]. 모델의 모든 스냅샷 목록입니다.</para>
    /// </value>
    public List<SnapshotItem> Snapshots
    {
      // Builds a new list of new wrappers on every read, so adding to or removing from the
      // returned list does not change the snapshots held by the core. Each wrapper is given this
      // manager.
      get
      {
        List<SnapshotItem> results = new List<SnapshotItem>();
        foreach (var item in VIZCore.SnapshotManager.Snapshots)
        {
          SnapshotItem snapshot = new SnapshotItem(this.VIZCore, item);
          snapshot._SnapshotManager = this;
          results.Add(snapshot);
        }
        return results;
      }
    }
    #endregion

    #region Load
    /// <summary>
    /// The core comes from ctrl.CoreCtrl, so CoreCtrl must be set before this manager is
    /// constructed.
    /// </summary>
    internal SnapshotManager(GalviTecControl ctrl) : base(ctrl.CoreCtrl.VIZCore)
    {
      this.VIZCtrl = ctrl;
      this.CameraMap = new Dictionary<uint, CameraData>();
    }

    /// <summary>
    /// Clears only the camera map; snapshots held by the core stay.
    /// </summary>
    internal void IClear()
    {
      CameraMap.Clear();
    }
    #endregion


    /// <summary>
    /// Events are released before Dispose, and the field is cleared last, so Refresh_SnapshotDialog
    /// stops calling into the closed dialog and _SnapshotDialog no longer holds the disposed form.
    /// </summary>
    void _SnapshotDialog_FormClosed(object sender, FormClosedEventArgs e)
    {
      this._SnapshotDialog.ReleaseEvent();
      this._SnapshotDialog.Dispose();
      this._SnapshotDialog = null;
    }
    internal void Refresh_SnapshotDialog()
    {
      // No-op while the dialog is not open.
      if (this._SnapshotDialog is null) return;
      this._SnapshotDialog.IRefresh();
    }



    #region Methods
    /// <summary>
    /// <para>[En]. Creates a snapshot with the specified text.</para>
    /// <para>[Ko]. 지정된 텍스트로 스냅샷을 생성합니다.</para>
    /// </summary>
    /// <param name="text">
    /// <para>[En]. The text label for the snapshot. A timestamp will be appended automatically.</para>
    /// <para>[Ko]. 스냅샷의 텍스트 레이블입니다. 타임스탬프는 자동으로 추가됩니다.</para>
    /// </param>
    /// <returns>
    /// <para>[En]. The unique identifier of the created snapshot.</para>
    /// <para>[Ko]. 생성된 스냅샷의 고유 식별자입니다.</para>
    /// </returns>
    public uint Add(string text)
    {
      // Same as Add(text, true): the snapshot is created with UI display enabled.
      return this.VIZCore.SnapshotManager.CreateSnapshot(text, true).ID;
    }

    /// <summary>
    /// <para>[En]. Creates a snapshot with the specified text.</para>
    /// <para>[Ko]. 지정된 텍스트로 스냅샷을 생성합니다.</para>
    /// </summary>
    /// <param name="text">
    /// <para>[En]. The text label for the snapshot. A timestamp will be appended automatically.</para>
    /// <para>[Ko]. 스냅샷의 텍스트 레이블입니다. 타임스탬프는 자동으로 추가됩니다.</para>
    /// </param>
    /// <param name="enableUi">
    /// <para>[En]. Set to true to enable UI display for the snapshot. Set to false to create without UI display.</para>
    /// <para>[Ko]. 스냅샷의 UI 표시를 활성화하려면 true로 설정합니다. UI 표시 없이 생성하려면 false로 설정합니다.</para>
    /// </param>
    /// <returns>
    /// <para>[En]. The unique identifier of the created snapshot.</para>
    /// <para>[Ko]. 생성된 스냅샷의 고유 식별자입니다.</para>
    /// </returns>
    public uint Add(string text, bool enableUi)
    {
      Markup.Snapshot snapshot;
      // Both branches pass enableUi unchanged to CreateSnapshot.
      if (enableUi == true)
      {
        snapshot = this.VIZCore.SnapshotManager.CreateSnapshot(text, true);
      }
      else
      {
        snapshot = this.VIZCore.SnapshotManager.CreateSnapshot(text, false);
      }

      return snapshot.ID;
    }



    /// <summary>
    /// <para>[En]. Gets the SnapshotItem by ID.</para>
    /// <para>[Ko]. ID로 SnapshotItem을 가져옵니다.</para>
    /// </summary>
    /// <param name="id">
    /// <para>[En]. The snapshot ID.</para>
    /// <para>[Ko]. 스냅샷 ID.</para>
    /// </param>
    /// <returns>
    /// <para>[En]. The SnapshotItem.</para>
    /// <para>[Ko]. SnapshotItem.</para>
    /// </returns>
    public SnapshotItem GetItem(uint id)
    {
      // If several snapshots share the ID, the first in the core's order is returned. An unknown
      // ID gives null.
      var snapshot = VIZCore.SnapshotManager.Snapshots
        .Where(r => r.ID.Equals(id)).ToList();
      if (snapshot is null || snapshot.Count == 0) return null;

      return new SnapshotItem(this.VIZCore, snapshot[0]) { _SnapshotManager = this };
    }

    /// <summary>
    /// <para>[En]. Gets the currently active snapshot.</para>
    /// <para>[Ko]. 현재 활성화된 스냅샷을 가져옵니다.</para>
    /// </summary>
    /// <returns>
    /// <para>[En]. The active SnapshotItem, or null if no snapshot is active.</para>
    /// <para>[Ko]. 활성 SnapshotItem이며, 활성화된 스냅샷이 없으면 null입니다.</para>
    /// </returns>
    public SnapshotItem GetActiveSnapshot()
    {
      // Null when there is no core or the active view has no active snapshot.
      if (this.VIZCore is null) return null;

      var snapshot = this.VIZCore.ViewManager.ActiveView.ActiveSnapshot;
      if (snapshot is null) return null;

      return new SnapshotItem(this.VIZCore, snapshot) { _SnapshotManager = this };
    }


    /// <summary>
    /// <para>[En]. Gets the snapshot image by ID.</para>
    /// <para>[Ko]. ID로 스냅샷 이미지를 가져옵니다.</para>
    /// </summary>
    /// <param name="id">
    /// <para>[En]. The snapshot ID.</para>
    /// <para>[Ko]. 스냅샷 ID.</para>
    /// </param>
    /// <returns>
    /// <para>[En]. The image, or null if the snapshot is not found.</para>
    /// <para>[Ko]. 이미지이며, 스냅샷을 찾지 못하면 null입니다.</para>
    /// </returns>
    public Image GetSnapshotImage(uint id)
    {
      // Null for an unknown ID; otherwise whatever the core snapshot's Image holds.
      var snapshot = this.VIZCore.SnapshotManager.Snapshots.FirstOrDefault(s => s.ID == id);
      return snapshot?.Image;
    }


    /// <summary>
    /// <para>[En]. Deletes the specified snapshot items.</para>
    /// <para>[Ko]. 지정된 스냅샷 항목을 삭제합니다.</para>
    /// </summary>
    /// <param name="items">
    /// <para>[En]. The list of snapshot items to delete.</para>
    /// <para>[Ko]. 삭제할 스냅샷 항목 목록.</para>
    /// </param>
    public void Delete(List<SnapshotItem> items)
    {
      // Does nothing when no model is open. items and every entry in it must be non-null, since
      // each entry's Snapshot is read.
      if (!MODEL_IsOpen()) return;

      List<Markup.Snapshot> snapshots = new List<GalviTec.Markup.Snapshot>();
      foreach (var snapshot in items)
      {
        snapshots.Add(snapshot.Snapshot);
      }
      VIZCore.SnapshotManager.DeleteSnapshots(snapshots);
    }

    /// <summary>
    /// <para>[En]. Deletes a snapshot by ID.</para>
    /// <para>[Ko]. ID로 스냅샷을 삭제합니다.</para>
    /// </summary>
    /// <param name="id">
    /// <para>[En]. The snapshot ID.</para>
    /// <para>[Ko]. 스냅샷 ID.</para>
    /// </param>
    public void Delete(uint id)
    {
      if (!MODEL_IsOpen()) return;
      // Does nothing when no model is open. An unknown ID passes an empty sequence to
      // DeleteSnapshots.
      VIZCore.SnapshotManager.DeleteSnapshots(VIZCore.SnapshotManager.Snapshots.Where(r => r.ID.Equals(id)));
    }

    /// <summary>
    /// <para>[En]. Clears all snapshots.</para>
    /// <para>[Ko]. 모든 스냅샷을 삭제합니다.</para>
    /// </summary>
    public void Clear()
    {
      if (this.VIZCore == null) return;

      // Core snapshots are deleted only when a file is open, but the camera map is cleared either
      // way.
      if (IsFileOpenedSafe() == true)
      {
        VIZCore.SnapshotManager.DeleteSnapshots(VIZCore.SnapshotManager.Snapshots);
      }

      this.IClear();
    }


    /// <summary>
    /// <para>[En]. Selects and restores a snapshot by ID.</para>
    /// <para>[Ko]. ID로 스냅샷을 선택하고 복원합니다.</para>
    /// </summary>
    /// <param name="id">
    /// <para>[En]. The snapshot ID to select.</para>
    /// <para>[Ko]. 선택할 스냅샷 ID.</para>
    /// </param>
    public void Select(uint id)
    {
      // Restores only the first snapshot with this ID, into the active view, and raises
      // OnSnapshotRestored after the restore. An unknown ID does nothing and raises no event.
      if (this.VIZCore == null) return;

      foreach (var vizSnapshot in VIZCore.SnapshotManager.Snapshots)
      {
        if (vizSnapshot.ID == id)
        {
          vizSnapshot.Restore(VIZCtrl.View.VIZCore.ViewManager.ActiveView);
          FireOnSnapshotRestored(id);
          return;
        }
      }
    }


    /// <summary>
    /// <para>[En]. Gets the snapshot dialog control for UI integration.</para>
    /// <para>[Ko]. UI 통합을 위한 스냅샷 다이얼로그 컨트롤을 가져옵니다.</para>
    /// </summary>
    /// <returns>
    /// <para>[En]. The SnapshotDialogControl.</para>
    /// <para>[Ko]. SnapshotDialogControl.</para>
    /// </returns>
    public Controls.SnapshotDialogControl GetSnapshotDialogControl()
    {
      // Each call builds a separate control bound to this manager.
      return new Controls.SnapshotDialogControl(this.VIZCore, this);
    }


    /// <summary>
    /// <para>[En]. Edits the snapshot text by ID.</para>
    /// <para>[Ko]. ID로 스냅샷 텍스트를 편집합니다.</para>
    /// </summary>
    /// <param name="id">
    /// <para>[En]. The snapshot ID.</para>
    /// <para>[Ko]. 스냅샷 ID.</para>
    /// </param>
    /// <param name="text">
    /// <para>[En]. The new snapshot text.</para>
    /// <para>[Ko]. 새로운 스냅샷 텍스트.</para>
    /// </param>
    /// <returns>
    /// <para>[En]. True if the snapshot was found, false if the snapshot was not found.</para>
    /// <para>[Ko]. 스냅샷을 찾으면 true, 스냅샷을 찾지 못하면 false입니다.</para>
    /// </returns>
    public bool EditSnapshotText(uint id, string text)
    {
      // Returns false only for an unknown ID. Setting the same text returns true without
      // refreshing the UI or raising OnSnapshotNameChanged.
      var item = this.VIZCore.SnapshotManager.Snapshots.FirstOrDefault(s => s.ID == id);

      if (item == null) return false;

      if (item.Text == text) return true;

      item.Text = text;
      // The refresh comes before the event, so a handler reading the snapshot control finds the
      // new text.
      this.VIZCtrl.SnapshotCtrl.UpdateSnapshot();
      this.FireOnSnapshotNameChanged(item.ID);

      return true;
    }

    /// <summary>
    /// <para>[En]. Shows the Saved View dialog.</para>
    /// <para>[Ko]. Saved View 대화상자를 표시합니다.</para>
    /// </summary>
    public void ShowUserViewDialog()
    {
      // The FormClosed hook releases and clears _SnapshotDialog when the window closes, so a later
      // call starts from an empty field.
      DialogHelper.ShowModeless(ref _SnapshotDialog, null, () =>
      {
        Dialogs.SnapshotDialog snapshotDialog = new Dialogs.SnapshotDialog(this);
        snapshotDialog.FormClosed += _SnapshotDialog_FormClosed;
        return snapshotDialog;
      }); 
    }


    /// <summary>
    /// <para>[En]. Clone a snapshot.</para>
    /// <para>[Ko]. 스냅샷을 복제합니다.</para>
    /// </summary>
    /// <param name="snapshotItem">
    /// <para>[En]. The snapshot to clone.</para>
    /// <para>[Ko]. 스냅샷 항목.</para>
    /// </param>
    /// <param name="text">
    /// <para>[En]. The text for the cloned snapshot.</para>
    /// <para>[Ko]. 복제된 스냅샷의 텍스트.</para>
    /// </param>
    /// <returns>
    /// <para>[En]. The cloned snapshot item, or null if the operation fails.</para>
    /// <para>[Ko]. 복제된 스냅샷 아이템, 작업 실패 시 null.</para>
    /// </returns>
    public SnapshotItem Clone(SnapshotItem snapshotItem, string text)
    {
      // Null when there is no core or snapshotItem is null. The clone's wrapper is tied to this
      // manager.
      if (this.VIZCore == null) return null;

      if (snapshotItem == null) return null;
      return new SnapshotItem(this.VIZCore, this.VIZCore.SnapshotManager.CloneSnapshot(snapshotItem.Snapshot, text)) { _SnapshotManager = this };
    }
    #endregion

    #region Json Export/Import 
    /// <summary>
    /// <para>[En]. Exports all snapshots to a JSON file.</para>
    /// <para>[Ko]. 모든 스냅샷을 JSON 파일로 내보냅니다.</para>
    /// </summary>
    /// <param name="path">
    /// <para>[En]. The file path to save.</para>
    /// <para>[Ko]. 저장할 파일 경로.</para>
    /// </param>
    /// <returns>
    /// <para>[En]. True if successful, otherwise false.</para>
    /// <para>[Ko]. 성공 시 true, 그렇지 않으면 false.</para>
    /// </returns>
    public bool ExportJson(string path)
    {
      // Every return path sets LastOperationResult. Only the JSON methods set it, so other
      // operations leave the last value unchanged.
      if (this.VIZCore == null) { LastOperationResult = OperationResult.NotInitialized; return false; }

      if (string.IsNullOrEmpty(path)) { LastOperationResult = OperationResult.InvalidArgument; return false; }

      // The extension test ignores case: "views.json" and "VIEWS.Json" pass, while "views.txt" and
      // a path with no extension fail.
      if (!System.IO.Path.GetExtension(path).ToUpper().Equals(".JSON")) { LastOperationResult = OperationResult.InvalidArgument; return false; }

      bool result = this.VIZCore.SnapshotManager.Export(path);
      LastOperationResult = result ? OperationResult.Success : OperationResult.FileNotSaved;
      return result;
    }

    /// <summary>
    /// <para>[En]. Imports snapshots from a JSON file.</para>
    /// <para>[Ko]. JSON 파일에서 스냅샷을 가져옵니다.</para>
    /// </summary>
    /// <param name="path">
    /// <para>[En]. The JSON file path.</para>
    /// <para>[Ko]. JSON 파일 경로.</para>
    /// </param>
    /// <returns>
    /// <para>[En]. True if successful, otherwise false.</para>
    /// <para>[Ko]. 성공 시 true, 그렇지 않으면 false.</para>
    /// </returns>
    public bool ImportJson(string path)
    {
      if (this.VIZCore == null) { LastOperationResult = OperationResult.NotInitialized; return false; }

      if (string.IsNullOrEmpty(path)) { LastOperationResult = OperationResult.InvalidArgument; return false; }

      // Existence is checked before the extension, so a missing "views.txt" reports FileNotFound,
      // not InvalidArgument.
      if (!System.IO.File.Exists(path)) { LastOperationResult = OperationResult.FileNotFound; return false; }

      if (!System.IO.Path.GetExtension(path).ToUpper().Equals(".JSON")) { LastOperationResult = OperationResult.InvalidArgument; return false; }

      bool result = this.VIZCore.SnapshotManager.Import(path);
      LastOperationResult = result ? OperationResult.Success : OperationResult.FileNotProcessed;
      return result;
    }

    /// <summary>
    /// <para>[En]. Exports all snapshots to a JSON string.</para>
    /// <para>[Ko]. 모든 스냅샷을 JSON 문자열로 내보냅니다.</para>
    /// </summary>
    /// <returns>
    /// <para>[En]. JSON string content, or null on failure.</para>
    /// <para>[Ko]. JSON 문자열 내용, 실패 시 null.</para>
    /// </returns>
    public string ToJson()
    {
      if (this.VIZCore == null) { LastOperationResult = OperationResult.NotInitialized; return null; }

      OperationResult result;
      // LastOperationResult ends as the result JsonRoundTrip reports, replacing any value
      // ExportJson set during the call.
      string json = JsonRoundTrip.ExportToString(ExportJson, out result);
      LastOperationResult = result;
      return json;
    }

    /// <summary>
    /// <para>[En]. Imports snapshots from a JSON string.</para>
    /// <para>[Ko]. JSON 문자열에서 스냅샷을 가져옵니다.</para>
    /// </summary>
    /// <param name="json">
    /// <para>[En]. JSON string content.</para>
    /// <para>[Ko]. JSON 문자열 내용.</para>
    /// </param>
    /// <returns>
    /// <para>[En]. True if successful, otherwise false.</para>
    /// <para>[Ko]. 성공 시 true, 그렇지 않으면 false.</para>
    /// </returns>
    public bool FromJson(string json)
    {
      if (this.VIZCore == null) { LastOperationResult = OperationResult.NotInitialized; return false; }

      OperationResult result;
      // Same pattern as ToJson, with ImportJson. A null or empty json is passed on to
      // JsonRoundTrip unchecked.
      bool success = JsonRoundTrip.ImportFromString(json, ImportJson, out result);
      LastOperationResult = result;
      return success;
    }
    #endregion

  }
}
