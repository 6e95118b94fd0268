/*
 * Manages the viewer's mouse and keyboard bindings on top of the engine input manager reached
 * through VIZCore. It applies built-in presets, passes sensitivity and timing settings through to
 * the engine, and keeps a "Custom" binding set made of a built-in base preset plus override items
 * grouped by a Layer.Action key. Baseline items come from building the base preset's profile;
 * MergeEffective replaces whole groups with overrides, ValidateCustomBindings checks the result,
 * and ReduceToDiff keeps only groups that differ from the baseline. Custom state is read lazily
 * from named INI files under the per-user application data folder, after a one-time migration of
 * an older single file. Mutating methods record their outcome in LastOperationResult and put back
 * the previous in-memory state when the engine rejects the built profile.
 */
using GalviTec.NET.Data;
using GalviTec.NET.Interop;
using GalviTec.NET.Utility;
using System;
using System.Collections.Generic;
using System.IO;

namespace GalviTec.NET.Manager
{
    using OperationResult = GalviTec.NET.Data.OperationResult;
    /// <summary>
    /// Most members first check VIZCore for null and then return a neutral value (false, 0,
    /// TimeSpan.Zero, an empty list or null) or set OperationResult.NotInitialized, without
    /// touching the engine.
    /// </summary>
    public class InputManager : ManagerBase
    {
        /// <summary>
        /// Owning control; gives access to CoreCtrl.View, whose drag-mode and double-click blocks
        /// are added to every profile built here.
        /// </summary>
        internal GalviTecControl VIZCtrl;

        /// <summary>
        /// Preset last installed by IApplyPreset; it changes only after a successful install. When
        /// it is Custom, the built-in preset actually underneath is _customBasePreset.
        /// </summary>
        private InputPreset _currentPreset = InputPreset.Default;
        /// <summary>
        /// Built-in preset beneath the custom overrides; together with _customOverrides it is what
        /// IApplyPreset(Custom) builds and what gets written to the active preset file.
        /// </summary>
        private InputPreset _customBasePreset = InputPreset.Default;
        /// <summary>
        /// Override items; any group (same Layer.Action key) present here replaces the baseline
        /// group of that key as a whole. The list is always swapped for a new one rather than
        /// edited in place, which is what lets callers keep the old reference for rollback.
        /// </summary>
        private List<InputBindingItem> _customOverrides = new List<InputBindingItem>();
        /// <summary>
        /// Set once EnsureCustomLoaded has run; SetActiveCustomPresetName clears it so the next
        /// access reloads from the newly named file.
        /// </summary>
        private bool _customLoaded = false;
        /// <summary>
        /// Name of the preset file that the custom state belongs to. Empty means no named file yet;
        /// SaveActiveCustomPreset then falls back to DEFAULT_CUSTOM_PRESET_NAME.
        /// </summary>
        private string _customPresetName = string.Empty;
        /// <summary>
        /// Guard for EnsureCustomPresetMigrated. It is set before the attempt, so a migration that
        /// throws is not retried by this instance.
        /// </summary>
        private bool _customPresetMigrated = false;
        /// <summary>
        /// Used both as the default preset file name and as the INI section that holds the
        /// BasePreset value.
        /// </summary>
        private const string DEFAULT_CUSTOM_PRESET_NAME = "Custom";

        public InputPreset CurrentPreset
        {
            get { return _currentPreset; }
        }

        /// <summary>
        /// Set by the custom-binding and preset-file methods only. ApplyPreset, LoadDefault and the
        /// setting properties leave it unchanged, so after those calls it still holds the result of
        /// an earlier operation.
        /// </summary>
        public OperationResult LastOperationResult { get; private set; }
        public OperationStatus LastOperationStatus
        {
            get
            {
                // Built anew on each read from the current LastOperationResult, tagged with
                // "Input".
                return OperationStatus.From("Input", LastOperationResult);
            }
        }

        /// <summary>
        /// The core object from the control's CoreCtrl goes to ManagerBase. The control itself is
        /// kept so the view can be reached when profiles are built.
        /// </summary>
        internal InputManager(GalviTecControl ctrl)
            : base(ctrl.CoreCtrl.VIZCore)
        {
            VIZCtrl = ctrl;
        }

        /// <summary>
        /// The success flag from IApplyPreset is dropped here and LastOperationResult is not set,
        /// so a caller cannot tell whether the preset was installed.
        /// </summary>
        public void ApplyPreset(InputPreset preset)
        {
            IApplyPreset(preset);
        }

        /// <summary>
        /// Builds an engine binding profile for the preset and installs it. For Custom, the stored
        /// base preset is built, then the stored overrides are laid on the finished profile and the
        /// engine's own validation is consulted. Returns false, leaving the engine profile and
        /// _currentPreset unchanged, when the core is missing or the custom profile has validation
        /// errors. The ApplyCustomBindings, ImportCustomBindings and ApplyCustomPreset methods rely
        /// on this false result to roll back their field changes.
        /// </summary>
        internal bool IApplyPreset(InputPreset preset)
        {
            if (VIZCore == null) return false;

            InputPreset effective = preset;
            if (preset == InputPreset.Custom)
            {
                // Must run before _customBasePreset is read, or a preset file that has not been
                // loaded yet would be ignored.
                EnsureCustomLoaded();
                effective = _customBasePreset;
            }

            ViewManager view = VIZCtrl.CoreCtrl.View;
            // The view's drag and manipulation modes are cleared before the build, so they stay
            // cleared even when a custom profile then fails validation and is not installed.
            view.NavigationDragMode = NavigationDragMode.NONE;
            view.ClearManipulationMode();

            // These four builder steps must stay the same as in BuildBaselineItems, otherwise the
            // baseline used for merging and diffing would not match what is installed.
            InputBindingProfileBuilder builder = INPUT_BuildPresetBuilder(effective);
            VIZCoreBase.INPUT_EnsureStandardDragModes(builder, effective);
            view.ApplyDragModeSelectionBlock(builder, effective);
            view.ApplyDoubleClickFitBinding(builder);
            InputBindingProfile profile = builder.Build();

            // Built-in presets are installed without validation; only the custom path can fail
            // here.
            if (preset == InputPreset.Custom)
            {
                // Overrides go onto the already built profile, and the profile's own validation
                // errors, not ValidateCustomBindings, decide acceptance at this point.
                VIZCoreBase.INPUT_ApplyOverrides(profile, _customOverrides);
                if (profile.GetValidationErrors().Count > 0)
                {
                    return false;
                }
            }

            // _currentPreset stays Custom when Custom was requested, even though the profile
            // underneath came from _customBasePreset.
            VIZCore.InputManager.SetBindingProfile(profile);
            _currentPreset = preset;
            return true;
        }

        public void LoadDefault()
        {
            ApplyPreset(InputPreset.Default);
        }

        /// <summary>
        /// Each engine setting below is a plain pass-through to VIZCore.InputManager. With no core,
        /// a getter returns 0 (false for the bool) and a setter does nothing.
        /// </summary>
        public double OrbitSensitivity
        {
            get
            {
                if (VIZCore == null) return 0;
                return VIZCore.InputManager.OrbitSensitivity;
            }
            set
            {
                if (VIZCore == null) return;
                VIZCore.InputManager.OrbitSensitivity = value;
            }
        }

        public double PanSensitivity
        {
            get
            {
                if (VIZCore == null) return 0;
                return VIZCore.InputManager.PanSensitivity;
            }
            set
            {
                if (VIZCore == null) return;
                VIZCore.InputManager.PanSensitivity = value;
            }
        }

