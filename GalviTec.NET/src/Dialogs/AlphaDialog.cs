namespace GalviTec.NET.Dialogs
{
    /// <summary>
    /// Asks for an alpha in percent: 0 is fully transparent, 100 is opaque.
    /// </summary>
    internal class AlphaDialog : AlphaTrackDialog
    {
        /// <summary>
        /// Alpha in percent (0..100). Values outside the range are clamped when set.
        /// </summary>
        public int Alpha
        {
            get => AlphaValue;
            set => AlphaValue = value;
        }

        public AlphaDialog() : base("Transparency", "Alpha (%)", 100, 10, 12, 60)
        {
            Alpha = 100;
        }
    }
}
