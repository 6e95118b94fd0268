using System;

namespace GalviTec
{
    /// <summary>
    /// Transform manipulator transforming event arguments
    /// </summary>
    public class TransformManipulatorTransformingEventArgs : EventArgs
    {
        /// <summary>
        /// Transform matrix of current step
        /// </summary>
        public Matrix4 StepTransformMatrix
        {
            // Only getters are public, so handlers cannot replace either matrix.
            get
            {
                return m_stepTransformMatrix;
            }
        }

        /// <summary>
        /// Transform matrix of current gesture
        /// </summary>
        public Matrix4 TransformMatrix
        {
            get
            {
                return m_transformMatrix;
            }
        }

        /// <summary>
        /// The step matrix holds the latest increment, and the gesture matrix holds everything
        /// since the gesture began. The caller must pass them in that order.
        /// </summary>
        internal TransformManipulatorTransformingEventArgs(Matrix4 stepTransformMatrix, Matrix4 transformMatrix)
        {
            m_stepTransformMatrix = stepTransformMatrix;
            m_transformMatrix = transformMatrix;
        }

        private Matrix4 m_stepTransformMatrix;

        private Matrix4 m_transformMatrix;
    }
}