        public double ZoomDragSensitivity
        {
            get
            {
                if (VIZCore == null) return 0;
                return VIZCore.InputManager.ZoomDragSensitivity;
            }
            set
            {
                if (VIZCore == null) return;
                VIZCore.InputManager.ZoomDragSensitivity = value;
            }
        }

        public double RollSensitivity
        {
            get
            {
                if (VIZCore == null) return 0;
                return VIZCore.InputManager.RollSensitivity;
            }
            set
            {
                if (VIZCore == null) return;
                VIZCore.InputManager.RollSensitivity = value;
            }
        }

        public double LookSensitivity
        {
            get
            {
                if (VIZCore == null) return 0;
                return VIZCore.InputManager.LookSensitivity;
            }
            set
            {
                if (VIZCore == null) return;
                VIZCore.InputManager.LookSensitivity = value;
            }
        }

        public double WalkSpeedRatio
        {
            get
            {
                if (VIZCore == null) return 0;
                return VIZCore.InputManager.WalkSpeedRatio;
            }
            set
            {
                if (VIZCore == null) return;
                VIZCore.InputManager.WalkSpeedRatio = value;
            }
        }

        public double WalkSpeedBoostScale
        {
            get
            {
                if (VIZCore == null) return 0;
                return VIZCore.InputManager.WalkSpeedBoostScale;
            }
            set
            {
                if (VIZCore == null) return;
                VIZCore.InputManager.WalkSpeedBoostScale = value;
            }
        }

        public double FlySpeedRatio
        {
            get
            {
                if (VIZCore == null) return 0;
                return VIZCore.InputManager.FlySpeedRatio;
            }
            set
            {
                if (VIZCore == null) return;
                VIZCore.InputManager.FlySpeedRatio = value;
            }
        }

        public double FlySpeedBoostScale
        {
            get
            {
                if (VIZCore == null) return 0;
                return VIZCore.InputManager.FlySpeedBoostScale;
            }
            set
            {
                if (VIZCore == null) return;
                VIZCore.InputManager.FlySpeedBoostScale = value;
            }
        }

        public bool IsWheelDirectionInverted
        {
            get
            {
                if (VIZCore == null) return false;
                return VIZCore.InputManager.IsWheelDirectionInverted;
            }
            set
            {
                if (VIZCore == null) return;
                VIZCore.InputManager.IsWheelDirectionInverted = value;
            }
        }

        /// <summary>
        /// Timing values read TimeSpan.Zero when there is no core.
        /// </summary>
        public TimeSpan ClickDuration
        {
            get
            {
                if (VIZCore == null) return TimeSpan.Zero;
                return VIZCore.InputManager.ClickDuration;
            }
            set
            {
                if (VIZCore == null) return;
                VIZCore.InputManager.ClickDuration = value;
            }
        }

        public TimeSpan LongPressDuration
        {
            get
            {
                if (VIZCore == null) return TimeSpan.Zero;
                return VIZCore.InputManager.LongPressDuration;
            }
            set
            {
                if (VIZCore == null) return;
                VIZCore.InputManager.LongPressDuration = value;
            }
        }

        /// <summary>
        /// Exposed as int over the engine's unsigned value. A negative assignment is ignored with
        /// no error or status, so the previous tolerance stays in effect.
        /// </summary>
        public int ClickToleranceInPixels
        {
            get
            {
                if (VIZCore == null) return 0;
                return (int)VIZCore.InputManager.ClickToleranceInPixels;
            }
            set
            {
                if (VIZCore == null) return;
                if (value < 0) return;
                VIZCore.InputManager.ClickToleranceInPixels = (uint)value;
            }
        }

        /// <summary>
        /// Replaces, for every Layer.Action key present in items, the whole custom group of that
        /// key with the given items, and keeps other existing override groups. For example, passing
        /// one Global.PickAtCursor item leaves overrides for other keys alone but removes any other
        /// PickAtCursor bindings in the Global layer. The merged result is checked by
        /// ValidateCustomBindings before anything changes. Only differences from the baseline are
        /// stored, then the profile is installed with rollback on rejection, and the active preset
        /// file is rewritten.
        /// </summary>
        public bool ApplyCustomBindings(List<InputBindingItem> items)
        {
            if (VIZCore == null)
            {
                LastOperationResult = OperationResult.NotInitialized;
                return false;
            }

            // An empty list is refused. Clearing all overrides goes through ResetCustomBindings.
            if (items == null || items.Count == 0)
            {
                LastOperationResult = OperationResult.InvalidArgument;
                return false;
            }

            EnsureCustomLoaded();

            // When a built-in preset is active, it becomes the new custom base, and the previously
            // stored custom base is replaced.
            InputPreset basePreset = _currentPreset == InputPreset.Custom ? _customBasePreset : _currentPreset;
            List<InputBindingItem> desired = BuildDesiredOverrides(items);
            // BuildDesiredOverrides returns null only when items contains a null entry.
            if (desired == null)
            {
                LastOperationResult = OperationResult.InvalidArgument;
                return false;
            }

            List<InputBindingItem> baseline = BuildBaselineItems(basePreset);
            List<InputBindingItem> merged = MergeEffective(baseline, desired);

            // Only pass or fail is used here; GetBindingValidationMessage recomputes the text for
            // callers that want it.
            string validationMessage = ValidateCustomBindings(merged);
            if (validationMessage != null)
            {
                LastOperationResult = OperationResult.InvalidArgument;
                return false;
            }

            // Groups that end up identical to the baseline are dropped, so choosing bindings equal
            // to the preset removes the override.
            desired = ReduceToDiff(baseline, desired);

            InputPreset prevBase = _customBasePreset;
            List<InputBindingItem> prevOverrides = _customOverrides;
            _customBasePreset = basePreset;
            _customOverrides = desired;

            // IApplyPreset reads the fields just assigned. If the engine rejects the profile, the
            // previous base and override list are put back.
            if (!IApplyPreset(InputPreset.Custom))
            {
                _customBasePreset = prevBase;
                _customOverrides = prevOverrides;
                LastOperationResult = OperationResult.EngineRejected;
                return false;
            }

            // The result of the file write is not checked, so Success is reported even if saving
            // failed.
            SaveActiveCustomPreset();
            LastOperationResult = OperationResult.Success;
            return true;
        }

        /// <summary>
        /// Returns clones of the bindings currently in effect: baseline plus overrides when Custom
        /// is active, otherwise just the active built-in preset's baseline with stored overrides
        /// ignored. Callers may edit the returned items without affecting stored state.
        /// </summary>
        public List<InputBindingItem> GetCustomBindings()
        {
            List<InputBindingItem> result = new List<InputBindingItem>();
            if (VIZCore == null) return result;

            EnsureCustomLoaded();

            InputPreset basePreset = _currentPreset == InputPreset.Custom ? _customBasePreset : _currentPreset;
            List<InputBindingItem> baseline = BuildBaselineItems(basePreset);
            List<InputBindingItem> effective = _currentPreset == InputPreset.Custom ? MergeEffective(baseline, _customOverrides) : baseline;

            foreach (InputBindingItem item in effective)
            {
                result.Add(item.Clone());
            }

            return result;
        }

