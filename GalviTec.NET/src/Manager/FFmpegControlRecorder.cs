using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace GalviTec.NET.Manager
{
    /// <summary>
    /// Grabs the on-screen pixels of a control's client area at a fixed frame rate on a background
    /// thread and hands each frame (32-bit BGRA, top-down rows) to a sink. The control's screen
    /// position is refreshed through BeginInvoke, so the grabber never blocks on the UI thread and
    /// can be stopped from it.
    /// </summary>
    internal sealed class ControlFrameGrabber
    {
        private readonly Control _control;
        private readonly int _fps;
        private readonly bool _drawCursor;
        private readonly Action<byte[]> _sink;
        private readonly Action _begin;
        private readonly Action _end;
        private readonly ManualResetEvent _stopEvent = new ManualResetEvent(false);
        private readonly ManualResetEvent _startedEvent = new ManualResetEvent(false);
        private Thread _thread;
        private volatile bool _stopping;
        private Rectangle _screenRect;
        private int _refreshPending;

        /// <summary>
        /// begin and end, when given, run on the capture thread before the first and after the
        /// last frame (for sinks that must live on the thread that feeds them).
        /// </summary>
        internal ControlFrameGrabber(Control control, int width, int height, int fps, bool drawCursor, Action<byte[]> sink, Action begin = null, Action end = null)
        {
            _begin = begin;
            _end = end;
            _control = control;
            Width = width;
            Height = height;
            _fps = fps;
            _drawCursor = drawCursor;
            _sink = sink;
        }

        internal int Width { get; }

        internal int Height { get; }

        /// <summary>The exception that ended the capture early, if any.</summary>
        internal Exception Error { get; private set; }

        internal bool IsRunning { get { return _thread != null && _thread.IsAlive; } }

        /// <summary>
        /// Starts grabbing; call on the control's UI thread. Throws when begin fails.
        /// </summary>
        internal void Start()
        {
            _screenRect = _control.RectangleToScreen(_control.ClientRectangle);
            _thread = new Thread(Run) { IsBackground = true, Name = "GalviTec control recorder" };
            _thread.Start();
            _startedEvent.WaitOne();
            if (Error != null)
            {
                _thread.Join();
                throw new InvalidOperationException(Error.Message, Error);
            }
        }

        /// <summary>Stops grabbing and waits for the last frame to be handed over.</summary>
        internal void Stop()
        {
            _stopping = true;
            _stopEvent.Set();
            if (_thread != null && _thread != Thread.CurrentThread)
                _thread.Join();
        }

        private void RefreshScreenRect()
        {
            if (Interlocked.Exchange(ref _refreshPending, 1) == 1)
                return;
            try
            {
                if (_control.IsDisposed || !_control.IsHandleCreated)
                {
                    _stopping = true;
                    return;
                }
                _control.BeginInvoke((MethodInvoker)delegate
                {
                    try
                    {
                        if (!_control.IsDisposed)
                            _screenRect = _control.RectangleToScreen(_control.ClientRectangle);
                    }
                    finally
                    {
                        Interlocked.Exchange(ref _refreshPending, 0);
                    }
                });
            }
            catch (InvalidOperationException)
            {
                // The handle went away between the check and the call: the recording ends.
                _stopping = true;
            }
        }

        private void Run()
        {
            try
            {
                if (_begin != null) _begin();
            }
            catch (Exception e)
            {
                Error = e;
                _startedEvent.Set();
                return;
            }
            _startedEvent.Set();

            byte[] frame = new byte[Width * Height * 4];
            var clock = Stopwatch.StartNew();
            long written = 0;
            try
            {
                using (var bitmap = new Bitmap(Width, Height, PixelFormat.Format32bppArgb))
                using (var graphics = Graphics.FromImage(bitmap))
                {
                    while (!_stopping)
                    {
                        RefreshScreenRect();
                        Grab(bitmap, graphics, frame);

                        // Frames are written for the time that has passed, so the video keeps real
                        // time even when a grab is slower than the frame period (the frame repeats).
                        long due = Math.Max(1, (long)(clock.Elapsed.TotalSeconds * _fps) + 1);
                        while (written < due && !_stopping)
                        {
                            _sink(frame);
                            written++;
                        }

                        double next = written / (double)_fps;
                        int wait = (int)((next - clock.Elapsed.TotalSeconds) * 1000.0);
                        if (wait > 0)
                            _stopEvent.WaitOne(wait);
                    }
                }
            }
            catch (Exception e)
            {
                Error = e;
            }
            finally
            {
                try
                {
                    if (_end != null) _end();
                }
                catch (Exception e)
                {
                    if (Error == null) Error = e;
                }
            }
        }

        private void Grab(Bitmap bitmap, Graphics graphics, byte[] frame)
        {
            Rectangle rect = _screenRect;
            graphics.Clear(Color.Black);
            int w = Math.Min(Width, rect.Width);
            int h = Math.Min(Height, rect.Height);
            if (w > 0 && h > 0)
                graphics.CopyFromScreen(rect.X, rect.Y, 0, 0, new Size(w, h), CopyPixelOperation.SourceCopy);

            if (_drawCursor)
            {
                Point p = Cursor.Position;
                if (rect.Contains(p))
                {
                    try
                    {
                        Cursor cursor = Cursors.Arrow;
                        Point hot = cursor.HotSpot;
                        cursor.Draw(graphics, new Rectangle(p.X - rect.X - hot.X, p.Y - rect.Y - hot.Y, cursor.Size.Width, cursor.Size.Height));
                    }
                    catch (Exception)
                    {
                        // A platform without cursor drawing records without the cursor.
                    }
                }
            }

            BitmapData data = bitmap.LockBits(new Rectangle(0, 0, Width, Height), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
            try
            {
                int rowBytes = Width * 4;
                for (int y = 0; y < Height; y++)
                    Marshal.Copy(IntPtr.Add(data.Scan0, y * data.Stride), frame, y * rowBytes, rowBytes);
            }
            finally
            {
                bitmap.UnlockBits(data);
            }
        }

        /// <summary>
        /// Frame size for a control: the requested size, or the client size where 0 is given,
        /// rounded down to even numbers (what 4:2:0 encoders need), at least 2x2.
        /// </summary>
        internal static Size FrameSize(Control control, int width, int height)
        {
            int w = width > 0 ? width : control.ClientSize.Width;
            int h = height > 0 ? height : control.ClientSize.Height;
            w &= ~1;
            h &= ~1;
            if (w < 2 || h < 2)
                throw new InvalidOperationException("The control is too small to record.");
            return new Size(w, h);
        }
    }

    /// <summary>
    /// Records a control's on-screen pixels to a video file by piping raw frames to an external
    /// FFmpeg process (rawvideo BGRA on standard input). Dispose stops the recording and waits
    /// for FFmpeg to finish the file.
    /// </summary>
    public class FFmpegControlRecorder : IDisposable
    {
        private Process _process;
        private Stream _input;
        private ControlFrameGrabber _grabber;
        private readonly Queue<string> _log = new Queue<string>();
        private bool _disposed;

        /// <summary>True from a successful Start until Dispose or until FFmpeg stops taking frames.</summary>
        public bool IsRecording
        {
            get { return _grabber != null && _grabber.IsRunning && _process != null && !_process.HasExited; }
        }

        /// <summary>Video file being written.</summary>
        public string OutputPath { get; private set; }

        /// <summary>
        /// Starts FFmpeg and the frame capture. Throws when the options are incomplete, FFmpeg
        /// cannot be started, or FFmpeg rejects the arguments.
        /// </summary>
        public void Start(Control control, FFmpegControlRecorderOptions options)
        {
            if (_disposed) throw new ObjectDisposedException(nameof(FFmpegControlRecorder));
            if (_grabber != null) throw new InvalidOperationException("The recorder is already recording.");
            if (control == null) throw new ArgumentNullException(nameof(control));
            if (options == null) throw new ArgumentNullException(nameof(options));
            if (string.IsNullOrWhiteSpace(options.FfmpegPath) || !File.Exists(options.FfmpegPath))
                throw new FileNotFoundException("FFmpeg executable not found.", options.FfmpegPath);
            if (string.IsNullOrWhiteSpace(options.OutputPath))
                throw new ArgumentException("No output file.", nameof(options));
            if (options.IncludeAudio)
                throw new NotSupportedException("Audio is not captured by the control recorder.");
            if (options.Fps < 1 || options.Fps > 120)
                throw new ArgumentOutOfRangeException(nameof(options), "Fps must be 1..120.");

            Size size = ControlFrameGrabber.FrameSize(control, options.Width, options.Height);
            string directory = Path.GetDirectoryName(Path.GetFullPath(options.OutputPath));
            if (!string.IsNullOrEmpty(directory))
                Directory.CreateDirectory(directory);

            var info = new ProcessStartInfo(options.FfmpegPath, BuildArguments(options, size))
            {
                UseShellExecute = false,
                CreateNoWindow = true,
                RedirectStandardInput = true,
                RedirectStandardError = true,
                RedirectStandardOutput = true,
            };
            _process = new Process { StartInfo = info, EnableRaisingEvents = true };
            _process.ErrorDataReceived += (s, e) => Log(e.Data);
            _process.OutputDataReceived += (s, e) => Log(e.Data);
            _process.Start();
            _process.BeginErrorReadLine();
            _process.BeginOutputReadLine();
            _input = _process.StandardInput.BaseStream;

            // FFmpeg checks its arguments before it reads the first frame.
            if (_process.WaitForExit(300))
            {
                string reason = LastLog();
                CleanUpProcess();
                throw new InvalidOperationException("FFmpeg stopped at once: " + reason);
            }

            OutputPath = options.OutputPath;
            _grabber = new ControlFrameGrabber(control, size.Width, size.Height, options.Fps, options.DrawCursor, WriteFrame);
            _grabber.Start();
        }

        private void WriteFrame(byte[] frame)
        {
            _input.Write(frame, 0, frame.Length);
        }

        private static string BuildArguments(FFmpegControlRecorderOptions options, Size size)
        {
            var args = new StringBuilder();
            args.Append("-hide_banner -loglevel error -y ");
            args.AppendFormat(System.Globalization.CultureInfo.InvariantCulture,
                "-f rawvideo -pix_fmt bgra -video_size {0}x{1} -framerate {2} -i - -an ",
                size.Width, size.Height, options.Fps);
            args.Append("-c:v ").Append(string.IsNullOrWhiteSpace(options.VideoCodec) ? "libx264" : options.VideoCodec).Append(' ');
            if (options.VideoBitrateKbps > 0)
                args.AppendFormat(System.Globalization.CultureInfo.InvariantCulture, "-b:v {0}k ", options.VideoBitrateKbps);
            if (!string.IsNullOrWhiteSpace(options.ExtraArgs))
                args.Append(options.ExtraArgs.Trim()).Append(' ');
            args.Append('"').Append(options.OutputPath.Replace("\"", "\\\"")).Append('"');
            return args.ToString();
        }

        private void Log(string line)
        {
            if (string.IsNullOrEmpty(line)) return;
            lock (_log)
            {
                _log.Enqueue(line);
                while (_log.Count > 20) _log.Dequeue();
            }
        }

        private string LastLog()
        {
            lock (_log)
            {
                return _log.Count == 0 ? "(no output)" : string.Join(Environment.NewLine, _log.ToArray());
            }
        }

        private void CleanUpProcess()
        {
            if (_process == null) return;
            try
            {
                if (!_process.HasExited) _process.Kill();
            }
            catch (InvalidOperationException) { }
            _process.Dispose();
            _process = null;
            _input = null;
        }

        /// <summary>
        /// Stops the capture, closes FFmpeg's input so it finishes the file, and waits up to 15
        /// seconds for it before ending it. Throws when FFmpeg failed to write the file.
        /// </summary>
        public void Dispose()
        {
            if (_disposed) return;
            _disposed = true;
            Exception captureError = null;
            if (_grabber != null)
            {
                _grabber.Stop();
                captureError = _grabber.Error;
                _grabber = null;
            }
            if (_process == null) return;

            int exitCode = -1;
            try
            {
                try { _input.Close(); } catch (IOException) { }
                if (_process.WaitForExit(15000))
                {
                    _process.WaitForExit();
                    exitCode = _process.ExitCode;
                }
            }
            finally
            {
                string reason = LastLog();
                CleanUpProcess();
                if (exitCode != 0)
                    throw new InvalidOperationException("FFmpeg did not finish the video (" + (captureError != null ? captureError.Message + "; " : "") + reason + ")");
            }
        }
    }
}
