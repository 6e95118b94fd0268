namespace GalviTec.NET.Data
{
    /// <summary>
    /// Outcome of the last call of a manager (its LastOperationResult). 002's own codes; not the
    /// core's <see cref="GalviTec.OperationResult"/>.
    /// </summary>
    public enum OperationResult
    {
        Success = 0,
        InvalidArgument,
        NotInitialized,
        ItemNotFound,
        DuplicateName,
        LimitExceeded,
        NotSupported,
        OperationCancelled,
        EngineRejected,
        ModelNotLoaded,
        FileNotFound,
        InvalidFileFormat,
        FileReadError,
        FileWriteError,
        FileNotSaved,
        FileNotProcessed,
        OpenError,
        OpenFailure,
        SaveError,
        ImportFailed,
        ImportFailure,
        ExportFailed,
        ExportFailure,
        FailedToCompare,
        SkippedEmptyData,
    }
}