        /// <summary>
        /// Drops all overrides and rewrites the active preset file with the base preset alone. If
        /// Custom was active, the base preset is installed, so CurrentPreset becomes that built-in
        /// preset rather than Custom.
        /// </summary>
        public void ResetCustomBindings()
        {
            if (VIZCore == null) return;

            EnsureCustomLoaded();
            _customOverrides = new List<InputBindingItem>();
            SaveActiveCustomPreset();
            if (_currentPreset == InputPreset.Custom)
            {
                IApplyPreset(_customBasePreset);
            }
        }

        /// <summary>
        /// Writes the stored custom state (base and overrides) to path even when Custom is not the
        /// active preset. SaveCustomToIni throws on a failed write, which the catch turns into
        /// FileWriteError.
        /// </summary>
        public bool ExportCustomBindings(string path)
        {
            if (VIZCore == null)
            {
                LastOperationResult = OperationResult.NotInitialized;
                return false;
            }

            if (string.IsNullOrEmpty(path))
            {
                LastOperationResult = OperationResult.InvalidArgument;
                return false;
            }

            EnsureCustomLoaded();
            try
            {
                SaveCustomToIni(path);
                LastOperationResult = OperationResult.Success;
                return true;
            }
            catch
            {
                LastOperationResult = OperationResult.FileWriteError;
                return false;
            }
        }

        /// <summary>
        /// Loads base and overrides from an INI file, validates the merged result, stores the
        /// reduced diff as the custom state and installs it with rollback on rejection. Unlike
        /// ApplyCustomBindings, the file's overrides replace all existing overrides instead of
        /// being merged with them. The state is saved under the active preset name and the name
        /// itself is not changed.
        /// </summary>
        public bool ImportCustomBindings(string path)
        {
            if (VIZCore == null)
            {
                LastOperationResult = OperationResult.NotInitialized;
                return false;
            }

            if (string.IsNullOrEmpty(path))
            {
                LastOperationResult = OperationResult.InvalidArgument;
                return false;
            }

            if (!File.Exists(path))
            {
                LastOperationResult = OperationResult.FileNotFound;
                return false;
            }

            EnsureCustomLoaded();

            InputPreset newBase;
            List<InputBindingItem> newOverrides;
            // LoadCustomFromIni reports failure only when the file is absent; unreadable binding
            // entries are skipped instead of failing the load.
            if (!LoadCustomFromIni(path, out newBase, out newOverrides))
            {
                LastOperationResult = OperationResult.InvalidFileFormat;
                return false;
            }

            List<InputBindingItem> baseline = BuildBaselineItems(newBase);
            List<InputBindingItem> merged = MergeEffective(baseline, newOverrides);

            string validationMessage = ValidateCustomBindings(merged);
            if (validationMessage != null)
            {
                LastOperationResult = OperationResult.InvalidFileFormat;
                return false;
            }

            InputPreset prevBase = _customBasePreset;
            List<InputBindingItem> prevOverrides = _customOverrides;
            _customBasePreset = newBase;
            _customOverrides = ReduceToDiff(baseline, newOverrides);

            if (!IApplyPreset(InputPreset.Custom))
            {
                _customBasePreset = prevBase;
                _customOverrides = prevOverrides;
                LastOperationResult = OperationResult.EngineRejected;
                return false;
            }

            SaveActiveCustomPreset();
            LastOperationResult = OperationResult.Success;
            return true;
        }

        /// <summary>
        /// Built-in preset underlying the current bindings: the active preset itself, or the stored
        /// custom base when Custom is active. Default when there is no core.
        /// </summary>
        internal InputPreset EffectiveBasePreset
        {
            get
            {
                if (VIZCore == null) return InputPreset.Default;
                if (_currentPreset != InputPreset.Custom) return _currentPreset;
                EnsureCustomLoaded();
                return _customBasePreset;
            }
        }

        /// <summary>
        /// Preview of what a preset would bind without installing it. For Custom it uses the stored
        /// base and overrides even when Custom is not the active preset.
        /// </summary>
        internal List<InputBindingItem> GetBindingsPreview(InputPreset preset)
        {
            if (VIZCore == null) return new List<InputBindingItem>();
            EnsureCustomLoaded();

            InputPreset basePreset = preset == InputPreset.Custom ? _customBasePreset : preset;
            return GetBindingsPreviewFor(basePreset, preset == InputPreset.Custom ? _customOverrides : null);
        }

        /// <summary>
        /// Baseline of basePreset with overrides merged group by group; a null or empty overrides
        /// list gives the plain baseline. Items are cloned so the caller cannot alter stored
        /// overrides.
        /// </summary>
        internal List<InputBindingItem> GetBindingsPreviewFor(InputPreset basePreset, List<InputBindingItem> overrides)
        {
            List<InputBindingItem> result = new List<InputBindingItem>();
            if (VIZCore == null) return result;

            List<InputBindingItem> items = BuildBaselineItems(basePreset);
            List<InputBindingItem> effective = overrides != null && overrides.Count > 0 ?
                MergeEffective(items, overrides) : items;

            foreach (InputBindingItem item in effective)
            {
                result.Add(item.Clone());
            }

            return result;
        }

        internal bool LoadCustomBindingFile(string path, out InputPreset basePreset, out List<InputBindingItem> overrides)
        {
            return LoadCustomFromIni(path, out basePreset, out overrides);
        }

