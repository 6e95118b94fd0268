using System.Collections.Generic;

namespace GalviTec.VCore3DX
{
    // 마우스 동작 유형 (바인딩 목록의 구분)
    public enum MouseActionType
    {
        None = 0,
        MouseLeftPickOrContextMenu = 1,
        MouseMove = 2,
        MouseRightClicked = 3,
        MouseMiddleClicked = 4,
        MouseXButton1Clicked = 5,
        MouseXButton2Clicked = 6,
        MouseWheelScrolled = 7,
        MouseLeftButtonDown = 8,
        MouseLeftButtonUp,
        MouseMiddleButtonDown,
        MouseMiddleButtonUp,
        MouseRightButtonDown,
        MouseRightButtonUp,
        MouseXButton1Down,
        MouseXButton1Up,
        MouseXButton2Down,
        MouseXButton2Up
    }

    public partial class MouseBindingContainer
    {
        // 관리 목록을 네이티브 바인딩 목록으로 변환하여 교체
        internal static void SetBindings(List<MouseBinding> bindings, ref List<galvavik.MouseBinding> target)
        {
            // A null list empties the target. Each entry keeps its native binding, so a drag,
            // discrete or wheel binding stays what it was built as.
            var result = new List<galvavik.MouseBinding>();
            if (bindings != null)
            {
                foreach (MouseBinding binding in bindings)
                {
                    if (binding != null)
                        result.Add(binding._inner);
                }
            }
            target = result;
        }
    }
}
