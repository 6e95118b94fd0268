/*
 * Pushes the colours of a ThemePalette onto a whole WinForms control tree. Apply handles null
 * input and the form-level colours, hands each control to ApplyTo for its type-specific colours
 * and native theming, then recurses depth-first into every child, so one call on a form reaches
 * all nested panels and controls. The static Current palette is shared state: callers pass it in,
 * and a form whose window handle does not exist yet reads it again when that handle is created.
 */
using System.Drawing;
using System.Windows.Forms;
using GalviTec.NET.Controls.Ribbon;

namespace GalviTec.NET.Controls
{
    /// <summary>
    /// Applies a <see cref="ThemePalette"/> to a form or control tree. Dialogs call
    /// <c>Apply(this, Current)</c> when they load; <see cref="Current"/> follows the ribbon theme.
    /// </summary>
    internal static class ThemeApplier
    {
        /// <summary>
        /// The palette of the running theme. Light until a theme is chosen.
        /// </summary>
        internal static ThemePalette Current { get; set; } = ThemePalette.Light;

        /// <summary>
        /// Colours <paramref name="root"/> and every child with <paramref name="p"/>. Controls that
        /// carry data colours (swatch buttons tagged "swatch") keep their BackColor.
        /// </summary>
        internal static void Apply(Control root, ThemePalette p)
        {
            // A null root is a no-op, which ends that branch of the walk.
            if (root == null) return;
            // A null palette falls back to the light one, so the tree is still coloured; children
            // then receive this non-null palette.
            if (p == null) p = ThemePalette.Light;
            // Every theme other than RibbonTheme.Light counts as dark for the native title-bar,
            // tab-scroller, combo and explorer calls below.
            bool dark = p.Theme != RibbonTheme.Light;

            // Forms are coloured here because ApplyTo's Form case leaves them alone.
            if (root is Form form)
            {
                form.BackColor = p.Background;
                form.ForeColor = p.Text;
                // The dark title bar needs a window handle; before one exists the call is deferred
                // to HandleCreated, and that handler reads ThemeApplier.Current at that moment
                // instead of p, so it follows whatever theme is current when the window appears.
                if (form.IsHandleCreated) Win32Theme.SetTitleBarDark(form, dark);
                else form.HandleCreated += (s, e) => Win32Theme.SetTitleBarDark(form, ThemeApplier.Current.Theme != RibbonTheme.Light);
            }
            // The root gets its own type-specific colours before its children are visited.
            ApplyTo(root, p, dark);
            foreach (Control child in root.Controls)
            {
                // Recursion depth equals the nesting depth of the tree; each child repeats the
                // form check above.
                Apply(child, p);
            }
        }

        /// <summary>
        /// The first matching case wins, so a subclass gets the settings of the earliest base type
        /// listed; a RichTextBox, for example, lands in the TextBoxBase case.
        /// </summary>
        private static void ApplyTo(Control c, ThemePalette p, bool dark)
        {
            switch (c)
            {
                case Form _:
                    break;
                case ToolStrip strip:
                    // Each call installs a new renderer built from p. ToolStripItems are not
                    // Controls, so the recursion in Apply never reaches them and their text colour
                    // is set in the loop below.
                    strip.Renderer = new ThemeToolStripRenderer(p);
                    strip.BackColor = p.HeaderBand;
                    strip.ForeColor = p.Text;
                    foreach (ToolStripItem item in strip.Items) item.ForeColor = p.Text;
                    break;
                case ThemedTabControl tab:
                    tab.Palette = p;
                    Win32Theme.SetTabScrollerTheme(tab, dark);
                    break;
                case TextBoxBase tb:
                    // ReadOnly is read only now; toggling it later keeps the old colour until
                    // Apply runs again.
                    tb.BackColor = tb.ReadOnly ? p.ReadOnlyBack : p.InputBack;
                    tb.ForeColor = p.Text;
                    ThemeDisabledPainter.Hook(tb);
                    break;
                case ComboBox combo:
                    combo.BackColor = p.InputBack;
                    combo.ForeColor = p.Text;
                    Win32Theme.SetComboTheme(combo, dark);
                    ThemeDisabledPainter.Hook(combo);
                    break;
                case NumericUpDown num:
                    num.BackColor = p.InputBack;
                    num.ForeColor = p.Text;
                    break;
                case ListView lv:
                    lv.BackColor = p.InputBack;
                    lv.ForeColor = p.Text;
                    Win32Theme.SetExplorerTheme(lv, dark);
                    break;
                case TreeView tv:
                    tv.BackColor = p.Background;
                    tv.ForeColor = p.Text;
                    Win32Theme.SetExplorerTheme(tv, dark);
                    break;
                case ListBox lb:
                    lb.BackColor = p.InputBack;
                    lb.ForeColor = p.Text;
                    break;
                case DataGridView grid:
                    grid.BackgroundColor = p.Background;
                    grid.GridColor = p.BorderLine;
                    grid.DefaultCellStyle.BackColor = p.InputBack;
                    grid.DefaultCellStyle.ForeColor = p.Text;
                    grid.DefaultCellStyle.SelectionBackColor = p.Checked;
                    grid.DefaultCellStyle.SelectionForeColor = p.Text;
                    grid.ColumnHeadersDefaultCellStyle.BackColor = p.HeaderBand;
                    grid.ColumnHeadersDefaultCellStyle.ForeColor = p.Text;
                    grid.RowHeadersDefaultCellStyle.BackColor = p.HeaderBand;
                    grid.RowHeadersDefaultCellStyle.ForeColor = p.Text;
                    // With header visual styles on, the grid ignores the header cell-style colours
                    // set above.
                    grid.EnableHeadersVisualStyles = false;
                    break;
                case Button btn:
                    // Only a Tag that is exactly the string "swatch" (ordinal, case-sensitive)
                    // matches; such buttons skip all flat styling and keep their BackColor.
                    if ("swatch".Equals(btn.Tag))
                    {
                        ThemeDisabledPainter.HookSwatch(btn);
                        break;
                    }
                    // FlatAppearance colours only take effect in Flat style.
                    btn.FlatStyle = FlatStyle.Flat;
                    btn.FlatAppearance.BorderColor = p.BorderLine;
                    btn.FlatAppearance.MouseOverBackColor = p.Hover;
                    btn.FlatAppearance.MouseDownBackColor = p.Pressed;
                    btn.BackColor = p.HeaderBand;
                    btn.ForeColor = p.Text;
                    ThemeDisabledPainter.Hook(btn);
                    break;
                case CheckBox _:
                case RadioButton _:
                case Label _:
                case GroupBox _:
                    // A BackColor of Color.Transparent is kept so the parent shows through; any
                    // other BackColor becomes the palette background.
                    c.BackColor = Color.Transparent == c.BackColor ? c.BackColor : p.Background;
                    c.ForeColor = p.Text;
                    ThemeDisabledPainter.Hook(c);
                    break;
                default:
                    // Panels, split containers and every other type not listed get plain
                    // background and text colours.
                    c.BackColor = p.Background;
                    c.ForeColor = p.Text;
                    break;
            }
        }
    }
}
