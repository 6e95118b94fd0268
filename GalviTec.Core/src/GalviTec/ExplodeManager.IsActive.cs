using System;

namespace GalviTec
{
    public partial class ExplodeManager
    {
        /// <summary>
        /// True between a successful Activate and the next Deactivate.
        /// </summary>
        public unsafe bool IsActive
        {
            get
            {
                bool result = m_explodeManager->m_isActive != 0;
                GC.KeepAlive(this);
                return result;
            }
        }
    }
}
