/*
 * Describes one input binding: the layer and action, the trigger (gesture, mouse buttons, modifier
 * keys or key) and how the action reacts through direction inversion and a sensitivity scale. The
 * item turns itself into readable text for display. It also turns itself into an eight-field
 * comma-separated line for an ini file and reads that line back. It can compare only its trigger
 * part against another item, and Clone copies every property, including the source.
 */
using System;
using System.Globalization;
using System.Text;
using System.Windows.Forms;
using GalviTec.NET.Interop;

namespace GalviTec.NET.Data
{
    /// <summary>
    /// 入力との結びつけを表すクラスです。
    /// </summary>
    public class InputBindingItem
    {
        #region 入力情報
        /// <summary>
        /// 入力レイヤーを取得または設定します。
        /// </summary>
        public InputBindingLayer Layer { get; set; }

        /// <summary>
        /// 紐付けるアクション
        /// </summary>
        public InputAction Action { get; set; }

        /// <summary>
        /// 割り当て状態を取得または設定します。
        /// falseは意図的な割り当て解除です。
        /// </summary>
        public bool Assigned { get; set; }

        /// <summary>
        /// 入力ジェスチャ
        /// </summary>
        public InputGestureType Gesture { get; set; }

        /// <summary>
        /// 指定マウス入力
        /// </summary>
        public InputMouseButtons Buttons { get; set; }

        /// <summary>
        /// 指定マウス入力
        /// </summary>
        /// <remarks>
        /// SequenceDrag用の第2ボタン
        /// </remarks>
        public InputMouseButtons SecondButtons { get; set; }

        /// <summary>
        /// 指定修飾キー入力
        /// </summary>
        public InputModifierKeys Modifiers { get; set; }

        /// <summary>
        /// 指定キーボード入力
        /// </summary>
        public Keys KeyCode { get; set; }
        #endregion

        #region アクション側パラメータ
        /// <summary>
        /// 操作方向の反転
        /// </summary>
        public bool IsDirectionInverted { get; set; }

        /// <summary>
        /// 入力感度倍率（1.0が標準）
        /// </summary>
        public double SensitivityScale { get; set; }
        #endregion

        /// <summary>
        /// 設定出所
        /// </summary>
        public InputBindingSource Source { get; internal set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public InputBindingItem()
        {
            // A new item starts unassigned, so ToString gives an empty string until Assigned is
            // set. Source starts as Preset and can only be changed from inside the library.
            Layer = InputBindingLayer.Global;
            Action = InputAction.Orbit;
            Assigned = false;
            Gesture = InputGestureType.Drag;
            Buttons = InputMouseButtons.None;
            SecondButtons = InputMouseButtons.None;
            Modifiers = InputModifierKeys.None;
            KeyCode = Keys.None;
            this.IsDirectionInverted = false;
            this.SensitivityScale = 1.0d;
            this.Source = InputBindingSource.Preset;
        }

        /// <summary>
        /// オブジェクトの現在の値を表す文字列を返します。
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Unassigned items show nothing, whatever their gesture and buttons hold.
            if (!this.Assigned)
            {
                return string.Empty;
            }
            StringBuilder trigger = new StringBuilder();
            // Modifiers are written in the fixed order Ctrl, Shift, Alt, each followed by a plus
            // sign, so the text does not depend on how the flags were combined.
            if ((this.Modifiers & InputModifierKeys.Control) == InputModifierKeys.Control)
            {
                trigger.Append("Ctrl + ");
            }
            if ((this.Modifiers & InputModifierKeys.Shift) == InputModifierKeys.Shift)
            {
                trigger.Append("Shift + ");
            }
            if ((this.Modifiers & InputModifierKeys.Alt) == InputModifierKeys.Alt)
            {
                trigger.Append("Alt + ");
            }
            // Example: Control and Shift with SequenceDrag, SecondButtons Right and Buttons Left
            // gives "Ctrl + Shift + Right Tap → Left Drag". A gesture that no case matches leaves
            // only the modifier prefix.
            switch (Gesture)
            {
                case InputGestureType.Press:
                    trigger.Append(GetButtonString(this.Buttons)).Append(" Press");
                    break;
                case InputGestureType.Drag:
                    trigger.Append(GetButtonString(this.Buttons)).Append(" Drag");
                    break;
                case InputGestureType.SequenceDrag:
                    // SecondButtons is shown as the tap and Buttons as the drag that follows it.
                    trigger.Append(GetButtonString(this.SecondButtons)).Append(" Tap → ").Append(GetButtonString(this.Buttons)).Append(" Drag");
                    break;
                case InputGestureType.Click:
                    trigger.Append(GetButtonString(this.Buttons)).Append(" Click");
                    break;
                case InputGestureType.DoubleClick:
                    trigger.Append(GetButtonString(this.Buttons)).Append(" Double Click");
                    break;
                case InputGestureType.LongPress:
                    trigger.Append(GetButtonString(this.Buttons)).Append(" Long Press");
                    break;
                case InputGestureType.Wheel:
                    // Wheel ignores the button fields, in line with TriggerCompareTo, which does
                    // not compare them for this gesture.
                    trigger.Append("Wheel");
                    break;
                case InputGestureType.Key:
                    trigger.Append(KeyCode.ToString());
                    break;
            }
            return trigger.ToString();
        }

