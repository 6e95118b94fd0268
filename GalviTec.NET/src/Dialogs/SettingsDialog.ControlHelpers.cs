using System;
using System.Windows.Forms;
namespace GalviTec.NET.Dialogs
{
    internal partial class SettingsDialog : Form
    {
        // Common
        /// <summary>
        ///  Clamp a NumericUpDown value to its [Minimum, Maximum] range.
        ///  Used when loading old settings to avoid ArgumentOutOfRangeException.
        /// </summary>
        private decimal ClampToRange(NumericUpDown num, int value)
        {
            decimal v = value;
            if (v < num.Minimum) return num.Minimum;
            if (v > num.Maximum) return num.Maximum;
            return v;
        }

        /// <summary>
        /// Clamp a double value to [Minimum, Maximum] and convert to decimal.
        /// </summary>
        private decimal ClampToRange(NumericUpDown num, double value)
        {
            // NaN and infinity cannot be converted to decimal, so the control keeps its current
            // value.
            if (double.IsNaN(value) || double.IsInfinity(value))
                return num.Value;
            decimal v;
            // Convert.ToDecimal throws for magnitudes beyond decimal range (about 7.9e28); such
            // values also keep the current value.
            try { v = Convert.ToDecimal(value); }
            catch (OverflowException) { return num.Value; }
            if (v < num.Minimum) return num.Minimum;
            if (v > num.Maximum) return num.Maximum;
            return v;
        }

        /// <summary>
        /// Toggle visual state of the Window tab when the two panels share a side.
        /// On a shared side the attribute panel width follows the model tree panel width.
        /// </summary>
        private void UpdateWindowTabState()
        {
            // Sides are matched by index, so both lists must order sides alike; two empty
            // selections (-1) also count as shared.
            bool lockPositions =
                cbModelTreePanelPosition.SelectedIndex == cbAttributePanelPosition.SelectedIndex;
            groupBox32.Enabled = lockPositions;
            lblSameSideWidthNotice.Visible = lockPositions;
            numAttributePanelWidth.Enabled = !lockPositions;
            if (lockPositions)
                numAttributePanelWidth.Value = numModelTreePanelWidth.Value;
        }

        private void UpdateToolbarOrderEnabled()
        {
            // Toolbar order fields apply only outside ribbon mode; the theme applies only inside
            // it and resets to the first entry when ribbon mode is off.
            bool enabled = !ckRibbonMode.Checked;
            cbRibbonTheme.Enabled = !enabled;
            if (enabled)
                cbRibbonTheme.SelectedIndex = 0;
            numToolbarHomeOrder.Enabled = enabled;
            numToolbarSnapshotOrder.Enabled = enabled;
            numToolbarNoteOrder.Enabled = enabled;
            numToolbarMeasureOrder.Enabled = enabled;
            numToolbarSectionOrder.Enabled = enabled;
            numToolbarDecalOrder.Enabled = enabled;
            numToolbarPrimitiveOrder.Enabled = enabled;
            numToolbarSelectionBoxOrder.Enabled = enabled;
            numToolbarZoneOrder.Enabled = enabled;
            numToolbarEffectOrder.Enabled = enabled;
            numToolbarObserverOrder.Enabled = enabled;
        }

        private void SetToolbarNum(NumericUpDown num, int value)
        {
            if (num != null)
            {
                // Negatives become 0 before clamping, e.g. -3 with Minimum 1 gives 1.
                decimal d = value < 0 ? 0 : value;
                if (d < num.Minimum) d = num.Minimum;
                if (d > num.Maximum) d = num.Maximum;
                num.Value = d;
            }
        }
    }
}
