/*
 * Wraps a native view manager pointer and keeps a managed View for its main view, one for each
 * sub-view, and a list of view messages. The sub-view list changes only in OnViewEvent, the
 * callback registered in the constructor. A created event appends a wrapper, a deleted event
 * nullifies and removes the matching one, and then the matching public event is raised.
 * CreateSubView and DeleteSubView call the native side and leave the list update to that callback,
 * so list positions serve as native view indices. Most members end with GC.KeepAlive(this) so this
 * object stays reachable until the native call has returned.
 */
namespace GalviTec;

using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

public partial class ViewManager
{
    #region Events

    public event EventHandler<ViewEventArgs>? ViewCreated;
    public event EventHandler<ViewEventArgs>? ViewDeleted;
    public event EventHandler<ViewEventArgs>? ViewActiveChanged;
    public event EventHandler<ViewEventArgs>? ViewRendered;

    #endregion

    #region Properties
    public View View
    {
        get { return m_view; }
    }

    public IReadOnlyList<View> SubViews
    {
        get
        {
            // AsReadOnly wraps the live list instead of copying it, so callers holding the result
            // see later creations and deletions.
            try { return m_subViews.AsReadOnly(); } finally { GC.KeepAlive(this); }
        }
    }

    public IEnumerable<View> Views
    {
        // A new ViewsEnumerable is built on each read from the main view and the live sub-view
        // list.
        get { return new ViewsEnumerable(m_view, m_subViews); }
    }

    public View? ActiveView
    {
        get
        {
            unsafe
            {
                // Compares the native active-view pointer with the main view first, then with each
                // sub-view. It returns null when no wrapper here matches.
                viz.View* activeViewNative = m_viewManager->View;
                if (activeViewNative == m_view.GetNativeView())
                {
                    try { return m_view; } finally { GC.KeepAlive(this); }
                }
                foreach (View view in m_subViews)
                {
                    if (activeViewNative == view.GetNativeView())
                    {
                        try { return view; } finally { GC.KeepAlive(this); }
                    }
                }
                return null;
            }
        }
        set
        {
            unsafe
            {
                // A null value is ignored, so this setter cannot clear the active view.
                if (value != null)
                {
                    viz.View* viewNative = value.GetNativeView();
                    m_viewManager->SetActiveView(viewNative);
                    GC.KeepAlive(this);
                }
            }
        }
    }

    public bool IsCommandMessageVisible
    {
        get
        {
            unsafe
            {
                try { return m_viewManager->IsCommandMessageVisible; } finally { GC.KeepAlive(this); }
            }
        }
        set
        {
            unsafe
            {
                m_viewManager->IsCommandMessageVisible = value;
                // Renders at once so the visibility change appears without a separate RenderViews
                // call.
                m_viewManager->Render();
                GC.KeepAlive(this);
            }
        }
    }

    public IReadOnlyList<ViewMessage> Messages
    {
        get
        {
            try { return m_viewMessages.AsReadOnly(); } finally { GC.KeepAlive(this); }
        }
    }

    #endregion

    #region Functions

    public View CreateSubView()
    {
        unsafe
        {
            // Reading the last entry assumes CreateView has already raised the created event,
            // whose handler appends the new wrapper. If the list were still empty, lastIndex would
            // be -1 and the indexer would throw ArgumentOutOfRangeException.
            m_viewManager->CreateView();
            var lastIndex = m_subViews.Count - 1;
            var newView = m_subViews[lastIndex];
            try { return newView; } finally { GC.KeepAlive(this); }
        }
    }

    public void DeleteSubView(View view)
    {
        unsafe
        {
            if (view != null)
            {
                // Matches by reference and passes the list position as the native index. The
                // wrapper is removed later by the deleted event, not here. A view not in the list,
                // such as the main view, is ignored.
                for (int i = 0; i < m_subViews.Count; i++)
                {
                    if (object.ReferenceEquals(m_subViews[i], view))
                    {
                        m_viewManager->DestroyView((uint)i);
                        break;
                    }
                }
            }
            GC.KeepAlive(this);
        }
    }

    public void DeleteSubView(int index)
    {
        unsafe
        {
            // Out-of-range indices are silently ignored. Index 0 is the first sub-view, not the
            // main view.
            if (index >= 0 && index < m_subViews.Count)
            {
                m_viewManager->DestroyView((uint)index);
                GC.KeepAlive(this);
            }
            else
            {
                GC.KeepAlive(this);
            }
        }
    }

    public void RenderViews()
    {
        unsafe
        {
            m_viewManager->Render();
            GC.KeepAlive(this);
        }
    }

    public void StopRenderViews()
    {
        unsafe
        {
            m_viewManager->StopAndLockRender();
            GC.KeepAlive(this);
        }
    }

    public void LockRenderViews()
    {
        unsafe
        {
            m_viewManager->LockRender();
            GC.KeepAlive(this);
        }
    }

    public void UnlockRenderViews()
    {
        unsafe
        {
            m_viewManager->UnlockRender();
            GC.KeepAlive(this);
        }
    }

