/*
 * Checks lists of mouse and keyboard bindings and returns readable error messages instead of
 * throwing, so every bad entry is reported in one pass. Each message names the list and the index
 * of the failing item.
 */
using System.Collections.Generic;
using GalviTec;

namespace GalviTec.Binding
{
    // 마우스 바인딩 유틸리티 클래스
    public static class MouseBindingHelper
    {
        // 마우스 바인딩 검증 함수
        internal static List<string> ValidateBindings(List<MouseBinding> bindings, string collectionName)
        {
            // Messages are collected in index order. An empty result means no entry failed, and an
            // empty input list also returns an empty result.
            List<string> validationErrors = new List<string>();
            
            for (int i = 0; i < bindings.Count; i++)
            {
                var binding = bindings[i];
                
                // null 체크
                if (binding == null)
                {
                    // The message uses indexer form. For example, collectionName
                    // "MouseMoveBindings" with a null third item gives an entry that starts with
                    // MouseMoveBindings[2].
                    validationErrors.Add($"{collectionName}[{i}] 항목이 null입니다.");
                    continue;
                }
                
                // Trigger null 체크
                if (binding.Trigger == null)
                {
                    // A null entry is reported above and skipped, so Trigger is only read on
                    // non-null bindings, and each entry adds at most one message.
                    validationErrors.Add($"{collectionName}[{i}].Trigger가 null입니다.");
                    continue;
                }
            }
            
            return validationErrors;
        }
    }

    // 키보드 바인딩 유틸리티 클래스
    public static class KeyBindingHelper
    {
        // 키보드 바인딩 검증 함수
        internal static List<string> ValidateBindings(List<KeyBinding> bindings, string collectionName)
        {
            List<string> validationErrors = new List<string>();
            
            for (int i = 0; i < bindings.Count; i++)
            {
                var binding = bindings[i];
                
                // null 체크
                if (binding == null)
                {
                    validationErrors.Add($"{collectionName}[{i}] 항목이 null입니다.");
                    continue;
                }
            }
            
            return validationErrors;
        }
    }
}
