/*
 * Declares named list types for mouse and keyboard bindings that add nothing beyond List.
 */
using System.Collections.Generic;
using GalviTec.Binding;

namespace GalviTec
{
    // 바인딩 컬렉션 타입 정의
    public class MouseBindingCollection : List<MouseBinding> { }
    public class KeyBindingCollection : List<KeyBinding> { }
}
