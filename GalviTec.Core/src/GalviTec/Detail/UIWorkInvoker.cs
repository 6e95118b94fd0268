using System;

namespace GalviTec.Detail
{
    /// <summary>
    /// UI 작업 호출기
    /// </summary>
    internal partial class UIWorkInvoker
    {
        private IntPtr m_work;
        /// <summary>
        /// 생성자
        /// </summary>
        /// <param name="work">작업 원시 정수값</param>
        public UIWorkInvoker(IntPtr work)
        {
            m_work = work;
        }

        /// <summary>
        /// 델리게이트 전용 콜백
        /// </summary>
        /// <param name="sender">송신자</param>
        public void SendCallback(Object sender)
        {
            // The sender argument is not used. It only lets this method fit a callback that takes
            // a single object.
            this.InvokeAction();
        }
    }
}
