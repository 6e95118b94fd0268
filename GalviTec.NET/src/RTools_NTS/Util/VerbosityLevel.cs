/*
 * Logging levels ordered by detail, from Error at 0 to Debug at 3.
 */
namespace RTools_NTS.Util
{
    internal enum VerbosityLevel
    {
        Error = 0,
        Warn = 1,
        Info = 2,
        Debug = 3
    }
}
