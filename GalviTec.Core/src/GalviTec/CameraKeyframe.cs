/*
 * Forwards CaptureCameraState on a wrapped native camera keyframe pointer to the Module1 recording
 * call, keeping the wrapper reachable until the call ends.
 */
using System;

namespace GalviTec
{
    public class CameraKeyframe
    {
        private unsafe viz.CameraKeyframe* m_cameraKeyframe;
        public unsafe void CaptureCameraState()
        {
            Module1.CameraKeyframe_RecordKeyframeCamera(m_cameraKeyframe);
            GC.KeepAlive(this);
        }
        internal unsafe CameraKeyframe(viz.CameraKeyframe* cameraKeyframe)
        {
            this.m_cameraKeyframe = cameraKeyframe;
        }
    }
}