        /// <summary>
        /// 発火条件を複製します。
        /// 操作方向の反転と入力感度倍率のアクション側パラメータも引き継がれます。
        /// </summary>
        /// <returns></returns>
        public InputBindingItem Clone()
        {
            // Starts from a default item and then overwrites every property, so no value is left
            // at its default.
            InputBindingItem clone = new InputBindingItem();
            clone.Layer = this.Layer;
            clone.Action = this.Action;
            clone.Assigned = this.Assigned;
            clone.Gesture = this.Gesture;
            clone.Buttons = this.Buttons;
            clone.SecondButtons = this.SecondButtons;
            clone.Modifiers = this.Modifiers;
            clone.KeyCode = this.KeyCode;
            clone.IsDirectionInverted = this.IsDirectionInverted;
            clone.SensitivityScale = this.SensitivityScale;
            // Source has an internal setter, so copying it works here but not from outside the
            // library.
            clone.Source = this.Source;
            return clone;
        }

        /// <summary>
        /// 発火条件部分のみ一致するか比較します。
        /// ジェスチャ、修飾キーに加えて、押下系はマウスボタン、
        /// SequenceDragは第2ボタン、KeyはKeyCodeのみを比較します。
        /// Layerと未使用フィールドは除外、Wheelのボタンは比較しません。
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        internal bool TriggerCompareTo(InputBindingItem other)
        {
            // Layer, Action, Assigned, IsDirectionInverted, SensitivityScale and Source are never
            // compared. Two items bound to different actions or layers can still match.
            if (other == null)
            {
                return false;
            }
            if (Gesture != other.Gesture)
            {
                return false;
            }
            if (Modifiers != other.Modifiers)
            {
                return false;
            }
            // For Key, once gesture and modifiers agree, only KeyCode decides. Mouse buttons are
            // ignored even if set.
            if (Gesture == InputGestureType.Key)
            {
                return KeyCode == other.KeyCode;
            }
            if (Gesture == InputGestureType.Wheel)
            {
                return true;
            }
            // Every other gesture compares Buttons, and SequenceDrag also compares SecondButtons.
            // For the rest, a difference in SecondButtons alone still counts as a match.
            if (Buttons != other.Buttons)
            {
                return false;
            }
            if (Gesture == InputGestureType.SequenceDrag && SecondButtons != other.SecondButtons)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// iniファイル出力用の文字列を返します。
        /// </summary>
        /// <returns></returns>
        internal string ToIniCode()
        {
            // Field order is assigned flag, gesture, buttons, second buttons, modifiers, key code,
            // inversion flag, sensitivity, with enums written as their integer values. The scale
            // uses the invariant culture, so its decimal point is always a dot and never a comma
            // that would split the field.
            return string.Format("{0},{1},{2},{3},{4},{5},{6},{7}",
                Assigned ? 1 : 0, (int)Gesture,
                (int)Buttons, (int)SecondButtons, (int)Modifiers, (int)KeyCode,
                IsDirectionInverted ? 1 : 0, SensitivityScale.ToString(CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// iniファイルから読み込んだ文字列を解析します。
        /// 7項目目以降が存在しない場合は現在の値を維持します。
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        internal bool FromIniCode(string code)
        {
            if (string.IsNullOrEmpty(code))
            {
                return false;
            }
            // Only the first six fields are required. A six-field line loads and keeps the current
            // inversion flag and sensitivity.
            string[] sections = code.Split(',');
            if (sections.Length < 6)
            {
                return false;
            }

            // All six required fields are parsed before any property is set, so a line that fails
            // in any of them leaves the item unchanged.
            int assigned;
            if (!int.TryParse(sections[0], out assigned))
            {
                return false;
            }
            int gesture;
            if (!int.TryParse(sections[1], out gesture))
            {
                return false;
            }
            int buttons;
            if (!int.TryParse(sections[2], out buttons))
            {
                return false;
            }
            int secondButtons;
            if (!int.TryParse(sections[3], out secondButtons))
            {
                return false;
            }
            int modifiers;
            if (!int.TryParse(sections[4], out modifiers))
            {
                return false;
            }
            int keyCode;
            if (!int.TryParse(sections[5], out keyCode))
            {
                return false;
            }
            // Only the gesture is checked against its enum. Buttons, modifiers and key code are
            // cast from whatever integer was read.
            if (!Enum.IsDefined(typeof(InputGestureType), gesture))
            {
                return false;
            }

            Assigned = assigned != 0;
            Gesture = (InputGestureType)gesture;
            Buttons = (InputMouseButtons)buttons;
            SecondButtons = (InputMouseButtons)secondButtons;
            Modifiers = (InputModifierKeys)modifiers;
            KeyCode = (Keys)keyCode;

            int invert;
            // An unparsable seventh field is ignored and the current value kept, and the line
            // still counts as read.
            if (sections.Length >= 7 && int.TryParse(sections[6], out invert))
            {
                IsDirectionInverted = invert != 0;
            }

            double sensitivityScale;
            if (sections.Length >= 8 && double.TryParse(sections[7], NumberStyles.Float, CultureInfo.InvariantCulture, out sensitivityScale))
            {
                // The scale must be finite and above zero. "0.5" is taken, while "0", "-2" or
                // "NaN" keep the current value.
                if (!double.IsNaN(sensitivityScale) && !double.IsInfinity(sensitivityScale) && sensitivityScale > 0.0d)
                {
                    SensitivityScale = sensitivityScale;
                }
            }

            // Layer, Action and Source are neither read nor written by the ini line, so they keep
            // whatever values they had.
            return true;
        }

        private static string GetButtonString(InputMouseButtons buttons)
        {
            // No buttons gives the word None. Otherwise the known buttons are joined with plus
            // signs in the order Left, Middle, Right, so Left and Right gives "Left+Right". A
            // value with none of these three flags gives an empty string.
            if (buttons == InputMouseButtons.None)
            {
                return "None";
            }
            StringBuilder result = new StringBuilder();
            if ((buttons & InputMouseButtons.Left) == InputMouseButtons.Left)
            {
                result.Append("Left");
            }
            if ((buttons & InputMouseButtons.Middle) == InputMouseButtons.Middle)
            {
                if (result.Length > 0)
                {
                    result.Append("+");
                }
                result.Append("Middle");
            }
            if ((buttons & InputMouseButtons.Right) == InputMouseButtons.Right)
            {
                if (result.Length > 0)
                {
                    result.Append("+");
                }
                result.Append("Right");
            }
            return result.ToString();
        }
    }
}