    public void RemoveViewMessage(ViewMessage message)
    {
        unsafe
        {
            // Acts only on a non-null, valid message. The native removal runs first, then the
            // wrapper is nullified and dropped from the managed list, and the views are
            // re-rendered.
            if (message != null && message.IsValid)
            {
                viz.ViewMessage* messageNative = message.GetNative();
                m_viewManager->RemoveViewMessage(messageNative);
                message.Nullify();
                m_viewMessages.Remove(message);
                m_viewManager->Render();
                GC.KeepAlive(this);

                return;
            }
            GC.KeepAlive(this);
        }
    }

    public void ClearViewMessages()
    {
        unsafe
        {
            // Every wrapper is nullified before the list is emptied, so a message a caller still
            // holds from Messages is left nullified.
            m_viewManager->ClearViewMessages();
            foreach (var message in m_viewMessages)
            {
                message.Nullify();
            }
            m_viewMessages.Clear();

            m_viewManager->Render();
            GC.KeepAlive(this);
        }
    }
    #endregion

    #region Implementation

    /// <summary>
    /// The main view wrapper comes from the native manager's current view. Sub-views start empty
    /// and are filled only by created events.
    /// </summary>
    internal unsafe ViewManager(Core core, viz.ViewManager* viewManager)
    {
        m_core = core;
        m_viewManager = viewManager;
        m_view = new View(core, m_viewManager->View);
        m_subViews = new List<View>();
        m_viewMessages = new List<ViewMessage>();

        // Keeping the delegates in fields stops the garbage collector from reclaiming them while
        // native code still holds the callbacks. Registration comes after the lists exist because
        // the handler writes to m_subViews.
        m_viewEventDelegate = OnViewEvent;
        viewManager->SetOnViewEventCallback(m_viewEventDelegate);

        m_manipulationModeChangedEventDelegate = OnManipulationModeChangedEvent;
        viewManager->SetOnManipulationModeChangedEventCallback(m_manipulationModeChangedEventDelegate);
    }

    /// <summary>
    /// Maps a native view pointer back to its wrapper by pointer equality, checking the main view
    /// first. It returns null for an unknown pointer.
    /// </summary>
    internal unsafe View? GetView(viz.View* view)
    {
        unsafe
        {
            if (view == m_view.GetNativeView())
            {
                try { return m_view; } finally { GC.KeepAlive(this); }
            }
            foreach (var subView in m_subViews)
            {
                if (view == subView.GetNativeView())
                {
                    try { return subView; } finally { GC.KeepAlive(this); }
                }
            }
            return null;
        }
    }

    /// <summary>
    /// Invalidates the main view, every sub-view and every message wrapper. The lists themselves
    /// are not cleared.
    /// </summary>
    internal void Nullify()
    {
        m_view.Nullify();
        foreach (var view in m_subViews)
        {
            view.Nullify();
        }
        foreach (var message in m_viewMessages)
        {
            message.Nullify();
        }
        GC.KeepAlive(this);
    }

    private unsafe void OnViewEvent(viz.ViewEventArgs* args)
    {
        var eventArgs = new ViewEventArgs();

        // The wrapper is added before GetView runs, so a created event's arguments carry the new
        // view.
        if (args->EventType == viz.ViewEventType.EVENT_TYPE__CREATED)
        {
            m_subViews.Add(new View(m_core, args->View));
        }

        // For a deleted event, this lookup runs before removal. The arguments still carry the
        // view, but it is already nullified by the time handlers see it.
        eventArgs.View = GetView(args->View);

        if (args->EventType == viz.ViewEventType.EVENT_TYPE__DELETED)
        {
            foreach (var view in m_subViews)
            {
                if (view.GetNativeView() == args->View)
                {
                    view.Nullify();
                    // Breaking right after Remove is required, because continuing a foreach over
                    // the changed list would throw InvalidOperationException.
                    m_subViews.Remove(view);
                    break;
                }
            }
        }

        // Event types not listed here raise nothing, although a created or deleted event has
        // already changed the list above.
        switch (args->EventType)
        {
        case viz.ViewEventType.EVENT_TYPE__CREATED:
            {
                ViewCreated?.Invoke(this, eventArgs);
                break;
            }
        case viz.ViewEventType.EVENT_TYPE__DELETED:
            {
                ViewDeleted?.Invoke(this, eventArgs);
                break;
            }
        case viz.ViewEventType.EVENT_TYPE__ACTIVE_CHANGED:
            {
                ViewActiveChanged?.Invoke(this, eventArgs);
                break;
            }
        case viz.ViewEventType.EVENT_TYPE__RENDERED:
            {
                ViewRendered?.Invoke(this, eventArgs);
                break;
            }
        }
    }

    private unsafe void OnManipulationModeChangedEvent(viz.ManipulationModeChangedEventArgs* args)
    {
        // Events for views with no wrapper are dropped. The mode name is copied into a managed
        // string by the sbyte-pointer string constructor, which reads up to the terminating zero
        // byte.
        View? view = GetView(args->View);
        if (view != null)
        {
            var modeString = new string(args->ManipulationModeName.ToSByte());
            view.RaiseManipulationModeChanged(modeString);
            GC.KeepAlive(this);
        }
    }

    #endregion

    #region Fields
    private Core m_core;

    private unsafe viz.ViewManager* m_viewManager;

    private View m_view;
    private List<View> m_subViews;
    private List<ViewMessage> m_viewMessages;

    private ViewEventDelegate m_viewEventDelegate;
    private ManipulationModeChangedEventDelegate m_manipulationModeChangedEventDelegate;
    #endregion
}
