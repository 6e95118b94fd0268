/*
 * Holds a native font settings pointer that nothing in this class reads or writes.
 */
namespace GalviTec.Settings
{
    /// <summary>
    /// Font renderer settings
    /// </summary>
    public class FontSettings
    {
        internal unsafe FontSettings(viz.FontSettings* fontSettings)
        {
            m_fontSettings = fontSettings;
        }

        private unsafe viz.FontSettings* m_fontSettings;
    }
}
