/*
 * Records a Windows Forms control into an H.264 video through Media Foundation, with frame capture
 * handed to a ControlFrameGrabber that receives three callbacks: Open to set up the sink writer,
 * WriteFrame for each 32-bit pixel frame, and Close to finalize and release. Start checks the
 * options, fixes the frame size, frame duration and bitrate, and starts the grabber. Open must
 * succeed before WriteFrame runs, because WriteFrame writes through the _writer and _stream it
 * sets. Close finalizes only when a frame was written, always releases the writer, and calls
 * MFShutdown only when MFStartup succeeded. Dispose stops the grabber and rethrows the error it
 * recorded.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace GalviTec.NET.Manager
{
    /// <summary>
    /// Records a control's on-screen pixels to an H.264 .mp4 file through the Windows Media
    /// Foundation sink writer (mfplat/mfreadwrite). Windows only: elsewhere Start throws because
    /// Media Foundation is missing. All Media Foundation objects live on the capture thread.
    /// Dispose stops the recording and finalizes the file.
    /// </summary>
    public class WmfControlRecorder : IDisposable
    {
        private ControlFrameGrabber _grabber;
        /// <summary>
        /// Sink writer created in Open and used by WriteFrame and Close; Close sets it back to
        /// null.
        /// </summary>
        private IMFSinkWriter _writer;
        /// <summary>
        /// Stream index returned by AddStream, passed to SetInputMediaType and WriteSample.
        /// </summary>
        private int _stream;
        /// <summary>
        /// Count of frames written so far; it gives each sample's timestamp and tells Close whether
        /// to finalize.
        /// </summary>
        private long _frameIndex;
        /// <summary>
        /// Length of one frame in 100-nanosecond units, the time unit of Media Foundation samples.
        /// </summary>
        private long _frameDuration;
        private int _width;
        private int _height;
        /// <summary>
        /// Set only after MFStartup succeeds, so that MFShutdown runs once and only after a
        /// successful start.
        /// </summary>
        private bool _started;
        private bool _disposed;

        /// <summary>True from a successful Start until Dispose or until the writer fails.</summary>
        public bool IsRecording
        {
            // Depends only on the grabber, so it is false before Start and after Dispose sets
            // _grabber to null.
            get { return _grabber != null && _grabber.IsRunning; }
        }

        /// <summary>Video file being written.</summary>
        public string OutputPath { get; private set; }

        /// <summary>
        /// Starts the sink writer and the frame capture. Throws when the options are incomplete or
        /// Media Foundation refuses the format.
        /// </summary>
        public void Start(Control control, ControlRecorderOptions options)
        {
            if (_disposed) throw new ObjectDisposedException(nameof(WmfControlRecorder));
            if (_grabber != null) throw new InvalidOperationException("The recorder is already recording.");
            if (control == null) throw new ArgumentNullException(nameof(control));
            if (options == null) throw new ArgumentNullException(nameof(options));
            if (string.IsNullOrWhiteSpace(options.OutputPath))
                throw new ArgumentException("No output file.", nameof(options));
            if (options.Fps < 1 || options.Fps > 120)
                throw new ArgumentOutOfRangeException(nameof(options), "Fps must be 1..120.");

            // The size is fixed once here, and both media types use it, so every frame must keep
            // this width and height.
            System.Drawing.Size size = ControlFrameGrabber.FrameSize(control, options.Width, options.Height);
            _width = size.Width;
            _height = size.Height;
            // With 30 fps: 10,000,000 / 30 = 333,333 by integer division, so frame 3 starts at
            // 999,999.
            _frameDuration = 10000000L / options.Fps;
            // The sink writer gets the full path, but OutputPath below keeps the string exactly as
            // it was passed in.
            string path = System.IO.Path.GetFullPath(options.OutputPath);
            string directory = System.IO.Path.GetDirectoryName(path);
            // GetDirectoryName gives null or empty for a root path, and in that case no directory
            // is created.
            if (!string.IsNullOrEmpty(directory))
                System.IO.Directory.CreateDirectory(directory);
            // An explicit rate of 4000 kbps becomes 4,000,000. Otherwise the rate is width ×
            // height × fps / 4, e.g. 1280 × 720 × 30 / 4 = 6,912,000, computed in long so it can't
            // overflow and capped at int.MaxValue. The floor is 1,000,000, so 320 × 240 × 10 / 4 =
            // 192,000 becomes 1,000,000.
            int bitrate = options.VideoBitrateKbps > 0
                ? options.VideoBitrateKbps * 1000
                : Math.Max(1000000, (int)Math.Min(int.MaxValue, (long)_width * _height * options.Fps / 4));

            // The lambda captures the full path, fps and bitrate, so Open needs no fields for
            // them.
            var grabber = new ControlFrameGrabber(control, _width, _height, options.Fps, options.DrawCursor, WriteFrame,
                () => Open(path, options.Fps, bitrate), Close);
            grabber.Start();
            // _grabber is set only after grabber.Start returns, so if that throws the recorder
            // stays idle and Start can be called again.
            _grabber = grabber;
            OutputPath = options.OutputPath;
        }

        private void Open(string path, int fps, int bitrate)
        {
            // Check throws at once on failure, so _started stays false and Close will not call
            // MFShutdown.
            Check(MFStartup(MF_VERSION, 0));
            _started = true;

            IMFAttributes output = null, input = null;
            try
            {
                // IntPtr.Zero and null mean no byte stream and no attributes, so the writer opens
                // the file at the given path.
                Check(MFCreateSinkWriterFromURL(path, IntPtr.Zero, null, out _writer));

                // The output type describes the encoded H.264 stream the file will hold; bitrate
                // applies only here.
                Check(MFCreateMediaType(out output));
                Check(output.SetGUID(MF_MT_MAJOR_TYPE, MFMediaType_Video));
                Check(output.SetGUID(MF_MT_SUBTYPE, MFVideoFormat_H264));
                Check(output.SetUINT32(MF_MT_AVG_BITRATE, bitrate));
                Check(output.SetUINT32(MF_MT_INTERLACE_MODE, MFVideoInterlace_Progressive));
                // Pack(1280, 720) puts the width in the high 32 bits and the height in the low 32
                // bits.
                Check(output.SetUINT64(MF_MT_FRAME_SIZE, Pack(_width, _height)));
                // Frame rate is stored as the ratio fps/1, and the pixel aspect ratio below as
                // 1/1.
                Check(output.SetUINT64(MF_MT_FRAME_RATE, Pack(fps, 1)));
                Check(output.SetUINT64(MF_MT_PIXEL_ASPECT_RATIO, Pack(1, 1)));
                Check(_writer.AddStream(output, out _stream));

                // The input type describes the raw RGB32 frames WriteFrame passes in, at the same
                // size and rate as the output.
                Check(MFCreateMediaType(out input));
                Check(input.SetGUID(MF_MT_MAJOR_TYPE, MFMediaType_Video));
                Check(input.SetGUID(MF_MT_SUBTYPE, MFVideoFormat_RGB32));
                Check(input.SetUINT32(MF_MT_INTERLACE_MODE, MFVideoInterlace_Progressive));
                Check(input.SetUINT64(MF_MT_FRAME_SIZE, Pack(_width, _height)));
                Check(input.SetUINT64(MF_MT_FRAME_RATE, Pack(fps, 1)));
                Check(input.SetUINT64(MF_MT_PIXEL_ASPECT_RATIO, Pack(1, 1)));
                // A positive stride: the frames come top-down.
                Check(input.SetUINT32(MF_MT_DEFAULT_STRIDE, _width * 4));
                Check(_writer.SetInputMediaType(_stream, input, null));

                // After BeginWriting the writer accepts samples, which is why WriteFrame must not
                // run before Open completes.
                Check(_writer.BeginWriting());
            }
            catch
            {
                // Close here releases a half-built writer and shuts Media Foundation down; with no
                // frames written it skips Finalize.
                Close();
                throw;
            }
            finally
            {
                // The media types are local, so they are released on success and on failure alike;
                // only _writer is kept.
                if (output != null) Marshal.ReleaseComObject(output);
                if (input != null) Marshal.ReleaseComObject(input);
            }
        }

        /// <summary>
        /// Copies one frame into a new Media Foundation buffer, wraps it in a sample stamped at
        /// _frameIndex × _frameDuration, and hands it to the writer.
        /// </summary>
        private void WriteFrame(byte[] frame)
        {
            IMFMediaBuffer buffer = null;
            IMFSample sample = null;
            try
            {
                // The buffer's capacity is exactly the frame's length.
                Check(MFCreateMemoryBuffer(frame.Length, out buffer));
                IntPtr data;
                int max, current;
                Check(buffer.Lock(out data, out max, out current));
                try
                {
                    Marshal.Copy(frame, 0, data, frame.Length);
                }
                finally
                {
                    // Unlock is in a finally block so the buffer is unlocked even when the copy
                    // throws.
                    buffer.Unlock();
                }
                // Marks all copied bytes as valid data.
                Check(buffer.SetCurrentLength(frame.Length));

                Check(MFCreateSample(out sample));
                Check(sample.AddBuffer(buffer));
                // Frame 0 starts at 0 and frame n at n × _frameDuration, so timestamps depend only
                // on the count, not on when the frame arrived.
                Check(sample.SetSampleTime(_frameIndex * _frameDuration));
                Check(sample.SetSampleDuration(_frameDuration));
                Check(_writer.WriteSample(_stream, sample));
                // The count only grows after WriteSample succeeds, so a failed frame does not move
                // the timeline.
                _frameIndex++;
            }
            finally
            {
                // Sample and buffer are released after every frame, whether or not writing
                // succeeded.
                if (sample != null) Marshal.ReleaseComObject(sample);
                if (buffer != null) Marshal.ReleaseComObject(buffer);
            }
        }

        /// <summary>
        /// Called at the end of capture and by Open on failure. The finally block releases the
        /// writer and shuts Media Foundation down even when Finalize_ throws.
        /// </summary>
        private void Close()
        {
            try
            {
                if (_writer != null)
                {
                    // Finalize_ is called only if at least one frame was written; otherwise the
                    // writer is just released.
                    if (_frameIndex > 0)
                        Check(_writer.Finalize_());
                }
            }
            finally
            {
                if (_writer != null)
                {
                    Marshal.ReleaseComObject(_writer);
                    _writer = null;
                }
                if (_started)
                {
                    MFShutdown();
                    _started = false;
                }
            }
        }

        /// <summary>
        /// Stops the capture and finalizes the file. Throws when writing or finalizing failed.
        /// </summary>
        public void Dispose()
        {
            // _disposed is set before stopping, so a Dispose that throws is not repeated by a
            // second call.
            if (_disposed) return;
            _disposed = true;
            // Nothing to stop if Start never got as far as setting the grabber.
            if (_grabber == null) return;
            _grabber.Stop();
            // Errors raised in the capture callbacks reach the caller only here, as the inner
            // exception.
            Exception error = _grabber.Error;
            _grabber = null;
            if (error != null)
                throw new InvalidOperationException("The video was not finished: " + error.Message, error);
        }

        private static long Pack(int high, int low)
        {
            // The cast to uint keeps a negative low value from sign-extending over the high half.
            return ((long)high << 32) | (uint)low;
        }

        private static void Check(int hr)
        {
            // A negative HRESULT means failure; ThrowExceptionForHR turns it into the matching
            // .NET exception.
            if (hr < 0) Marshal.ThrowExceptionForHR(hr);
        }

        private const int MF_VERSION = 0x00020070;
        private const int MFVideoInterlace_Progressive = 2;
        private static readonly Guid MF_MT_MAJOR_TYPE = new Guid("48eba18e-f8c9-4687-bf11-0a74c9f96a8f");
        private static readonly Guid MF_MT_SUBTYPE = new Guid("f7e34c9a-42e8-4714-b74b-cb29d72c35e5");
        private static readonly Guid MF_MT_AVG_BITRATE = new Guid("20332624-fb0d-4d9e-bd0d-cbf6786c102e");
        private static readonly Guid MF_MT_INTERLACE_MODE = new Guid("e2724bb8-e676-4806-b4b2-a8d6efb44ccd");
        private static readonly Guid MF_MT_FRAME_SIZE = new Guid("1652c33d-d6b2-4012-b834-72030849a37d");
        private static readonly Guid MF_MT_FRAME_RATE = new Guid("c459a2e8-3d2c-4e44-b132-fee5156c7bb0");
        private static readonly Guid MF_MT_PIXEL_ASPECT_RATIO = new Guid("c6376a1e-8d0a-4027-be45-6d9a0ad39bb6");
        private static readonly Guid MF_MT_DEFAULT_STRIDE = new Guid("644b4e48-1e02-4516-b0eb-c01ca9d49ac6");
        private static readonly Guid MFMediaType_Video = new Guid("73646976-0000-0010-8000-00aa00389b71");
        private static readonly Guid MFVideoFormat_H264 = new Guid("34363248-0000-0010-8000-00aa00389b71");
        private static readonly Guid MFVideoFormat_RGB32 = new Guid("00000016-0000-0010-8000-00aa00389b71");

        /// <summary>
        /// ExactSpelling makes the runtime look up each export by exactly the name given.
        /// </summary>
        [DllImport("mfplat.dll", ExactSpelling = true)]
        private static extern int MFStartup(int version, int flags);

        [DllImport("mfplat.dll", ExactSpelling = true)]
        private static extern int MFShutdown();

        [DllImport("mfplat.dll", ExactSpelling = true)]
        private static extern int MFCreateMediaType([MarshalAs(UnmanagedType.Interface)] out IMFAttributes ppMFType);

        [DllImport("mfplat.dll", ExactSpelling = true)]
        private static extern int MFCreateSample([MarshalAs(UnmanagedType.Interface)] out IMFSample ppIMFSample);

        [DllImport("mfplat.dll", ExactSpelling = true)]
        private static extern int MFCreateMemoryBuffer(int cbMaxLength, [MarshalAs(UnmanagedType.Interface)] out IMFMediaBuffer ppBuffer);

        /// <summary>
        /// The sink writer functions are exported from mfreadwrite.dll, while the other functions
        /// come from mfplat.dll.
        /// </summary>
        [DllImport("mfreadwrite.dll", ExactSpelling = true)]
        private static extern int MFCreateSinkWriterFromURL([MarshalAs(UnmanagedType.LPWStr)] string pwszOutputURL, IntPtr pByteStream,
            [MarshalAs(UnmanagedType.Interface)] IMFAttributes pAttributes, [MarshalAs(UnmanagedType.Interface)] out IMFSinkWriter ppSinkWriter);
    }

#pragma warning disable CS1591
    /// <summary>
    /// Media Foundation sink writer. Member order must match the native vtable after IUnknown;
    /// the members after Finalize are not used and left out. A media type is passed as its
    /// IMFAttributes base, which starts the same vtable.
    /// </summary>
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("3137f1cd-fe5e-4805-a5d8-fb477448cb3d")]
    internal interface IMFSinkWriter {
        /// <summary>
        /// PreserveSig returns the HRESULT as an int instead of throwing, so each call site passes
        /// it to Check.
        /// </summary>
        [PreserveSig] int AddStream([MarshalAs(UnmanagedType.Interface)] IMFAttributes pTargetMediaType, out int pdwStreamIndex);
        [PreserveSig] int SetInputMediaType(int dwStreamIndex, [MarshalAs(UnmanagedType.Interface)] IMFAttributes pInputMediaType, [MarshalAs(UnmanagedType.Interface)] IMFAttributes pEncodingParameters);
        [PreserveSig] int BeginWriting();
        [PreserveSig] int WriteSample(int dwStreamIndex, [MarshalAs(UnmanagedType.Interface)] IMFSample pSample);
        /// <summary>
        /// Not called here, but declared so that Finalize_ falls in its own vtable slot.
        /// </summary>
        [PreserveSig] int SendStreamTick(int dwStreamIndex, long llTimestamp);
        [PreserveSig] int PlaceMarker(int dwStreamIndex, IntPtr pvContext);
        [PreserveSig] int NotifyEndOfSegment(int dwStreamIndex);
        [PreserveSig] int Flush(int dwStreamIndex);
        [PreserveSig] int Finalize_();
    }

    /// <summary>
    /// Media Foundation sample: the IMFAttributes members first, then the sample members up to
    /// AddBuffer, in vtable order.
    /// </summary>
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("c40a00f2-b93a-4d80-ae8c-5a1c634f58e4")]
    internal interface IMFSample {
        /// <summary>
        /// From here to CopyAllItems, the members repeat IMFAttributes in order, so the
        /// sample-specific slots land correctly.
        /// </summary>
        [PreserveSig] int GetItem([In] ref Guid guidKey, IntPtr pValue);
        [PreserveSig] int GetItemType([In] ref Guid guidKey, out int pType);
        [PreserveSig] int CompareItem([In] ref Guid guidKey, IntPtr Value, out bool pbResult);
        [PreserveSig] int Compare([MarshalAs(UnmanagedType.Interface)] IMFAttributes pTheirs, int MatchType, out bool pbResult);
        [PreserveSig] int GetUINT32([In] ref Guid guidKey, out int punValue);
        [PreserveSig] int GetUINT64([In] ref Guid guidKey, out long punValue);
        [PreserveSig] int GetDouble([In] ref Guid guidKey, out double pfValue);
        [PreserveSig] int GetGUID([In] ref Guid guidKey, out Guid pguidValue);
        [PreserveSig] int GetStringLength([In] ref Guid guidKey, out int pcchLength);
        [PreserveSig] int GetString([In] ref Guid guidKey, [Out][MarshalAs(UnmanagedType.LPWStr)] StringBuilder pwszValue, int cchBufSize, out int pcchLength);
        [PreserveSig] int GetAllocatedString([In] ref Guid guidKey, [MarshalAs(UnmanagedType.LPWStr)] out string ppwszValue, out int pcchLength);
        [PreserveSig] int GetBlobSize([In] ref Guid guidKey, out int pcbBlobSize);
        [PreserveSig] int GetBlob([In] ref Guid guidKey, [Out] byte[] pBuf, int cbBufSize, out int pcbBlobSize);
        [PreserveSig] int GetAllocatedBlob([In] ref Guid guidKey, out IntPtr ip, out int pcbSize);
        [PreserveSig] int GetUnknown([In] ref Guid guidKey, [In] ref Guid riid, [MarshalAs(UnmanagedType.IUnknown)] out object ppv);
        [PreserveSig] int SetItem([In] ref Guid guidKey, IntPtr Value);
        [PreserveSig] int DeleteItem([In] ref Guid guidKey);
        [PreserveSig] int DeleteAllItems();
        /// <summary>
        /// LPStruct marshals the Guid as a pointer to a GUID, which is what the native setters
        /// take.
        /// </summary>
        [PreserveSig] int SetUINT32([In, MarshalAs(UnmanagedType.LPStruct)] Guid guidKey, int unValue);
        [PreserveSig] int SetUINT64([In, MarshalAs(UnmanagedType.LPStruct)] Guid guidKey, long unValue);
        [PreserveSig] int SetDouble([In, MarshalAs(UnmanagedType.LPStruct)] Guid guidKey, double fValue);
        [PreserveSig] int SetGUID([In, MarshalAs(UnmanagedType.LPStruct)] Guid guidKey, [In, MarshalAs(UnmanagedType.LPStruct)] Guid guidValue);
        [PreserveSig] int SetString([In, MarshalAs(UnmanagedType.LPStruct)] Guid guidKey, [MarshalAs(UnmanagedType.LPWStr), In] string wszValue);
        [PreserveSig] int SetBlob([In, MarshalAs(UnmanagedType.LPStruct)] Guid guidKey, [In] byte[] pBuf, int cbBufSize);
        [PreserveSig] int SetUnknown([In, MarshalAs(UnmanagedType.LPStruct)] Guid guidKey, [MarshalAs(UnmanagedType.IUnknown)] object pUnknown);
        [PreserveSig] int LockStore();
        [PreserveSig] int UnlockStore();
        [PreserveSig] int GetCount(out int pcItems);
        [PreserveSig] int GetItemByIndex(int unIndex, out Guid pguidKey, IntPtr pValue);
        [PreserveSig] int CopyAllItems([MarshalAs(UnmanagedType.Interface)] IMFAttributes pDest);
        /// <summary>
        /// The sample's own members start here, after the inherited attribute slots.
        /// </summary>
        [PreserveSig] int GetSampleFlags(out int pdwSampleFlags);
        [PreserveSig] int SetSampleFlags(int dwSampleFlags);
        [PreserveSig] int GetSampleTime(out long phnsSampleTime);
        [PreserveSig] int SetSampleTime(long hnsSampleTime);
        [PreserveSig] int GetSampleDuration(out long phnsSampleDuration);
        [PreserveSig] int SetSampleDuration(long hnsSampleDuration);
        [PreserveSig] int GetBufferCount(out int pdwBufferCount);
        [PreserveSig] int GetBufferByIndex(int dwIndex, [MarshalAs(UnmanagedType.Interface)] out IMFMediaBuffer ppBuffer);
        [PreserveSig] int ConvertToContiguousBuffer([MarshalAs(UnmanagedType.Interface)] out IMFMediaBuffer ppBuffer);
        [PreserveSig] int AddBuffer([MarshalAs(UnmanagedType.Interface)] IMFMediaBuffer pBuffer);
    }
#pragma warning restore CS1591
}
