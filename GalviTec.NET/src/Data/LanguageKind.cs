namespace GalviTec.NET
{
    /// <summary>
    /// UI languages that LanguageManager has tables for; UNKNOWN for any other language code.
    /// </summary>
    public enum LanguageKind
    {
        UNKNOWN,
        KOREAN,
        ENGLISH,
        CHINESE,
        JAPANESE,
    }
}
