using System;

namespace GalviTec.NET.Data
{
    /// <summary>
    /// The base exception that is thrown by members of GalviTec.NET.
    /// </summary>
    public class VIZCoreException : Exception
    {
        /// <summary>
        /// Initializes a new instance of the VIZCoreException with a specified error message that describes the reason for the exception.
        /// </summary>
        public VIZCoreException(string message)
            : base(message) { }

        /// <summary>
        /// Initializes a new instance of the VIZCoreException with a specified error message and a reference to the inner exception that is the cause of this exception.
        /// </summary>
        public VIZCoreException(string message, Exception innerException)
            : base(message, innerException) { }
    }

    /// <summary>
    /// An exception that is thrown if a GalviTecControl's core has been not initialized.
    /// </summary>
    public class VIZCoreNotInitializedException : VIZCoreException
    {
        /// <summary>
        /// Initializes a new instance of the VIZCoreNotInitializedException class.
        /// </summary>
        public VIZCoreNotInitializedException()
            : base("GalviTec.NET is not initialized. Use the API after initialization is completed.") { }

        /// <summary>
        /// Initializes a new instance of the VIZCoreNotInitializedException with a specified error message that describes the reason for the exception.
        /// </summary>
        public VIZCoreNotInitializedException(string message)
            : base(message) { }
    }

    /// <summary>
    /// An exception that is thrown when an invalid argument is given to a member of GalviTec.NET.
    /// </summary>
    public class VIZCoreInvalidArgumentException : VIZCoreException
    {
        /// <summary>
        /// Initializes a new instance of the VIZCoreInvalidArgumentException with a specified error message that describes the reason for the exception.
        /// </summary>
        public VIZCoreInvalidArgumentException(string message)
            : base(message) { }
    }
}
