namespace GalviTec.NET.Manager
{
    /// <summary>
    /// Options of a control recording: where the video goes, the frame rate and the frame size.
    /// A width or height of 0 takes the control's client size when the recording starts.
    /// </summary>
    public class ControlRecorderOptions
    {
        /// <summary>Video file to write (.mp4; .webm too for FFmpeg).</summary>
        public string OutputPath { get; set; }

        /// <summary>Frames per second, 1..120.</summary>
        public int Fps { get; set; } = 30;

        /// <summary>Video bit rate in kbit/s; 0 lets the encoder choose.</summary>
        public int VideoBitrateKbps { get; set; }

        /// <summary>Frame width in pixels; 0 = the control's client width.</summary>
        public int Width { get; set; }

        /// <summary>Frame height in pixels; 0 = the control's client height.</summary>
        public int Height { get; set; }

        /// <summary>Draws the mouse cursor into the frames while it is over the control.</summary>
        public bool DrawCursor { get; set; }
    }

    /// <summary>
    /// Options of a recording through an external FFmpeg executable.
    /// </summary>
    public class FFmpegControlRecorderOptions : ControlRecorderOptions
    {
        /// <summary>Path of the FFmpeg executable.</summary>
        public string FfmpegPath { get; set; }

        /// <summary>FFmpeg video encoder, e.g. libx264 or libvpx-vp9.</summary>
        public string VideoCodec { get; set; } = "libx264";

        /// <summary>Further FFmpeg output arguments, placed before the output file.</summary>
        public string ExtraArgs { get; set; }

        /// <summary>Audio is not captured; true is refused when the recording starts.</summary>
        public bool IncludeAudio { get; set; }
    }
}
