/*
 * Exposes the native file-cache settings through a pointer given at construction. Every property
 * reads or writes its native field directly, without range checks or native setters, so values are
 * stored exactly as assigned.
 */
using System;

namespace GalviTec.Settings
{
    /// <summary>
    /// File cache settings.
    /// </summary>
    public class CacheSettings
    {
        /// <summary>
        /// Enable/Disable cache
        /// </summary>
        public unsafe bool IsCacheEnabled
        {
            // The enable flag crosses the boundary as a single byte.
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
            get
            {
                bool result = m_cacheSettings->isCacheEnabled;
                GC.KeepAlive(this);
                return result;
            }

            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
            set
            {
                // Written straight into native memory, so the change is visible to any other
                // holder of the same settings pointer.
                m_cacheSettings->isCacheEnabled = value;
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Get / Set permanent cache size (bytes)
        /// </summary>
        /// <see cref="IsCacheEnabled"/>
        public unsafe ulong PermanentCacheSize
        {
            get
            {
                // The size is in bytes and unsigned 64-bit, so it cannot be negative.
                ulong result = m_cacheSettings->permanentCacheSize;
                GC.KeepAlive(this);
                return result;
            }

            set
            {
                m_cacheSettings->permanentCacheSize = value;
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Get / Set temporary cache size  (bytes)
        /// </summary>
        /// <see cref="IsCacheEnabled"/>
        public unsafe ulong TemporaryCacheSize
        {
            get
            {
                ulong result = m_cacheSettings->temporaryCacheSize;
                GC.KeepAlive(this);
                return result;
            }

            set
            {
                // The temporary size is a separate field from the permanent size; setting one does
                // not change the other.
                m_cacheSettings->temporaryCacheSize = value;
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Stores the pointer with no null check.
        /// </summary>
        internal unsafe CacheSettings(viz.CacheSettings* cacheSettings)
        {
            m_cacheSettings = cacheSettings;
        }

        private unsafe viz.CacheSettings* m_cacheSettings;
    }
}
