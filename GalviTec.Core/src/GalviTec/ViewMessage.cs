/*
 * Wraps a native view message's text style and visibility together with the native view manager
 * used to redraw. Getters return a fixed default while the message pointer is null, and setters
 * then do nothing. Otherwise a setter writes the change, either directly or through an Apply
 * helper, and then redraws through CallRenderViews on the stored manager. Nullify detaches the
 * message while keeping the manager pointer.
 */
using System;

namespace GalviTec;

public sealed partial class ViewMessage
{
    private unsafe viz.ViewManager* m_viewManager;
    private unsafe viz.ViewMessage* m_viewMessage;

    internal unsafe ViewMessage(
        viz.ViewManager* viewManager,
        viz.ViewMessage* viewMessage)
    {
        m_viewManager = viewManager;
        m_viewMessage = viewMessage;
    }

    public unsafe bool IsValid
    {
        get { return m_viewMessage != null; }
    }

    public unsafe Color4 TextColor
    {
        get
        {
            if (m_viewMessage == null)
            {
                return new Color4();
            }

            viz.TextDrawStyle* nativeDrawStyle = &m_viewMessage->textDrawStyle;
            // Without the override flag the style's own color is returned; with it set, the value
            // held in textColor is returned instead.
            Color4 result = !nativeDrawStyle->overrideTextColor ? new Color4(&nativeDrawStyle->color) : new Color4(nativeDrawStyle->textColor.value());
            GC.KeepAlive(this);

            return result;
        }
    }

    public unsafe int TextSize
    {
        get
        {
            if (m_viewMessage == null)
            {
                // 18 is returned as a fixed default for a detached message, not read from native
                // memory.
                return 18;
            }

            int result = m_viewMessage->textDrawStyle.size;
            GC.KeepAlive(this);

            return result;
        }
        set
        {
            if (m_viewMessage == null)
            {
                return;
            }

            ApplyTextSize(m_viewMessage, value);
            RenderViews();
            GC.KeepAlive(this);
        }
    }

    public unsafe bool IsShadowEnabled
    {
        get
        {
            if (m_viewMessage == null)
            {
                return false;
            }

            // Any shadow offset of 0 or below counts as disabled; only a positive offset reports
            // true.
            bool result = m_viewMessage->textDrawStyle.shadowOffset > 0.0f;
            GC.KeepAlive(this);

            return result;
        }
        set
        {
            if (m_viewMessage == null)
            {
                return;
            }

            ApplyShadow(m_viewMessage, value);
            RenderViews();
            GC.KeepAlive(this);
        }
    }

    public unsafe bool IsVisible
    {
        get
        {
            if (m_viewMessage == null)
            {
                return false;
            }

            bool result = m_viewMessage->visible;
            GC.KeepAlive(this);

            return result;
        }
        set
        {
            if (m_viewMessage == null)
            {
                return;
            }

            // Visibility is written directly, while size and shadow go through their Apply
            // helpers.
            m_viewMessage->visible = value;

            RenderViews();
            GC.KeepAlive(this);
        }
    }

    private unsafe void RenderViews()
    {
        CallRenderViews(m_viewManager);
        GC.KeepAlive(this);
    }

    internal unsafe viz.ViewMessage* GetNative()
    {
        return m_viewMessage;
    }

    /// <summary>
    /// Only the message pointer is cleared, so RenderViews still has a manager to call.
    /// </summary>
    internal unsafe void Nullify()
    {
        m_viewMessage = null;
    }
}
