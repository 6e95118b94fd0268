using System;
using System.Collections.Generic;
using System.Windows.Forms;
using GalviTec.NET.Data;
using GalviTec.NET.Manager;

namespace GalviTec.NET.Dialogs
{
    internal partial class SettingsDialog : Form
    {
        /// <summary>
        /// Input presets listed as built-in on the input binding page. Custom is not one of them:
        /// custom presets are listed by name from the input manager.
        /// </summary>
        private static readonly InputPreset[] BuiltInInputPresets =
        {
            InputPreset.Default, InputPreset.Catia, InputPreset.NX, InputPreset.SolidWorks,
            InputPreset.Inventor, InputPreset.Navisworks, InputPreset.Aveva
        };

        /// <summary>
        /// The settings this dialog edits. It starts as the copy handed to the constructor; OK and
        /// Apply write the form into it, and the caller reads it back after OK.
        /// </summary>
        internal SettingItems Setting { get; set; }

        /// <summary>
        /// Binding edits made on the input binding page, committed on OK or Apply.
        /// </summary>
        private readonly List<InputBindingItem> PendingInputBindingEdits = new List<InputBindingItem>();

        /// <summary>
        /// Gesture of each entry of the gesture combo box, index for index.
        /// </summary>
        private readonly List<InputGestureType> InputBindingGestureComboMap = new List<InputGestureType>();

        /// <param name="control">The control whose settings are edited.</param>
        /// <param name="core">The control's core.</param>
        /// <param name="setting">A copy of the current settings, shown when the dialog opens.</param>
        public SettingsDialog(GalviTecControl control, Core core, SettingItems setting)
        {
            InitializeComponent();

            this.control = control;
            Setting = setting ?? control.GetSetting();

            SetLanguage();

            cbModelTreePanelPosition.SelectedIndexChanged += (s, e) => UpdateWindowTabState();
            cbAttributePanelPosition.SelectedIndexChanged += (s, e) => UpdateWindowTabState();
            numModelTreePanelWidth.ValueChanged += (s, e) => UpdateWindowTabState();

            GetSetting();
            UpdateWindowTabState();
        }

        /// <summary>
        /// Texts of every page from the loaded language pack; each page keeps its designer texts
        /// when no pack is loaded.
        /// </summary>
        private void SetLanguage()
        {
            SetPageViewLanguage();
            SetPageWindowLanguage();
            SetPageToolbarLanguage();
            SetPageShortCutLanguage();
            SetPageInputLanguage();
            SetPageInputBindingLanguage();
            SetPageSectionLanguage();
            SetPageNoteLanguage();
            SetPageMeasureLanguage();
            SetPageFrameLanguage();
            SetPageDecalLanguage();
            SetPagePreSelectManipLanguage();
            SetPageDisplayMiscLanguage();
            SetDevelopmentToolLanguage();
        }
    }
}
