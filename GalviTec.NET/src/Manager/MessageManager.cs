/*
 * Keeps a list of text overlays drawn in the view, wrapping each core view message in a
 * MessageItem so the list and the core stay paired. Create adds to both only after its checks
 * pass, Delete and Clear remove from both, and Show, ShowAll and HideAll only change the
 * visibility of items already in the list.
 */
using System.Collections.Generic;
using GalviTec.NET.Data;
using GalviTec.NET.Interop;

namespace GalviTec.NET.Manager
{
    /// <summary>
    /// Msg_Manager
    /// </summary>
    public class MessageManager : ManagerBase
    {
        #region Members

        internal GalviTecControl VIZCtrl;

        /// <summary>
        /// Messages returns this same list, so items added or removed through it skip the core
        /// calls made by Create and Delete.
        /// </summary>
        private List<MessageItem> _messages = new List<MessageItem>();
        public List<MessageItem> Messages { get { return _messages; } }
		#endregion

		#region Constructors

		internal MessageManager(GalviTecControl ctrl) : base(ctrl.CoreCtrl.VIZCore)
        {
            VIZCtrl = ctrl;
        }
        #endregion


        public MessageItem Create(string text,  GalviTec.Vector2 position, System.Drawing.Color color, TextSizeType textSize, bool UseShadow = false, bool Visible = true)
        {
            if (VIZCore == null) { return null; }
            // A missing core, null or empty text, or no open model each return null with nothing
            // created.
            if (string.IsNullOrEmpty(text)) { return null; }
            if (VIZCtrl.Model.IsOpen() == false) { return null; }

            // The color is wrapped in a Color4, and the TextSizeType value is passed as its
            // integer.
            ViewMessage viewMessage = VIZCore.ViewManager.CreateViewMessage(text, position, new Color4(color), (int)textSize, UseShadow);
            if (viewMessage == null) { return null; }
            viewMessage.IsVisible = Visible;

            MessageItem message = new MessageItem(VIZCore, viewMessage, this);
            _messages.Add(message);
            return message;

        }

        public MessageItem Create(string text,  GalviTec.Vector2 position)
        {
            if (VIZCore == null) { return null; }
            if (string.IsNullOrEmpty(text)) { return null; }
            if (VIZCtrl.Model.IsOpen() == false) { return null; }
            // This overload leaves color, size, shadow and visibility to the core's defaults.
            ViewMessage viewMessage = VIZCore.ViewManager.CreateViewMessage(text, position);
            if (viewMessage == null) { return null; }
            MessageItem message = new MessageItem(VIZCore, viewMessage, this);
            _messages.Add(message);
            return message;
        }

        #region Methods
        public void Delete(MessageItem message)
        {
            if (VIZCore == null) { return; }
            if (message == null) { return; }
            // Items not in the list are ignored, so a second Delete of the same item does nothing.
            if (_messages.Contains(message) == false) { return; }
            VIZCore.ViewManager.RemoveViewMessage(message.Message);
            _messages.Remove(message);
        }

        /// <summary>
        /// View Message Show/Hide
        /// </summary>
        /// <param name="message">overlay text</param>
        /// <param name="visible">visible/invisible</param>
        public void Show(MessageItem message, bool visible)
        {
            if (message == null) { return; }
            // Only items owned by this manager are changed.
            if (_messages.Contains(message) == false) { return; }
            message.IsVisible = visible;
        }

        public void ShowAll()
        {
            foreach (MessageItem overlayText in _messages)
            {
                overlayText.IsVisible = true;
            }
        }

        public void HideAll()
        {
            foreach (MessageItem overlayText in _messages)
            {
                overlayText.IsVisible = false;
            }
        }

        public void Clear()
        {
            if (VIZCore == null) { return; }
            // The core messages are removed only when the file check passes, but the local list is
            // emptied either way.
            if (IsFileOpenedSafe()) { VIZCore.ViewManager.ClearViewMessages(); }
            _messages.Clear();
        }

        #endregion
    }
}
