/*
 * Builds the option object for one effect type, shows it in a property grid for editing, and hands
 * it back through the Build methods after OK. The constructor sets up the single extra row by
 * type: a drop-down for marker icons or particle presets, a text box for a label, or nothing for
 * other types. It then creates default options with CreateOptions. For a particle emitter, each
 * change of preset replaces the options object, so edits already made in the grid are lost. The
 * caller reads the result by calling the Build method that matches the type given to the
 * constructor.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using GalviTec.NET.Data;
using GalviTec.NET.Manager;

namespace GalviTec.NET.Dialogs
{
    /// <summary>
    /// Asks for the options of a special effect before it is placed. The options of the effect
    /// type are edited in a property grid, starting from their defaults; a marker also asks for
    /// its icon, a text label for its text and a particle emitter for its preset, whose choice
    /// resets the particle options to that preset's values.
    /// </summary>
    internal class EffectOptionsDialog : ThemedDialog
    {
        private Label lblExtra;
        private ComboBox cbExtra;
        private TextBox txtExtra;
        private PropertyGrid propertyGrid;
        private Button btnOK;
        private Button btnCancel;

        /// <summary>
        /// Fixed at construction; the handlers and accessors check it to decide which extra control
        /// is in use.
        /// </summary>
        private readonly EffectType _type;
        /// <summary>
        /// The object the property grid edits. It is null for types CreateOptions does not handle,
        /// and it is replaced on each preset change of a particle emitter.
        /// </summary>
        private object _options;

        public EffectOptionsDialog(EffectType type)
        {
            // Must run first, because the switch below writes to the controls it creates.
            InitializeComponent();
            _type = type;
            SetButtonLanguage(btnOK, btnCancel);
            Text = EffectManager.EFFECT_TypeName(type);

            switch (type)
            {
                case EffectType.Marker:
                    lblExtra.Text = "Icon";
                    foreach (MarkerIcon icon in Enum.GetValues(typeof(MarkerIcon)))
                        cbExtra.Items.Add(icon);
                    // The index is set before the change handler is attached, so no event fires
                    // here.
                    cbExtra.SelectedIndex = 0;
                    break;
                case EffectType.TextLabel:
                    lblExtra.Text = "Text";
                    // The text box sits where the drop-down is, so only one of the two is shown.
                    cbExtra.Visible = false;
                    txtExtra.Visible = true;
                    break;
                case EffectType.ParticleEmitter:
                    lblExtra.Text = "Preset";
                    foreach (ParticlePreset preset in Enum.GetValues(typeof(ParticlePreset)))
                        cbExtra.Items.Add(preset);
                    break;
                default:
                    // Other types show no extra row; the text box stays hidden as
                    // InitializeComponent left it.
                    lblExtra.Visible = false;
                    cbExtra.Visible = false;
                    break;
            }

            _options = CreateOptions(type);
            // The preset is selected only after the options exist and before the handler is
            // attached, so this first selection does not replace the options just created.
            if (type == EffectType.ParticleEmitter)
                cbExtra.SelectedIndex = 0;
            cbExtra.SelectedIndexChanged += cbExtra_SelectedIndexChanged;
            propertyGrid.SelectedObject = _options;
        }

        /// <summary>
        /// Default options of each effect type; null for a type that has none.
        /// </summary>
        private static object CreateOptions(EffectType type)
        {
            switch (type)
            {
                case EffectType.Marker: return new MarkerOptions();
                case EffectType.TextLabel: return new TextLabelOptions();
                case EffectType.GasCloud: return new GasCloudOptions();
                case EffectType.Vapor: return new VaporOptions();
                case EffectType.PulseSphere: return new PulseSphereOptions();
                case EffectType.PulseOutline: return new PulseOutlineOptions();
                case EffectType.DimensionLine: return new DimensionLineOptions();
                case EffectType.PathLine: return new PathLineOptions();
                case EffectType.ParticleEmitter: return new ParticleOptions(ParticlePreset.Smoke);
                case EffectType.Spinner: return new SpinnerOptions();
                case EffectType.GroundRing: return new GroundRingOptions();
                // A null result leaves the property grid empty.
                default: return null;
            }
        }

        /// <summary>
        /// Falls back to the enum's default value when the dialog is not for a marker or nothing is
        /// selected.
        /// </summary>
        public MarkerIcon SelectedMarkerIcon => _type == EffectType.Marker && cbExtra.SelectedItem is MarkerIcon icon ? icon : default(MarkerIcon);

        /// <summary>
        /// The label text, or null when none was typed.
        /// </summary>
        public string EnteredText => string.IsNullOrWhiteSpace(txtExtra.Text) ? null : txtExtra.Text;

        /// <summary>
        /// Falls back to Smoke, the same preset CreateOptions starts a particle emitter from.
        /// </summary>
        public ParticlePreset SelectedParticlePreset => _type == EffectType.ParticleEmitter && cbExtra.SelectedItem is ParticlePreset preset ? preset : ParticlePreset.Smoke;

        /// <summary>
        /// Each Build method returns the grid's edited object only when its type matches. Otherwise
        /// it returns fresh defaults, so calling one that does not match the dialog's type returns
        /// no edits.
        /// </summary>
        public MarkerOptions BuildMarkerOptions() => _options as MarkerOptions ?? new MarkerOptions();

        public TextLabelOptions BuildTextLabelOptions() => _options as TextLabelOptions ?? new TextLabelOptions();

        public GasCloudOptions BuildGasCloudOptions() => _options as GasCloudOptions ?? new GasCloudOptions();

        public VaporOptions BuildVaporOptions() => _options as VaporOptions ?? new VaporOptions();

        public PulseSphereOptions BuildPulseSphereOptions() => _options as PulseSphereOptions ?? new PulseSphereOptions();

        public PulseOutlineOptions BuildPulseOutlineOptions() => _options as PulseOutlineOptions ?? new PulseOutlineOptions();

        public DimensionLineOptions BuildDimensionLineOptions() => _options as DimensionLineOptions ?? new DimensionLineOptions();

        public PathLineOptions BuildPathLineOptions() => _options as PathLineOptions ?? new PathLineOptions();

        /// <summary>
        /// The fallback uses SelectedParticlePreset, which is Smoke outside a particle dialog.
        /// </summary>
        public ParticleOptions BuildParticleOptions() => _options as ParticleOptions ?? new ParticleOptions(SelectedParticlePreset);

        public SpinnerOptions BuildSpinnerOptions() => _options as SpinnerOptions ?? new SpinnerOptions();

        public GroundRingOptions BuildGroundRingOptions() => _options as GroundRingOptions ?? new GroundRingOptions();

        private void cbExtra_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_type != EffectType.ParticleEmitter)
                return;

            // Creates a new object from the chosen preset; any values changed in the grid so far
            // are discarded.
            _options = new ParticleOptions(SelectedParticlePreset);
            propertyGrid.SelectedObject = _options;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // A text label needs non-blank text. Returning without setting DialogResult keeps the
            // form open.
            if (_type == EffectType.TextLabel && EnteredText == null)
            {
                txtExtra.Focus();
                return;
            }

            // Setting DialogResult closes a form shown with ShowDialog.
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// The drop-down and the text box share one location and tab index 0, since at most one of
        /// them is visible.
        /// </summary>
        private void InitializeComponent()
        {
            lblExtra = new Label();
            cbExtra = new ComboBox();
            txtExtra = new TextBox();
            propertyGrid = new PropertyGrid();
            btnOK = new Button();
            btnCancel = new Button();
            SuspendLayout();

            lblExtra.AutoSize = true;
            lblExtra.Location = new Point(12, 15);
            lblExtra.Name = "lblExtra";

            cbExtra.DropDownStyle = ComboBoxStyle.DropDownList;
            cbExtra.Location = new Point(80, 12);
            cbExtra.Name = "cbExtra";
            cbExtra.Size = new Size(272, 20);
            cbExtra.TabIndex = 0;

            txtExtra.Location = new Point(80, 12);
            txtExtra.Name = "txtExtra";
            txtExtra.Size = new Size(272, 21);
            txtExtra.TabIndex = 0;
            txtExtra.Visible = false;

            propertyGrid.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            propertyGrid.Location = new Point(12, 40);
            propertyGrid.Name = "propertyGrid";
            propertyGrid.Size = new Size(340, 372);
            propertyGrid.TabIndex = 1;
            propertyGrid.ToolbarVisible = false;

            LayOutOKCancel(btnOK, btnCancel, new Point(196, 422), 2, DialogResult.None, AnchorStyles.Bottom | AnchorStyles.Right);
            btnOK.Click += btnOK_Click;

            AcceptButton = btnOK;
            CancelButton = btnCancel;
            AutoScaleDimensions = new SizeF(7f, 12f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(364, 457);
            Controls.Add(lblExtra);
            Controls.Add(cbExtra);
            Controls.Add(txtExtra);
            Controls.Add(propertyGrid);
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            MinimizeBox = false;
            Name = "EffectOptionsDialog";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
