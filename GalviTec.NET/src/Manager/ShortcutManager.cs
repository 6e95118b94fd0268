/*
 * Keeps the program's keyboard shortcut table. The table is a fixed, ordered list of commands,
 * each with a default key and Ctrl/Shift/Alt flags that the Hotkey section of an INI file can
 * replace, plus lookup maps built from that list. Import rebuilds the list in a set order and ends
 * with ListToMap, which derives one map keyed by shortcut code text and two maps keyed by function
 * code. Update and Disable change entries in place and then call ListToMap again, so the maps
 * follow the list. Export and Save write each non-read-only entry back under the same section and
 * key names that Import reads, so a saved file can be imported again. The Enable flag gates
 * importing, exporting and saving, but not Update or Disable.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using GalviTec.NET.Interop;
using GalviTec.NET.Utility;

namespace GalviTec.NET.Manager
{
    using GalviTec.NET.Data;
  /// <summary>
  /// Built only through the internal constructor, which loads the shortcut table at once. So an
  /// instance always has a populated ShortcutList and maps before any public method runs.
  /// </summary>
  public class ShortcutManager : ManagerBase
  {
    internal GalviTecControl VIZCtrl;

    /// <summary>
    /// Import, ImportFileDialog, Export, ExportFileDialog and Save return early when this is false.
    /// Update and both Disable overloads do not check it, so they still change the table while it
    /// is false.
    /// </summary>
    public bool Enable { get; set; }

    /// <summary>
    /// Master list in the fixed order set by Import. The order matters: ListToMap keeps the first
    /// entry for a repeated key, and Update's conflict search stops at the first matching entry.
    /// </summary>
    internal List<ShortcutData> ShortcutList { get;set; }

    /// <summary>
    /// Maps the text from ShortcutData.ToCode to the entry for assigned, non-read-only entries
    /// only. It is rebuilt from scratch by every ListToMap call.
    /// </summary>
    internal Dictionary<string, ShortcutData> ShortcutMap { get; set; }

    /// <summary>
    /// Maps function code to entry for the same assigned, non-read-only entries as ShortcutMap. An
    /// entry can be present here yet absent from ShortcutMap if an earlier entry already took its
    /// code text.
    /// </summary>
    internal Dictionary<ShortcutFunctions, ShortcutData> ShortcutCodeMap { get; set; }

    /// <summary>
    /// Holds only the read-only entries, keyed by function code, whatever their Assigned flag. They
    /// never appear in the other two maps.
    /// </summary>
    internal Dictionary<ShortcutFunctions, ShortcutData> ShortcutCodeReadOnlyMap { get; set; }

    /// <summary>
    /// Enable is set before the import because Import returns at once, without creating
    /// ShortcutList, when Enable is false. Skipping that step would leave the list and maps null
    /// for every later call.
    /// </summary>
    internal ShortcutManager(GalviTecControl ctrl)
    {
      this.VIZCtrl = ctrl;
      this.Enable = true;
      // Passing false makes values stored in the per-user INI file replace the built-in defaults
      // of editable entries.
      this.Import(false);
    }

    /// <summary>
    /// Builds the per-user path {ApplicationData}\JALRIREL\GalviTec.NET\Hotkey.ini and creates the
    /// folder if it is missing, so that Save can create the file inside it. Import(bool) and Save
    /// both call this, so they read and write the same file.
    /// </summary>
    internal string GetIniFile()
    {
      string path = string.Format("{0}\\JALRIREL\\GalviTec.NET", (object) Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData));
      if (!System.IO.Directory.Exists(path))
        System.IO.Directory.CreateDirectory(path);
      if (!System.IO.Directory.Exists(path))
        System.IO.Directory.CreateDirectory(path);
      return string.Format("{0}\\Hotkey.ini", (object) path);
    }

    /// <summary>
    /// Lets the user pick another INI file and imports it with stored values applied. Cancelling
    /// the dialog leaves the current list and maps as they were. The chosen file is only read;
    /// nothing is written to the default path until Save runs.
    /// </summary>
    public void ImportFileDialog()
    {
      if (!this.Enable)
        return;
      OpenFileDialog openFileDialog = new OpenFileDialog();
      openFileDialog.Filter = "Ini File(*.ini)|*.ini";
      if (openFileDialog.ShowDialog() != DialogResult.OK)
        return;
      this.Import(openFileDialog.FileName, false);
    }

    /// <summary>
    /// With initValue true, the built-in defaults are restored: the default file is still opened
    /// but never read. With false, the values stored there are applied to every editable entry.
    /// </summary>
    public void Import(bool initValue)
    {
      if (!this.Enable)
        return;
      string iniFile = this.GetIniFile();
      this.Import(iniFile, initValue);
    }

    /// <summary>
    /// Recreates all entries from the hard-coded defaults, overlays stored values when initValue is
    /// false, then rebuilds the maps. Each entry follows the same steps: set the texts and
    /// defaults, optionally read its INI line, then append it to the list.
    /// </summary>
    public void Import(string iniPath, bool initValue)
    {
      if (!this.Enable)
        return;
      // When the path does not exist, the IniFile stays empty. The per-entry lookups below still
      // run, but against this empty object instead of a loaded file.
      IniFile iniFile = new IniFile();
      if (System.IO.File.Exists(iniPath))
        iniFile.Load(iniPath, false);
      // A new list on every call. Entry objects from an earlier import are not reused, so
      // references to them held elsewhere no longer affect the maps after ListToMap runs.
      this.ShortcutList = new List<ShortcutData>();
      // First entry, MODEL_OPEN, with a default of Ctrl+O. Being first means it wins any tie in
      // ListToMap and is the first candidate in Update's conflict search.
      ShortcutData shortcutData1 = new ShortcutData();
      // Texts come from LanguageManager, with the Korean literal as the fallback. Entries in one
      // group reuse the same resource key, here T0344, so the group text is identical for all of
      // them.
      shortcutData1.Group = LanguageManager.GetString("T0344", "기본");
      shortcutData1.FunctionName = LanguageManager.GetString("T0345", "모델 열기");
      shortcutData1.FunctionDescription = LanguageManager.GetString("T0346", "모델 열기 대화상자가 표시 됩니다.");
      shortcutData1.FunctionCode = ShortcutFunctions.MODEL_OPEN;
      // Assigned marks a live binding. ListToMap adds only assigned, non-read-only entries to
      // ShortcutMap and ShortcutCodeMap.
      shortcutData1.Assigned = true;
      // ReadOnly false lets the INI file override this default. It also lets Export write the
      // entry, lets Disable() clear it, and lets Update change it.
      shortcutData1.ReadOnly = false;
      shortcutData1.Ctrl = true;
      shortcutData1.Shift = false;
      shortcutData1.Alt = false;
      shortcutData1.KeyCode = Keys.O;
      // Stored values are applied only when the caller asked for them and the entry is editable.
      // Read-only entries, and every entry when initValue is true, keep the defaults set just
      // above.
      if (!initValue && !shortcutData1.ReadOnly)
      {
        // This name refers to the same object as shortcutData1, so FromIniCode changes the very
        // entry that is appended to the list below.
        ShortcutData shortcutData2 = shortcutData1;
        // "Hotkey" is the same section Export writes, which is what lets a saved file be read back
        // here.
        IniSection iniSection = iniFile["Hotkey"];
        ShortcutFunctions functionCode = shortcutData1.FunctionCode;
        // The INI key is the enum member's name, so this entry's line is keyed MODEL_OPEN. Values
        // saved under a member name that no longer exists are never read.
        string key = functionCode.ToString();
        string valueText = iniSection[key].ToString();
        // Parses the stored text, which Export produced with ToIniCode, back onto this entry,
        // replacing the key and modifier defaults set above.
        shortcutData2.FromIniCode(valueText);
      }
      // The entry is appended after the overwrite, so the list holds the final values that
      // ListToMap maps.
      this.ShortcutList.Add(shortcutData1);
      // MODEL_ADD, default Ctrl+Shift+O. It differs from MODEL_OPEN only by Shift. Because Update
      // compares Shift too, a request for Ctrl+O matches MODEL_OPEN, while Ctrl+Shift+O matches
      // this entry.
      ShortcutData shortcutData3 = new ShortcutData();
      shortcutData3.Group = LanguageManager.GetString("T0344", "기본");
      shortcutData3.FunctionName = LanguageManager.GetString("T0347", "모델 추가");
      shortcutData3.FunctionDescription = LanguageManager.GetString("T0348", "현재 장면에 모델을 추가합니다.");
      shortcutData3.FunctionCode = ShortcutFunctions.MODEL_ADD;
      shortcutData3.Assigned = true;
      shortcutData3.ReadOnly = false;
      shortcutData3.Ctrl = true;
      shortcutData3.Shift = true;
      shortcutData3.Alt = false;
      shortcutData3.KeyCode = Keys.O;
      if (!initValue && !shortcutData3.ReadOnly)
      {
        ShortcutData shortcutData2 = shortcutData3;
        IniSection iniSection = iniFile["Hotkey"];
        ShortcutFunctions functionCode = shortcutData3.FunctionCode;
        string key = functionCode.ToString();
        string valueText = iniSection[key].ToString();
        shortcutData2.FromIniCode(valueText);
      }
      this.ShortcutList.Add(shortcutData3);
      // MODEL_CLOSE starts unassigned, with Keys.None and no modifiers. Update compares all four
      // fields and does not skip unassigned entries, so a request for Keys.None without modifiers
      // matches this entry, the earliest such one in the list.
      ShortcutData shortcutData4 = new ShortcutData();
      shortcutData4.Group = LanguageManager.GetString("T0344", "기본");
      shortcutData4.FunctionName = LanguageManager.GetString("T01945", "모델 닫기");
      shortcutData4.FunctionDescription = LanguageManager.GetString("T01946", "현재 장면의 모델을 닫습니다.");
      shortcutData4.FunctionCode = ShortcutFunctions.MODEL_CLOSE;
      shortcutData4.Assigned = false;
      shortcutData4.ReadOnly = false;
      shortcutData4.Ctrl = false;
      shortcutData4.Shift = false;
      shortcutData4.Alt = false;
      shortcutData4.KeyCode = Keys.None;
      if (!initValue && !shortcutData4.ReadOnly)
      {
        ShortcutData shortcutData2 = shortcutData4;
        IniSection iniSection = iniFile["Hotkey"];
        ShortcutFunctions functionCode = shortcutData4.FunctionCode;
        string key = functionCode.ToString();
        string valueText = iniSection[key].ToString();
        shortcutData2.FromIniCode(valueText);
      }
      this.ShortcutList.Add(shortcutData4);
      // MODEL_TREE, default Ctrl+E. No other default binding uses E, so with the defaults, Update
      // assigns Ctrl+E elsewhere only after clearing this entry.
      ShortcutData shortcutData5 = new ShortcutData();
      shortcutData5.Group = LanguageManager.GetString("T0344", "기본");
      shortcutData5.FunctionName = LanguageManager.GetString("T0351", "모델 트리");
      shortcutData5.FunctionDescription = LanguageManager.GetString("T0352", "모델 트리를 조회/숨기기 합니다.");
      shortcutData5.FunctionCode = ShortcutFunctions.MODEL_TREE;
      shortcutData5.Assigned = true;
      shortcutData5.ReadOnly = false;
      shortcutData5.Ctrl = true;
      shortcutData5.Shift = false;
      shortcutData5.Alt = false;
      shortcutData5.KeyCode = Keys.E;
      if (!initValue && !shortcutData5.ReadOnly)
      {
        ShortcutData shortcutData2 = shortcutData5;
        IniSection iniSection = iniFile["Hotkey"];
        ShortcutFunctions functionCode = shortcutData5.FunctionCode;
        string key = functionCode.ToString();
        string valueText = iniSection[key].ToString();
        shortcutData2.FromIniCode(valueText);
      }
      this.ShortcutList.Add(shortcutData5);
      // BASIC_QUICK_SEARCH, default Ctrl+F. Plain F belongs to CONTROL_FLY_OBJECT further down,
      // and the two differ only in the Ctrl flag.
      ShortcutData shortcutData6 = new ShortcutData();
      shortcutData6.Group = LanguageManager.GetString("T0344", "기본");
      shortcutData6.FunctionName = LanguageManager.GetString("T0353", "빠른 검색");
      shortcutData6.FunctionDescription = LanguageManager.GetString("T0354", "모델을 검색할 수 있는 검색 다이얼로그가 조회 됩니다.");
      shortcutData6.FunctionCode = ShortcutFunctions.BASIC_QUICK_SEARCH;
      shortcutData6.Assigned = true;
      shortcutData6.ReadOnly = false;
      shortcutData6.Ctrl = true;
      shortcutData6.Shift = false;
      shortcutData6.Alt = false;
      shortcutData6.KeyCode = Keys.F;
      if (!initValue && !shortcutData6.ReadOnly)
      {
        ShortcutData shortcutData2 = shortcutData6;
        IniSection iniSection = iniFile["Hotkey"];
        ShortcutFunctions functionCode = shortcutData6.FunctionCode;
        string key = functionCode.ToString();
        string valueText = iniSection[key].ToString();
        shortcutData2.FromIniCode(valueText);
      }
      this.ShortcutList.Add(shortcutData6);
      // BASIC_UNDO, default Ctrl+Z. Z also appears, without modifiers, for VIEW_BOXZOOM and, with
      // Shift, for SECTION_ADD_Z_AXIS, so the modifier flags alone keep these three defaults
      // apart.
      ShortcutData shortcutData7 = new ShortcutData();
      shortcutData7.Group = LanguageManager.GetString("T0344", "기본");
      shortcutData7.FunctionName = LanguageManager.GetString("T0355", "실행 취소");
      shortcutData7.FunctionDescription = LanguageManager.GetString("T0356", "실행 된 명령어를 취소 합니다.");
      shortcutData7.FunctionCode = ShortcutFunctions.BASIC_UNDO;
      shortcutData7.Assigned = true;
      shortcutData7.ReadOnly = false;
      shortcutData7.Ctrl = true;
      shortcutData7.Shift = false;
      shortcutData7.Alt = false;
      shortcutData7.KeyCode = Keys.Z;
      if (!initValue && !shortcutData7.ReadOnly)
      {
        ShortcutData shortcutData2 = shortcutData7;
        IniSection iniSection = iniFile["Hotkey"];
        ShortcutFunctions functionCode = shortcutData7.FunctionCode;
        string key = functionCode.ToString();
        string valueText = iniSection[key].ToString();
        shortcutData2.FromIniCode(valueText);
      }
      this.ShortcutList.Add(shortcutData7);
      // BASIC_REDO, default Ctrl+Y. Shift+Y is SECTION_ADD_Y_AXIS, so Update(BASIC_REDO, Keys.Y,
      // false, true, false) would match that entry and ask before taking its key.
      ShortcutData shortcutData8 = new ShortcutData();
      shortcutData8.Group = LanguageManager.GetString("T0344", "기본");
      shortcutData8.FunctionName = LanguageManager.GetString("T0355_1", "다시 실행");
      shortcutData8.FunctionDescription = LanguageManager.GetString("T0356_1", "취소 된 명령어를 다시 실행 합니다.");
      shortcutData8.FunctionCode = ShortcutFunctions.BASIC_REDO;
      shortcutData8.Assigned = true;
      shortcutData8.ReadOnly = false;
      shortcutData8.Ctrl = true;
      shortcutData8.Shift = false;
      shortcutData8.Alt = false;
      shortcutData8.KeyCode = Keys.Y;
      if (!initValue && !shortcutData8.ReadOnly)
      {
        ShortcutData shortcutData2 = shortcutData8;
        IniSection iniSection = iniFile["Hotkey"];
        ShortcutFunctions functionCode = shortcutData8.FunctionCode;
        string key = functionCode.ToString();
        string valueText = iniSection[key].ToString();
        shortcutData2.FromIniCode(valueText);
      }
      this.ShortcutList.Add(shortcutData8);
      // BASIC_COMMANDOUT on Escape is the one read-only entry in the table. The INI file never
      // changes it, Export never writes it, Disable() skips it, and ListToMap puts it only into
      // ShortcutCodeReadOnlyMap.
      ShortcutData shortcutData9 = new ShortcutData();
      shortcutData9.Group = LanguageManager.GetString("T0344", "기본");
      shortcutData9.FunctionName = LanguageManager.GetString("T0357", "취소");
      shortcutData9.FunctionDescription = LanguageManager.GetString("T0358", "현재 실행중인 동작을 취소합니다.");
      shortcutData9.FunctionCode = ShortcutFunctions.BASIC_COMMANDOUT;
      shortcutData9.Assigned = true;
      shortcutData9.ReadOnly = true;
      shortcutData9.Ctrl = false;
      shortcutData9.Shift = false;
      shortcutData9.Alt = false;
      shortcutData9.KeyCode = Keys.Escape;
      // ReadOnly is true here, so this block never runs and the stored file cannot move this
      // command off Escape.
      if (!initValue && !shortcutData9.ReadOnly)
      {
        ShortcutData shortcutData2 = shortcutData9;
        IniSection iniSection = iniFile["Hotkey"];
        ShortcutFunctions functionCode = shortcutData9.FunctionCode;
        string key = functionCode.ToString();
        string valueText = iniSection[key].ToString();
        shortcutData2.FromIniCode(valueText);
      }
      this.ShortcutList.Add(shortcutData9);
      // First entry with group text T0359. Groups exist only as that text; it is the order of
      // these blocks, not any check, that keeps each group's entries together in the list.
      ShortcutData shortcutData10 = new ShortcutData();
      shortcutData10.Group = LanguageManager.GetString("T0359", "보기");
      shortcutData10.FunctionName = LanguageManager.GetString("T0360", "초기화면");
      shortcutData10.FunctionDescription = LanguageManager.GetString("T0361", "모델 초기 화면 보기 (ISO+)");
      shortcutData10.FunctionCode = ShortcutFunctions.VIEW_RESET_VIEW;
      shortcutData10.Assigned = true;
      shortcutData10.ReadOnly = false;
      shortcutData10.Ctrl = false;
      shortcutData10.Shift = false;
      shortcutData10.Alt = false;
      shortcutData10.KeyCode = Keys.Home;
      if (!initValue && !shortcutData10.ReadOnly)
      {
        ShortcutData shortcutData2 = shortcutData10;
        IniSection iniSection = iniFile["Hotkey"];
        ShortcutFunctions functionCode = shortcutData10.FunctionCode;
        string key = functionCode.ToString();
        string valueText = iniSection[key].ToString();
        shortcutData2.FromIniCode(valueText);
      }
      this.ShortcutList.Add(shortcutData10);
      // VIEW_BOXZOOM on plain Z. For example, Update(VIEW_RESET_VIEW, Keys.Z, false, false, false)
      // matches this entry rather than BASIC_UNDO, because the Ctrl flags differ.
      ShortcutData shortcutData11 = new ShortcutData();
      shortcutData11.Group = LanguageManager.GetString("T0359", "보기");
      shortcutData11.FunctionName = LanguageManager.GetString("T0362", "영역확대(Box Zoom)");
      shortcutData11.FunctionDescription = LanguageManager.GetString("T0363", "선택한 영역을 확대합니다.");
      shortcutData11.FunctionCode = ShortcutFunctions.VIEW_BOXZOOM;
      shortcutData11.Assigned = true;
      shortcutData11.ReadOnly = false;
      shortcutData11.Ctrl = false;
      shortcutData11.Shift = false;
      shortcutData11.Alt = false;
      shortcutData11.KeyCode = Keys.Z;
      if (!initValue && !shortcutData11.ReadOnly)
      {
        ShortcutData shortcutData2 = shortcutData11;
        IniSection iniSection = iniFile["Hotkey"];
        ShortcutFunctions functionCode = shortcutData11.FunctionCode;
        string key = functionCode.ToString();
        string valueText = iniSection[key].ToString();
        shortcutData2.FromIniCode(valueText);
      }
      this.ShortcutList.Add(shortcutData11);
      // VIEW_ZOOM_IN has no default key. While unassigned, ListToMap takes its removing branch
      // instead of adding it, so no key reaches this command through the maps.
      ShortcutData shortcutData12 = new ShortcutData();
      shortcutData12.Group = LanguageManager.GetString("T0359", "보기");
      shortcutData12.FunctionName = LanguageManager.GetString("T01947", "확대");
      shortcutData12.FunctionDescription = LanguageManager.GetString("T01948", "장면을 확대합니다.");
      shortcutData12.FunctionCode = ShortcutFunctions.VIEW_ZOOM_IN;
      shortcutData12.Assigned = false;
      shortcutData12.ReadOnly = false;
      shortcutData12.Ctrl = false;
      shortcutData12.Shift = false;
      shortcutData12.Alt = false;
      shortcutData12.KeyCode = Keys.None;
      if (!initValue && !shortcutData12.ReadOnly)
      {
        ShortcutData shortcutData2 = shortcutData12;
        IniSection iniSection = iniFile["Hotkey"];
        ShortcutFunctions functionCode = shortcutData12.FunctionCode;
        string key = functionCode.ToString();
        string valueText = iniSection[key].ToString();
        shortcutData2.FromIniCode(valueText);
      }
      this.ShortcutList.Add(shortcutData12);
      // VIEW_ZOOM_OUT, also without a default. Giving it a key through Update sets Assigned true,
      // after which ListToMap maps it and the next Export or Save stores it under VIEW_ZOOM_OUT.
      ShortcutData shortcutData13 = new ShortcutData();
      shortcutData13.Group = LanguageManager.GetString("T0359", "보기");
      shortcutData13.FunctionName = LanguageManager.GetString("T01949", "축소");
      shortcutData13.FunctionDescription = LanguageManager.GetString("T01950", "장면을 축소합니다.");
      shortcutData13.FunctionCode = ShortcutFunctions.VIEW_ZOOM_OUT;
      shortcutData13.Assigned = false;
      shortcutData13.ReadOnly = false;
      shortcutData13.Ctrl = false;
      shortcutData13.Shift = false;
      shortcutData13.Alt = false;
      shortcutData13.KeyCode = Keys.None;
      if (!initValue && !shortcutData13.ReadOnly)
      {
        ShortcutData shortcutData2 = shortcutData13;
        IniSection iniSection = iniFile["Hotkey"];
        ShortcutFunctions functionCode = shortcutData13.FunctionCode;
        string key = functionCode.ToString();
        string valueText = iniSection[key].ToString();
        shortcutData2.FromIniCode(valueText);
      }
      this.ShortcutList.Add(shortcutData13);
      // VIEW_FIT_VIEW, default Ctrl+S. Plain S is CONTROL_DOWN, so the two defaults are told apart
      // by the Ctrl flag alone.
      ShortcutData shortcutData14 = new ShortcutData();
      shortcutData14.Group = LanguageManager.GetString("T0359", "보기");
      shortcutData14.FunctionName = LanguageManager.GetString("T0364", "화면에 맞춤(Zoom Auto)");
      shortcutData14.FunctionDescription = LanguageManager.GetString("T0365", "모델을 현재 화면에 맞게 조회합니다.");
      shortcutData14.FunctionCode = ShortcutFunctions.VIEW_FIT_VIEW;
      shortcutData14.Assigned = true;
      shortcutData14.ReadOnly = false;
      shortcutData14.Ctrl = true;
      shortcutData14.Shift = false;
      shortcutData14.Alt = false;
      shortcutData14.KeyCode = Keys.S;
      if (!initValue && !shortcutData14.ReadOnly)
      {
        ShortcutData shortcutData2 = shortcutData14;
        IniSection iniSection = iniFile["Hotkey"];
        ShortcutFunctions functionCode = shortcutData14.FunctionCode;
        string key = functionCode.ToString();
        string valueText = iniSection[key].ToString();
        shortcutData2.FromIniCode(valueText);
      }
      this.ShortcutList.Add(shortcutData14);
      // VIEW_CAMERA_ISO_PLUS on NumPad5. The camera-direction defaults follow the numeric keypad:
      // 5 for ISO+, 3 and 1 for X+ and X-, 4 and 6 for Y+ and Y-, 8 and 2 for Z+ and Z-.
      ShortcutData shortcutData15 = new ShortcutData();
      shortcutData15.Group = LanguageManager.GetString("T0359", "보기");
      shortcutData15.FunctionName = LanguageManager.GetString("T0366", "카메라-ISO+");
      shortcutData15.FunctionDescription = LanguageManager.GetString("T0367", "카메라를 ISO+ 방향으로 이동합니다.");
      shortcutData15.FunctionCode = ShortcutFunctions.VIEW_CAMERA_ISO_PLUS;
      shortcutData15.Assigned = true;
      shortcutData15.ReadOnly = false;
      shortcutData15.Ctrl = false;
      shortcutData15.Shift = false;
      shortcutData15.Alt = false;
      shortcutData15.KeyCode = Keys.NumPad5;
      if (!initValue && !shortcutData15.ReadOnly)
      {
        ShortcutData shortcutData2 = shortcutData15;
        IniSection iniSection = iniFile["Hotkey"];
        ShortcutFunctions functionCode = shortcutData15.FunctionCode;
        string key = functionCode.ToString();
        string valueText = iniSection[key].ToString();
        shortcutData2.FromIniCode(valueText);
      }
      this.ShortcutList.Add(shortcutData15);
      // VIEW_CAMERA_ISO_MINUS is the only camera-direction entry without a default keypad key. It
      // starts unassigned, like the other Keys.None entries.
      ShortcutData shortcutData16 = new ShortcutData();
      shortcutData16.Group = LanguageManager.GetString("T0359", "보기");
      shortcutData16.FunctionName = LanguageManager.GetString("T01951", "카메라-ISO-");
      shortcutData16.FunctionDescription = LanguageManager.GetString("T01952", "카메라를 ISO- 방향으로 이동합니다.");
      shortcutData16.FunctionCode = ShortcutFunctions.VIEW_CAMERA_ISO_MINUS;
      shortcutData16.Assigned = false;
      shortcutData16.ReadOnly = false;
      shortcutData16.Ctrl = false;
      shortcutData16.Shift = false;
      shortcutData16.Alt = false;
      shortcutData16.KeyCode = Keys.None;
      if (!initValue && !shortcutData16.ReadOnly)
      {
        ShortcutData shortcutData2 = shortcutData16;
        IniSection iniSection = iniFile["Hotkey"];
        ShortcutFunctions functionCode = shortcutData16.FunctionCode;
        string key = functionCode.ToString();
        string valueText = iniSection[key].ToString();
        shortcutData2.FromIniCode(valueText);
      }
      this.ShortcutList.Add(shortcutData16);
      // VIEW_CAMERA_X_PLUS on NumPad3. Keypad keys are separate Keys values from the top-row
      // digits such as D3, so assigning D3 elsewhere does not conflict with this entry.
      ShortcutData shortcutData17 = new ShortcutData();
      shortcutData17.Group = LanguageManager.GetString("T0359", "보기");
      shortcutData17.FunctionName = LanguageManager.GetString("T0368", "카메라-X+");
      shortcutData17.FunctionDescription = LanguageManager.GetString("T0369", "카메라를 X+ 방향으로 이동합니다.");
      shortcutData17.FunctionCode = ShortcutFunctions.VIEW_CAMERA_X_PLUS;
      shortcutData17.Assigned = true;
      shortcutData17.ReadOnly = false;
      shortcutData17.Ctrl = false;
      shortcutData17.Shift = false;
      shortcutData17.Alt = false;
      shortcutData17.KeyCode = Keys.NumPad3;
      if (!initValue && !shortcutData17.ReadOnly)
      {
        ShortcutData shortcutData2 = shortcutData17;
        IniSection iniSection = iniFile["Hotkey"];
        ShortcutFunctions functionCode = shortcutData17.FunctionCode;
        string key = functionCode.ToString();
        string valueText = iniSection[key].ToString();
        shortcutData2.FromIniCode(valueText);
      }
      this.ShortcutList.Add(shortcutData17);
      // VIEW_CAMERA_X_MINUS on NumPad1, with no modifiers. The Ctrl, Shift and Alt flags are set
      // to false explicitly, even though they default to false.
      ShortcutData shortcutData18 = new ShortcutData();
      shortcutData18.Group = LanguageManager.GetString("T0359", "보기");
      shortcutData18.FunctionName = LanguageManager.GetString("T0370", "카메라-X-");
      shortcutData18.FunctionDescription = LanguageManager.GetString("T0371", "카메라를 X- 방향으로 이동합니다.");
      shortcutData18.FunctionCode = ShortcutFunctions.VIEW_CAMERA_X_MINUS;
      shortcutData18.Assigned = true;
      shortcutData18.ReadOnly = false;
      shortcutData18.Ctrl = false;
      shortcutData18.Shift = false;
      shortcutData18.Alt = false;
      shortcutData18.KeyCode = Keys.NumPad1;
      if (!initValue && !shortcutData18.ReadOnly)
      {
        ShortcutData shortcutData2 = shortcutData18;
        IniSection iniSection = iniFile["Hotkey"];
        ShortcutFunctions functionCode = shortcutData18.FunctionCode;
        string key = functionCode.ToString();
        string valueText = iniSection[key].ToString();
        shortcutData2.FromIniCode(valueText);
      }
      this.ShortcutList.Add(shortcutData18);
      // VIEW_CAMERA_Y_PLUS on NumPad4. If the INI file lacks a VIEW_CAMERA_Y_PLUS line, what this
      // entry ends up with depends on FromIniCode's handling of the looked-up value.
      ShortcutData shortcutData19 = new ShortcutData();
      shortcutData19.Group = LanguageManager.GetString("T0359", "보기");
      shortcutData19.FunctionName = LanguageManager.GetString("T0372", "카메라-Y+");
      shortcutData19.FunctionDescription = LanguageManager.GetString("T0373", "카메라를 Y+ 방향으로 이동합니다.");
      shortcutData19.FunctionCode = ShortcutFunctions.VIEW_CAMERA_Y_PLUS;
      shortcutData19.Assigned = true;
      shortcutData19.ReadOnly = false;
      shortcutData19.Ctrl = false;
      shortcutData19.Shift = false;
      shortcutData19.Alt = false;
      shortcutData19.KeyCode = Keys.NumPad4;
      if (!initValue && !shortcutData19.ReadOnly)
      {
        ShortcutData shortcutData2 = shortcutData19;
        IniSection iniSection = iniFile["Hotkey"];
        ShortcutFunctions functionCode = shortcutData19.FunctionCode;
        string key = functionCode.ToString();
        string valueText = iniSection[key].ToString();
        shortcutData2.FromIniCode(valueText);
      }
      this.ShortcutList.Add(shortcutData19);
      // VIEW_CAMERA_Y_MINUS on NumPad6. It is placed right after Y_PLUS, so the two sit next to
      // each other in ShortcutList order.
      ShortcutData shortcutData20 = new ShortcutData();
      shortcutData20.Group = LanguageManager.GetString("T0359", "보기");
      shortcutData20.FunctionName = LanguageManager.GetString("T0374", "카메라-Y-");
      shortcutData20.FunctionDescription = LanguageManager.GetString("T0375", "카메라를 Y- 방향으로 이동합니다.");
      shortcutData20.FunctionCode = ShortcutFunctions.VIEW_CAMERA_Y_MINUS;
      shortcutData20.Assigned = true;
      shortcutData20.ReadOnly = false;
      shortcutData20.Ctrl = false;
      shortcutData20.Shift = false;
      shortcutData20.Alt = false;
      shortcutData20.KeyCode = Keys.NumPad6;
      if (!initValue && !shortcutData20.ReadOnly)
      {
        ShortcutData shortcutData2 = shortcutData20;
        IniSection iniSection = iniFile["Hotkey"];
        ShortcutFunctions functionCode = shortcutData20.FunctionCode;
        string key = functionCode.ToString();
        string valueText = iniSection[key].ToString();
        shortcutData2.FromIniCode(valueText);
      }
      this.ShortcutList.Add(shortcutData20);
      // VIEW_CAMERA_Z_PLUS on NumPad8. NumPad8 is used by no other default, so Update with NumPad8
      // and no modifiers matches only this entry.
      ShortcutData shortcutData21 = new ShortcutData();
      shortcutData21.Group = LanguageManager.GetString("T0359", "보기");
      shortcutData21.FunctionName = LanguageManager.GetString("T0376", "카메라-Z+");
      shortcutData21.FunctionDescription = LanguageManager.GetString("T0377", "카메라를 Z+ 방향으로 이동합니다.");
      shortcutData21.FunctionCode = ShortcutFunctions.VIEW_CAMERA_Z_PLUS;
      shortcutData21.Assigned = true;
      shortcutData21.ReadOnly = false;
      shortcutData21.Ctrl = false;
      shortcutData21.Shift = false;
      shortcutData21.Alt = false;
      shortcutData21.KeyCode = Keys.NumPad8;
      if (!initValue && !shortcutData21.ReadOnly)
      {
        ShortcutData shortcutData2 = shortcutData21;
        IniSection iniSection = iniFile["Hotkey"];
        ShortcutFunctions functionCode = shortcutData21.FunctionCode;
        string key = functionCode.ToString();
        string valueText = iniSection[key].ToString();
        shortcutData2.FromIniCode(valueText);
      }
      this.ShortcutList.Add(shortcutData21);
      // VIEW_CAMERA_Z_MINUS on NumPad2. It is the last keypad-bound camera entry in the list.
      ShortcutData shortcutData22 = new ShortcutData();
      shortcutData22.Group = LanguageManager.GetString("T0359", "보기");
      shortcutData22.FunctionName = LanguageManager.GetString("T0378", "카메라-Z-");
      shortcutData22.FunctionDescription = LanguageManager.GetString("T0379", "카메라를 Z- 방향으로 이동합니다.");
      shortcutData22.FunctionCode = ShortcutFunctions.VIEW_CAMERA_Z_MINUS;
      shortcutData22.Assigned = true;
      shortcutData22.ReadOnly = false;
      shortcutData22.Ctrl = false;
      shortcutData22.Shift = false;
      shortcutData22.Alt = false;
      shortcutData22.KeyCode = Keys.NumPad2;
      if (!initValue && !shortcutData22.ReadOnly)
      {
        ShortcutData shortcutData2 = shortcutData22;
        IniSection iniSection = iniFile["Hotkey"];
        ShortcutFunctions functionCode = shortcutData22.FunctionCode;
        string key = functionCode.ToString();
        string valueText = iniSection[key].ToString();
        shortcutData2.FromIniCode(valueText);
      }
      this.ShortcutList.Add(shortcutData22);
      // RENDERING_WIRE begins a run of ten T0359 entries, through VIEW_XRAY_SELECTIONCOLOR, that
      // all start unassigned with Keys.None. Each can still pick up a key from the INI file when
      // initValue is false.
      ShortcutData shortcutData23 = new ShortcutData();
      shortcutData23.Group = LanguageManager.GetString("T0359", "보기");
      shortcutData23.FunctionName = LanguageManager.GetString("T01953", "렌더링-와이어 다각형");
      shortcutData23.FunctionDescription = LanguageManager.GetString("T01954", "와이어 다각형으로 표시합니다.");
      shortcutData23.FunctionCode = ShortcutFunctions.RENDERING_WIRE;
      shortcutData23.Assigned = false;
      shortcutData23.ReadOnly = false;
      shortcutData23.Ctrl = false;
      shortcutData23.Shift = false;
      shortcutData23.Alt = false;
      shortcutData23.KeyCode = Keys.None;
      if (!initValue && !shortcutData23.ReadOnly)
      {
        ShortcutData shortcutData2 = shortcutData23;
        IniSection iniSection = iniFile["Hotkey"];
        ShortcutFunctions functionCode = shortcutData23.FunctionCode;
        string key = functionCode.ToString();
        string valueText = iniSection[key].ToString();
        shortcutData2.FromIniCode(valueText);
      }
      this.ShortcutList.Add(shortcutData23);
      // RENDERING_VISIBLE_WIRE, unassigned by default. Importing with initValue true drops any key
      // the user gave it, and a following Save writes that unassigned state over the stored line.
      ShortcutData shortcutData24 = new ShortcutData();
      shortcutData24.Group = LanguageManager.GetString("T0359", "보기");
      shortcutData24.FunctionName = LanguageManager.GetString("T01955", "렌더링-와이어 다각형(보이는 부분만)");
      shortcutData24.FunctionDescription = LanguageManager.GetString("T01956", "보이는 부분만 와이어 다각형으로 표시합니다.");
      shortcutData24.FunctionCode = ShortcutFunctions.RENDERING_VISIBLE_WIRE;
      shortcutData24.Assigned = false;
      shortcutData24.ReadOnly = false;
      shortcutData24.Ctrl = false;
      shortcutData24.Shift = false;
      shortcutData24.Alt = false;
      shortcutData24.KeyCode = Keys.None;
      if (!initValue && !shortcutData24.ReadOnly)
      {
        ShortcutData shortcutData2 = shortcutData24;
        IniSection iniSection = iniFile["Hotkey"];
        ShortcutFunctions functionCode = shortcutData24.FunctionCode;
        string key = functionCode.ToString();
        string valueText = iniSection[key].ToString();
        shortcutData2.FromIniCode(valueText);
      }
      this.ShortcutList.Add(shortcutData24);
      // RENDERING_SMOOTH, unassigned by default. Its INI key is the exact text RENDERING_SMOOTH,
      // which Export writes back under the same name.
      ShortcutData shortcutData25 = new ShortcutData();
      shortcutData25.Group = LanguageManager.GetString("T0359", "보기");
      shortcutData25.FunctionName = LanguageManager.GetString("T01957", "렌더링-부드러운 음영");
      shortcutData25.FunctionDescription = LanguageManager.GetString("T01958", "부드러운 음영으로 표시합니다.");
      shortcutData25.FunctionCode = ShortcutFunctions.RENDERING_SMOOTH;
      shortcutData25.Assigned = false;
      shortcutData25.ReadOnly = false;
      shortcutData25.Ctrl = false;
      shortcutData25.Shift = false;
      shortcutData25.Alt = false;
      shortcutData25.KeyCode = Keys.None;
      if (!initValue && !shortcutData25.ReadOnly)
      {
        ShortcutData shortcutData2 = shortcutData25;
        IniSection iniSection = iniFile["Hotkey"];
        ShortcutFunctions functionCode = shortcutData25.FunctionCode;
        string key = functionCode.ToString();
        string valueText = iniSection[key].ToString();
        shortcutData2.FromIniCode(valueText);
      }
      this.ShortcutList.Add(shortcutData25);
      // RENDERING_SHADER_SILHOUETTEEDGE, unassigned by default. The entry stays in ShortcutList
      // while unassigned; only the two assignment maps leave it out.
      ShortcutData shortcutData26 = new ShortcutData();
      shortcutData26.Group = LanguageManager.GetString("T0359", "보기");
      shortcutData26.FunctionName = LanguageManager.GetString("T01959", "셰이더-윤곽선");
      shortcutData26.FunctionDescription = LanguageManager.GetString("T01960", "윤곽선 효과를 켜거나 끕니다.");
      shortcutData26.FunctionCode = ShortcutFunctions.RENDERING_SHADER_SILHOUETTEEDGE;
      shortcutData26.Assigned = false;
      shortcutData26.ReadOnly = false;
      shortcutData26.Ctrl = false;
      shortcutData26.Shift = false;
      shortcutData26.Alt = false;
      shortcutData26.KeyCode = Keys.None;
      if (!initValue && !shortcutData26.ReadOnly)
      {
        ShortcutData shortcutData2 = shortcutData26;
        IniSection iniSection = iniFile["Hotkey"];
        ShortcutFunctions functionCode = shortcutData26.FunctionCode;
        string key = functionCode.ToString();
        string valueText = iniSection[key].ToString();
        shortcutData2.FromIniCode(valueText);
      }
      this.ShortcutList.Add(shortcutData26);
      // RENDERING_SHADER_SHADINGEFFECT, unassigned. For example,
      // Update(RENDERING_SHADER_SHADINGEFFECT, Keys.F5, false, false, false) finds no default
      // entry on F5, so it assigns the key without asking and rebuilds the maps.
      ShortcutData shortcutData27 = new ShortcutData();
      shortcutData27.Group = LanguageManager.GetString("T0359", "보기");
      shortcutData27.FunctionName = LanguageManager.GetString("T01961", "셰이더-음영 효과");
      shortcutData27.FunctionDescription = LanguageManager.GetString("T01962", "음영(SSAO) 효과를 켜거나 끕니다.");
      shortcutData27.FunctionCode = ShortcutFunctions.RENDERING_SHADER_SHADINGEFFECT;
      shortcutData27.Assigned = false;
      shortcutData27.ReadOnly = false;
      shortcutData27.Ctrl = false;
      shortcutData27.Shift = false;
      shortcutData27.Alt = false;
      shortcutData27.KeyCode = Keys.None;
      if (!initValue && !shortcutData27.ReadOnly)
      {
        ShortcutData shortcutData2 = shortcutData27;
        IniSection iniSection = iniFile["Hotkey"];
        ShortcutFunctions functionCode = shortcutData27.FunctionCode;
        string key = functionCode.ToString();
        string valueText = iniSection[key].ToString();
        shortcutData2.FromIniCode(valueText);
      }
      this.ShortcutList.Add(shortcutData27);
      // RENDERING_SHADER_REALTIMESHADOW, unassigned. Disable(RENDERING_SHADER_REALTIMESHADOW) on
      // it rewrites fields that already hold Keys.None and false, and still returns true from
      // ListToMap.
      ShortcutData shortcutData28 = new ShortcutData();
      shortcutData28.Group = LanguageManager.GetString("T0359", "보기");
      shortcutData28.FunctionName = LanguageManager.GetString("T01963", "셰이더-실시간 그림자");
      shortcutData28.FunctionDescription = LanguageManager.GetString("T01964", "실시간 그림자를 켜거나 끕니다.");
      shortcutData28.FunctionCode = ShortcutFunctions.RENDERING_SHADER_REALTIMESHADOW;
      shortcutData28.Assigned = false;
      shortcutData28.ReadOnly = false;
      shortcutData28.Ctrl = false;
      shortcutData28.Shift = false;
      shortcutData28.Alt = false;
      shortcutData28.KeyCode = Keys.None;
      if (!initValue && !shortcutData28.ReadOnly)
      {
        ShortcutData shortcutData2 = shortcutData28;
        IniSection iniSection = iniFile["Hotkey"];
        ShortcutFunctions functionCode = shortcutData28.FunctionCode;
        string key = functionCode.ToString();
        string valueText = iniSection[key].ToString();
        shortcutData2.FromIniCode(valueText);
      }
      this.ShortcutList.Add(shortcutData28);
      // RENDERING_SHADER_ENVIRONMENTLIGHT, unassigned. Code that walks ShortcutList still sees
      // this entry; only ShortcutMap and ShortcutCodeMap omit it while Assigned is false.
      ShortcutData shortcutData29 = new ShortcutData();
      shortcutData29.Group = LanguageManager.GetString("T0359", "보기");
      shortcutData29.FunctionName = LanguageManager.GetString("T01965", "셰이더-환경 조명");
      shortcutData29.FunctionDescription = LanguageManager.GetString("T01966", "환경 조명을 켜거나 끕니다.");
      shortcutData29.FunctionCode = ShortcutFunctions.RENDERING_SHADER_ENVIRONMENTLIGHT;
      shortcutData29.Assigned = false;
      shortcutData29.ReadOnly = false;
      shortcutData29.Ctrl = false;
      shortcutData29.Shift = false;
      shortcutData29.Alt = false;
      shortcutData29.KeyCode = Keys.None;
      if (!initValue && !shortcutData29.ReadOnly)
      {
        ShortcutData shortcutData2 = shortcutData29;
        IniSection iniSection = iniFile["Hotkey"];
        ShortcutFunctions functionCode = shortcutData29.FunctionCode;
        string key = functionCode.ToString();
        string valueText = iniSection[key].ToString();
        shortcutData2.FromIniCode(valueText);
      }
      this.ShortcutList.Add(shortcutData29);
      // PROJECTION, unassigned. Its enum name has no VIEW_ prefix, but its group comes from the
      // T0359 text, not from the code's name.
      ShortcutData shortcutData30 = new ShortcutData();
      shortcutData30.Group = LanguageManager.GetString("T0359", "보기");
      shortcutData30.FunctionName = LanguageManager.GetString("T0449", "원근/평행");
      shortcutData30.FunctionDescription = LanguageManager.GetString("T0450", "프로젝션 상태를 원근/평행 상태로 표시합니다.");
      shortcutData30.FunctionCode = ShortcutFunctions.PROJECTION;
      shortcutData30.Assigned = false;
      shortcutData30.ReadOnly = false;
      shortcutData30.Ctrl = false;
      shortcutData30.Shift = false;
      shortcutData30.Alt = false;
      shortcutData30.KeyCode = Keys.None;
      if (!initValue && !shortcutData30.ReadOnly)
      {
        ShortcutData shortcutData2 = shortcutData30;
        IniSection iniSection = iniFile["Hotkey"];
        ShortcutFunctions functionCode = shortcutData30.FunctionCode;
        string key = functionCode.ToString();
        string valueText = iniSection[key].ToString();
        shortcutData2.FromIniCode(valueText);
      }
      this.ShortcutList.Add(shortcutData30);
      // VIEW_XRAY, unassigned by default. It is looked up in ShortcutCodeMap by this function code
      // only once it has been assigned.
      ShortcutData shortcutData31 = new ShortcutData();
      shortcutData31.Group = LanguageManager.GetString("T0359", "보기");
      shortcutData31.FunctionName = LanguageManager.GetString("T01967", "X-Ray");
      shortcutData31.FunctionDescription = LanguageManager.GetString("T01968", "X-Ray 모드를 켜거나 끕니다.");
      shortcutData31.FunctionCode = ShortcutFunctions.VIEW_XRAY;
      shortcutData31.Assigned = false;
      shortcutData31.ReadOnly = false;
      shortcutData31.Ctrl = false;
      shortcutData31.Shift = false;
      shortcutData31.Alt = false;
      shortcutData31.KeyCode = Keys.None;
      if (!initValue && !shortcutData31.ReadOnly)
      {
        ShortcutData shortcutData2 = shortcutData31;
        IniSection iniSection = iniFile["Hotkey"];
        ShortcutFunctions functionCode = shortcutData31.FunctionCode;
        string key = functionCode.ToString();
        string valueText = iniSection[key].ToString();
        shortcutData2.FromIniCode(valueText);
      }
      this.ShortcutList.Add(shortcutData31);
      // VIEW_XRAY_SELECTIONCOLOR, the last T0359 entry and still unassigned. The next block
      // switches the group text to T0380.
      ShortcutData shortcutData32 = new ShortcutData();
      shortcutData32.Group = LanguageManager.GetString("T0359", "보기");
      shortcutData32.FunctionName = LanguageManager.GetString("T01969", "X-Ray 선택 색상");
      shortcutData32.FunctionDescription = LanguageManager.GetString("T01970", "X-Ray의 선택 모델 색상 표시를 전환합니다.");
      shortcutData32.FunctionCode = ShortcutFunctions.VIEW_XRAY_SELECTIONCOLOR;
      shortcutData32.Assigned = false;
      shortcutData32.ReadOnly = false;
      shortcutData32.Ctrl = false;
      shortcutData32.Shift = false;
      shortcutData32.Alt = false;
      shortcutData32.KeyCode = Keys.None;
      if (!initValue && !shortcutData32.ReadOnly)
      {
        ShortcutData shortcutData2 = shortcutData32;
        IniSection iniSection = iniFile["Hotkey"];
        ShortcutFunctions functionCode = shortcutData32.FunctionCode;
        string key = functionCode.ToString();
        string valueText = iniSection[key].ToString();
        shortcutData2.FromIniCode(valueText);
      }
      this.ShortcutList.Add(shortcutData32);
      // CONTROL_SELECT_ALL, default Ctrl+A, is the first T0380 entry. Plain A is CONTROL_LEFT, so
      // the two are told apart only by Ctrl.
      ShortcutData shortcutData33 = new ShortcutData();
      shortcutData33.Group = LanguageManager.GetString("T0380", "조작");
      shortcutData33.FunctionName = LanguageManager.GetString("T0381", "모두 선택");
      shortcutData33.FunctionDescription = LanguageManager.GetString("T0382", "전체 개체를 선택합니다.");
      shortcutData33.FunctionCode = ShortcutFunctions.CONTROL_SELECT_ALL;
      shortcutData33.Assigned = true;
      shortcutData33.ReadOnly = false;
      shortcutData33.Ctrl = true;
      shortcutData33.Shift = false;
      shortcutData33.Alt = false;
      shortcutData33.KeyCode = Keys.A;
      if (!initValue && !shortcutData33.ReadOnly)
      {
        ShortcutData shortcutData2 = shortcutData33;
        IniSection iniSection = iniFile["Hotkey"];
        ShortcutFunctions functionCode = shortcutData33.FunctionCode;
        string key = functionCode.ToString();
        string valueText = iniSection[key].ToString();
        shortcutData2.FromIniCode(valueText);
      }
      this.ShortcutList.Add(shortcutData33);
      // CONTROL_INVERT_SELECTION, unassigned. Like the other Keys.None entries, it is matched by
      // Update for a Keys.None request only if no earlier unassigned entry matched first.
      ShortcutData shortcutData34 = new ShortcutData();
      shortcutData34.Group = LanguageManager.GetString("T0380", "조작");
      shortcutData34.FunctionName = LanguageManager.GetString("T01971", "선택 반전");
      shortcutData34.FunctionDescription = LanguageManager.GetString("T01972", "선택 상태를 반전합니다.");
      shortcutData34.FunctionCode = ShortcutFunctions.CONTROL_INVERT_SELECTION;
      shortcutData34.Assigned = false;
      shortcutData34.ReadOnly = false;
      shortcutData34.Ctrl = false;
      shortcutData34.Shift = false;
      shortcutData34.Alt = false;
      shortcutData34.KeyCode = Keys.None;
      if (!initValue && !shortcutData34.ReadOnly)
      {
        ShortcutData shortcutData2 = shortcutData34;
        IniSection iniSection = iniFile["Hotkey"];
        ShortcutFunctions functionCode = shortcutData34.FunctionCode;
        string key = functionCode.ToString();
        string valueText = iniSection[key].ToString();
        shortcutData2.FromIniCode(valueText);
      }
      this.ShortcutList.Add(shortcutData34);
      // CONTROL_SELECTION_BOX, unassigned by default. It can still be bound later through the INI
      // file or through Update.
      ShortcutData shortcutData35 = new ShortcutData();
      shortcutData35.Group = LanguageManager.GetString("T0380", "조작");
      shortcutData35.FunctionName = LanguageManager.GetString("T01973", "선택 상자");
      shortcutData35.FunctionDescription = LanguageManager.GetString("T01974", "영역을 그려 개체를 선택합니다.");
      shortcutData35.FunctionCode = ShortcutFunctions.CONTROL_SELECTION_BOX;
      shortcutData35.Assigned = false;
      shortcutData35.ReadOnly = false;
      shortcutData35.Ctrl = false;
      shortcutData35.Shift = false;
      shortcutData35.Alt = false;
      shortcutData35.KeyCode = Keys.None;
      if (!initValue && !shortcutData35.ReadOnly)
      {
        ShortcutData shortcutData2 = shortcutData35;
        IniSection iniSection = iniFile["Hotkey"];
        ShortcutFunctions functionCode = shortcutData35.FunctionCode;
        string key = functionCode.ToString();
        string valueText = iniSection[key].ToString();
        shortcutData2.FromIniCode(valueText);
      }
      this.ShortcutList.Add(shortcutData35);
      // CONTROL_HIDDEN_LOCKED, unassigned by default. Its stored line is written by Export even
      // while unassigned, because Export skips only read-only entries.
      ShortcutData shortcutData36 = new ShortcutData();
      shortcutData36.Group = LanguageManager.GetString("T0380", "조작");
      shortcutData36.FunctionName = LanguageManager.GetString("T01975", "개체 잠금");
      shortcutData36.FunctionDescription = LanguageManager.GetString("T01976", "선택한 개체를 숨기고 잠급니다.");
      shortcutData36.FunctionCode = ShortcutFunctions.CONTROL_HIDDEN_LOCKED;
      shortcutData36.Assigned = false;
      shortcutData36.ReadOnly = false;
      shortcutData36.Ctrl = false;
      shortcutData36.Shift = false;
      shortcutData36.Alt = false;
      shortcutData36.KeyCode = Keys.None;
      if (!initValue && !shortcutData36.ReadOnly)
      {
        ShortcutData shortcutData2 = shortcutData36;
        IniSection iniSection = iniFile["Hotkey"];
        ShortcutFunctions functionCode = shortcutData36.FunctionCode;
        string key = functionCode.ToString();
        string valueText = iniSection[key].ToString();
        shortcutData2.FromIniCode(valueText);
      }
      this.ShortcutList.Add(shortcutData36);
      // CONTROL_HIDE_OBJECT on Keys.Oemtilde with no modifiers. It is the only default binding on
      // an OEM key.
      ShortcutData shortcutData37 = new ShortcutData();
      shortcutData37.Group = LanguageManager.GetString("T0380", "조작");
      shortcutData37.FunctionName = LanguageManager.GetString("T0383", "개체 끄기");
      shortcutData37.FunctionDescription = LanguageManager.GetString("T0384", "['] 개체를 보이지 않게 합니다.");
      shortcutData37.FunctionCode = ShortcutFunctions.CONTROL_HIDE_OBJECT;
      shortcutData37.Assigned = true;
      shortcutData37.ReadOnly = false;
      shortcutData37.Ctrl = false;
      shortcutData37.Shift = false;
      shortcutData37.Alt = false;
      shortcutData37.KeyCode = Keys.Oemtilde;
      if (!initValue && !shortcutData37.ReadOnly)
      {
        ShortcutData shortcutData2 = shortcutData37;
        IniSection iniSection = iniFile["Hotkey"];
        ShortcutFunctions functionCode = shortcutData37.FunctionCode;
        string key = functionCode.ToString();
        string valueText = iniSection[key].ToString();
        shortcutData2.FromIniCode(valueText);
      }
      this.ShortcutList.Add(shortcutData37);
      // CONTROL_HIDE_UNSELECTION, unassigned by default. It starts a run of four unassigned T0380
      // entries, through CONTROL_GHOST.
      ShortcutData shortcutData38 = new ShortcutData();
      shortcutData38.Group = LanguageManager.GetString("T0380", "조작");
      shortcutData38.FunctionName = LanguageManager.GetString("T01977", "비선택 숨기기");
      shortcutData38.FunctionDescription = LanguageManager.GetString("T01978", "선택하지 않은 개체를 숨깁니다.");
      shortcutData38.FunctionCode = ShortcutFunctions.CONTROL_HIDE_UNSELECTION;
      shortcutData38.Assigned = false;
      shortcutData38.ReadOnly = false;
      shortcutData38.Ctrl = false;
      shortcutData38.Shift = false;
      shortcutData38.Alt = false;
      shortcutData38.KeyCode = Keys.None;
      if (!initValue && !shortcutData38.ReadOnly)
      {
        ShortcutData shortcutData2 = shortcutData38;
        IniSection iniSection = iniFile["Hotkey"];
        ShortcutFunctions functionCode = shortcutData38.FunctionCode;
        string key = functionCode.ToString();
        string valueText = iniSection[key].ToString();
        shortcutData2.FromIniCode(valueText);
      }
      this.ShortcutList.Add(shortcutData38);
      // CONTROL_SHOW_ALL, unassigned by default. With initValue false it takes whatever the
      // CONTROL_SHOW_ALL line supplies.
      ShortcutData shortcutData39 = new ShortcutData();
      shortcutData39.Group = LanguageManager.GetString("T0380", "조작");
      shortcutData39.FunctionName = LanguageManager.GetString("T01979", "모두 보이기");
      shortcutData39.FunctionDescription = LanguageManager.GetString("T01980", "모든 개체를 표시합니다.");
      shortcutData39.FunctionCode = ShortcutFunctions.CONTROL_SHOW_ALL;
      shortcutData39.Assigned = false;
      shortcutData39.ReadOnly = false;
      shortcutData39.Ctrl = false;
      shortcutData39.Shift = false;
      shortcutData39.Alt = false;
      shortcutData39.KeyCode = Keys.None;
      if (!initValue && !shortcutData39.ReadOnly)
      {
        ShortcutData shortcutData2 = shortcutData39;
        IniSection iniSection = iniFile["Hotkey"];
        ShortcutFunctions functionCode = shortcutData39.FunctionCode;
        string key = functionCode.ToString();
        string valueText = iniSection[key].ToString();
        shortcutData2.FromIniCode(valueText);
      }
      this.ShortcutList.Add(shortcutData39);
      // CONTROL_HIDE_ALL, unassigned by default. It is placed immediately after CONTROL_SHOW_ALL
      // in the list.
      ShortcutData shortcutData40 = new ShortcutData();
      shortcutData40.Group = LanguageManager.GetString("T0380", "조작");
      shortcutData40.FunctionName = LanguageManager.GetString("T01981", "모두 숨기기");
      shortcutData40.FunctionDescription = LanguageManager.GetString("T01982", "모든 개체를 숨깁니다.");
      shortcutData40.FunctionCode = ShortcutFunctions.CONTROL_HIDE_ALL;
      shortcutData40.Assigned = false;
      shortcutData40.ReadOnly = false;
      shortcutData40.Ctrl = false;
      shortcutData40.Shift = false;
      shortcutData40.Alt = false;
      shortcutData40.KeyCode = Keys.None;
      if (!initValue && !shortcutData40.ReadOnly)
      {
        ShortcutData shortcutData2 = shortcutData40;
        IniSection iniSection = iniFile["Hotkey"];
        ShortcutFunctions functionCode = shortcutData40.FunctionCode;
        string key = functionCode.ToString();
        string valueText = iniSection[key].ToString();
        shortcutData2.FromIniCode(valueText);
      }
      this.ShortcutList.Add(shortcutData40);
      // CONTROL_GHOST, unassigned by default. The next entry returns to assigned defaults.
      ShortcutData shortcutData41 = new ShortcutData();
      shortcutData41.Group = LanguageManager.GetString("T0380", "조작");
      shortcutData41.FunctionName = LanguageManager.GetString("T01983", "투명 모드");
      shortcutData41.FunctionDescription = LanguageManager.GetString("T01984", "투명(고스트) 모드를 켜거나 끕니다.");
      shortcutData41.FunctionCode = ShortcutFunctions.CONTROL_GHOST;
      shortcutData41.Assigned = false;
      shortcutData41.ReadOnly = false;
      shortcutData41.Ctrl = false;
      shortcutData41.Shift = false;
      shortcutData41.Alt = false;
      shortcutData41.KeyCode = Keys.None;
      if (!initValue && !shortcutData41.ReadOnly)
      {
        ShortcutData shortcutData2 = shortcutData41;
        IniSection iniSection = iniFile["Hotkey"];
        ShortcutFunctions functionCode = shortcutData41.FunctionCode;
        string key = functionCode.ToString();
        string valueText = iniSection[key].ToString();
        shortcutData2.FromIniCode(valueText);
      }
      this.ShortcutList.Add(shortcutData41);
      // CONTROL_MOVE_CENTER_OBJECT, default Ctrl+W. Plain W is CONTROL_UP, which comes later in
      // the list.
      ShortcutData shortcutData42 = new ShortcutData();
      shortcutData42.Group = LanguageManager.GetString("T0380", "조작");
      shortcutData42.FunctionName = LanguageManager.GetString("T0385", "개체로 중심이동");
      shortcutData42.FunctionDescription = LanguageManager.GetString("T0386", "선택된 개체가 화면 중심으로 이동합니다.");
      shortcutData42.FunctionCode = ShortcutFunctions.CONTROL_MOVE_CENTER_OBJECT;
      shortcutData42.Assigned = true;
      shortcutData42.ReadOnly = false;
      shortcutData42.Ctrl = true;
      shortcutData42.Shift = false;
      shortcutData42.Alt = false;
      shortcutData42.KeyCode = Keys.W;
      if (!initValue && !shortcutData42.ReadOnly)
      {
        ShortcutData shortcutData2 = shortcutData42;
        IniSection iniSection = iniFile["Hotkey"];
        ShortcutFunctions functionCode = shortcutData42.FunctionCode;
        string key = functionCode.ToString();
        string valueText = iniSection[key].ToString();
        shortcutData2.FromIniCode(valueText);
      }
      this.ShortcutList.Add(shortcutData42);
      // CONTROL_FLY_OBJECT on plain F. Update(MODEL_TREE, Keys.F, false, false, false) would match
      // this entry and, on Yes, move F to MODEL_TREE while this entry becomes unassigned.
      ShortcutData shortcutData43 = new ShortcutData();
      shortcutData43.Group = LanguageManager.GetString("T0380", "조작");
      shortcutData43.FunctionName = LanguageManager.GetString("T0387", "개체로 비행");
      shortcutData43.FunctionDescription = LanguageManager.GetString("T0388", "선택된 개체가 화면중심으로 이동하고 화면 크기로 확대됩니다.");
      shortcutData43.FunctionCode = ShortcutFunctions.CONTROL_FLY_OBJECT;
      shortcutData43.Assigned = true;
      shortcutData43.ReadOnly = false;
      shortcutData43.Ctrl = false;
      shortcutData43.Shift = false;
      shortcutData43.Alt = false;
      shortcutData43.KeyCode = Keys.F;
      if (!initValue && !shortcutData43.ReadOnly)
      {
        ShortcutData shortcutData2 = shortcutData43;
        IniSection iniSection = iniFile["Hotkey"];
        ShortcutFunctions functionCode = shortcutData43.FunctionCode;
        string key = functionCode.ToString();
        string valueText = iniSection[key].ToString();
        shortcutData2.FromIniCode(valueText);
      }
      this.ShortcutList.Add(shortcutData43);
      // CONTROL_FRAME_VISIBLE on plain O. O also appears as Ctrl+O and Ctrl+Shift+O at the top of
      // the list, and all three differ only in their modifier flags.
      ShortcutData shortcutData44 = new ShortcutData();
      shortcutData44.Group = LanguageManager.GetString("T0380", "조작");
      shortcutData44.FunctionName = LanguageManager.GetString("T0389", "좌표계");
      shortcutData44.FunctionDescription = LanguageManager.GetString("T0390", "좌표계의 보이기/숨기기 상태를 전환합니다.");
      shortcutData44.FunctionCode = ShortcutFunctions.CONTROL_FRAME_VISIBLE;
      shortcutData44.Assigned = true;
      shortcutData44.ReadOnly = false;
      shortcutData44.Ctrl = false;
      shortcutData44.Shift = false;
      shortcutData44.Alt = false;
      shortcutData44.KeyCode = Keys.O;
      if (!initValue && !shortcutData44.ReadOnly)
      {
        ShortcutData shortcutData2 = shortcutData44;
        IniSection iniSection = iniFile["Hotkey"];
        ShortcutFunctions functionCode = shortcutData44.FunctionCode;
        string key = functionCode.ToString();
        string valueText = iniSection[key].ToString();
        shortcutData2.FromIniCode(valueText);
      }
      this.ShortcutList.Add(shortcutData44);
      // CONTROL_COPY_NODENAME on plain X. Shift+X belongs to SECTION_ADD_X_AXIS further down.
      ShortcutData shortcutData45 = new ShortcutData();
      shortcutData45.Group = LanguageManager.GetString("T0380", "조작");
      shortcutData45.FunctionName = LanguageManager.GetString("T0391", "개체 이름 복사");
      shortcutData45.FunctionDescription = LanguageManager.GetString("T0392", "선택된 개체의 이름을 복사합니다.");
      shortcutData45.FunctionCode = ShortcutFunctions.CONTROL_COPY_NODENAME;
      shortcutData45.Assigned = true;
      shortcutData45.ReadOnly = false;
      shortcutData45.Ctrl = false;
      shortcutData45.Shift = false;
      shortcutData45.Alt = false;
      shortcutData45.KeyCode = Keys.X;
      if (!initValue && !shortcutData45.ReadOnly)
      {
        ShortcutData shortcutData2 = shortcutData45;
        IniSection iniSection = iniFile["Hotkey"];
        ShortcutFunctions functionCode = shortcutData45.FunctionCode;
        string key = functionCode.ToString();
        string valueText = iniSection[key].ToString();
        shortcutData2.FromIniCode(valueText);
      }
      this.ShortcutList.Add(shortcutData45);
      // CONTROL_REMOVE_OBJECT on Delete with no modifiers. No other default uses Delete.
      ShortcutData shortcutData46 = new ShortcutData();
      shortcutData46.Group = LanguageManager.GetString("T0380", "조작");
      shortcutData46.FunctionName = LanguageManager.GetString("T0393", "모델 삭제");
      shortcutData46.FunctionDescription = LanguageManager.GetString("T0394", "선택된 개체를 삭제합니다.");
      shortcutData46.FunctionCode = ShortcutFunctions.CONTROL_REMOVE_OBJECT;
      shortcutData46.Assigned = true;
      shortcutData46.ReadOnly = false;
      shortcutData46.Ctrl = false;
      shortcutData46.Shift = false;
      shortcutData46.Alt = false;
      shortcutData46.KeyCode = Keys.Delete;
      if (!initValue && !shortcutData46.ReadOnly)
      {
        ShortcutData shortcutData2 = shortcutData46;
        IniSection iniSection = iniFile["Hotkey"];
        ShortcutFunctions functionCode = shortcutData46.FunctionCode;
        string key = functionCode.ToString();
        string valueText = iniSection[key].ToString();
        shortcutData2.FromIniCode(valueText);
      }
      this.ShortcutList.Add(shortcutData46);
      // CONTROL_ADD_SNAPSHOT on plain Q. For example, Update(VIEW_BOXZOOM, Keys.Q, false, false,
      // false) matches this entry, asks for confirmation, and on Yes clears it and gives Q to
      // VIEW_BOXZOOM.
      ShortcutData shortcutData47 = new ShortcutData();
      shortcutData47.Group = LanguageManager.GetString("T0380", "조작");
      shortcutData47.FunctionName = LanguageManager.GetString("T0451", "스냅샷");
      shortcutData47.FunctionDescription = LanguageManager.GetString("T0452", "현재 장면의 스냅샷을 생성합니다.");
      shortcutData47.FunctionCode = ShortcutFunctions.CONTROL_ADD_SNAPSHOT;
      shortcutData47.Assigned = true;
      shortcutData47.ReadOnly = false;
      shortcutData47.Ctrl = false;
      shortcutData47.Shift = false;
      shortcutData47.Alt = false;
      shortcutData47.KeyCode = Keys.Q;
      if (!initValue && !shortcutData47.ReadOnly)
      {
        ShortcutData shortcutData2 = shortcutData47;
        IniSection iniSection = iniFile["Hotkey"];
        ShortcutFunctions functionCode = shortcutData47.FunctionCode;
        string key = functionCode.ToString();
        string valueText = iniSection[key].ToString();
        shortcutData2.FromIniCode(valueText);
      }
      this.ShortcutList.Add(shortcutData47);
      // CONTROL_UP on plain W. CONTROL_UP, CONTROL_DOWN, CONTROL_LEFT and CONTROL_RIGHT take W, S,
      // A and D, each without modifiers.
      ShortcutData shortcutData48 = new ShortcutData();
      shortcutData48.Group = LanguageManager.GetString("T0380", "조작");
      shortcutData48.FunctionName = LanguageManager.GetString("T0466", "시점 앞으로 이동");
      shortcutData48.FunctionDescription = LanguageManager.GetString("T0468", "시점이 앞으로 이동합니다.");
      shortcutData48.FunctionCode = ShortcutFunctions.CONTROL_UP;
      shortcutData48.Assigned = true;
      shortcutData48.ReadOnly = false;
      shortcutData48.Ctrl = false;
      shortcutData48.Shift = false;
      shortcutData48.Alt = false;
      shortcutData48.KeyCode = Keys.W;
      if (!initValue && !shortcutData48.ReadOnly)
      {
        ShortcutData shortcutData2 = shortcutData48;
        IniSection iniSection = iniFile["Hotkey"];
        ShortcutFunctions functionCode = shortcutData48.FunctionCode;
        string key = functionCode.ToString();
        string valueText = iniSection[key].ToString();
        shortcutData2.FromIniCode(valueText);
      }
      this.ShortcutList.Add(shortcutData48);
      // CONTROL_DOWN on plain S. It comes after VIEW_FIT_VIEW (Ctrl+S), so a search for Ctrl+S
      // never reaches it, since its Ctrl flag is false.
      ShortcutData shortcutData49 = new ShortcutData();
      shortcutData49.Group = LanguageManager.GetString("T0380", "조작");
      shortcutData49.FunctionName = LanguageManager.GetString("T0469", "시점 뒤로 이동");
      shortcutData49.FunctionDescription = LanguageManager.GetString("T0471", "시점이 뒤로 이동합니다.");
      shortcutData49.FunctionCode = ShortcutFunctions.CONTROL_DOWN;
      shortcutData49.Assigned = true;
      shortcutData49.ReadOnly = false;
      shortcutData49.Ctrl = false;
      shortcutData49.Shift = false;
      shortcutData49.Alt = false;
      shortcutData49.KeyCode = Keys.S;
      if (!initValue && !shortcutData49.ReadOnly)
      {
        ShortcutData shortcutData2 = shortcutData49;
        IniSection iniSection = iniFile["Hotkey"];
        ShortcutFunctions functionCode = shortcutData49.FunctionCode;
        string key = functionCode.ToString();
        string valueText = iniSection[key].ToString();
        shortcutData2.FromIniCode(valueText);
      }
      this.ShortcutList.Add(shortcutData49);
      // CONTROL_LEFT on plain A. It is distinct from CONTROL_SELECT_ALL only because that entry
      // sets Ctrl.
      ShortcutData shortcutData50 = new ShortcutData();
      shortcutData50.Group = LanguageManager.GetString("T0380", "조작");
      shortcutData50.FunctionName = LanguageManager.GetString("T0472", "시점 왼쪽으로 이동");
      shortcutData50.FunctionDescription = LanguageManager.GetString("T0474", "시점이 왼쪽으로 이동합니다.");
      shortcutData50.FunctionCode = ShortcutFunctions.CONTROL_LEFT;
      shortcutData50.Assigned = true;
      shortcutData50.ReadOnly = false;
      shortcutData50.Ctrl = false;
      shortcutData50.Shift = false;
      shortcutData50.Alt = false;
      shortcutData50.KeyCode = Keys.A;
      if (!initValue && !shortcutData50.ReadOnly)
      {
        ShortcutData shortcutData2 = shortcutData50;
        IniSection iniSection = iniFile["Hotkey"];
        ShortcutFunctions functionCode = shortcutData50.FunctionCode;
        string key = functionCode.ToString();
        string valueText = iniSection[key].ToString();
        shortcutData2.FromIniCode(valueText);
      }
      this.ShortcutList.Add(shortcutData50);
      // CONTROL_RIGHT on plain D. No other default uses D.
      ShortcutData shortcutData51 = new ShortcutData();
      shortcutData51.Group = LanguageManager.GetString("T0380", "조작");
      shortcutData51.FunctionName = LanguageManager.GetString("T0475", "시점 오른쪽으로 이동");
      shortcutData51.FunctionDescription = LanguageManager.GetString("T0477", "시점이 오른쪽으로 이동합니다.");
      shortcutData51.FunctionCode = ShortcutFunctions.CONTROL_RIGHT;
      shortcutData51.Assigned = true;
      shortcutData51.ReadOnly = false;
      shortcutData51.Ctrl = false;
      shortcutData51.Shift = false;
      shortcutData51.Alt = false;
      shortcutData51.KeyCode = Keys.D;
      if (!initValue && !shortcutData51.ReadOnly)
      {
        ShortcutData shortcutData2 = shortcutData51;
        IniSection iniSection = iniFile["Hotkey"];
        ShortcutFunctions functionCode = shortcutData51.FunctionCode;
        string key = functionCode.ToString();
        string valueText = iniSection[key].ToString();
        shortcutData2.FromIniCode(valueText);
      }
      this.ShortcutList.Add(shortcutData51);
      // CONTROL_PAGEUP on Keys.Prior, which is the Page Up key in the Windows Forms Keys
      // enumeration.
      ShortcutData shortcutData52 = new ShortcutData();
      shortcutData52.Group = LanguageManager.GetString("T0380", "조작");
      shortcutData52.FunctionName = LanguageManager.GetString("T0478", "시점 위로 이동");
      shortcutData52.FunctionDescription = LanguageManager.GetString("T0479", "시점이 위로 이동합니다.");
      shortcutData52.FunctionCode = ShortcutFunctions.CONTROL_PAGEUP;
      shortcutData52.Assigned = true;
      shortcutData52.ReadOnly = false;
      shortcutData52.Ctrl = false;
      shortcutData52.Shift = false;
      shortcutData52.Alt = false;
      shortcutData52.KeyCode = Keys.Prior;
      if (!initValue && !shortcutData52.ReadOnly)
      {
        ShortcutData shortcutData2 = shortcutData52;
        IniSection iniSection = iniFile["Hotkey"];
        ShortcutFunctions functionCode = shortcutData52.FunctionCode;
        string key = functionCode.ToString();
        string valueText = iniSection[key].ToString();
        shortcutData2.FromIniCode(valueText);
      }
      this.ShortcutList.Add(shortcutData52);
      // CONTROL_PAGEDOWN on Keys.Next, which is the Page Down key in the Keys enumeration. It is
      // the last T0380 entry.
      ShortcutData shortcutData53 = new ShortcutData();
      shortcutData53.Group = LanguageManager.GetString("T0380", "조작");
      shortcutData53.FunctionName = LanguageManager.GetString("T0480", "시점 아래로 이동");
      shortcutData53.FunctionDescription = LanguageManager.GetString("T0481", "시점이 아래로 이동합니다.");
      shortcutData53.FunctionCode = ShortcutFunctions.CONTROL_PAGEDOWN;
      shortcutData53.Assigned = true;
      shortcutData53.ReadOnly = false;
      shortcutData53.Ctrl = false;
      shortcutData53.Shift = false;
      shortcutData53.Alt = false;
      shortcutData53.KeyCode = Keys.Next;
      if (!initValue && !shortcutData53.ReadOnly)
      {
        ShortcutData shortcutData2 = shortcutData53;
        IniSection iniSection = iniFile["Hotkey"];
        ShortcutFunctions functionCode = shortcutData53.FunctionCode;
        string key = functionCode.ToString();
        string valueText = iniSection[key].ToString();
        shortcutData2.FromIniCode(valueText);
      }
      this.ShortcutList.Add(shortcutData53);
      // COLOR_SET_COLOR on plain N is the first entry with group text T0395. No other default uses
      // N.
      ShortcutData shortcutData54 = new ShortcutData();
      shortcutData54.Group = LanguageManager.GetString("T0395", "색상/투명도");
      shortcutData54.FunctionName = LanguageManager.GetString("T0396", "색상 설정");
      shortcutData54.FunctionDescription = LanguageManager.GetString("T0397", "선택된 개체의 색상을 변경합니다.");
      shortcutData54.FunctionCode = ShortcutFunctions.COLOR_SET_COLOR;
      shortcutData54.Assigned = true;
      shortcutData54.ReadOnly = false;
      shortcutData54.Ctrl = false;
      shortcutData54.Shift = false;
      shortcutData54.Alt = false;
      shortcutData54.KeyCode = Keys.N;
      if (!initValue && !shortcutData54.ReadOnly)
      {
        ShortcutData shortcutData2 = shortcutData54;
        IniSection iniSection = iniFile["Hotkey"];
        ShortcutFunctions functionCode = shortcutData54.FunctionCode;
        string key = functionCode.ToString();
        string valueText = iniSection[key].ToString();
        shortcutData2.FromIniCode(valueText);
      }
      this.ShortcutList.Add(shortcutData54);
      // COLOR_SET_ALPHA on plain M. Ctrl+M is TRANSFORM_MOVE_OBJECT, so the two are separated only
      // by the Ctrl flag.
      ShortcutData shortcutData55 = new ShortcutData();
      shortcutData55.Group = LanguageManager.GetString("T0395", "색상/투명도");
      shortcutData55.FunctionName = LanguageManager.GetString("T0398", "투명도 설정");
      shortcutData55.FunctionDescription = LanguageManager.GetString("T0399", "선택된 개체의 투명도를 설정합니다.");
      shortcutData55.FunctionCode = ShortcutFunctions.COLOR_SET_ALPHA;
      shortcutData55.Assigned = true;
      shortcutData55.ReadOnly = false;
      shortcutData55.Ctrl = false;
      shortcutData55.Shift = false;
      shortcutData55.Alt = false;
      shortcutData55.KeyCode = Keys.M;
      if (!initValue && !shortcutData55.ReadOnly)
      {
        ShortcutData shortcutData2 = shortcutData55;
        IniSection iniSection = iniFile["Hotkey"];
        ShortcutFunctions functionCode = shortcutData55.FunctionCode;
        string key = functionCode.ToString();
        string valueText = iniSection[key].ToString();
        shortcutData2.FromIniCode(valueText);
      }
      this.ShortcutList.Add(shortcutData55);
      // COLOR_RESTORE_COLOR on plain B. B also appears as Ctrl+B for TRANSFORM_RESTORE_TRANSFORM
      // and Shift+B for SECTION_ADD_BOX.
      ShortcutData shortcutData56 = new ShortcutData();
      shortcutData56.Group = LanguageManager.GetString("T0395", "색상/투명도");
      shortcutData56.FunctionName = LanguageManager.GetString("T0400", "색상/투명도 초기화");
      shortcutData56.FunctionDescription = LanguageManager.GetString("T0401", "선택된 개체의 색상/투명도를 초기화 합니다.");
      shortcutData56.FunctionCode = ShortcutFunctions.COLOR_RESTORE_COLOR;
      shortcutData56.Assigned = true;
      shortcutData56.ReadOnly = false;
      shortcutData56.Ctrl = false;
      shortcutData56.Shift = false;
      shortcutData56.Alt = false;
      shortcutData56.KeyCode = Keys.B;
      if (!initValue && !shortcutData56.ReadOnly)
      {
        ShortcutData shortcutData2 = shortcutData56;
        IniSection iniSection = iniFile["Hotkey"];
        ShortcutFunctions functionCode = shortcutData56.FunctionCode;
        string key = functionCode.ToString();
        string valueText = iniSection[key].ToString();
        shortcutData2.FromIniCode(valueText);
      }
      this.ShortcutList.Add(shortcutData56);
      // TRANSFORM_HANDLE, default Ctrl+H, is the first of four T0453 entries, all of which default
      // to a Ctrl combination.
      ShortcutData shortcutData57 = new ShortcutData();
      shortcutData57.Group = LanguageManager.GetString("T0453", "이동/회전");
      shortcutData57.FunctionName = LanguageManager.GetString("T0454", "핸들");
      shortcutData57.FunctionDescription = LanguageManager.GetString("T0455", "선택된 개체를 이동/회전 할 수 있는 핸들을 조회하거나, 숨깁니다.");
      shortcutData57.FunctionCode = ShortcutFunctions.TRANSFORM_HANDLE;
      shortcutData57.Assigned = true;
      shortcutData57.ReadOnly = false;
      shortcutData57.Ctrl = true;
      shortcutData57.Shift = false;
      shortcutData57.Alt = false;
      shortcutData57.KeyCode = Keys.H;
      if (!initValue && !shortcutData57.ReadOnly)
      {
        ShortcutData shortcutData2 = shortcutData57;
        IniSection iniSection = iniFile["Hotkey"];
        ShortcutFunctions functionCode = shortcutData57.FunctionCode;
        string key = functionCode.ToString();
        string valueText = iniSection[key].ToString();
        shortcutData2.FromIniCode(valueText);
      }
      this.ShortcutList.Add(shortcutData57);
      // TRANSFORM_MOVE_OBJECT, default Ctrl+M. It is the second T0453 entry.
      ShortcutData shortcutData58 = new ShortcutData();
      shortcutData58.Group = LanguageManager.GetString("T0453", "이동/회전");
      shortcutData58.FunctionName = LanguageManager.GetString("T0456", "개체 이동");
      shortcutData58.FunctionDescription = LanguageManager.GetString("T0457", "선택된 개체를 이동합니다.");
      shortcutData58.FunctionCode = ShortcutFunctions.TRANSFORM_MOVE_OBJECT;
      shortcutData58.Assigned = true;
      shortcutData58.ReadOnly = false;
      shortcutData58.Ctrl = true;
      shortcutData58.Shift = false;
      shortcutData58.Alt = false;
      shortcutData58.KeyCode = Keys.M;
      if (!initValue && !shortcutData58.ReadOnly)
      {
        ShortcutData shortcutData2 = shortcutData58;
        IniSection iniSection = iniFile["Hotkey"];
        ShortcutFunctions functionCode = shortcutData58.FunctionCode;
        string key = functionCode.ToString();
        string valueText = iniSection[key].ToString();
        shortcutData2.FromIniCode(valueText);
      }
      this.ShortcutList.Add(shortcutData58);
      // TRANSFORM_ROTATE_OBJECT, default Ctrl+R. No other default uses R.
      ShortcutData shortcutData59 = new ShortcutData();
      shortcutData59.Group = LanguageManager.GetString("T0453", "이동/회전");
      shortcutData59.FunctionName = LanguageManager.GetString("T0458", "개체 회전");
      shortcutData59.FunctionDescription = LanguageManager.GetString("T0459", "선택된 개체를 회전 합니다.");
      shortcutData59.FunctionCode = ShortcutFunctions.TRANSFORM_ROTATE_OBJECT;
      shortcutData59.Assigned = true;
      shortcutData59.ReadOnly = false;
      shortcutData59.Ctrl = true;
      shortcutData59.Shift = false;
      shortcutData59.Alt = false;
      shortcutData59.KeyCode = Keys.R;
      if (!initValue && !shortcutData59.ReadOnly)
      {
        ShortcutData shortcutData2 = shortcutData59;
        IniSection iniSection = iniFile["Hotkey"];
        ShortcutFunctions functionCode = shortcutData59.FunctionCode;
        string key = functionCode.ToString();
        string valueText = iniSection[key].ToString();
        shortcutData2.FromIniCode(valueText);
      }
      this.ShortcutList.Add(shortcutData59);
      // TRANSFORM_RESTORE_TRANSFORM, default Ctrl+B. It is the last T0453 entry.
      ShortcutData shortcutData60 = new ShortcutData();
      shortcutData60.Group = LanguageManager.GetString("T0453", "이동/회전");
      shortcutData60.FunctionName = LanguageManager.GetString("T0460", "개체 이동/회전 초기화");
      shortcutData60.FunctionDescription = LanguageManager.GetString("T0461", "선택된 개체의 이동/회전 상태를 초기화 합니다.");
      shortcutData60.FunctionCode = ShortcutFunctions.TRANSFORM_RESTORE_TRANSFORM;
      shortcutData60.Assigned = true;
      shortcutData60.ReadOnly = false;
      shortcutData60.Ctrl = true;
      shortcutData60.Shift = false;
      shortcutData60.Alt = false;
      shortcutData60.KeyCode = Keys.B;
      if (!initValue && !shortcutData60.ReadOnly)
      {
        ShortcutData shortcutData2 = shortcutData60;
        IniSection iniSection = iniFile["Hotkey"];
        ShortcutFunctions functionCode = shortcutData60.FunctionCode;
        string key = functionCode.ToString();
        string valueText = iniSection[key].ToString();
        shortcutData2.FromIniCode(valueText);
      }
      this.ShortcutList.Add(shortcutData60);
      // NAVIGATION_PAN begins four T01942 entries, all unassigned with Keys.None. None of them has
      // a default key.
      ShortcutData shortcutData61 = new ShortcutData();
      shortcutData61.Group = LanguageManager.GetString("T01942", "탐색");
      shortcutData61.FunctionName = LanguageManager.GetString("T01985", "이동 모드");
      shortcutData61.FunctionDescription = LanguageManager.GetString("T01986", "좌드래그 화면 이동 모드를 켜거나 끕니다.");
      shortcutData61.FunctionCode = ShortcutFunctions.NAVIGATION_PAN;
      shortcutData61.Assigned = false;
      shortcutData61.ReadOnly = false;
      shortcutData61.Ctrl = false;
      shortcutData61.Shift = false;
      shortcutData61.Alt = false;
      shortcutData61.KeyCode = Keys.None;
      if (!initValue && !shortcutData61.ReadOnly)
      {
        ShortcutData shortcutData2 = shortcutData61;
        IniSection iniSection = iniFile["Hotkey"];
        ShortcutFunctions functionCode = shortcutData61.FunctionCode;
        string key = functionCode.ToString();
        string valueText = iniSection[key].ToString();
        shortcutData2.FromIniCode(valueText);
      }
      this.ShortcutList.Add(shortcutData61);
      // NAVIGATION_ROTATE, unassigned by default. Once it is bound, ShortcutCodeMap finds it under
      // this function code.
      ShortcutData shortcutData62 = new ShortcutData();
      shortcutData62.Group = LanguageManager.GetString("T01942", "탐색");
      shortcutData62.FunctionName = LanguageManager.GetString("T01987", "회전 모드");
      shortcutData62.FunctionDescription = LanguageManager.GetString("T01988", "좌드래그 회전 모드를 켜거나 끕니다.");
      shortcutData62.FunctionCode = ShortcutFunctions.NAVIGATION_ROTATE;
      shortcutData62.Assigned = false;
      shortcutData62.ReadOnly = false;
      shortcutData62.Ctrl = false;
      shortcutData62.Shift = false;
      shortcutData62.Alt = false;
      shortcutData62.KeyCode = Keys.None;
      if (!initValue && !shortcutData62.ReadOnly)
      {
        ShortcutData shortcutData2 = shortcutData62;
        IniSection iniSection = iniFile["Hotkey"];
        ShortcutFunctions functionCode = shortcutData62.FunctionCode;
        string key = functionCode.ToString();
        string valueText = iniSection[key].ToString();
        shortcutData2.FromIniCode(valueText);
      }
      this.ShortcutList.Add(shortcutData62);
      // NAVIGATION_WALK, unassigned by default. Its stored line is keyed NAVIGATION_WALK.
      ShortcutData shortcutData63 = new ShortcutData();
      shortcutData63.Group = LanguageManager.GetString("T01942", "탐색");
      shortcutData63.FunctionName = LanguageManager.GetString("T01989", "보행 탐색");
      shortcutData63.FunctionDescription = LanguageManager.GetString("T01990", "보행 모드로 전환합니다. (조작 프리셋이 보행을 제공할 때만 동작)");
      shortcutData63.FunctionCode = ShortcutFunctions.NAVIGATION_WALK;
      shortcutData63.Assigned = false;
      shortcutData63.ReadOnly = false;
      shortcutData63.Ctrl = false;
      shortcutData63.Shift = false;
      shortcutData63.Alt = false;
      shortcutData63.KeyCode = Keys.None;
      if (!initValue && !shortcutData63.ReadOnly)
      {
        ShortcutData shortcutData2 = shortcutData63;
        IniSection iniSection = iniFile["Hotkey"];
        ShortcutFunctions functionCode = shortcutData63.FunctionCode;
        string key = functionCode.ToString();
        string valueText = iniSection[key].ToString();
        shortcutData2.FromIniCode(valueText);
      }
      this.ShortcutList.Add(shortcutData63);
      // NAVIGATION_FLY, unassigned by default. It is the last T01942 entry.
      ShortcutData shortcutData64 = new ShortcutData();
      shortcutData64.Group = LanguageManager.GetString("T01942", "탐색");
      shortcutData64.FunctionName = LanguageManager.GetString("T01991", "비행 탐색");
      shortcutData64.FunctionDescription = LanguageManager.GetString("T01992", "비행 모드로 전환합니다. (조작 프리셋이 비행을 제공할 때만 동작)");
      shortcutData64.FunctionCode = ShortcutFunctions.NAVIGATION_FLY;
      shortcutData64.Assigned = false;
      shortcutData64.ReadOnly = false;
      shortcutData64.Ctrl = false;
      shortcutData64.Shift = false;
      shortcutData64.Alt = false;
      shortcutData64.KeyCode = Keys.None;
      if (!initValue && !shortcutData64.ReadOnly)
      {
        ShortcutData shortcutData2 = shortcutData64;
        IniSection iniSection = iniFile["Hotkey"];
        ShortcutFunctions functionCode = shortcutData64.FunctionCode;
        string key = functionCode.ToString();
        string valueText = iniSection[key].ToString();
        shortcutData2.FromIniCode(valueText);
      }
      this.ShortcutList.Add(shortcutData64);
      // MEASUREMENT_POSITION on plain G, the first T0402 entry. No other default uses G.
      ShortcutData shortcutData65 = new ShortcutData();
      shortcutData65.Group = LanguageManager.GetString("T0402", "측정");
      shortcutData65.FunctionName = LanguageManager.GetString("T0403", "좌표 측정");
      shortcutData65.FunctionDescription = LanguageManager.GetString("T0404", "선택된 위치의 좌표를 측정합니다.");
      shortcutData65.FunctionCode = ShortcutFunctions.MEASUREMENT_POSITION;
      shortcutData65.Assigned = true;
      shortcutData65.ReadOnly = false;
      shortcutData65.Ctrl = false;
      shortcutData65.Shift = false;
      shortcutData65.Alt = false;
      shortcutData65.KeyCode = Keys.G;
      if (!initValue && !shortcutData65.ReadOnly)
      {
        ShortcutData shortcutData2 = shortcutData65;
        IniSection iniSection = iniFile["Hotkey"];
        ShortcutFunctions functionCode = shortcutData65.FunctionCode;
        string key = functionCode.ToString();
        string valueText = iniSection[key].ToString();
        shortcutData2.FromIniCode(valueText);
      }
      this.ShortcutList.Add(shortcutData65);
      // MEASUREMENT_LENGTH on plain L. No other default uses L.
      ShortcutData shortcutData66 = new ShortcutData();
      shortcutData66.Group = LanguageManager.GetString("T0402", "측정");
      shortcutData66.FunctionName = LanguageManager.GetString("T0405", "거리 측정");
      shortcutData66.FunctionDescription = LanguageManager.GetString("T0406", "선택된 두 점간의 거리를 측정합니다.");
      shortcutData66.FunctionCode = ShortcutFunctions.MEASUREMENT_LENGTH;
      shortcutData66.Assigned = true;
      shortcutData66.ReadOnly = false;
      shortcutData66.Ctrl = false;
      shortcutData66.Shift = false;
      shortcutData66.Alt = false;
      shortcutData66.KeyCode = Keys.L;
      if (!initValue && !shortcutData66.ReadOnly)
      {
        ShortcutData shortcutData2 = shortcutData66;
        IniSection iniSection = iniFile["Hotkey"];
        ShortcutFunctions functionCode = shortcutData66.FunctionCode;
        string key = functionCode.ToString();
        string valueText = iniSection[key].ToString();
        shortcutData2.FromIniCode(valueText);
      }
      this.ShortcutList.Add(shortcutData66);
      // SECTION_ADD_X_AXIS, default Shift+X, is the first T0407 entry. Every section-creating
      // default in this group uses Shift.
      ShortcutData shortcutData67 = new ShortcutData();
      shortcutData67.Group = LanguageManager.GetString("T0407", "단면");
      shortcutData67.FunctionName = LanguageManager.GetString("T0408", "단면 X축 생성");
      shortcutData67.FunctionDescription = LanguageManager.GetString("T0409", "X축 방향 단면을 생성합니다.");
      shortcutData67.FunctionCode = ShortcutFunctions.SECTION_ADD_X_AXIS;
      shortcutData67.Assigned = true;
      shortcutData67.ReadOnly = false;
      shortcutData67.Ctrl = false;
      shortcutData67.Shift = true;
      shortcutData67.Alt = false;
      shortcutData67.KeyCode = Keys.X;
      if (!initValue && !shortcutData67.ReadOnly)
      {
        ShortcutData shortcutData2 = shortcutData67;
        IniSection iniSection = iniFile["Hotkey"];
        ShortcutFunctions functionCode = shortcutData67.FunctionCode;
        string key = functionCode.ToString();
        string valueText = iniSection[key].ToString();
        shortcutData2.FromIniCode(valueText);
      }
      this.ShortcutList.Add(shortcutData67);
      // SECTION_ADD_Y_AXIS, default Shift+Y. Ctrl+Y is BASIC_REDO, so the two are separated only
      // by their modifiers.
      ShortcutData shortcutData68 = new ShortcutData();
      shortcutData68.Group = LanguageManager.GetString("T0407", "단면");
      shortcutData68.FunctionName = LanguageManager.GetString("T0410", "단면 Y축 생성");
      shortcutData68.FunctionDescription = LanguageManager.GetString("T0411", "Y축 방향 단면을 생성합니다.");
      shortcutData68.FunctionCode = ShortcutFunctions.SECTION_ADD_Y_AXIS;
      shortcutData68.Assigned = true;
      shortcutData68.ReadOnly = false;
      shortcutData68.Ctrl = false;
      shortcutData68.Shift = true;
      shortcutData68.Alt = false;
      shortcutData68.KeyCode = Keys.Y;
      if (!initValue && !shortcutData68.ReadOnly)
      {
        ShortcutData shortcutData2 = shortcutData68;
        IniSection iniSection = iniFile["Hotkey"];
        ShortcutFunctions functionCode = shortcutData68.FunctionCode;
        string key = functionCode.ToString();
        string valueText = iniSection[key].ToString();
        shortcutData2.FromIniCode(valueText);
      }
      this.ShortcutList.Add(shortcutData68);
      // SECTION_ADD_Z_AXIS, default Shift+Z. It is the third default on Z, after Ctrl+Z and plain
      // Z.
      ShortcutData shortcutData69 = new ShortcutData();
      shortcutData69.Group = LanguageManager.GetString("T0407", "단면");
      shortcutData69.FunctionName = LanguageManager.GetString("T0412", "단면 Z축 생성");
      shortcutData69.FunctionDescription = LanguageManager.GetString("T0413", "Z축 방향 단면을 생성합니다.");
      shortcutData69.FunctionCode = ShortcutFunctions.SECTION_ADD_Z_AXIS;
      shortcutData69.Assigned = true;
      shortcutData69.ReadOnly = false;
      shortcutData69.Ctrl = false;
      shortcutData69.Shift = true;
      shortcutData69.Alt = false;
      shortcutData69.KeyCode = Keys.Z;
      if (!initValue && !shortcutData69.ReadOnly)
      {
        ShortcutData shortcutData2 = shortcutData69;
        IniSection iniSection = iniFile["Hotkey"];
        ShortcutFunctions functionCode = shortcutData69.FunctionCode;
        string key = functionCode.ToString();
        string valueText = iniSection[key].ToString();
        shortcutData2.FromIniCode(valueText);
      }
      this.ShortcutList.Add(shortcutData69);
      // SECTION_ADD_BOX, default Shift+B. It is the third default on B, after plain B and Ctrl+B.
      ShortcutData shortcutData70 = new ShortcutData();
      shortcutData70.Group = LanguageManager.GetString("T0407", "단면");
      shortcutData70.FunctionName = LanguageManager.GetString("T0414", "단면상자 생성");
      shortcutData70.FunctionDescription = LanguageManager.GetString("T0415", "단면상자를 생성합니다.");
      shortcutData70.FunctionCode = ShortcutFunctions.SECTION_ADD_BOX;
      shortcutData70.Assigned = true;
      shortcutData70.ReadOnly = false;
      shortcutData70.Ctrl = false;
      shortcutData70.Shift = true;
      shortcutData70.Alt = false;
      shortcutData70.KeyCode = Keys.B;
      if (!initValue && !shortcutData70.ReadOnly)
      {
        ShortcutData shortcutData2 = shortcutData70;
        IniSection iniSection = iniFile["Hotkey"];
        ShortcutFunctions functionCode = shortcutData70.FunctionCode;
        string key = functionCode.ToString();
        string valueText = iniSection[key].ToString();
        shortcutData2.FromIniCode(valueText);
      }
      this.ShortcutList.Add(shortcutData70);
      // SECTION_ADD_IN_BOX, default Shift+I. No other default uses I.
      ShortcutData shortcutData71 = new ShortcutData();
      shortcutData71.Group = LanguageManager.GetString("T0407", "단면");
      shortcutData71.FunctionName = LanguageManager.GetString("T0464", "인박스 단면 생성");
      shortcutData71.FunctionDescription = LanguageManager.GetString("T0465", "인박스 단면을 생성합니다.");
      shortcutData71.FunctionCode = ShortcutFunctions.SECTION_ADD_IN_BOX;
      shortcutData71.Assigned = true;
      shortcutData71.ReadOnly = false;
      shortcutData71.Ctrl = false;
      shortcutData71.Shift = true;
      shortcutData71.Alt = false;
      shortcutData71.KeyCode = Keys.I;
      if (!initValue && !shortcutData71.ReadOnly)
      {
        ShortcutData shortcutData2 = shortcutData71;
        IniSection iniSection = iniFile["Hotkey"];
        ShortcutFunctions functionCode = shortcutData71.FunctionCode;
        string key = functionCode.ToString();
        string valueText = iniSection[key].ToString();
        shortcutData2.FromIniCode(valueText);
      }
      this.ShortcutList.Add(shortcutData71);
      // SECTION_INVERT_CLIPPING on Space with no modifiers. It is the only T0407 entry without
      // Shift.
      ShortcutData shortcutData72 = new ShortcutData();
      shortcutData72.Group = LanguageManager.GetString("T0407", "단면");
      shortcutData72.FunctionName = LanguageManager.GetString("T0462", "클리핑 방향 전환");
      shortcutData72.FunctionDescription = LanguageManager.GetString("T0463", "모델의 단면 클리핑 방향을 전환합니다.");
      shortcutData72.FunctionCode = ShortcutFunctions.SECTION_INVERT_CLIPPING;
      shortcutData72.Assigned = true;
      shortcutData72.ReadOnly = false;
      shortcutData72.Ctrl = false;
      shortcutData72.Shift = false;
      shortcutData72.Alt = false;
      shortcutData72.KeyCode = Keys.Space;
      if (!initValue && !shortcutData72.ReadOnly)
      {
        ShortcutData shortcutData2 = shortcutData72;
        IniSection iniSection = iniFile["Hotkey"];
        ShortcutFunctions functionCode = shortcutData72.FunctionCode;
        string key = functionCode.ToString();
        string valueText = iniSection[key].ToString();
        shortcutData2.FromIniCode(valueText);
      }
      this.ShortcutList.Add(shortcutData72);
      // EXPORT_IMAGE_TO_CLIPBOARD is the only T01943 entry and starts unassigned.
      ShortcutData shortcutData73 = new ShortcutData();
      shortcutData73.Group = LanguageManager.GetString("T01943", "출력");
      shortcutData73.FunctionName = LanguageManager.GetString("T01993", "클립보드에 저장");
      shortcutData73.FunctionDescription = LanguageManager.GetString("T01994", "장면 이미지를 클립보드에 복사합니다.");
      shortcutData73.FunctionCode = ShortcutFunctions.EXPORT_IMAGE_TO_CLIPBOARD;
      shortcutData73.Assigned = false;
      shortcutData73.ReadOnly = false;
      shortcutData73.Ctrl = false;
      shortcutData73.Shift = false;
      shortcutData73.Alt = false;
      shortcutData73.KeyCode = Keys.None;
      if (!initValue && !shortcutData73.ReadOnly)
      {
        ShortcutData shortcutData2 = shortcutData73;
        IniSection iniSection = iniFile["Hotkey"];
        ShortcutFunctions functionCode = shortcutData73.FunctionCode;
        string key = functionCode.ToString();
        string valueText = iniSection[key].ToString();
        shortcutData2.FromIniCode(valueText);
      }
      this.ShortcutList.Add(shortcutData73);
      // TOOLBAR_MAIN_VISIBLE, default Ctrl+Alt+T, is the last entry and the only default that sets
      // Alt.
      ShortcutData shortcutData74 = new ShortcutData();
      shortcutData74.Group = LanguageManager.GetString("T0416", "툴바");
      shortcutData74.FunctionName = LanguageManager.GetString("T0417", "기본 툴바 보이기/숨기기");
      shortcutData74.FunctionDescription = LanguageManager.GetString("T0418", "기본 툴바를 조회하거나, 숨깁니다.");
      shortcutData74.FunctionCode = ShortcutFunctions.TOOLBAR_MAIN_VISIBLE;
      shortcutData74.Assigned = true;
      shortcutData74.ReadOnly = false;
      shortcutData74.Ctrl = true;
      shortcutData74.Shift = false;
      shortcutData74.Alt = true;
      shortcutData74.KeyCode = Keys.T;
      if (!initValue && !shortcutData74.ReadOnly)
      {
        ShortcutData shortcutData2 = shortcutData74;
        IniSection iniSection = iniFile["Hotkey"];
        ShortcutFunctions functionCode = shortcutData74.FunctionCode;
        string key = functionCode.ToString();
        string valueText = iniSection[key].ToString();
        shortcutData2.FromIniCode(valueText);
      }
      this.ShortcutList.Add(shortcutData74);
      // The maps are rebuilt only after all 73 entries are in the list. Until this call they still
      // reflect the previous state.
      this.ListToMap();
    }

    /// <summary>
    /// Rebuilds the three lookup maps by walking ShortcutList in order, and always returns true.
    /// Read-only entries go to ShortcutCodeReadOnlyMap. Assigned editable entries with non-empty
    /// ToCode text are added to both other maps. Unassigned editable entries instead remove
    /// matching keys added earlier in the same pass.
    /// </summary>
    internal bool ListToMap()
    {
      // New dictionaries on every call, so bindings that no longer hold disappear. Anyone keeping
      // a reference to an old dictionary keeps its old contents.
      this.ShortcutMap = new Dictionary<string, ShortcutData>();
      this.ShortcutCodeMap = new Dictionary<ShortcutFunctions, ShortcutData>();
      this.ShortcutCodeReadOnlyMap = new Dictionary<ShortcutFunctions, ShortcutData>();
      foreach (ShortcutData shortcut in this.ShortcutList)
      {
        // ReadOnly is tested before Assigned, so the Escape entry lands here whatever its Assigned
        // flag says.
        if (shortcut.ReadOnly)
        {
          // The first read-only entry per function code is kept; a later duplicate is ignored.
          if (!this.ShortcutCodeReadOnlyMap.ContainsKey(shortcut.FunctionCode))
            this.ShortcutCodeReadOnlyMap.Add(shortcut.FunctionCode, shortcut);
        }
        else if (!shortcut.Assigned)
        {
          // For an unassigned entry, a non-empty ToCode result is used only to delete keys.
          string shortcutCode = shortcut.ToCode();
          if (!string.IsNullOrEmpty(shortcutCode))
          {
            // For example, if an earlier assigned entry produced the same code text, its
            // ShortcutMap mapping is dropped here, although that entry stays assigned in the list.
            if (this.ShortcutMap.ContainsKey(shortcutCode))
              this.ShortcutMap.Remove(shortcutCode);
            // Removes any mapping for this entry's own function code added earlier in the same
            // pass.
            if (this.ShortcutCodeMap.ContainsKey(shortcut.FunctionCode))
              this.ShortcutCodeMap.Remove(shortcut.FunctionCode);
          }
        }
        else
        {
          // Entries whose ToCode text is empty are skipped, so they appear in neither map even
          // though Assigned is true.
          string shortcutCode = shortcut.ToCode();
          if (!string.IsNullOrEmpty(shortcutCode))
          {
            // The first entry wins: if two assigned entries share a code text, the earlier one
            // owns the key, and the later one is found only through ShortcutCodeMap.
            if (!this.ShortcutMap.ContainsKey(shortcutCode))
              this.ShortcutMap.Add(shortcutCode, shortcut);
            if (!this.ShortcutCodeMap.ContainsKey(shortcut.FunctionCode))
              this.ShortcutCodeMap.Add(shortcut.FunctionCode, shortcut);
          }
        }
      }
      return true;
    }

    /// <summary>
    /// Writes each editable entry's ToIniCode text to section Hotkey, keyed by its function code
    /// name, then saves the file. Returns false when disabled; otherwise it returns whether the
    /// file exists after saving.
    /// </summary>
    public bool Export(string file)
    {
      if (!this.Enable)
        return false;
      // A null or empty path is reported as NullReferenceException, so callers catching by
      // exception type must catch that one.
      if (string.IsNullOrEmpty(file))
        throw new NullReferenceException("File is null.");
      IniFile iniFile = new IniFile();
      // An existing file is loaded first so its other sections and keys are kept. Only the Hotkey
      // keys of editable entries are overwritten.
      if (System.IO.File.Exists(file))
        iniFile.Load(file, false);
      foreach (ShortcutData shortcut in this.ShortcutList)
      {
        // Read-only entries are never written, which matches Import never reading them.
        if (!shortcut.ReadOnly)
        {
          IniSection iniSection = iniFile["Hotkey"];
          ShortcutFunctions functionCode = shortcut.FunctionCode;
          string key = functionCode.ToString();
          string str = shortcut.ToIniCode();
          iniSection[key] = (IniValue) str;
        }
      }
      // FileMode.Create replaces the whole file with the merged content built above.
      iniFile.Save(file, System.IO.FileMode.Create);
      return System.IO.File.Exists(file);
    }

    /// <summary>
    /// Asks for a target file and exports to it. Returns the chosen path, or an empty string when
    /// the manager is disabled or the dialog is cancelled.
    /// </summary>
    public string ExportFileDialog()
    {
      if (!this.Enable)
        return string.Empty;
      SaveFileDialog saveFileDialog = new SaveFileDialog();
      saveFileDialog.Title = LanguageManager.GetString("T01241", "단축키 내보내기");
      saveFileDialog.Filter = "INI (*.ini)|*.ini";
      if (saveFileDialog.ShowDialog() != DialogResult.OK)
        return string.Empty;
      // Export's result is not checked, so the chosen path is returned whether or not the file was
      // written.
      this.Export(saveFileDialog.FileName);
      return saveFileDialog.FileName;
    }

    /// <summary>
    /// Persists the current table to the same per-user file that the constructor imports from.
    /// </summary>
    public bool Save()
    {
      if (!this.Enable)
        return false;
      string iniFile = this.GetIniFile();
      return this.Export(iniFile);
    }

    /// <summary>
    /// Binds a function to a key combination. If another entry already has that exact combination,
    /// the user is asked whether to move it; on Yes, that entry is cleared and the key moves here.
    /// Returns false if the function is missing or the user declines, otherwise true after
    /// rebuilding the maps.
    /// </summary>
    public bool Update(ShortcutFunctions function, Keys keyCode, bool ctrl, bool shift, bool alt)
    {
      ShortcutData updateShortcut = (ShortcutData) null;
      // Function codes are unique in the list Import builds, so Find returns the single entry for
      // this command.
      ShortcutData sourceShortcut = this.ShortcutList.Find((Predicate<ShortcutData>) (x => x.FunctionCode == function));
      if (sourceShortcut == null)
        return false;
      foreach (ShortcutData shortcut in this.ShortcutList)
      {
        // All four fields must match, and the search does not skip read-only or unassigned
        // entries. If the function already has this combination, the match is sourceShortcut
        // itself, so the prompt still appears and then the same binding is restored.
        if (keyCode == shortcut.KeyCode && ctrl == shortcut.Ctrl && shift == shortcut.Shift && alt == shortcut.Alt)
        {
          updateShortcut = shortcut;
          break;
        }
      }
      // No entry holds the combination, so it is assigned directly without asking.
      if (updateShortcut == null)
      {
        sourceShortcut.Assigned = true;
        sourceShortcut.KeyCode = keyCode;
        sourceShortcut.Ctrl = ctrl;
        sourceShortcut.Shift = shift;
        sourceShortcut.Alt = alt;
      }
      else if (updateShortcut != null)
      {
        // Answering No returns false before any field changes, so the list and maps stay as they
        // were.
        if (MessageBox.Show(LanguageManager.GetString("M00044", "기존에 등록된 단축키가 존재합니다.\r\n변경하시겠습니까?"), LanguageManager.GetString("M00045", "단축키 설정"), MessageBoxButtons.YesNo) == DialogResult.No)
          return false;
        // The displaced entry is cleared before the source is set. When both refer to the same
        // object, the assignments below restore the requested binding.
        updateShortcut.Assigned = false;
        updateShortcut.KeyCode = Keys.None;
        updateShortcut.Ctrl = false;
        updateShortcut.Shift = false;
        updateShortcut.Alt = false;
        sourceShortcut.Assigned = true;
        sourceShortcut.KeyCode = keyCode;
        sourceShortcut.Ctrl = ctrl;
        sourceShortcut.Shift = shift;
        sourceShortcut.Alt = alt;
      }
      else
        return false;
      // Rebuilds the maps so the moved or new binding takes effect in ShortcutMap and
      // ShortcutCodeMap.
      this.ListToMap();
      return true;
    }

    /// <summary>
    /// Clears every editable entry to unassigned, Keys.None and no modifiers, leaving the read-only
    /// Escape entry as it is, then rebuilds the maps. It ignores Enable and does not save.
    /// </summary>
    public void Disable()
    {
      foreach (ShortcutData shortcut in this.ShortcutList)
      {
        if (!shortcut.ReadOnly)
        {
          shortcut.Assigned = false;
          shortcut.KeyCode = Keys.None;
          shortcut.Ctrl = false;
          shortcut.Shift = false;
          shortcut.Alt = false;
        }
      }
      this.ListToMap();
    }

    /// <summary>
    /// Clears one command's binding and rebuilds the maps. Returns false only when no entry has
    /// this function code. Unlike Disable(), it does not check ReadOnly, so it clears a read-only
    /// entry too.
    /// </summary>
    public bool Disable(ShortcutFunctions function)
    {
      ShortcutData shortcutData = this.ShortcutList.Find((Predicate<ShortcutData>) (x => x.FunctionCode == function));
      if (shortcutData == null)
        return false;
      shortcutData.Assigned = false;
      shortcutData.KeyCode = Keys.None;
      shortcutData.Ctrl = false;
      shortcutData.Shift = false;
      shortcutData.Alt = false;
      // Returns ListToMap's result, which is true in every case.
      return this.ListToMap();
    }
  }
}
