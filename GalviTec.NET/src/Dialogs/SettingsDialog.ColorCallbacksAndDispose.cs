/*
 * Runs a Windows Forms settings dialog in which buttons act as color swatches. Each click handler
 * opens a picker seeded with the button's current BackColor, and on OK writes the pick back to
 * that BackColor, so the button itself holds the pending value. Most pickers also read and write
 * the custom color palette kept on this.control.Object3D.Color, so custom colors made in one
 * picker show up in the next. Other handlers filter keys typed into the light direction boxes,
 * enable or disable groups of controls from a checkbox, keep the body and face checkboxes
 * consistent, pick the first non-default fallback font from a list, and release designer
 * components on disposal.
 */
namespace GalviTec.NET.Dialogs
{
    using System;
    using System.Windows.Forms;
    using System.Collections.Generic;
    using System.Linq;

    using GalviTec;

    using GalviTec.NET.Manager;

    internal partial class SettingsDialog : Form
    {
        #region << Callback >>
        /// <summary>
        /// Opens a color picker for the section boundary stroke color. Nearly every color handler
        /// below repeats this sequence: seed from the button, show modally, then save the palette
        /// and the color only on OK. A change to the pattern has to be made in each copy.
        /// </summary>
        private void btnSectionBoundaryStrokeColor_Click(object sender, EventArgs e)
        {
            ColorDialog colorDialog = new ColorDialog();
            // AllowFullOpen lets the user reach the custom color editor, which is what gives the
            // palette exchange below something to carry.
            colorDialog.AllowFullOpen = true;
            colorDialog.ShowHelp = true;
            // Seeding from BackColor opens the picker on the value currently shown, so pressing OK
            // without changes keeps that value.
            colorDialog.Color = this.btnSectionBoundaryStrokeColor.BackColor;
            // The shared palette is read fresh on every click, so custom colors saved by an
            // earlier picker in this dialog are offered here too.
            colorDialog.CustomColors = this.control.Object3D.Color.CustomColors;

            // Cancel or closing the picker returns before anything is written, so neither the
            // palette nor the button changes.
            if (colorDialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
            {
                return;
            }

            // Runs on every OK, whether or not the custom colors were edited, and passes the
            // dialog's whole custom color array to AddCustomColors.
            this.control.Object3D.Color.AddCustomColors(colorDialog.CustomColors);

            // The button's BackColor is the only place this handler records the choice. Nothing is
            // sent to the view from here.
            this.btnSectionBoundaryStrokeColor.BackColor = colorDialog.Color;
        }

        /// <summary>
        /// Same picker flow for the section disabled face fill color. Only the target button
        /// differs.
        /// </summary>
        private void btnSectionDisabledFaceFillColor_Click(object sender, EventArgs e)
        {
            ColorDialog colorDialog = new ColorDialog();
            colorDialog.AllowFullOpen = true;
            colorDialog.ShowHelp = true;
            colorDialog.Color = this.btnSectionDisabledFaceFillColor.BackColor;
            colorDialog.CustomColors = this.control.Object3D.Color.CustomColors;

            if (colorDialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
            {
                return;
            }

            this.control.Object3D.Color.AddCustomColors(colorDialog.CustomColors);

            this.btnSectionDisabledFaceFillColor.BackColor = colorDialog.Color;
        }

        /// <summary>
        /// Same flow, writing the chosen color into btnSectionDisabledBoundaryStrokeColor. Cancel
        /// leaves both the button and the palette as they were.
        /// </summary>
        private void btnSectionDisabledBoundaryStrokeColor_Click(object sender, EventArgs e)
        {
            ColorDialog colorDialog = new ColorDialog();
            colorDialog.AllowFullOpen = true;
            colorDialog.ShowHelp = true;
            colorDialog.Color = this.btnSectionDisabledBoundaryStrokeColor.BackColor;
            colorDialog.CustomColors = this.control.Object3D.Color.CustomColors;

            if (colorDialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
            {
                return;
            }

            this.control.Object3D.Color.AddCustomColors(colorDialog.CustomColors);

            this.btnSectionDisabledBoundaryStrokeColor.BackColor = colorDialog.Color;
        }

        /// <summary>
        /// Picker for the selected section boundary stroke. OK updates the shared palette and the
        /// button; any other result changes nothing.
        /// </summary>
        private void btnSectionSelectedBoundaryStrokeColor_Click(object sender, EventArgs e)
        {
            ColorDialog colorDialog = new ColorDialog();
            colorDialog.AllowFullOpen = true;
            colorDialog.ShowHelp = true;
            colorDialog.Color = this.btnSectionSelectedBoundaryStrokeColor.BackColor;
            colorDialog.CustomColors = this.control.Object3D.Color.CustomColors;

            if (colorDialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
            {
                return;
            }

            this.control.Object3D.Color.AddCustomColors(colorDialog.CustomColors);

            this.btnSectionSelectedBoundaryStrokeColor.BackColor = colorDialog.Color;
        }

        /// <summary>
        /// Picker for the highlighted section boundary stroke, in the same order: seed, check for
        /// OK, then save.
        /// </summary>
        private void btnSectionHighlightedBoundaryStrokeColor_Click(object sender, EventArgs e)
        {
            ColorDialog colorDialog = new ColorDialog();
            colorDialog.AllowFullOpen = true;
            colorDialog.ShowHelp = true;
            colorDialog.Color = this.btnSectionHighlightedBoundaryStrokeColor.BackColor;
            colorDialog.CustomColors = this.control.Object3D.Color.CustomColors;

            if (colorDialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
            {
                return;
            }

            this.control.Object3D.Color.AddCustomColors(colorDialog.CustomColors);

            this.btnSectionHighlightedBoundaryStrokeColor.BackColor = colorDialog.Color;
        }

        /// <summary>
        /// Picker for the snap color. The button's color is the initial selection, so reopening the
        /// picker shows the last color accepted.
        /// </summary>
        private void btnSnapColor_Click(object sender, EventArgs e)
        {
            ColorDialog colorDialog = new ColorDialog();
            colorDialog.AllowFullOpen = true;
            colorDialog.ShowHelp = true;
            colorDialog.Color = this.btnSnapColor.BackColor;
            colorDialog.CustomColors = this.control.Object3D.Color.CustomColors;

            if (colorDialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
            {
                return;
            }

            this.control.Object3D.Color.AddCustomColors(colorDialog.CustomColors);

            this.btnSnapColor.BackColor = colorDialog.Color;
        }

        /// <summary>
        /// Picker for the snap highlight color. It shares the palette with every other ColorDialog
        /// handler in this dialog.
        /// </summary>
        private void btnSnapHighlightColor_Click(object sender, EventArgs e)
        {
            ColorDialog colorDialog = new ColorDialog();
            colorDialog.AllowFullOpen = true;
            colorDialog.ShowHelp = true;
            colorDialog.Color = this.btnSnapHighlightColor.BackColor;
            colorDialog.CustomColors = this.control.Object3D.Color.CustomColors;

            if (colorDialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
            {
                return;
            }

            this.control.Object3D.Color.AddCustomColors(colorDialog.CustomColors);

            this.btnSnapHighlightColor.BackColor = colorDialog.Color;
        }

        /// <summary>
        /// Uses ColorAlphaDialog instead of ColorDialog. Unlike the other color handlers, it never
        /// reads or writes the shared custom color palette; it only seeds Color and reads it back.
        /// </summary>
        private void btnEdgeColor_Click(object sender, EventArgs e)
        {
            ColorAlphaDialog dlg = new ColorAlphaDialog();
            dlg.Color = this.btnEdgeColor.BackColor;
            // Only an OK result copies dlg.Color into the button. Any other result leaves the edge
            // color unchanged.
            if (dlg.ShowDialog() != System.Windows.Forms.DialogResult.OK)
            {
                return;
            }

            this.btnEdgeColor.BackColor = dlg.Color;
        }

        /// <summary>
        /// Picker for the decal highlighted box fill color, using the same flow as the section
        /// boundary handler.
        /// </summary>
        private void btnDecalHighlightedBoxFillColor_Click(object sender, EventArgs e)
        {
            ColorDialog colorDialog = new ColorDialog();
            colorDialog.AllowFullOpen = true;
            colorDialog.ShowHelp = true;
            colorDialog.Color = this.btnDecalHighlightedBoxFillColor.BackColor;
            colorDialog.CustomColors = this.control.Object3D.Color.CustomColors;

            if (colorDialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
            {
                return;
            }

            this.control.Object3D.Color.AddCustomColors(colorDialog.CustomColors);

            this.btnDecalHighlightedBoxFillColor.BackColor = colorDialog.Color;
        }

        /// <summary>
        /// Picker for the decal highlighted box stroke color. The palette is saved before the
        /// button is updated, and only on OK.
        /// </summary>
        private void btnDecalHighlightedBoxStrokeColor_Click(object sender, EventArgs e)
        {
            ColorDialog colorDialog = new ColorDialog();
            colorDialog.AllowFullOpen = true;
            colorDialog.ShowHelp = true;
            colorDialog.Color = this.btnDecalHighlightedBoxStrokeColor.BackColor;
            colorDialog.CustomColors = this.control.Object3D.Color.CustomColors;

            if (colorDialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
            {
                return;
            }

            this.control.Object3D.Color.AddCustomColors(colorDialog.CustomColors);

            this.btnDecalHighlightedBoxStrokeColor.BackColor = colorDialog.Color;
        }

        /// <summary>
        /// Picker for the decal selected box stroke color, seeded from and written back to its own
        /// button.
        /// </summary>
        private void btnDecalSelectedBoxStrokeColor_Click(object sender, EventArgs e)
        {
            ColorDialog colorDialog = new ColorDialog();
            colorDialog.AllowFullOpen = true;
            colorDialog.ShowHelp = true;
            colorDialog.Color = this.btnDecalSelectedBoxStrokeColor.BackColor;
            colorDialog.CustomColors = this.control.Object3D.Color.CustomColors;

            if (colorDialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
            {
                return;
            }

            this.control.Object3D.Color.AddCustomColors(colorDialog.CustomColors);

            this.btnDecalSelectedBoxStrokeColor.BackColor = colorDialog.Color;
        }

        /// <summary>
        /// Picker for the pre-select outline color. Same seed, OK check and save steps as the other
        /// ColorDialog handlers.
        /// </summary>
        private void btnPreSelectOutlineColor_Click(object sender, EventArgs e)
        {
            ColorDialog colorDialog = new ColorDialog();
            colorDialog.AllowFullOpen = true;
            colorDialog.ShowHelp = true;
            colorDialog.Color = this.btnPreSelectOutlineColor.BackColor;
            colorDialog.CustomColors = this.control.Object3D.Color.CustomColors;

            if (colorDialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
            {
                return;
            }

            this.control.Object3D.Color.AddCustomColors(colorDialog.CustomColors);

            this.btnPreSelectOutlineColor.BackColor = colorDialog.Color;
        }

        /// <summary>
        /// Picker for the interference info fill color. The chosen color lives only in the button
        /// until other code reads it.
        /// </summary>
        private void btnInterferenceInfoFillColor_Click(object sender, EventArgs e)
        {
            ColorDialog colorDialog = new ColorDialog();
            colorDialog.AllowFullOpen = true;
            colorDialog.ShowHelp = true;
            colorDialog.Color = this.btnInterferenceInfoFillColor.BackColor;
            colorDialog.CustomColors = this.control.Object3D.Color.CustomColors;

            if (colorDialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
            {
                return;
            }

            this.control.Object3D.Color.AddCustomColors(colorDialog.CustomColors);

            this.btnInterferenceInfoFillColor.BackColor = colorDialog.Color;
        }

        /// <summary>
        /// Picker for the interference info stroke color. Cancel discards both the color and any
        /// palette edits made in the picker.
        /// </summary>
        private void btnInterferenceInfoStrokeColor_Click(object sender, EventArgs e)
        {
            ColorDialog colorDialog = new ColorDialog();
            colorDialog.AllowFullOpen = true;
            colorDialog.ShowHelp = true;
            colorDialog.Color = this.btnInterferenceInfoStrokeColor.BackColor;
            colorDialog.CustomColors = this.control.Object3D.Color.CustomColors;

            if (colorDialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
            {
                return;
            }

            this.control.Object3D.Color.AddCustomColors(colorDialog.CustomColors);

            this.btnInterferenceInfoStrokeColor.BackColor = colorDialog.Color;
        }

        /// <summary>
        /// Picker for the interference symbol stroke color, using the shared custom palette.
        /// </summary>
        private void btnInterferenceSymbolStrokeColor_Click(object sender, EventArgs e)
        {
            ColorDialog colorDialog = new ColorDialog();
            colorDialog.AllowFullOpen = true;
            colorDialog.ShowHelp = true;
            colorDialog.Color = this.btnInterferenceSymbolStrokeColor.BackColor;
            colorDialog.CustomColors = this.control.Object3D.Color.CustomColors;

            if (colorDialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
            {
                return;
            }

            this.control.Object3D.Color.AddCustomColors(colorDialog.CustomColors);

            this.btnInterferenceSymbolStrokeColor.BackColor = colorDialog.Color;
        }

        /// <summary>
        /// Picker for the zoom box fill color, following the common flow.
        /// </summary>
        private void btnZoomBoxFillColor_Click(object sender, EventArgs e)
        {
            ColorDialog colorDialog = new ColorDialog();
            colorDialog.AllowFullOpen = true;
            colorDialog.ShowHelp = true;
            colorDialog.Color = this.btnZoomBoxFillColor.BackColor;
            colorDialog.CustomColors = this.control.Object3D.Color.CustomColors;

            if (colorDialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
            {
                return;
            }

            this.control.Object3D.Color.AddCustomColors(colorDialog.CustomColors);

            this.btnZoomBoxFillColor.BackColor = colorDialog.Color;
        }

        /// <summary>
        /// Picker for the zoom box stroke color. OK writes the palette and then the button's
        /// BackColor.
        /// </summary>
        private void btnZoomBoxStrokeColor_Click(object sender, EventArgs e)
        {
            ColorDialog colorDialog = new ColorDialog();
            colorDialog.AllowFullOpen = true;
            colorDialog.ShowHelp = true;
            colorDialog.Color = this.btnZoomBoxStrokeColor.BackColor;
            colorDialog.CustomColors = this.control.Object3D.Color.CustomColors;

            if (colorDialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
            {
                return;
            }

            this.control.Object3D.Color.AddCustomColors(colorDialog.CustomColors);

            this.btnZoomBoxStrokeColor.BackColor = colorDialog.Color;
        }

        /// <summary>
        /// Picker for the ambient color. This button is enabled only while ckEnvironmentLight is
        /// checked (see UpdateEnvironmentLightControls), so a user click reaches this handler only
        /// in that state.
        /// </summary>
        private void btnAmbientColor_Click(object sender, EventArgs e)
        {
            ColorDialog colorDialog = new ColorDialog();
            colorDialog.AllowFullOpen = true;
            colorDialog.ShowHelp = true;
            colorDialog.Color = this.btnAmbientColor.BackColor;
            colorDialog.CustomColors = this.control.Object3D.Color.CustomColors;

            if (colorDialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
            {
                return;
            }

            this.control.Object3D.Color.AddCustomColors(colorDialog.CustomColors);

            this.btnAmbientColor.BackColor = colorDialog.Color;
        }

        /// <summary>
        /// Picker for the light color. Like the ambient button, it is enabled together with the
        /// other environment light controls.
        /// </summary>
        private void btnLightColor_Click(object sender, EventArgs e)
        {
            ColorDialog colorDialog = new ColorDialog();
            colorDialog.AllowFullOpen = true;
            colorDialog.ShowHelp = true;
            colorDialog.Color = this.btnLightColor.BackColor;
            colorDialog.CustomColors = this.control.Object3D.Color.CustomColors;

            if (colorDialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
            {
                return;
            }

            this.control.Object3D.Color.AddCustomColors(colorDialog.CustomColors);

            this.btnLightColor.BackColor = colorDialog.Color;
        }

        /// <summary>
        /// Filters keys typed into a light direction text box so only digits, a decimal point, a
        /// minus sign and control characters get through. Setting Handled to true drops the key
        /// before it reaches the box. The box is taken from sender, so one handler can serve every
        /// box it is attached to.
        /// </summary>
        private void txtLightDir_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Control characters pass so that editing keys such as Backspace keep working. Any
            // other character that is not a digit, '.' or '-' is rejected. This test does not look
            // at the caret position.
            if (!Char.IsDigit(e.KeyChar) && e.KeyChar != '.' && e.KeyChar != '-' && !Char.IsControl(e.KeyChar))
            {
                e.Handled = true;
            }

            // Allows at most one decimal point. With text "1.5", IndexOf('.') returns 1, so a
            // typed '.' is dropped; with "15" it returns -1 and the key goes through.
            if (e.KeyChar == '.' && ((TextBox)sender).Text.IndexOf('.') > -1)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Re-applies the enabled state of the lighting controls each time the checkbox toggles.
        /// </summary>
        private void ckEnvironmentLight_CheckedChanged(object sender, EventArgs e)
        {
            UpdateEnvironmentLightControls();
        }

        /// <summary>
        /// Enables the three light direction boxes, the ambient and light color buttons, and the
        /// shininess and specular intensity inputs exactly when ckEnvironmentLight is checked, and
        /// disables them otherwise. Only Enabled changes, so the values entered stay in place while
        /// the controls are disabled.
        /// </summary>
        private void UpdateEnvironmentLightControls()
        {
            var enable = this.ckEnvironmentLight.Checked;

            this.txtLightDirX.Enabled = enable;
            this.txtLightDirY.Enabled = enable;
            this.txtLightDirZ.Enabled = enable;
            this.btnAmbientColor.Enabled = enable;
            this.btnLightColor.Enabled = enable;
            this.numShininess.Enabled = enable;
            this.numSpecularIntensity.Enabled = enable;
        }

        /// <summary>
        /// Returns the first entry in fonts that is neither blank nor one of
        /// ViewManager.DefaultFallbackFontFamilies, that is, a font added beyond the defaults. A
        /// null list, an empty list, or a list holding only blanks and defaults yields
        /// string.Empty, never null. For example, with defaults {"A","B"}, the list ["", "A", "C",
        /// "D"] returns "C", and later extras such as "D" are ignored.
        /// </summary>
        private string GetAddedFallbackFont(List<string> fonts)
        {
            if (fonts == null)
            {
                return string.Empty;
            }

            foreach (var font in fonts)
            {
                // Blank and whitespace-only entries are skipped, so they never count as an added
                // font.
                if (string.IsNullOrWhiteSpace(font))
                {
                    continue;
                }

                // Entries already among the default families are skipped, so only a font beyond
                // the defaults can be returned.
                if (Manager.ViewManager.DefaultFallbackFontFamilies.Contains(font))
                {
                    continue;
                }

                return font;
            }

            // Reached when the loop finds no qualifying entry.
            return string.Empty;
        }

        /// <summary>
        /// Enables the modeling control group boxes exactly when ckModelingControl is checked. The
        /// background color group has an extra condition: the transparent background option must
        /// also be off, so a color can be edited only for a non-transparent background.
        /// </summary>
        private void UpdateModelingControlControls()
        {
            var enable = this.ckModelingControl.Checked;

            this.gbMcSize.Enabled = enable;
            this.gbMcPosition.Enabled = enable;
            this.gbMcOrientation.Enabled = enable;
            this.gbMcColor.Enabled = enable;
            this.gbMcBackground.Enabled = enable;
            // Example: with the feature checked and rbMcBgTransparent checked, this evaluates true
            // && false, so the group is disabled. With the feature unchecked, the group is
            // disabled whatever the radio state.
            this.gbMcBgColor.Enabled = enable && !this.rbMcBgTransparent.Checked;
        }

        /// <summary>
        /// Picker for the view cube fill color, using the shared palette and the common flow.
        /// </summary>
        private void btnViewCubeFillColor_Click(object sender, EventArgs e)
        {
            ColorDialog colorDialog = new ColorDialog();
            colorDialog.AllowFullOpen = true;
            colorDialog.ShowHelp = true;
            colorDialog.Color = this.btnViewCubeFillColor.BackColor;
            colorDialog.CustomColors = this.control.Object3D.Color.CustomColors;

            if (colorDialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
            {
                return;
            }

            this.control.Object3D.Color.AddCustomColors(colorDialog.CustomColors);

            this.btnViewCubeFillColor.BackColor = colorDialog.Color;
        }

        /// <summary>
        /// Picker for the view cube stroke color. On OK, the button takes the new color.
        /// </summary>
        private void btnViewCubeStrokeColor_Click(object sender, EventArgs e)
        {
            ColorDialog colorDialog = new ColorDialog();
            colorDialog.AllowFullOpen = true;
            colorDialog.ShowHelp = true;
            colorDialog.Color = this.btnViewCubeStrokeColor.BackColor;
            colorDialog.CustomColors = this.control.Object3D.Color.CustomColors;

            if (colorDialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
            {
                return;
            }

            this.control.Object3D.Color.AddCustomColors(colorDialog.CustomColors);

            this.btnViewCubeStrokeColor.BackColor = colorDialog.Color;
        }

        /// <summary>
        /// Picker for the view cube highlighted fill color.
        /// </summary>
        private void btnViewCubeHighlightedFillColor_Click(object sender, EventArgs e)
        {
            ColorDialog colorDialog = new ColorDialog();
            colorDialog.AllowFullOpen = true;
            colorDialog.ShowHelp = true;
            colorDialog.Color = this.btnViewCubeHighlightedFillColor.BackColor;
            colorDialog.CustomColors = this.control.Object3D.Color.CustomColors;

            if (colorDialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
            {
                return;
            }

            this.control.Object3D.Color.AddCustomColors(colorDialog.CustomColors);

            this.btnViewCubeHighlightedFillColor.BackColor = colorDialog.Color;
        }

        /// <summary>
        /// Picker for the view cube highlighted stroke color. Cancel changes nothing.
        /// </summary>
        private void btnViewCubeHighlightedStrokeColor_Click(object sender, EventArgs e)
        {
            ColorDialog colorDialog = new ColorDialog();
            colorDialog.AllowFullOpen = true;
            colorDialog.ShowHelp = true;
            colorDialog.Color = this.btnViewCubeHighlightedStrokeColor.BackColor;
            colorDialog.CustomColors = this.control.Object3D.Color.CustomColors;

            if (colorDialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
            {
                return;
            }

            this.control.Object3D.Color.AddCustomColors(colorDialog.CustomColors);

            this.btnViewCubeHighlightedStrokeColor.BackColor = colorDialog.Color;
        }

        /// <summary>
        /// Picker for the view cube font color. The color is stored in the button's BackColor like
        /// every other swatch.
        /// </summary>
        private void btnViewCubeFontColor_Click(object sender, EventArgs e)
        {
            ColorDialog colorDialog = new ColorDialog();
            colorDialog.AllowFullOpen = true;
            colorDialog.ShowHelp = true;
            colorDialog.Color = this.btnViewCubeFontColor.BackColor;
            colorDialog.CustomColors = this.control.Object3D.Color.CustomColors;

            if (colorDialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
            {
                return;
            }

            this.control.Object3D.Color.AddCustomColors(colorDialog.CustomColors);

            this.btnViewCubeFontColor.BackColor = colorDialog.Color;
        }

        /// <summary>
        /// Picker for the zone face color, following the common flow.
        /// </summary>
        private void btnZoneFaceColor_Click(object sender, EventArgs e)
        {
            ColorDialog colorDialog = new ColorDialog();
            colorDialog.AllowFullOpen = true;
            colorDialog.ShowHelp = true;
            colorDialog.Color = this.btnZoneFaceColor.BackColor;
            colorDialog.CustomColors = this.control.Object3D.Color.CustomColors;

            if (colorDialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
            {
                return;
            }

            this.control.Object3D.Color.AddCustomColors(colorDialog.CustomColors);

            this.btnZoneFaceColor.BackColor = colorDialog.Color;
        }

        /// <summary>
        /// Picker for the zone line color. The palette is saved before the button is updated.
        /// </summary>
        private void btnZoneLineColor_Click(object sender, EventArgs e)
        {
            ColorDialog colorDialog = new ColorDialog();
            colorDialog.AllowFullOpen = true;
            colorDialog.ShowHelp = true;
            colorDialog.Color = this.btnZoneLineColor.BackColor;
            colorDialog.CustomColors = this.control.Object3D.Color.CustomColors;

            if (colorDialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
            {
                return;
            }

            this.control.Object3D.Color.AddCustomColors(colorDialog.CustomColors);

            this.btnZoneLineColor.BackColor = colorDialog.Color;
        }

        /// <summary>
        /// Picker for the observer figure color. The same steps as above, with a blank line after
        /// construction.
        /// </summary>
        private void btnObserverFigureColor_Click(object sender, EventArgs e)
        {
            ColorDialog colorDialog = new ColorDialog();

            colorDialog.AllowFullOpen = true;
            colorDialog.ShowHelp = true;
            colorDialog.Color = this.btnObserverFigureColor.BackColor;
            colorDialog.CustomColors = this.control.Object3D.Color.CustomColors;

            if (colorDialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
            {
                return;
            }

            this.control.Object3D.Color.AddCustomColors(colorDialog.CustomColors);

            this.btnObserverFigureColor.BackColor = colorDialog.Color;
        }

        /// <summary>
        /// Picker for the observer ring color, seeded from its own button.
        /// </summary>
        private void btnObserverRingColor_Click(object sender, EventArgs e)
        {
            ColorDialog colorDialog = new ColorDialog();

            colorDialog.AllowFullOpen = true;
            colorDialog.ShowHelp = true;
            colorDialog.Color = this.btnObserverRingColor.BackColor;
            colorDialog.CustomColors = this.control.Object3D.Color.CustomColors;

            if (colorDialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
            {
                return;
            }

            this.control.Object3D.Color.AddCustomColors(colorDialog.CustomColors);

            this.btnObserverRingColor.BackColor = colorDialog.Color;
        }

        /// <summary>
        /// Picker for the observer nose color. Only OK writes anything.
        /// </summary>
        private void btnObserverNoseColor_Click(object sender, EventArgs e)
        {
            ColorDialog colorDialog = new ColorDialog();

            colorDialog.AllowFullOpen = true;
            colorDialog.ShowHelp = true;
            colorDialog.Color = this.btnObserverNoseColor.BackColor;
            colorDialog.CustomColors = this.control.Object3D.Color.CustomColors;

            if (colorDialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
            {
                return;
            }

            this.control.Object3D.Color.AddCustomColors(colorDialog.CustomColors);

            this.btnObserverNoseColor.BackColor = colorDialog.Color;
        }

        /// <summary>
        /// Picker for the observer visible color, using the shared custom palette.
        /// </summary>
        private void btnObserverVisibleColor_Click(object sender, EventArgs e)
        {
            ColorDialog colorDialog = new ColorDialog();

            colorDialog.AllowFullOpen = true;
            colorDialog.ShowHelp = true;
            colorDialog.Color = this.btnObserverVisibleColor.BackColor;
            colorDialog.CustomColors = this.control.Object3D.Color.CustomColors;

            if (colorDialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
            {
                return;
            }

            this.control.Object3D.Color.AddCustomColors(colorDialog.CustomColors);

            this.btnObserverVisibleColor.BackColor = colorDialog.Color;
        }

        /// <summary>
        /// Picker for the observer hidden color, following the common flow.
        /// </summary>
        private void btnObserverHiddenColor_Click(object sender, EventArgs e)
        {
            ColorDialog colorDialog = new ColorDialog();

            colorDialog.AllowFullOpen = true;
            colorDialog.ShowHelp = true;
            colorDialog.Color = this.btnObserverHiddenColor.BackColor;
            colorDialog.CustomColors = this.control.Object3D.Color.CustomColors;

            if (colorDialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
            {
                return;
            }

            this.control.Object3D.Color.AddCustomColors(colorDialog.CustomColors);

            this.btnObserverHiddenColor.BackColor = colorDialog.Color;
        }

        /// <summary>
        /// Picker for the selection box default fill color.
        /// </summary>
        private void btnSelectionBoxDefaultFillColor_Click(object sender, EventArgs e)
        {
            ColorDialog colorDialog = new ColorDialog();

            colorDialog.AllowFullOpen = true;
            colorDialog.ShowHelp = true;
            colorDialog.Color = this.btnSelectionBoxDefaultFillColor.BackColor;
            colorDialog.CustomColors = this.control.Object3D.Color.CustomColors;

            if (colorDialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
            {
                return;
            }

            this.control.Object3D.Color.AddCustomColors(colorDialog.CustomColors);

            this.btnSelectionBoxDefaultFillColor.BackColor = colorDialog.Color;
        }

        /// <summary>
        /// Picker for the selection box default stroke color. Cancel leaves the swatch and the
        /// palette untouched.
        /// </summary>
        private void btnSelectionBoxDefaultStrokeColor_Click(object sender, EventArgs e)
        {
            ColorDialog colorDialog = new ColorDialog();

            colorDialog.AllowFullOpen = true;
            colorDialog.ShowHelp = true;
            colorDialog.Color = this.btnSelectionBoxDefaultStrokeColor.BackColor;
            colorDialog.CustomColors = this.control.Object3D.Color.CustomColors;

            if (colorDialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
            {
                return;
            }

            this.control.Object3D.Color.AddCustomColors(colorDialog.CustomColors);

            this.btnSelectionBoxDefaultStrokeColor.BackColor = colorDialog.Color;
        }

        /// <summary>
        /// Picker for the selection box highlighted fill color.
        /// </summary>
        private void btnSelectionBoxHighlightedFillColor_Click(object sender, EventArgs e)
        {
            ColorDialog colorDialog = new ColorDialog();

            colorDialog.AllowFullOpen = true;
            colorDialog.ShowHelp = true;
            colorDialog.Color = this.btnSelectionBoxHighlightedFillColor.BackColor;
            colorDialog.CustomColors = this.control.Object3D.Color.CustomColors;

            if (colorDialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
            {
                return;
            }

            this.control.Object3D.Color.AddCustomColors(colorDialog.CustomColors);

            this.btnSelectionBoxHighlightedFillColor.BackColor = colorDialog.Color;
        }

        /// <summary>
        /// Picker for the selection box highlighted stroke color, seeded from its button.
        /// </summary>
        private void btnSelectionBoxHighlightedStrokeColor_Click(object sender, EventArgs e)
        {
            ColorDialog colorDialog = new ColorDialog();

            colorDialog.AllowFullOpen = true;
            colorDialog.ShowHelp = true;
            colorDialog.Color = this.btnSelectionBoxHighlightedStrokeColor.BackColor;
            colorDialog.CustomColors = this.control.Object3D.Color.CustomColors;

            if (colorDialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
            {
                return;
            }

            this.control.Object3D.Color.AddCustomColors(colorDialog.CustomColors);

            this.btnSelectionBoxHighlightedStrokeColor.BackColor = colorDialog.Color;
        }

        /// <summary>
        /// Picker for the selection box selected fill color.
        /// </summary>
        private void btnSelectionBoxSelectedFillColor_Click(object sender, EventArgs e)
        {
            ColorDialog colorDialog = new ColorDialog();

            colorDialog.AllowFullOpen = true;
            colorDialog.ShowHelp = true;
            colorDialog.Color = this.btnSelectionBoxSelectedFillColor.BackColor;
            colorDialog.CustomColors = this.control.Object3D.Color.CustomColors;

            if (colorDialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
            {
                return;
            }

            this.control.Object3D.Color.AddCustomColors(colorDialog.CustomColors);

            this.btnSelectionBoxSelectedFillColor.BackColor = colorDialog.Color;
        }

        /// <summary>
        /// Picker for the selection box selected stroke color. OK saves the palette, then the
        /// color.
        /// </summary>
        private void btnSelectionBoxSelectedStrokeColor_Click(object sender, EventArgs e)
        {
            ColorDialog colorDialog = new ColorDialog();

            colorDialog.AllowFullOpen = true;
            colorDialog.ShowHelp = true;
            colorDialog.Color = this.btnSelectionBoxSelectedStrokeColor.BackColor;
            colorDialog.CustomColors = this.control.Object3D.Color.CustomColors;

            if (colorDialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
            {
                return;
            }

            this.control.Object3D.Color.AddCustomColors(colorDialog.CustomColors);

            this.btnSelectionBoxSelectedStrokeColor.BackColor = colorDialog.Color;
        }

        /// <summary>
        /// Picker for the selection box text color, the last of the standard ColorDialog swatches.
        /// </summary>
        private void btnSelectionBoxTextColor_Click(object sender, EventArgs e)
        {
            ColorDialog colorDialog = new ColorDialog();

            colorDialog.AllowFullOpen = true;
            colorDialog.ShowHelp = true;
            colorDialog.Color = this.btnSelectionBoxTextColor.BackColor;
            colorDialog.CustomColors = this.control.Object3D.Color.CustomColors;

            if (colorDialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
            {
                return;
            }

            this.control.Object3D.Color.AddCustomColors(colorDialog.CustomColors);

            this.btnSelectionBoxTextColor.BackColor = colorDialog.Color;
        }

        /// <summary>
        /// Keeps the rule that the face option can be on only while the body option is on, so
        /// turning body off forces face off. Setting ckEnableFace.Checked raises that box's own
        /// CheckedChanged, which sees false and does nothing, so the two handlers do not loop.
        /// </summary>
        private void ckEnableBody_CheckedChanged(object sender, EventArgs e)
        {
            if (this.ckEnableBody.Checked == false)
            {
                this.ckEnableFace.Checked = false;
            }
        }

        /// <summary>
        /// This is the other half of the rule: turning face on forces body on. The nested body
        /// handler then sees Checked true and returns without touching face, so the pair settles
        /// after one round. Turning face off leaves body as it is.
        /// </summary>
        private void ckEnableFace_CheckedChanged(object sender, EventArgs e)
        {
            if (this.ckEnableFace.Checked == true)
            {
                this.ckEnableBody.Checked = true;
            }
        }
        #endregion



        #region << Common >>
        /// <summary>
        /// Follows the standard form disposal pattern. On the Dispose() path, the components
        /// container releases what it holds; the container is null when no such components were
        /// added. base.Dispose runs in every case so the form still releases its own handle and
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // disposing is false on the finalizer path, where other managed objects must not be
            // touched, so the container is disposed only when it is true.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
