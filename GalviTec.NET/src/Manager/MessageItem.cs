using System.Drawing;

namespace GalviTec.NET.Data
{
    /// <summary>
    /// A text message drawn over the view, as the control library hands it to hosts. It wraps the
    /// core's <see cref="GalviTec.ViewMessage"/>; every read and write goes to the core.
    /// </summary>
    public class MessageItem
    {
        internal Core VIZCore;
        internal ViewMessage Message;
        internal Manager.MessageManager Owner;

        internal MessageItem(Core vizcore, ViewMessage message, Manager.MessageManager owner)
        {
            VIZCore = vizcore;
            Message = message;
            Owner = owner;
        }

        /// <summary>False once the message was removed from the view.</summary>
        public bool IsValid { get { return Message != null && Message.IsValid; } }

        public bool IsVisible
        {
            get { return Message != null && Message.IsVisible; }
            set { if (Message != null) Message.IsVisible = value; }
        }

        public Color TextColor
        {
            get { return Message != null ? Message.TextColor.ToColor() : Color.Empty; }
        }

        public TextSizeType TextSize
        {
            get { return Message != null ? (TextSizeType)Message.TextSize : default(TextSizeType); }
            set { if (Message != null) Message.TextSize = (int)value; }
        }

        public bool UseShadow
        {
            get { return Message != null && Message.IsShadowEnabled; }
            set { if (Message != null) Message.IsShadowEnabled = value; }
        }
    }
}
