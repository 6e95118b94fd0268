namespace GalviTec;

public sealed partial class ViewMessage
{
    /// <summary>
    /// Text sizes below 1 are raised to 1, so the message stays drawable.
    /// </summary>
    private static unsafe void ApplyTextSize(viz.ViewMessage* message, int size)
    {
        message->textDrawStyle.size = size < 1 ? 1 : size;
    }

    /// <summary>
    /// The shadow is drawn one pixel below and right of the text when enabled.
    /// </summary>
    private static unsafe void ApplyShadow(viz.ViewMessage* message, bool isEnabled)
    {
        message->textDrawStyle.shadowOffset = isEnabled ? 1.0f : 0.0f;
    }

    private static unsafe void CallRenderViews(viz.ViewManager* viewManager)
    {
        if (viewManager != null)
        {
            viewManager->Render();
        }
    }
}