        /// <summary>
        /// Writes a custom binding file: section "Custom" holds BasePreset as an integer, and
        /// section "Bindings" has one key per Layer.Action group whose value is the items' INI
        /// codes joined by '|'. For example, two overrides of Global.PickAtCursor become a single
        /// key "Global.PickAtCursor" with value "code1|code2". Any exception, including a null
        /// overrides list, yields false.
        /// </summary>
        internal bool ExportCustomBindingsFor(string path, InputPreset basePreset, List<InputBindingItem> overrides)
        {
            if (string.IsNullOrEmpty(path)) return false;

            try
            {
                IniFile ini = new IniFile();
                ini[DEFAULT_CUSTOM_PRESET_NAME]["BasePreset"] = (int)basePreset;

                Dictionary<string, List<string>> groups = new Dictionary<string, List<string>>();
                foreach (InputBindingItem item in overrides)
                {
                    string groupKey = GetOverrideKey(item);
                    if (!groups.ContainsKey(groupKey))
                    {
                        groups.Add(groupKey, new List<string>());
                    }
                    groups[groupKey].Add(item.ToIniCode());
                }

                foreach (KeyValuePair<string, List<string>> kv in groups)
                {
                    ini["Bindings"][kv.Key] = string.Join("|", kv.Value.ToArray());
                }

                // FileMode.Create replaces any existing file completely, so groups not in
                // overrides disappear from it.
                ini.Save(path, FileMode.Create);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Reports whether stored overrides exist, whether or not Custom is the active preset.
        /// </summary>
        internal bool HasCustomBindings()
        {
            if (VIZCore == null) return false;
            EnsureCustomLoaded();
            return _customOverrides.Count > 0;
        }

        /// <summary>
        /// Applies one edited binding and returns null on success or a localized message on
        /// failure. The item's group becomes just this item, so other bindings of the same action
        /// in that layer are dropped. With pushOutConflict, when another action in the same layer
        /// already uses the same trigger, that action's group is resubmitted too: either as its
        /// remaining non-clashing assigned bindings, or, if it has none, as a single unassigned
        /// clone. Because groups are replaced whole, leaving the clashing item out of the
        /// resubmitted group is what removes it.
        /// </summary>
        internal string ApplyCustomBindingItem(InputBindingItem item, bool pushOutConflict)
        {
            if (VIZCore == null || item == null) return LanguageManager.GetString("T01927", "바인딩 설정이 실패하였습니다.");

            List<InputBindingItem> changes = new List<InputBindingItem>();
            changes.Add(item);

            if (pushOutConflict && item.Assigned)
            {
                InputBindingItem conflict = FindTriggerConflict(item);
                if (conflict != null)
                {
                    List<InputBindingItem> siblings = new List<InputBindingItem>();
                    // Siblings come from the effective bindings, so a conflict with a preset
                    // binding that has no override is handled too.
                    foreach (InputBindingItem current in GetCustomBindings())
                    {
                        if (current.Layer == conflict.Layer && current.Action == conflict.Action &&
                            current.Assigned && !current.TriggerCompareTo(item))
                        {
                            siblings.Add(current);
                        }
                    }

                    // The conflicting action had only the clashing binding; an unassigned clone
                    // replaces its group so the action keeps an explicit empty override.
                    if (siblings.Count == 0)
                    {
                        InputBindingItem cleared = conflict.Clone();
                        cleared.Assigned = false;
                        changes.Add(cleared);
                    }
                    else
                    {
                        changes.AddRange(siblings);
                    }
                }
            }

            if (ApplyCustomBindings(changes))
            {
                return null;
            }

            // The message is recomputed from the same changes. If validation passes and the engine
            // was the one to reject, the generic failure text is returned.
            string message = GetBindingValidationMessage(changes);
            return message ?? LanguageManager.GetString("T01927", "바인딩 설정이 실패하였습니다.");
        }

        /// <summary>
        /// Returns the first effective binding in the candidate's layer that belongs to a different
        /// action and has the same trigger according to TriggerCompareTo. Unassigned bindings are
        /// never conflicts, and a second binding of the same action is not treated as one.
        /// </summary>
        internal InputBindingItem FindTriggerConflict(InputBindingItem candidate)
        {
            if (VIZCore == null) return null;
            if (candidate == null || !candidate.Assigned) return null;

            foreach (InputBindingItem current in GetCustomBindings())
            {
                if (!current.Assigned) continue;
                if (current.Layer != candidate.Layer) continue;
                if (current.Action == candidate.Action) continue;

                if (current.TriggerCompareTo(candidate))
                {
                    return current;
                }
            }

            return null;
        }

        /// <summary>
        /// Runs the same merge and check as ApplyCustomBindings without changing any state. Null
        /// means it passes, or that there is nothing to check: no core, an empty list, or a null
        /// entry.
        /// </summary>
        internal string GetBindingValidationMessage(List<InputBindingItem> items)
        {
            if (VIZCore == null) return null;
            if (items == null || items.Count == 0) return null;

            EnsureCustomLoaded();
            InputPreset basePreset = _currentPreset == InputPreset.Custom ? _customBasePreset : _currentPreset;

            List<InputBindingItem> desired = BuildDesiredOverrides(items);
            if (desired == null) return null;

            return ValidateCustomBindings(MergeEffective(BuildBaselineItems(basePreset), desired));
        }

        /// <summary>
        /// Returns the first rule broken by the merged bindings as a localized message, or null
        /// when all hold. Null or unassigned items are skipped. Each assigned item must use a
        /// gesture fitting its action's category and have its required button or key. Walk-only and
        /// fly-only actions must sit in their own layer, and no two actions in one layer may share
        /// a trigger. After the loop, at least one assigned Global pick action must exist, so an
        /// empty list fails with the pick message.
        /// </summary>
        internal string ValidateCustomBindings(List<InputBindingItem> merged)
        {
            if (merged == null) return LanguageManager.GetString("T01927", "바인딩 설정이 실패하였습니다.");

            bool hasPickAction = false;

            for (int i = 0; i < merged.Count; i++)
            {
                InputBindingItem current = merged[i];
                if (current == null || !current.Assigned) continue;

                // The category comes from the engine; actions whose category is none of the four
                // cases below get no gesture check here.
                InputActionCategory category = VIZCoreBase.INPUT_GetActionCategory(current.Action);
                switch (category)
                {
                    case InputActionCategory.Drag:
                        if (current.Gesture != InputGestureType.Drag &&
                            current.Gesture != InputGestureType.SequenceDrag)
                        {
                            return current.Action + " : " + LanguageManager.GetString("T01932", "드래그 계열 동작에는 드래그 제스처만 지정할 수 있습니다.");
                        }
                        // A sequence drag needs both its first and its second button set; a plain
                        // drag needs only the first.
                        if (current.Buttons == InputMouseButtons.None ||
                            (current.Gesture == InputGestureType.SequenceDrag && current.SecondButtons == InputMouseButtons.None))
                        {
                            return current.Action + " : " + LanguageManager.GetString("T01936", "마우스 버튼 또는 키를 지정해야 합니다.");
                        }
                        break;
                    case InputActionCategory.Discrete:
                        if (current.Gesture != InputGestureType.Press &&
                            current.Gesture != InputGestureType.Click &&
                            current.Gesture != InputGestureType.DoubleClick &&
                            current.Gesture != InputGestureType.LongPress)
                        {
                            return current.Action + " : " + LanguageManager.GetString("T01933", "단발 계열 동작에는 누름/클릭 제스처만 지정할 수 있습니다.");
                        }
                        if (current.Buttons == InputMouseButtons.None)
                        {
                            return current.Action + " : " + LanguageManager.GetString("T01936", "마우스 버튼 또는 키를 지정해야 합니다.");
                        }
                        break;
                    // Wheel actions have no button requirement.
                    case InputActionCategory.Wheel:
                        if (current.Gesture != InputGestureType.Wheel)
                        {
                            return current.Action + " : " + LanguageManager.GetString("T01934", "휠 계열 동작에는 휠 제스처만 지정할 수 있습니다.");
                        }
                        break;
                    case InputActionCategory.Key:
                        if (current.Gesture != InputGestureType.Key)
                        {
                            return current.Action + " : " + LanguageManager.GetString("T01935", "키 계열 동작에는 키 제스처만 지정할 수 있습니다.");
                        }
                        // A key code of 0 counts as no key assigned.
                        if (current.KeyCode == 0)
                        {
                            return current.Action + " : " + LanguageManager.GetString("T01936", "마우스 버튼 또는 키를 지정해야 합니다.");
                        }
                        break;
                }

                // For example, WalkForward bound in the Global layer is rejected even with a valid
                // key gesture.
                if ((IsWalkOnlyAction(current.Action) && current.Layer != InputBindingLayer.Walk) ||
                    (IsFlyOnlyAction(current.Action) && current.Layer != InputBindingLayer.Fly))
                {
                    return current.Action + " : " + LanguageManager.GetString("T01939", "보행/비행 모드 전용 동작입니다.");
                }

                // Only Global-layer picks count toward the final rule; a pick bound in Walk or Fly
                // alone does not satisfy it.
                if (current.Layer == InputBindingLayer.Global &&
                    (current.Action == InputAction.PickAtCursor || current.Action == InputAction.PickInRegion))
                {
                    hasPickAction = true;
                }

                // Starting at i + 1 checks each pair once; the message names both actions of the
                // first clashing pair found.
                for (int j = i + 1; j < merged.Count; j++)
                {
                    InputBindingItem other = merged[j];
                    if (other == null || !other.Assigned) continue;
                    if (other.Layer != current.Layer) continue;
                    if (other.Action == current.Action) continue;

                    if (other.TriggerCompareTo(current))
                    {
                        return current.Action + " / " + other.Action + " : " + LanguageManager.GetString("T01937", "같은 제스처가 두 동작에 중복 지정되었습니다.");
                    }
                }
            }

            if (!hasPickAction)
            {
                return LanguageManager.GetString("T01938", "선택 동작(클릭 선택 또는 영역 선택)은 최소 1개 유지해야 합니다.");
            }

            return null;
        }

        /// <summary>
        /// True only when Custom is active and some Global override either belongs to FitAtCursor
        /// (assigned or not) or assigns a plain left double-click without modifiers to any action.
        /// Either case means the custom bindings themselves decide what a left double-click does.
        /// </summary>
        internal bool INPUT_HasCustomDoubleClickFitOverride()
        {
            if (_currentPreset != InputPreset.Custom) return false;

            foreach (InputBindingItem item in _customOverrides)
            {
                if (item.Layer != InputBindingLayer.Global) continue;
                if (item.Action == InputAction.FitAtCursor) return true;
                if (item.Assigned &&
                    item.Gesture == InputGestureType.DoubleClick &&
                    item.Buttons == InputMouseButtons.Left &&
                    item.Modifiers == InputModifierKeys.None)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Path of the single-file layout that EnsureCustomPresetMigrated copies from; the folder
        /// is created as a side effect of asking for the path.
        /// </summary>
        internal string INPUT_GetCustomIniFile()
        {
            string path = System.Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            path = string.Format("{0}\\JALRIREL\\GalviTec.NET", path);
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
            return string.Format("{0}\\InputBinding.ini", path);
        }

        /// <summary>
        /// Loads the active custom preset file into the fields once per name. It runs the migration
        /// first, adopts the default preset name when no name is set and that file exists, then
        /// loads. If there is no name or no file, it falls back to the Default base with no
        /// overrides while keeping the name. The flag is set before loading, so an exception from
        /// the file read is not retried and leaves the earlier field values in place. Loaded
        /// overrides are neither validated nor reduced here.
        /// </summary>
        private void EnsureCustomLoaded()
        {
            if (_customLoaded) return;
            _customLoaded = true;

            EnsureCustomPresetMigrated();

            if (string.IsNullOrEmpty(_customPresetName) &&
                File.Exists(INPUT_GetCustomPresetFile(DEFAULT_CUSTOM_PRESET_NAME)))
            {
                _customPresetName = DEFAULT_CUSTOM_PRESET_NAME;
            }

            InputPreset basePreset;
            List<InputBindingItem> overrides;
            if (!string.IsNullOrEmpty(_customPresetName) &&
                LoadCustomFromIni(INPUT_GetCustomPresetFile(_customPresetName), out basePreset, out overrides))
            {
                _customBasePreset = basePreset;
                _customOverrides = overrides;
                return;
            }

            _customBasePreset = InputPreset.Default;
            _customOverrides = new List<InputBindingItem>();
        }

        /// <summary>
        /// Builds the profile of a built-in preset with the same steps as IApplyPreset and lists it
        /// as binding items. This is the reference that overrides are merged into and diffed
        /// against.
        /// </summary>
        private List<InputBindingItem> BuildBaselineItems(InputPreset basePreset)
        {
            ViewManager view = VIZCtrl.CoreCtrl.View;
            InputBindingProfileBuilder builder = INPUT_BuildPresetBuilder(basePreset);
            VIZCoreBase.INPUT_EnsureStandardDragModes(builder, basePreset);
            view.ApplyDragModeSelectionBlock(builder, basePreset);
            view.ApplyDoubleClickFitBinding(builder);
            return VIZCoreBase.INPUT_EnumerateProfile(builder.Build());
        }

        /// <summary>
        /// Combines new items with stored overrides by group: stored groups whose key does not
        /// appear in items are kept as clones, then every item is added as a clone marked Source
        /// Custom. For example, stored overrides Global.A and Global.B plus two new Global.B items
        /// give a clone of A followed by both new B items, and the old B is dropped. A null entry
        /// makes the whole result null.
        /// </summary>
        private List<InputBindingItem> BuildDesiredOverrides(List<InputBindingItem> items)
        {
            Dictionary<string, bool> groupKeys = new Dictionary<string, bool>();
            foreach (InputBindingItem item in items)
            {
                if (item == null) return null;
                groupKeys[GetOverrideKey(item)] = true;
            }

            List<InputBindingItem> desired = new List<InputBindingItem>();
            foreach (InputBindingItem current in _customOverrides)
            {
                if (!groupKeys.ContainsKey(GetOverrideKey(current)))
                {
                    desired.Add(current.Clone());
                }
            }

            foreach (InputBindingItem item in items)
            {
                InputBindingItem normalized = item.Clone();
                normalized.Source = InputBindingSource.Custom;
                desired.Add(normalized);
            }

            return desired;
        }

        /// <summary>
        /// Replaces whole groups: every baseline item whose Layer.Action key appears in overrides
        /// is dropped and all override items are appended after the surviving baseline items. For
        /// example, baseline Global.PickAtCursor and Global.FitAtCursor with an unassigned
        /// FitAtCursor override gives PickAtCursor plus the unassigned FitAtCursor item, which
        /// leaves that action unbound because validation and conflict checks skip unassigned items.
        /// Items are added by reference, not cloned.
        /// </summary>
        private static List<InputBindingItem> MergeEffective(List<InputBindingItem> baseline, List<InputBindingItem> overrides)
        {
            Dictionary<string, bool> overrideGroups = new Dictionary<string, bool>();
            foreach (InputBindingItem item in overrides)
            {
                overrideGroups[GetOverrideKey(item)] = true;
            }

            List<InputBindingItem> merged = new List<InputBindingItem>();
            foreach (InputBindingItem item in baseline)
            {
                if (!overrideGroups.ContainsKey(GetOverrideKey(item)))
                {
                    merged.Add(item);
                }
            }
            foreach (InputBindingItem item in overrides)
            {
                merged.Add(item);
            }

            return merged;
        }

        /// <summary>
        /// Keeps only the desired groups that differ from the baseline group with the same key,
        /// with every item of a kept group retained. A group with no baseline counterpart is
        /// compared against an empty list, so a group holding only unassigned items (0 assigned
        /// against 0 baseline) is dropped as equal.
        /// </summary>
        private static List<InputBindingItem> ReduceToDiff(List<InputBindingItem> baseline, List<InputBindingItem> desired)
        {
            Dictionary<string, List<InputBindingItem>> desiredGroups = new Dictionary<string, List<InputBindingItem>>();
            foreach (InputBindingItem item in desired)
            {
                string key = GetOverrideKey(item);
                if (!desiredGroups.ContainsKey(key))
                {
                    desiredGroups.Add(key, new List<InputBindingItem>());
                }
                desiredGroups[key].Add(item);
            }

            Dictionary<string, List<InputBindingItem>> baselineGroups = new Dictionary<string, List<InputBindingItem>>();
            foreach (InputBindingItem item in baseline)
            {
                string key = GetOverrideKey(item);
                if (!baselineGroups.ContainsKey(key))
                {
                    baselineGroups.Add(key, new List<InputBindingItem>());
                }
                baselineGroups[key].Add(item);
            }

            List<InputBindingItem> reduced = new List<InputBindingItem>();
            foreach (KeyValuePair<string, List<InputBindingItem>> desiredGroup in desiredGroups)
            {
                List<InputBindingItem> baselineGroupList;
                if (!baselineGroups.TryGetValue(desiredGroup.Key, out baselineGroupList))
                {
                    baselineGroupList = new List<InputBindingItem>();
                }

                if (!GroupEqualsBaseline(desiredGroup.Value, baselineGroupList))
                {
                    reduced.AddRange(desiredGroup.Value);
                }
            }

            return reduced;
        }

        /// <summary>
        /// Compares the assigned items of a desired group with all items of the baseline group. The
        /// counts must match, and every desired item must find a baseline item with the same
        /// trigger, direction inversion and exactly equal SensitivityScale. Matches are not used
        /// up, so one baseline item can match several desired items.
        /// </summary>
        private static bool GroupEqualsBaseline(List<InputBindingItem> desiredGroup, List<InputBindingItem> baselineGroup)
        {
            List<InputBindingItem> assignedDesired = new List<InputBindingItem>();
            foreach (InputBindingItem item in desiredGroup)
            {
                if (item.Assigned) assignedDesired.Add(item);
            }

            if (assignedDesired.Count != baselineGroup.Count) return false;

            foreach (InputBindingItem d in assignedDesired)
            {
                bool matched = false;
                foreach (InputBindingItem b in baselineGroup)
                {
                    if (b.TriggerCompareTo(d) &&
                        b.IsDirectionInverted == d.IsDirectionInverted &&
                        b.SensitivityScale == d.SensitivityScale)
                    {
                        matched = true;
                        break;
                    }
                }

                if (!matched) return false;
            }

            return true;
        }

        /// <summary>
        /// Key such as "Global.PickAtCursor" built from the enum names. It is also the INI key, so
        /// renaming an enum member changes the stored key and LoadCustomFromIni will skip older
        /// entries.
        /// </summary>
        private static string GetOverrideKey(InputBindingItem item)
        {
            return string.Format("{0}.{1}", item.Layer, item.Action);
        }

        /// <summary>
        /// Actions that ValidateCustomBindings accepts only in the Walk layer.
        /// </summary>
        private static bool IsWalkOnlyAction(InputAction action)
        {
            switch (action)
            {
                case InputAction.WalkRate:
                case InputAction.WalkElevateRate:
                case InputAction.WalkForward:
                case InputAction.WalkBackward:
                case InputAction.WalkStrafeLeft:
                case InputAction.WalkStrafeRight:
                case InputAction.WalkElevateUp:
                case InputAction.WalkElevateDown:
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Actions that ValidateCustomBindings accepts only in the Fly layer.
        /// </summary>
        private static bool IsFlyOnlyAction(InputAction action)
        {
            switch (action)
            {
                case InputAction.FlyRate:
                case InputAction.FlyElevateRate:
                case InputAction.FlyForward:
                case InputAction.FlyBackward:
                case InputAction.FlyStrafeLeft:
                case InputAction.FlyStrafeRight:
                case InputAction.FlyElevateUp:
                case InputAction.FlyElevateDown:
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Turns the false result of ExportCustomBindingsFor into an exception so that the catch in
        /// ExportCustomBindings reports FileWriteError.
        /// </summary>
        private void SaveCustomToIni(string path)
        {
            if (!ExportCustomBindingsFor(path, _customBasePreset, _customOverrides))
            {
                throw new IOException("Could not write custom bindings.");
            }
        }

        /// <summary>
        /// Reads a file written by ExportCustomBindingsFor. The outputs are given defaults first,
        /// and false is returned only when the file is absent; every other problem just skips the
        /// affected entry. BasePreset is read through ToInt with the arguments shown and cast to
        /// InputPreset. A Bindings key must split into exactly two parts that parse as layer and
        /// action, and each '|'-separated code becomes one item of that group.
        /// </summary>
        private bool LoadCustomFromIni(string path, out InputPreset basePreset, out List<InputBindingItem> overrides)
        {
            basePreset = InputPreset.Default;
            overrides = new List<InputBindingItem>();
            if (!File.Exists(path)) return false;

            IniFile ini = new IniFile();
            ini.Load(path, false);

            basePreset = (InputPreset)ini[DEFAULT_CUSTOM_PRESET_NAME]["BasePreset"].ToInt(0, 0, 6);
            foreach (KeyValuePair<string, IniValue> pair in ini["Bindings"])
            {
                string[] keys = pair.Key.Split('.');
                InputBindingLayer layer;
                InputAction action;
                // Enum.TryParse is case-sensitive here and also accepts numeric strings, so a key
                // such as "0.3" would parse as well.
                if (keys.Length == 2 && Enum.TryParse(keys[0], out layer) && Enum.TryParse(keys[1], out action))
                {
                    string joined = pair.Value.ToString();
                    if (!string.IsNullOrEmpty(joined))
                    {
                        string[] codes = joined.Split('|');
                        foreach (string code in codes)
                        {
                            InputBindingItem item = new InputBindingItem();
                            item.Layer = layer;
                            item.Action = action;
                            item.Source = InputBindingSource.Custom;

                            // Codes that FromIniCode rejects are dropped silently, so a partly
                            // unreadable group loads with fewer items.
                            if (item.FromIniCode(code))
                            {
                                overrides.Add(item);
                            }
                        }
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Name of the active preset file; empty until a name is set, adopted or saved.
        /// </summary>
        public string CurrentCustomPresetName
        {
            get
            {
                if (VIZCore == null) return string.Empty;
                EnsureCustomLoaded();
                return _customPresetName;
            }
        }

        /// <summary>
        /// Lists preset names from the *.ini file names in the preset folder, sorted
        /// case-insensitively by current culture. Running the migration first makes a legacy file
        /// show up as the default preset.
        /// </summary>
        public List<string> GetCustomPresetNames()
        {
            List<string> list = new List<string>();
            if (VIZCore == null) return list;

            EnsureCustomPresetMigrated();
            string dir = INPUT_GetCustomPresetDirectory();
            if (!Directory.Exists(dir)) return list;

            string[] files = Directory.GetFiles(dir, "*.ini");
            foreach (string file in files)
            {
                list.Add(Path.GetFileNameWithoutExtension(file));
            }

            list.Sort(StringComparer.CurrentCultureIgnoreCase);
            return list;
        }

        /// <summary>
        /// Loads a named preset, validates its merged bindings, makes it the active name and custom
        /// state, and installs it, restoring the previous name, base and overrides if the engine
        /// rejects it. The file is not rewritten, so the reduced overrides exist only in memory
        /// until the next save.
        /// </summary>
        public bool ApplyCustomPreset(string name)
        {
            if (VIZCore == null)
            {
                LastOperationResult = OperationResult.NotInitialized;
                return false;
            }

            if (!IsValidCustomPresetName(name))
            {
                LastOperationResult = OperationResult.InvalidArgument;
                return false;
            }

            EnsureCustomLoaded();

            InputPreset basePreset;
            List<InputBindingItem> overrides;
            // Also false when the file does not exist, reported as ItemNotFound rather than
            // FileNotFound.
            if (!LoadCustomPresetByName(name, out basePreset, out overrides))
            {
                LastOperationResult = OperationResult.ItemNotFound;
                return false;
            }

            List<InputBindingItem> baseline = BuildBaselineItems(basePreset);
            List<InputBindingItem> merged = MergeEffective(baseline, overrides);
            if (ValidateCustomBindings(merged) != null)
            {
                LastOperationResult = OperationResult.InvalidFileFormat;
                return false;
            }

            string prevName = _customPresetName;
            InputPreset prevBase = _customBasePreset;
            List<InputBindingItem> prevOverrides = _customOverrides;
            _customPresetName = name;
            _customBasePreset = basePreset;
            _customOverrides = ReduceToDiff(baseline, overrides);

            if (!IApplyPreset(InputPreset.Custom))
            {
                _customPresetName = prevName;
                _customBasePreset = prevBase;
                _customOverrides = prevOverrides;
                LastOperationResult = OperationResult.EngineRejected;
                return false;
            }

            LastOperationResult = OperationResult.Success;
            return true;
        }

        /// <summary>
        /// Creates a new preset file holding only the given built-in base with no overrides. It
        /// neither activates it nor changes the current custom state.
        /// </summary>
        public bool CreateCustomPreset(string name, InputPreset basePreset)
        {
            if (VIZCore == null)
            {
                LastOperationResult = OperationResult.NotInitialized;
                return false;
            }

            if (!IsValidCustomPresetName(name))
            {
                LastOperationResult = OperationResult.InvalidArgument;
                return false;
            }

            // A custom preset must sit on a built-in preset; Custom cannot be its own base.
            if (basePreset == InputPreset.Custom)
            {
                LastOperationResult = OperationResult.InvalidArgument;
                return false;
            }

            EnsureCustomPresetMigrated();
            if (File.Exists(INPUT_GetCustomPresetFile(name)))
            {
                LastOperationResult = OperationResult.DuplicateName;
                return false;
            }

            bool saved = SaveCustomPresetFor(name, basePreset, new List<InputBindingItem>());
            LastOperationResult = saved ? OperationResult.Success : OperationResult.FileWriteError;
            return saved;
        }

        /// <summary>
        /// Writes the current bindings under name, overwriting an existing file, and makes that
        /// name active. When a built-in preset is active, it is saved as the base with no
        /// overrides, and the in-memory custom state is replaced to match. The installed profile
        /// and CurrentPreset are not changed.
        /// </summary>
        public bool SaveCustomPreset(string name)
        {
            if (VIZCore == null)
            {
                LastOperationResult = OperationResult.NotInitialized;
                return false;
            }

            if (!IsValidCustomPresetName(name))
            {
                LastOperationResult = OperationResult.InvalidArgument;
                return false;
            }

            EnsureCustomLoaded();

            bool usingCustom = _currentPreset == InputPreset.Custom;
            InputPreset basePreset = usingCustom ? _customBasePreset : _currentPreset;
            List<InputBindingItem> overrides = usingCustom ? _customOverrides : new List<InputBindingItem>();

            if (!SaveCustomPresetFor(name, basePreset, overrides))
            {
                LastOperationResult = OperationResult.FileWriteError;
                return false;
            }

            _customBasePreset = basePreset;
            _customOverrides = overrides;
            _customPresetName = name;
            LastOperationResult = OperationResult.Success;
            return true;
        }

        /// <summary>
        /// Deletes a preset file. If it was the active preset (names compared case-insensitively),
        /// the active name and overrides are cleared while the base is kept, and when Custom is
        /// active the base preset is installed, so CurrentPreset becomes that built-in preset.
        /// </summary>
        public bool DeleteCustomPreset(string name)
        {
            if (VIZCore == null)
            {
                LastOperationResult = OperationResult.NotInitialized;
                return false;
            }

            if (!IsValidCustomPresetName(name))
            {
                LastOperationResult = OperationResult.InvalidArgument;
                return false;
            }

            EnsureCustomLoaded();

            string file = INPUT_GetCustomPresetFile(name);
            if (!File.Exists(file))
            {
                LastOperationResult = OperationResult.FileNotFound;
                return false;
            }

            try
            {
                File.Delete(file);
            }
            catch
            {
                LastOperationResult = OperationResult.FileWriteError;
                return false;
            }

            if (!string.Equals(_customPresetName, name, StringComparison.CurrentCultureIgnoreCase))
            {
                LastOperationResult = OperationResult.Success;
                return true;
            }

            InputPreset basePreset = _customBasePreset;
            _customPresetName = string.Empty;
            _customOverrides = new List<InputBindingItem>();

            if (_currentPreset == InputPreset.Custom)
            {
                IApplyPreset(basePreset);
            }

            LastOperationResult = OperationResult.Success;
            return true;
        }

        /// <summary>
        /// Renames a preset file and follows the change in the active name. Paths are compared
        /// ignoring case, so a rename that only changes letter case is not refused as a duplicate.
        /// </summary>
        public bool RenameCustomPreset(string oldName, string newName)
        {
            if (VIZCore == null)
            {
                LastOperationResult = OperationResult.NotInitialized;
                return false;
            }

            if (!IsValidCustomPresetName(oldName))
            {
                LastOperationResult = OperationResult.InvalidArgument;
                return false;
            }

            if (!IsValidCustomPresetName(newName))
            {
                LastOperationResult = OperationResult.InvalidArgument;
                return false;
            }

            EnsureCustomLoaded();

            string oldPath = INPUT_GetCustomPresetFile(oldName);
            string newPath = INPUT_GetCustomPresetFile(newName);

            if (!File.Exists(oldPath))
            {
                LastOperationResult = OperationResult.FileNotFound;
                return false;
            }

            if (!string.Equals(oldPath, newPath, StringComparison.OrdinalIgnoreCase) && File.Exists(newPath))
            {
                LastOperationResult = OperationResult.DuplicateName;
                return false;
            }

            try
            {
                File.Move(oldPath, newPath);
            }
            catch
            {
                LastOperationResult = OperationResult.FileWriteError;
                return false;
            }

            if (string.Equals(_customPresetName, oldName, StringComparison.CurrentCultureIgnoreCase))
            {
                _customPresetName = newName;
            }

            LastOperationResult = OperationResult.Success;
            return true;
        }

        /// <summary>
        /// Copies the stored preset file as it is, overwriting path, without loading or validating
        /// its contents.
        /// </summary>
        public bool ExportCustomPreset(string name, string path)
        {
            if (VIZCore == null)
            {
                LastOperationResult = OperationResult.NotInitialized;
                return false;
            }

            if (!IsValidCustomPresetName(name))
            {
                LastOperationResult = OperationResult.InvalidArgument;
                return false;
            }

            if (string.IsNullOrEmpty(path))
            {
                LastOperationResult = OperationResult.InvalidArgument;
                return false;
            }

            EnsureCustomPresetMigrated();

            string src = INPUT_GetCustomPresetFile(name);
            if (!File.Exists(src))
            {
                LastOperationResult = OperationResult.FileNotFound;
                return false;
            }

            try
            {
                File.Copy(src, path, true);
                LastOperationResult = OperationResult.Success;
                return true;
            }
            catch
            {
                LastOperationResult = OperationResult.FileWriteError;
                return false;
            }
        }

        /// <summary>
        /// Validates a binding file, stores it as a new preset and returns the name used, or null
        /// with LastOperationResult set. It does not activate the preset. The name comes from the
        /// argument (trimmed) or else from the file name, and gets a numbered suffix when taken;
        /// for example, importing "Work.ini" while "Work" exists saves "Work (2)". Only groups that
        /// differ from the base preset are written.
        /// </summary>
        public string ImportCustomPreset(string path, string name)
        {
            if (VIZCore == null)
            {
                LastOperationResult = OperationResult.NotInitialized;
                return null;
            }

            if (string.IsNullOrEmpty(path))
            {
                LastOperationResult = OperationResult.InvalidArgument;
                return null;
            }

            if (!File.Exists(path))
            {
                LastOperationResult = OperationResult.FileNotFound;
                return null;
            }

            EnsureCustomPresetMigrated();

            InputPreset basePreset;
            List<InputBindingItem> overrides;
            if (!LoadCustomBindingFile(path, out basePreset, out overrides))
            {
                LastOperationResult = OperationResult.InvalidFileFormat;
                return null;
            }

            List<InputBindingItem> baseline = BuildBaselineItems(basePreset);
            List<InputBindingItem> merged = MergeEffective(baseline, overrides);
            if (ValidateCustomBindings(merged) != null)
            {
                LastOperationResult = OperationResult.InvalidFileFormat;
                return null;
            }

            // A file-name-derived name is not trimmed, so a file whose name starts or ends with
            // spaces fails the name check below.
            string baseName = string.IsNullOrEmpty(name) ? Path.GetFileNameWithoutExtension(path) : name.Trim();
            if (!IsValidCustomPresetName(baseName))
            {
                LastOperationResult = OperationResult.InvalidArgument;
                return null;
            }

            string saveName = GetUniqueCustomPresetName(baseName);
            if (saveName == null)
            {
                LastOperationResult = OperationResult.DuplicateName;
                return null;
            }

            bool saved = SaveCustomPresetFor(saveName, basePreset, ReduceToDiff(baseline, overrides));
            if (!saved)
            {
                LastOperationResult = OperationResult.FileWriteError;
                return null;
            }

            LastOperationResult = OperationResult.Success;
            return saveName;
        }

        /// <summary>
        /// Switches the active preset name and forces a reload from that file on next access; the
        /// installed profile is not changed. The ordinal comparison means a case-only change still
        /// triggers a reload.
        /// </summary>
        internal void SetActiveCustomPresetName(string name)
        {
            string normalized = string.IsNullOrEmpty(name) ? string.Empty : name.Trim();
            if (string.Equals(_customPresetName, normalized, StringComparison.Ordinal)) return;

            _customPresetName = normalized;
            _customLoaded = false;
        }

        /// <summary>
        /// Outputs are defaults whenever this returns false: invalid name, missing file.
        /// </summary>
        internal bool LoadCustomPresetByName(string name, out InputPreset basePreset, out List<InputBindingItem> overrides)
        {
            basePreset = InputPreset.Default;
            overrides = new List<InputBindingItem>();
            if (!IsValidCustomPresetName(name)) return false;

            EnsureCustomPresetMigrated();

            return LoadCustomBindingFile(INPUT_GetCustomPresetFile(name), out basePreset, out overrides);
        }

        /// <summary>
        /// A Custom base is stored as Default and null overrides as an empty list, so a saved file
        /// always names a built-in base.
        /// </summary>
        internal bool SaveCustomPresetFor(string name, InputPreset basePreset, List<InputBindingItem> overrides)
        {
            if (!IsValidCustomPresetName(name)) return false;

            EnsureCustomPresetMigrated();

            InputPreset storedBase = basePreset == InputPreset.Custom ? InputPreset.Default : basePreset;
            List<InputBindingItem> storedOverrides = overrides == null ? new List<InputBindingItem>() : overrides;

            return ExportCustomBindingsFor(INPUT_GetCustomPresetFile(name), storedBase, storedOverrides);
        }

        /// <summary>
        /// Accepts names usable as a Windows file name: not empty, without leading or trailing
        /// white space, at most 64 characters, not ending in '.', with no invalid file-name
        /// character, and not a reserved device name in any letter case. For example, "My Preset"
        /// passes, while " x", "a.b." and "com1" fail.
        /// </summary>
        internal bool IsValidCustomPresetName(string name)
        {
            if (string.IsNullOrEmpty(name)) return false;
            if (name != name.Trim()) return false;
            if (name.Length > 64) return false;
            if (name.EndsWith(".")) return false;

            foreach (char c in Path.GetInvalidFileNameChars())
            {
                if (name.IndexOf(c) >= 0) return false;
            }

            string upper = name.ToUpperInvariant();
            if (upper == "CON" || upper == "PRN" || upper == "AUX" || upper == "NUL") return false;
            for (int i = 1; i <= 9; i++)
            {
                if (upper == string.Format("COM{0}", i)) return false;
                if (upper == string.Format("LPT{0}", i)) return false;
            }

            return true;
        }

        /// <summary>
        /// Returns baseName when no file uses it, otherwise the first free "name (n)" for n from 2
        /// to 999, or null when none is free. Longer names are cut to 56 characters first so the
        /// longest suffix fits the 64-character limit: 56 + " (999)" = 62. The cut name is trimmed
        /// and checked again, and if it then ends in '.', null is returned.
        /// </summary>
        internal string GetUniqueCustomPresetName(string baseName)
        {
            if (!IsValidCustomPresetName(baseName)) return null;

            if (!File.Exists(INPUT_GetCustomPresetFile(baseName)))
            {
                return baseName;
            }

            string stripped = baseName.Length > 56 ? baseName.Substring(0, 56).Trim() : baseName;
            if (!IsValidCustomPresetName(stripped)) return null;

            for (int i = 2; i < 1000; i++)
            {
                string candidate = string.Format("{0} ({1})", stripped, i);
                if (!File.Exists(INPUT_GetCustomPresetFile(candidate)))
                {
                    return candidate;
                }
            }

            return null;
        }

        /// <summary>
        /// Folder for named preset files, created on demand, so callers can always use the returned
        /// path.
        /// </summary>
        internal string INPUT_GetCustomPresetDirectory()
        {
            string path = System.Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            path = string.Format("{0}\\JALRIREL\\GalviTec.NET\\InputPresets", path);
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
            return path;
        }

        /// <summary>
        /// The name is inserted verbatim into the path, so callers validate it with
        /// IsValidCustomPresetName first.
        /// </summary>
        internal string INPUT_GetCustomPresetFile(string name)
        {
            return string.Format("{0}\\{1}.ini", INPUT_GetCustomPresetDirectory(), name);
        }

        /// <summary>
        /// Writes the current custom state to the active preset file, adopting the default name
        /// when none is set. The write result is ignored.
        /// </summary>
        private void SaveActiveCustomPreset()
        {
            if (string.IsNullOrEmpty(_customPresetName))
            {
                _customPresetName = DEFAULT_CUSTOM_PRESET_NAME;
            }

            ExportCustomBindingsFor(INPUT_GetCustomPresetFile(_customPresetName), _customBasePreset, _customOverrides);
        }

        /// <summary>
        /// Runs once per instance. Only when the preset folder does not exist yet does it create
        /// the folder and copy the legacy single file to the default preset name, never
        /// overwriting. The folder path is built here directly because
        /// INPUT_GetCustomPresetDirectory would create it first, making the existence test always
        /// pass and the copy never run. Any exception is swallowed, so a failed copy leaves no
        /// preset file behind.
        /// </summary>
        private void EnsureCustomPresetMigrated()
        {
            if (_customPresetMigrated) return;
            _customPresetMigrated = true;

            try
            {
                string dir = System.Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                dir = string.Format("{0}\\JALRIREL\\GalviTec.NET\\InputPresets", dir);
                // An existing folder means migration already happened or presets were created
                // since, so the legacy file is left alone.
                if (Directory.Exists(dir)) return;

                Directory.CreateDirectory(dir);

                string legacy = INPUT_GetCustomIniFile();
                if (!File.Exists(legacy)) return;

                File.Copy(legacy, string.Format("{0}\\{1}.ini", dir, DEFAULT_CUSTOM_PRESET_NAME), false);
            }
            catch
            {
            }
        }
    }
}
