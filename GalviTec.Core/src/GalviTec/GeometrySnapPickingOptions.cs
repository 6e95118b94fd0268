using System;

namespace GalviTec
{
    /// <summary>
    /// Class GeometrySnapPickingOptions.
    /// </summary>
    public sealed class GeometrySnapPickingOptions
    {
        /// <summary>
        /// Gets or sets the command text.
        /// </summary>
        /// <value>The command text.</value>
        public string CommandText
        {
            get { return m_CommandText; }
            // Stored as given, null included.
            set { m_CommandText = value; }
        }

        /// <summary>
        /// Gets or sets the snap targets.
        /// </summary>
        /// <value>The snap targets.</value>
        /// <exception cref="System.ArgumentNullException">value</exception>
        public GeometrySnapTargets SnapTargets
        {
            get { return m_snapTargets; }
            // Null is rejected here, but the field has no initial value, so the getter returns
            // null until a value is set.
            set
            {
                if (value == null)
                    throw new ArgumentNullException("value");

                m_snapTargets = value;
            }
        }

        #region Data members
        string m_CommandText;
        GeometrySnapTargets m_snapTargets;
        #endregion
    }
}
