/*
 * Presents a main view followed by a list of sub-views as one sequence. Each enumeration creates a
 * new ViewsEnumerator over the same main view and the same list object, so changes to the list
 * appear in later enumerations. Both constructor arguments are required.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace GalviTec;

internal class ViewsEnumerable : IEnumerable<View>, IDisposable
{
    private View m_mainView;
    private List<View> m_subViews;

    internal ViewsEnumerable(
        View mainView,
        List<View> subViews)
    {
        m_mainView = mainView;
        m_subViews = subViews;

        if (mainView == null)
        {
            throw new ArgumentNullException("mainView");
        }

        if (subViews == null)
        {
            throw new ArgumentNullException("subViews");
        }
    }

    ~ViewsEnumerable()
    {
        Dispose(false);
    }

    private void Cleanup()
    {
    }

    /// <summary>
    /// Serves non-generic IEnumerable callers, while generic callers go through the explicit
    /// implementation below.
    /// </summary>
    public IEnumerator GetEnumerator()
    {
        return new ViewsEnumerator(
            m_mainView,
            m_subViews);
    }

    public virtual IEnumerator<View> GenericGetEnumerator()
    {
        return new ViewsEnumerator(
            m_mainView,
            m_subViews);
    }

    /// <summary>
    /// Routing through the virtual GenericGetEnumerator lets a subclass change the enumerator that
    /// generic foreach uses.
    /// </summary>
    IEnumerator<View> IEnumerable<View>.GetEnumerator()
    {
        return GenericGetEnumerator();
    }

    protected virtual void Dispose(bool disposing)
    {
        // Cleanup is empty, so disposing releases nothing.
        Cleanup();
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
        GC.KeepAlive(this);
    }
}
