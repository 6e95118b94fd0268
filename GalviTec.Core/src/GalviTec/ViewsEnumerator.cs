/*
 * Walks a main view and then its sub-views in list order. The index starts at -1 before the first
 * MoveNext; index 0 yields the main view, and each later index k yields m_subViews[k - 1]. Current
 * holds the last yielded view, or null before the start and after the end.
 */
using System;
using System.Collections.Generic;

namespace GalviTec;

internal class ViewsEnumerator : IEnumerator<View>
{
    private View m_mainView;
    private List<View> m_subViews;
    private int m_index;
    private View m_current;

    internal ViewsEnumerator(
        View mainView,
        List<View> subViews)
    {
        m_mainView = mainView;
        m_subViews = subViews;
        m_index = -1;

        if (mainView == null)
        {
            throw new ArgumentNullException("mainView");
        }

        if (subViews == null)
        {
            throw new ArgumentNullException("subViews");
        }
    }

    ~ViewsEnumerator()
    {
        Dispose(false);
    }

    private void Cleanup()
    {
    }

    public virtual object Current
    {
        get { return m_current; }
    }

    View IEnumerator<View>.Current
    {
        get { return m_current; }
    }

    public bool MoveNext()
    {
        m_index++;

        // Example with two sub-views: MoveNext gives the main view at index 0, sub-views 0 and 1
        // at indices 1 and 2, and at index 3 the check 2 < 2 fails, so it returns false.
        if (m_index == 0)
        {
            m_current = m_mainView;
            return true;
        }
        else if (m_index > 0 && m_index - 1 < m_subViews.Count)
        {
            m_current = m_subViews[m_index - 1];
            GC.KeepAlive(this);
            return true;
        }

        // Calls past the end keep raising the index and return false with Current null.
        m_current = null;
        return false;
    }

    public void Reset()
    {
        // m_current is left unchanged, so Current keeps the last yielded view until the next
        // MoveNext.
        m_index = -1;
    }

    protected virtual void Dispose(bool disposing)
    {
        Cleanup();
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
        GC.KeepAlive(this);
    }
}
