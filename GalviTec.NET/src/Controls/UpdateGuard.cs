using System;

namespace GalviTec.NET.Controls
{
    /// <summary>
    /// 프로그램적으로 UI를 갱신하는 동안 이벤트 handler가 다시 진입해
    /// 같은 계산/갱신을 반복하지 않도록 보호하는 단순 재진입 방어 장치.
    /// </summary>
    internal sealed class UpdateGuard
    {
        private int _depth;

        public bool IsActive
        {
            get { return _depth > 0; }
        }

        /// <summary>
        /// Calls nest, and IsActive stays true until every returned scope is disposed. Use it with
        /// using.
        /// </summary>
        public IDisposable Begin()
        {
            _depth++;
            return new Scope(this);
        }

        private sealed class Scope : IDisposable
        {
            private UpdateGuard _guard;

            public Scope(UpdateGuard guard)
            {
                _guard = guard;
            }

            public void Dispose()
            {
                // A second Dispose does nothing, so depth drops only once per Begin.
                if (_guard == null)
                {
                    return;
                }

                _guard._depth--;
                _guard = null;
            }
        }
    }
}
