using System;

namespace GalviTec
{
    /// <summary>
    /// Represents the arguments of View.ManipulationModeChanged: the id of the manipulation mode
    /// the view entered (see InputBindingProfile.Modes).
    /// </summary>
    public sealed class ManipulationModeChangedEventArgs : EventArgs
    {
        private string _modeId;

        public string ModeId
        {
            get
            {
                return _modeId;
            }
        }

        internal ManipulationModeChangedEventArgs(string modeId)
            : base()
        {
            _modeId = modeId;
        }
    }
}
