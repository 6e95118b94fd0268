/*
 * Lists the two recording engines that can be chosen: WMF or FFmpeg.
 */
namespace GalviTec.NET.Data
{
    public enum RecordingEngine
    {
        WMF,
        FFmpeg,
    }
}
