/*
 * Handles drag-and-drop onto the control, screen recording through either a WMF or an FFmpeg
 * recorder, and the home toolbar commands for files, camera, input presets, projection and
 * rendering. The drag handlers sort each payload into a file list, a string array or some other
 * object. When the pointer is over the split views, they pass it on to View with client
 * coordinates. Only the drop adds files to Model. The drag handlers share `_viewDragActive`, so
 * DragLeave knows whether View was told about the drag. Recording starts pick an output path (and,
 * for FFmpeg, an executable), create a recorder, note the engine and swap the toolbar icons;
 * StopRecording disposes both recorders. Most toolbar handlers first call FireToolbarItemClicked
 * and skip their built-in action when it returns true.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Manager = GalviTec.NET.Manager;
using Event = GalviTec.NET.Event;
using Data = GalviTec.NET.Data;

namespace GalviTec.NET
{
	public partial class GalviTecControl : UserControl
	{
		/// <summary>
		/// Drags that IsNodeFilterDrag accepts are ignored here, so they get no effect, no cursor
		/// change and no view event.
		/// </summary>
		private void GalviTecControl_DragEnter(object sender, DragEventArgs e)
		{
			if (IsNodeFilterDrag(e))
				return;

			object dragData = null;
			// The custom cursor is used only while CustomCursorImage is set; DragDrop clears the
			// image afterwards and DragLeave resets the cursor.
			if (CustomCursorImage != null) 
			{
				Cursor = GetCustomCursor();
			}

			// There are three payload shapes: a shell file drop, a `string[]` object, or anything
			// else. For anything else, the second format is used only when exactly two formats
			// exist. For example, formats {"A","B"} give GetData("B"); three formats leave
			// dragData null, but the effect is still Copy.
			if (e.Data.GetDataPresent(DataFormats.FileDrop))
			{
				string[] data = (string[])e.Data.GetData(DataFormats.FileDrop);
				dragData = data;
				if (data.Length == 0)
				{
					e.Effect = DragDropEffects.None;
				}
				e.Effect = DragDropEffects.Copy;
			}
			else if (e.Data.GetDataPresent(typeof(string[])))
			{
				string[] data = (string[])e.Data.GetData(typeof(string[]));
				dragData = data;
				// An empty `string[]` returns before the effect is set and before the split views
				// are checked.
				if (data.Length == 0)
				{
					return;
				}
				e.Effect = DragDropEffects.Copy;
			}
			else
			{
				string[] formats = e.Data.GetFormats(true);
				if (formats != null && formats.Length == 2)
				{
					dragData = e.Data.GetData(formats[1]);
				}

				e.Effect = DragDropEffects.Copy;
			}

			// The result is stored so that DragLeave sends a leave event only if enter or over
			// last found the pointer inside the split views.
			_viewDragActive = IsDropInSplitViews(e);
			if (_viewDragActive)
			{
				// e.X and e.Y are screen coordinates and are converted to ViewCtrl client
				// coordinates. If ViewCtrl's client origin sits at screen (100,50), a pointer at
				// (340,290) is reported as (240,240).
				var clientPoint = ViewCtrl.PointToClient(new Point(e.X, e.Y));
				View.FireViewDragEnterEvent(new Event.EventManager.ViewDragDropEventArgs(clientPoint.X, clientPoint.Y, dragData));
			}
		}

		/// <summary>
		/// Repeats the DragEnter sorting on every pointer move, without the cursor step. It also
		/// refreshes `_viewDragActive`, so moving out of the split views stops the forwarded over
		/// events.
		/// </summary>
		private void GalviTecControl_DragOver(object sender, DragEventArgs e)
		{
			if (IsNodeFilterDrag(e))
				return;

			object dragData = null;
			if (e.Data.GetDataPresent(DataFormats.FileDrop))
			{
				string[] data = (string[])e.Data.GetData(DataFormats.FileDrop);
				dragData = data;
				if (data.Length == 0)
				{
					e.Effect = DragDropEffects.None;
				}
				e.Effect = DragDropEffects.Copy;
			}
			else if (e.Data.GetDataPresent(typeof(string[])))
			{
				string[] data = (string[])e.Data.GetData(typeof(string[]));
				dragData = data;
				if (data.Length == 0)
				{
					return;
				}
				e.Effect = DragDropEffects.Copy;
			}
			else
			{
				string[] formats = e.Data.GetFormats(true);
				if (formats != null && formats.Length == 2)
				{
					dragData = e.Data.GetData(formats[1]);
				}

				e.Effect = DragDropEffects.Copy;
			}

			_viewDragActive = IsDropInSplitViews(e);
			if (_viewDragActive)
			{
				var clientPoint = ViewCtrl.PointToClient(new Point(e.X, e.Y));
				View.FireViewDragOverEvent(new Event.EventManager.ViewDragDropEventArgs(clientPoint.X, clientPoint.Y, dragData));
			}
		}

		/// <summary>
		/// Files reach the model only here. Both the file-drop and the `string[]` payloads go to
		/// Model.Add as a list. An empty array returns early and skips the view event, the flag
		/// reset and the cursor reset.
		/// </summary>
		private void GalviTecControl_DragDrop(object sender, DragEventArgs e)
		{
			if (IsNodeFilterDrag(e))
				return;

			object dragData = null;
			if (e.Data.GetDataPresent(DataFormats.FileDrop))
			{
				dragData = e.Data.GetData(DataFormats.FileDrop);
				string[] data = (string[])dragData;
				if (data.Length == 0)
				{
					return;
				}
				Model.Add(data.ToList());
			}
			else if (e.Data.GetDataPresent(typeof(string[])))
			{
				dragData = e.Data.GetData(typeof(string[]));
				string[] data = (string[])dragData;
				if (data.Length == 0)
				{
					return;
				}
				Model.Add(data.ToList());
			}
			else
			{
				string[] formats = e.Data.GetFormats(true);
				if (formats != null && formats.Length == 2)
				{
					dragData = e.Data.GetData(formats[1]);
				}
			}

			// The view drop event fires after Model.Add and carries the same payload object that
			// was added.
			if (IsDropInSplitViews(e))
			{
				var clientPoint = ViewCtrl.PointToClient(new Point(e.X, e.Y));
				View.FireViewDragDropEvent(new Event.EventManager.ViewDragDropEventArgs(clientPoint.X, clientPoint.Y, dragData));
			}

			// Clearing the flag stops a later DragLeave from sending a leave event for a drag that
			// has already ended.
			_viewDragActive = false;

			if (CustomCursorImage != null)
			{
				CustomCursorImage = null;
				Cursor = Cursors.Default;
			}
		}


		/// <summary>
		/// The cursor is reset every time. The view leave event fires only if the last enter or
		/// over found the pointer in the split views.
		/// </summary>
		private void GalviTecControl_DragLeave(object sender, EventArgs e)
		{
			Cursor = Cursors.Default;
			if (_viewDragActive)
			{
				_viewDragActive = false;
				View.FireViewDragLeaveEvent();
			}
		}
		
		/// <summary>
		/// While recording, the button shows the Stop image, the two engine buttons are disabled
		/// and cancel is enabled; the reverse holds when not recording. Each item is null-checked
		/// so a missing item is skipped, and the ribbon is updated the same way.
		/// </summary>
		private void UpdateRecordingToolbarIcon(bool isRecording)
		{
			if (toolbarHomeRecording == null)
				return;

			toolbarHomeRecording.Image = isRecording ? GalviTec.NET.Properties.Resources.Stop_16x16 : GalviTec.NET.Properties.Resources.Record_16x16;

			if (toolbarHomeRecordingWmf != null)
				toolbarHomeRecordingWmf.Enabled = !isRecording;
			
			if (toolbarHomeRecordingFfmpeg != null)
				toolbarHomeRecordingFfmpeg.Enabled = !isRecording;

			if (toolbarHomeRecordingCancel != null)
				toolbarHomeRecordingCancel.Enabled = isRecording;

			UpdateRecordingRibbonIcon(isRecording);
		}
		
		/// <summary>
		/// Reads and writes the same cache that ResolveFFmpegPath uses; a value set here is checked
		/// for existence only when a recording starts.
		/// </summary>
		internal string FFmpegExecutablePath
		{
			get => _cachedFFmpegPath;
			set => _cachedFFmpegPath = value;
		}

		/// <summary>
		/// A non-blank output is returned as-is with no extension check; the callers check it.
		/// Otherwise a save dialog opens in the user's Videos folder with a timestamped name, and
		/// cancelling returns null so the caller aborts.
		/// </summary>
		private string ResolveRecordingOutputPath(string output, bool allowWebm)
		{
			if (!string.IsNullOrWhiteSpace(output))
				return output;

			string path = Environment.GetFolderPath(Environment.SpecialFolder.MyVideos);
			// The fixed-width yyyyMMdd_HHmmss stamp makes default names sort in time order. The
			// default extension is .mp4 even when WebM is allowed.
			string filename = $"GalviTec.NET.{DateTime.Now.ToString("yyyyMMdd_HHmmss")}.mp4";

			SaveFileDialog dialog = new SaveFileDialog();
			dialog.Filter = allowWebm ? "MP4 file|*.mp4|WebM file|*.webm" : "MP4 file|*.mp4";
			dialog.InitialDirectory = path;
			dialog.FileName = filename;

			if (dialog.ShowDialog(this) != DialogResult.OK)
				return null;

			return dialog.FileName;
		}
		
		/// <summary>
		/// Tries the argument, then the cached path. The first one that names an existing file is
		/// cached and returned. Otherwise the user picks an executable, and that choice is checked
		/// again and cached for later recordings.
		/// </summary>
		private string ResolveFFmpegPath(string ffmpeg)
		{
			string candidate = ffmpeg;
			if (string.IsNullOrWhiteSpace(candidate))
				candidate = _cachedFFmpegPath;

			if (!string.IsNullOrWhiteSpace(candidate) && File.Exists(candidate))
			{
				_cachedFFmpegPath = candidate;
				return candidate;
			}

			OpenFileDialog dialog = new OpenFileDialog();
			dialog.Filter = "FFmpeg (*.exe)|*.exe";
			dialog.FileName = "ffmpeg.exe";

			if (dialog.ShowDialog() != DialogResult.OK)
				return null;

			if (!File.Exists(dialog.FileName))
			{
				// The warning says the chosen FFmpeg file could not be found; null makes
				// StartRecordingWithFFmpeg return false.
				MessageBox.Show("선택한 FFmpeg 파일을 찾을 수 없습니다.", "GalviTec.NET", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return null;
			}

			_cachedFFmpegPath = dialog.FileName;
			return _cachedFFmpegPath;
		}
		
		/// <summary>
		/// Decides whether the single-string StartRecording overload got an FFmpeg path instead of
		/// an output path. "C:\tools\ffmpeg.exe" is true even if missing, "D:\bin\other.exe" is
		/// true only if it exists, and "out.mp4" is false.
		/// </summary>
		private bool LooksLikeFfmpegExecutablePath(string value)
		{
			if (string.IsNullOrWhiteSpace(value))
				return false;

			if (!value.EndsWith(".exe", StringComparison.OrdinalIgnoreCase))
				return false;

			if (File.Exists(value))
				return true;

			return string.Equals(Path.GetFileName(value), "ffmpeg.exe", StringComparison.OrdinalIgnoreCase);
		}
		
		/// <summary>
		/// The second argument may be either an output file or an FFmpeg executable. In the FFmpeg
		/// case the output is left blank, so the save dialog opens.
		/// </summary>
		public bool StartRecording(bool ViewCursor, string output = "")
		{
			if (LooksLikeFfmpegExecutablePath(output))
				return StartRecordingWithFFmpeg(ViewCursor, output, "");

			return StartRecordingWithWMF(ViewCursor, output);
		}
		
		
		/// <summary>
		/// Always uses FFmpeg; a blank ffmpeg argument falls back to the cache and then to the file
		/// dialog.
		/// </summary>
		public bool StartRecording(bool ViewCursor, string ffmpeg, string output = "")
		{
			return StartRecordingWithFFmpeg(ViewCursor, ffmpeg, output);
		}
		
		/// <summary>
		/// The WMF engine accepts only MP4. Fps is fixed at 30, and a bitrate, width and height of
		/// 0 are handed to WmfControlRecorder to interpret.
		/// </summary>
		public bool StartRecordingWithWMF(bool ViewCursor, string output = "")
		{
			output = ResolveRecordingOutputPath(output, allowWebm: false);
			if (string.IsNullOrWhiteSpace(output))
				return false;

			// For example "clip.webm" shows a message naming ".WEBM" and returns false without
			// creating a recorder.
			if (!output.EndsWith(".mp4", StringComparison.OrdinalIgnoreCase))
			{
				string extension = Path.GetExtension(output).ToUpper();
				MessageBox.Show($"현재 {extension} 확장자로 출력파일이 설정되어있습니다. WMF 녹화기능은 MP4 형식만 지원합니다.", "GalviTec.NET", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return false;
			}

			var options = new Manager.ControlRecorderOptions
			{
				OutputPath = output,
				Fps = 30,
				VideoBitrateKbps = 0,
				Width = 0,
				Height = 0
			};

			if (ViewCursor)
			{
				options.DrawCursor = true;
			}
			else
			{
				options.DrawCursor = false;
			}

			try
			{
				// The engine is noted and the icon switched only after Start returns; if Start
				// throws, the icon is set back to the Record state and a message is shown.
				_wmfRecorder = new Manager.WmfControlRecorder();
				_wmfRecorder.Start(this, options);
				_activeRecordingEngine = Data.RecordingEngine.WMF;
				UpdateRecordingToolbarIcon(true);
				return true;
			}
			catch (Exception ex)
			{
				UpdateRecordingToolbarIcon(false);
				MessageBox.Show("녹화 시작 실패:\n" + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
		}

		public bool StartRecordingWithFFmpeg(bool ViewCursor, string ffmpeg = "", string output = "")
		{
			// The executable is resolved first, so cancelling that dialog ends the call before any
			// output dialog appears.
			ffmpeg = ResolveFFmpegPath(ffmpeg);
			if (string.IsNullOrWhiteSpace(ffmpeg))
				return false;

			output = ResolveRecordingOutputPath(output, allowWebm: true);
			if (string.IsNullOrWhiteSpace(output))
				return false;

			// The extension picks the container and codec: .webm uses VP9 and .mp4 uses H.264.
			// Anything else, such as ".avi", shows a message and returns false.
			bool useWebm = output.EndsWith(".webm", StringComparison.OrdinalIgnoreCase);
			bool useMp4 = output.EndsWith(".mp4", StringComparison.OrdinalIgnoreCase);

			if (!useWebm && !useMp4)
			{
				string extension = Path.GetExtension(output).ToUpper();
				MessageBox.Show($"현재 {extension} 확장자로 출력파일이 설정되어있습니다. 현재 녹화기능은 MP4, WebM 형식만 지원합니다.", "GalviTec.NET", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return false;
			}

			// The frame size is taken from ClientSize once at start, which is why the SizeChanged
			// handler stops recording on resize.
			var options = new Manager.FFmpegControlRecorderOptions
			{
				FfmpegPath = ffmpeg,
				OutputPath = output,
				Fps = 30,
				Width = ClientSize.Width,
				Height = ClientSize.Height,
				VideoCodec = useWebm ? "libvpx-vp9" : "libx264",
				ExtraArgs = useWebm
					? "-crf 30 -b:v 0 -row-mt 1 -tile-columns 2 -pix_fmt yuv420p"
					: "-preset veryfast -crf 23 -pix_fmt yuv420p -movflags +faststart",
				IncludeAudio = false,
				DrawCursor = ViewCursor
			};

			try
			{
				_ffmpegRecorder = new Manager.FFmpegControlRecorder();
				_ffmpegRecorder.Start(this, options);
				_activeRecordingEngine = Data.RecordingEngine.FFmpeg;
				UpdateRecordingToolbarIcon(true);
				return true;
			}
			catch (Exception ex)
			{
				UpdateRecordingToolbarIcon(false);
				MessageBox.Show("녹화 시작 실패:\n" + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
		}

		/// <summary>
		/// The public stop always shows the end message; the resize path calls the private overload
		/// with false.
		/// </summary>
		public bool StopRecording()
		{
			return StopRecording(true);
		}

		/// <summary>
		/// Both recorders are disposed and cleared whichever engine was active, so calling this
		/// when nothing is recording just resets the state.
		/// </summary>
		private bool StopRecording(bool showMessage)
		{
			try
			{
				if (_wmfRecorder != null)
				{
					_wmfRecorder.Dispose();
					_wmfRecorder = null;
				}

				if (_ffmpegRecorder != null)
				{
					_ffmpegRecorder.Dispose();
					_ffmpegRecorder = null;
				}

				_activeRecordingEngine = null;

				if (showMessage)
					MessageBox.Show("녹화 종료", "GalviTec.NET", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return true;
			}
			catch (Exception ex)
			{
				MessageBox.Show("녹화 중지 에러:\n" + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
			finally
			{
				// Runs on success and on failure. After a normal stop both fields are null, so the
				// icon returns to Record. If a Dispose throws, any recorder left behind sets the
				// icon by its IsRecording flag.
				bool anyRecording =
					(_wmfRecorder != null && _wmfRecorder.IsRecording) ||
					(_ffmpegRecorder != null && _ffmpegRecorder.IsRecording);
				UpdateRecordingToolbarIcon(anyRecording);
			}
		}
		
		private void VIZCore3DControl_SizeChanged(object sender, EventArgs e)
		{
			// A recorder counts only while it reports IsRecording, the same test the stop path
			// uses for the icon.
			bool recording = (_wmfRecorder != null && _wmfRecorder.IsRecording) ||
			                 (_ffmpegRecorder != null && _ffmpegRecorder.IsRecording);
			if (recording)
			{
				// Recording size comes from ClientSize when FFmpeg recording starts, so any resize
				// during recording ends it without the end message. The stop is queued on the
				// UI thread, so this handler returns before the recorders are disposed.
				BeginInvoke((MethodInvoker)(() => StopRecording(showMessage: false)));
			}
		}

		private void ToolbarHomeAddNode_Click(object sender, EventArgs e)
		{
			Object3D.ShowAddStructureNodeDialog();
		}
		
		/// <summary>
		/// Forwards to View; BeginUpdateScope below calls this one.
		/// </summary>
		public void BeginUpdate()
		{
			View.BeginUpdate();
		}

		public void EndUpdate()
		{
			View.EndUpdate();
		}

		/// <summary>
		/// BeginUpdate runs here before the scope object is built; the returned RenderUpdateScope
		/// is the IDisposable handed back to the caller.
		/// </summary>
		public IDisposable BeginUpdateScope()
		{
			BeginUpdate();
			return new RenderUpdateScope(this);
		}

		/// <summary>
		/// True while View reports that its render lock is held.
		/// </summary>
		public bool IsUpdating => View.IsRenderLockHeld;
		
		/// <summary>
		/// This method hides Control.Update rather than overriding it, so a call through a Control
		/// or UserControl reference runs the base method, not View.Update.
		/// </summary>
		public void Update()
		{
			View.Update();
		}

		/// <summary>
		/// All four background panels are always shown or hidden together.
		/// </summary>
		internal void ShowBackgroud(bool visible)
		{
			panelBackground1.Visible = visible;
			panelBackground2.Visible = visible;
			panelBackground3.Visible = visible;
			panelBackground4.Visible = visible;
		}
		
		/// <summary>
		/// This "New" button raises MAIN_CLOSE and, unless a subscriber returns true, closes the
		/// model.
		/// </summary>
		private void toolbarHomeNew_Click(object sender, EventArgs e)
		{
			if (FireToolbarItemClicked(Data.ToolbarItems.MAIN_CLOSE))
				return;

			Model.Close();
		}

		/// <summary>
		/// Raises MAIN_NEW. If any model is open, the user must confirm closing all of them;
		/// answering No leaves everything as it is and adds no node. The prompt text comes from
		/// LanguageManager by key, with a Korean fallback.
		/// </summary>
		private void toolbarHomeEmpty_Click(object sender, EventArgs e)
		{
			if (FireToolbarItemClicked(Data.ToolbarItems.MAIN_NEW))
				return;

			if (Model.IsOpen() || Model.GetOpenedModels().Count > 0)
			{
				DialogResult result = MessageBox.Show(Manager.LanguageManager.GetString("MG0173", "조회 중인 모델을 모두 닫고 빈 모델로 시작할까요?"), Manager.LanguageManager.GetString("CON0003", "빈 모델"), MessageBoxButtons.YesNo, MessageBoxIcon.Question);
				if (result != DialogResult.Yes) return;

				Model.Close();
			}

			// Starts the empty model with a single root node named "MODEL".
			Object3D.Primitive.AddRootNode("MODEL");
		}

		private void toolbarHomeOpen_Click(object sender, EventArgs e)
		{
			if (FireToolbarItemClicked(Data.ToolbarItems.MAIN_OPEN))
				return;

			Model.IOpenFileDialog();
		}

		private void toolbarHomeAdd_Click(object sender, EventArgs e)
		{
			if (FireToolbarItemClicked(Data.ToolbarItems.MAIN_ADD))
				return;
			
			Model.AddFileDialog();
		}
  
		/// <summary>
		/// Only raises the event; this button has no built-in action.
		/// </summary>
		private void toolbarHomeAppend_Click(object sender, EventArgs e)
		{
			FireToolbarItemClicked(Data.ToolbarItems.MAIN_APPEND);
		}
		
		/// <summary>
		/// Raises no toolbar event, so subscribers cannot cancel the markup import.
		/// </summary>
		private void toolbarHomeImportMarkup_Click(object sender, EventArgs e)
		{
			Model.ImportMarkupJsonDialog(true, true, true, true, true, true);
		}
 
		private void toolbarHomeSaveVIZ_Click(object sender, EventArgs e)
		{
			if (FireToolbarItemClicked(Data.ToolbarItems.MAIN_SAVE_VIZ))
				return;

			Model.SaveFileDialog();
		}

		private void toolbarHomeSaveAsVIZ_Click(object sender, EventArgs e)
		{
			if (FireToolbarItemClicked(Data.ToolbarItems.MAIN_SAVEAS_VIZ))
				return;

			Model.SaveAsFileDialog();
		}

		private void toolbarHomeExport_Click(object sender, EventArgs e)
		{
			if (FireToolbarItemClicked(Data.ToolbarItems.MAIN_EXPORT))
				return;

			Model.ExportModelDialog();
		}

		private void toolbarHomeExportStructure_Click(object sender, EventArgs e)
		{
			if (FireToolbarItemClicked(Data.ToolbarItems.MAIN_EXPORT_STRUCTURE))
				return;

			Model.ExportStructureDialog();
		}

		/// <summary>
		/// The WMF, FFmpeg and cancel buttons all raise MAIN_SCREEN_RECORDING, so the id alone does
		/// not say which one was pressed. Recordings started here always draw the cursor.
		/// </summary>
		private void toolbarHomeRecordingWmf_Click(object sender, EventArgs e)
		{
			if (FireToolbarItemClicked(Data.ToolbarItems.MAIN_SCREEN_RECORDING))
				return;

			StartRecordingWithWMF(true);
		}

		private void toolbarHomeRecordingFfmpeg_Click(object sender, EventArgs e)
		{
			if (FireToolbarItemClicked(Data.ToolbarItems.MAIN_SCREEN_RECORDING))
				return;

			StartRecordingWithFFmpeg(true);
		}

		private void toolbarHomeRecordingCancel_Click(object sender, EventArgs e)
		{
			if (FireToolbarItemClicked(Data.ToolbarItems.MAIN_SCREEN_RECORDING))
				return;

			StopRecording();
		}
		
		/// <summary>
		/// The label change and repaint go through ExtensionHelper.SHInvoke with this control.
		/// </summary>
		private void ShowStatusBarInfo(string str)
		{
			Utility.ExtensionHelper.SHInvoke(this, () =>
			{
				statusbarInfo.Text = str;
				statusbarInfo.Invalidate();
			});
		}

		private void toolbarHomeModelTree_Click(object sender, EventArgs e)
		{

		}
		
		/// <summary>
		/// An orbit item is checked only when neither fly nor walk mode is active, and then only
		/// the one matching the camera's OrbitMode. With fly active, all four orbit items are
		/// unchecked and only Flight is checked.
		/// </summary>
		private void toolbarHomeCameraMode_DropDownOpening(object sender, EventArgs e)
		{
			bool flyEnabled = View.IsFlyModeActive;
			bool walkEnabled = View.IsWalkModeActive;
			bool orbitEnabled = !flyEnabled && !walkEnabled;

			toolbarHomeCameraModeFreeOrbit.Checked =
				orbitEnabled && CoreCtrl.VIZCore.ViewManager.ActiveView.Camera.OrbitMode == CameraOrbitMode.Free;
			toolbarHomeCameraModeFixedUpOrbit.Checked =
				orbitEnabled && CoreCtrl.VIZCore.ViewManager.ActiveView.Camera.OrbitMode == CameraOrbitMode.FixedUp;
			toolbarHomeCameraModeTrackballOrbit.Checked =
				orbitEnabled && CoreCtrl.VIZCore.ViewManager.ActiveView.Camera.OrbitMode == CameraOrbitMode.Trackball;
			toolbarHomeCameraModeArcballOrbit.Checked =
				orbitEnabled && CoreCtrl.VIZCore.ViewManager.ActiveView.Camera.OrbitMode == CameraOrbitMode.Arcball;
			toolbarHomeCameraModeFlight.Checked = flyEnabled;
			toolbarHomeCameraModeWalk.Checked = walkEnabled;
			// Flight and Walk stay visible but are disabled when View reports them as unavailable.
			toolbarHomeCameraModeFlight.Enabled = View.IsFlyModeAvailable;
			toolbarHomeCameraModeWalk.Enabled = View.IsWalkModeAvailable;
		}

		/// <summary>
		/// The clicked item is found by reference; the first match sets the mode and returns, and
		/// an unknown sender does nothing.
		/// </summary>
		private void toolbarHomeCameraMode_Click(object sender, EventArgs e)
		{
			if (sender == toolbarHomeCameraModeFreeOrbit)
			{
				View.SetCameraMode(Data.CameraMode.FreeOrbit);
				return;
			}

			if (sender == toolbarHomeCameraModeFixedUpOrbit)
			{
				View.SetCameraMode(Data.CameraMode.FixedUpOrbit);
				return;
			}

			if (sender == toolbarHomeCameraModeTrackballOrbit)
			{
				View.SetCameraMode(Data.CameraMode.TrackballOrbit);
				return;
			}

			if (sender == toolbarHomeCameraModeArcballOrbit)
			{
				View.SetCameraMode(Data.CameraMode.ArcballOrbit);
				return;
			}

			if (sender == toolbarHomeCameraModeFlight)
			{
				View.SetCameraMode(Data.CameraMode.Flight);
				return;
			}

			if (sender == toolbarHomeCameraModeWalk)
			{
				View.SetCameraMode(Data.CameraMode.Walk);
			}
		}

		/// <summary>
		/// Exactly one item is checked, the one matching Input.CurrentPreset.
		/// </summary>
		private void toolbarHomeInputPreset_DropDownOpening(object sender, EventArgs e)
		{
			GalviTec.NET.Data.InputPreset currentPreset = Input.CurrentPreset;
			toolbarHomeInputPresetDefault.Checked = currentPreset == GalviTec.NET.Data.InputPreset.Default;
			toolbarHomeInputPresetCatia.Checked = currentPreset == GalviTec.NET.Data.InputPreset.Catia;
			toolbarHomeInputPresetNX.Checked = currentPreset == GalviTec.NET.Data.InputPreset.NX;
			toolbarHomeInputPresetSolidWorks.Checked = currentPreset == GalviTec.NET.Data.InputPreset.SolidWorks;
			toolbarHomeInputPresetInventor.Checked = currentPreset == GalviTec.NET.Data.InputPreset.Inventor;
			toolbarHomeInputPresetNavisworks.Checked = currentPreset == GalviTec.NET.Data.InputPreset.Navisworks;
			toolbarHomeInputPresetAveva.Checked = currentPreset == GalviTec.NET.Data.InputPreset.Aveva;
			toolbarHomeInputPresetCustom.Checked = currentPreset == GalviTec.NET.Data.InputPreset.Custom;
			// Custom can be chosen only while it is the current preset or while Input has custom
			// bindings to apply.
			toolbarHomeInputPresetCustom.Enabled = currentPreset == GalviTec.NET.Data.InputPreset.Custom || Input.HasCustomBindings();
		}

		/// <summary>
		/// Maps the clicked item to its preset by reference; an unknown sender changes nothing.
		/// </summary>
		private void toolbarHomeInputPreset_Click(object sender, EventArgs e)
		{
			if (sender == toolbarHomeInputPresetDefault)
			{
				Input.ApplyPreset(GalviTec.NET.Data.InputPreset.Default);
				return;
			}

			if (sender == toolbarHomeInputPresetCatia)
			{
				Input.ApplyPreset(GalviTec.NET.Data.InputPreset.Catia);
				return;
			}

			if (sender == toolbarHomeInputPresetNX)
			{
				Input.ApplyPreset(GalviTec.NET.Data.InputPreset.NX);
				return;
			}

			if (sender == toolbarHomeInputPresetSolidWorks)
			{
				Input.ApplyPreset(GalviTec.NET.Data.InputPreset.SolidWorks);
				return;
			}

			if (sender == toolbarHomeInputPresetInventor)
			{
				Input.ApplyPreset(GalviTec.NET.Data.InputPreset.Inventor);
				return;
			}

			if (sender == toolbarHomeInputPresetNavisworks)
			{
				Input.ApplyPreset(GalviTec.NET.Data.InputPreset.Navisworks);
				return;
			}

			if (sender == toolbarHomeInputPresetAveva)
			{
				Input.ApplyPreset(GalviTec.NET.Data.InputPreset.Aveva);
				return;
			}

			if (sender == toolbarHomeInputPresetCustom)
			{
				Input.ApplyPreset(GalviTec.NET.Data.InputPreset.Custom);
			}
		}

		private void toolbarHomeProjectionPerspective_Click(object sender, EventArgs e)
		{
			if (FireToolbarItemClicked(Data.ToolbarItems.MAIN_PROJECTION_PERSPECTIVE))
				return;

			View.Projection = GalviTec.ProjectionType.Perspective;
		}

		private void toolbarHomeProjectionOrthographic_Click(object sender, EventArgs e)
		{
			if (FireToolbarItemClicked(Data.ToolbarItems.MAIN_PROJECTION_ORTHOGRAPHIC))
				return;

			View.Projection = GalviTec.ProjectionType.Orthographic;
		}
  
		/// <summary>
		/// Any projection other than Perspective shows Orthographic as checked.
		/// </summary>
		private void toolbarHomeProjection_DropDownOpening(object sender, EventArgs e)
		{
			if (View.Projection == GalviTec.ProjectionType.Perspective)
			{
				toolbarHomeProjectionPerspective.Checked = true;
				toolbarHomeProjectionOrthographic.Checked = false;
			}
			else
			{
				toolbarHomeProjectionPerspective.Checked = false;
				toolbarHomeProjectionOrthographic.Checked = true;
			}
		}

		private void toolbarHomeRenderingWire_Click(object sender, EventArgs e)
		{
			if (FireToolbarItemClicked(Data.ToolbarItems.MAIN_RENDERING_WIRE))
				return;

			View.SetRenderMode(Data.RenderModes.WIRE);
		}

		private void toolbarHomeRenderingVisibleWire_Click(object sender, EventArgs e)
		{
			if (FireToolbarItemClicked(Data.ToolbarItems.MAIN_RENDERING_VISIBLE_WIRE))
				return;

			View.SetRenderMode(Data.RenderModes.VISIBLE_WIRE);
		}

		private void toolbarHomeRenderingFlat_Click(object sender, EventArgs e)
		{
		}

		private void toolbarHomeRenderingSmooth_Click(object sender, EventArgs e)
		{
			if (FireToolbarItemClicked(Data.ToolbarItems.MAIN_RENDERING_SMOOTH))
				return;

			View.SetRenderMode(Data.RenderModes.SMOOTH);
		}

		private void toolbarHomeRendering_DropDownOpening(object sender, EventArgs e)
		{
			// Only the three listed modes update the check marks; any other mode leaves them as
			// they were.
			switch (View.GetRenderMode())
			{
			case Data.RenderModes.WIRE:
				toolbarHomeRenderingWire.Checked = true;
				toolbarHomeRenderingVisibleWire.Checked = false;
				toolbarHomeRenderingSmooth.Checked = false;
				break;
			case Data.RenderModes.VISIBLE_WIRE:
				toolbarHomeRenderingWire.Checked = false;
				toolbarHomeRenderingVisibleWire.Checked = true;
				toolbarHomeRenderingSmooth.Checked = false;
				break;
			case Data.RenderModes.SMOOTH:
				toolbarHomeRenderingWire.Checked = false;
				toolbarHomeRenderingVisibleWire.Checked = false;
				toolbarHomeRenderingSmooth.Checked = true;
				break;
			}

			// The XRay, plastic and transparent checks are read from View's current state each
			// time the menu opens.
			toolbarHomeRenderingXRay.Checked = View.XRay.Enable;
			toolbarHomeRenderingPlasticMode.Checked = View.Plastic.Enable;
			toolbarHomeRenderingTransparentMode.Checked = View.Transparent.Enable;
		}

		private void toolbarHomeRenderingSilhouetteEdge_Click(object sender, EventArgs e)
		{
			if (FireToolbarItemClicked(Data.ToolbarItems.MAIN_EFFECT_SILHOUETTEEDGE))
				return;

			// Each effect button flips its View flag, unless a subscriber handles the click.
			View.SilhouetteEdge = !View.SilhouetteEdge;
		}

		private void toolbarHomeRenderingRealtimeShadow_Click(object sender, EventArgs e)
		{
			if (FireToolbarItemClicked(Data.ToolbarItems.MAIN_EFFECT_REALTIMESHADOW))
				return;

			View.RealtimeShadow = !View.RealtimeShadow;
		}

		private void toolbarHomeRenderingShadingEffect_Click(object sender, EventArgs e)
		{
			if (FireToolbarItemClicked(Data.ToolbarItems.MAIN_EFFECT_SHADING))
				return;

			View.Ssao = !View.Ssao;
		}

		private void toolbarHomeRenderingEnvironmentLight_Click(object sender, EventArgs e)
		{
			if (FireToolbarItemClicked(Data.ToolbarItems.MAIN_EFFECT_ENVIRONMENTLIGHT))
				return;

			View.EnvironmentLight = !View.EnvironmentLight;
		}

		/// <summary>
		/// Check marks are synced from View each time the menu opens, so changes made outside the
		/// toolbar show up too.
		/// </summary>
		private void toolbarHomeRenderingItems_DropDownOpening(object sender, EventArgs e)
		{
			toolbarHomeRenderingSilhouetteEdge.Checked = View.SilhouetteEdge;
			toolbarHomeRenderingRealtimeShadow.Checked = View.RealtimeShadow;
			toolbarHomeRenderingShadingEffect.Checked = View.ShadingEffect;
			toolbarHomeRenderingEnvironmentLight.Checked = View.EnvironmentLight;
			toolbarHomeRenderingSelectionColor.Checked = View.SelectionColorEnabled;
			toolbarHomeRenderingSelectionOutline.Checked = View.SelectionOutlineEnabled;
		}

		private void toolbarHomeRenderingSelectionColor_Click(object sender, EventArgs e)
		{
			if (FireToolbarItemClicked(Data.ToolbarItems.MAIN_EFFECT_SELECTION_COLOR))
				return;

			// Flips selection coloring; the selection outline below is toggled on its own.
			View.SelectionColorEnabled = !View.SelectionColorEnabled;
		}

		private void toolbarHomeRenderingSelectionOutline_Click(object sender, EventArgs e)
		{
			if (FireToolbarItemClicked(Data.ToolbarItems.MAIN_EFFECT_SELECTION_OUTLINE))
				return;

			View.SelectionOutlineEnabled = !View.SelectionOutlineEnabled;
		}
	}
}
