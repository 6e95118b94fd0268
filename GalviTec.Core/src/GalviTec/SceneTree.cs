/*
 * Wraps a native scene tree control: properties and methods forward to the native object to read
 * or set its flags, expand or collapse nodes, manage icons and pass on window input. Node
 * arguments that are null or not valid are ignored without reaching native code, and GetNodeIcon
 * returns 0 for them. Native callbacks use two this-call delegate types: OnEvent raises Rendered,
 * and OnContextMenuEvent wraps its args and raises ContextMenuOpened. Each member that touches the
 * native pointer ends with GC.KeepAlive(this), so the wrapper stays reachable until the native
 * call returns.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;


namespace GalviTec
{
    public unsafe partial class SceneTree
    {
        public event EventHandler Rendered;

        protected void OnRendered()
        {
            if (Rendered != null)
                Rendered(this, EventArgs.Empty);          
        }

        public event EventHandler<SceneTreeContextMenuEventArgs> ContextMenuOpened;

        protected void OnContextMenuOpened(SceneTreeContextMenuEventArgs e)
        {
            if (ContextMenuOpened != null)
                ContextMenuOpened(this, e);
        }

        /// <summary>
        /// Native scene tree; every forwarding member dereferences it, so it must be set before any
        /// of them run.
        /// </summary>
        private viz.SceneTree* m_sceneTree;
        /// <summary>
        /// Cached palette returned by the Palette getter; the setter routes through SetPalette.
        /// </summary>
        private SceneTreePalette m_palette;

        public bool IsSelectionAutoExpandEnabled
        {
            get { var result = m_sceneTree->IsSelectionAutoExpandEnabled; GC.KeepAlive(this); return result; }
            set { m_sceneTree->IsSelectionAutoExpandEnabled = value; GC.KeepAlive(this); }
        }

        public bool IsSelectionAutoScrollEnabled
        {
            get { var result = m_sceneTree->IsSelectionAutoScrollEnabled; GC.KeepAlive(this); return result; }
            set { m_sceneTree->IsSelectionAutoScrollEnabled = value; GC.KeepAlive(this); }
        }

        public bool IsNameFilterEnabled
        {
            // True for any native filter type other than None; the comparison result is negated on
            // return.
            get { var result = m_sceneTree->NameFilterType == viz.SceneTreeNameFilterType.None; GC.KeepAlive(this); return !result; }
        }

        public bool IsNameFilterCaseSensitive
        {
            get { var result = m_sceneTree->IsNameFilterCaseSensitive; GC.KeepAlive(this); return result; }
        }

        public SceneTreeSortOrder SortOrder
        {
            get { var result = m_sceneTree->SortOrder; GC.KeepAlive(this); return (SceneTreeSortOrder) result; }
            set
            {
                // Only byte values 0 to 2 pass; for example, a value of 3 throws before the native
                // setter is called, leaving the sort order unchanged.
                if ((byte)value >= 3)
                    throw new ArgumentOutOfRangeException("value", $"Undefined scene tree sort order: {(byte)value}.");

                m_sceneTree->SetSortOrder((viz.SceneTreeSortOrder) value); 
                GC.KeepAlive(this);
            }
        }

        public SceneTreePalette Palette
        {
            get { return m_palette; }
            set { SetPalette(value); }
        }

        public void Initialize(IntPtr handle)
        {
            // The IntPtr is reinterpreted as the native window handle type and handed over
            // unchanged.
            m_sceneTree->SetWindowHandle((HWND__*) handle.ToPointer());
            GC.KeepAlive(this);
        }

        public void Render()
        {
            m_sceneTree->Render();
            GC.KeepAlive(this);
        }

        public void LockRender()
        {
            // Raises the native render lock count by incrementing its field directly; UnlockRender
            // is the matching call and goes through a native method instead.
            m_sceneTree->m_RenderLockRefCount++;
            GC.KeepAlive(this);
        }

        public void UnlockRender()
        {
            m_sceneTree->UnlockRender();
            GC.KeepAlive(this);
        }

        public void CollapseAll()
        {
            m_sceneTree->CollapseAll();
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Null and invalid nodes are both silent no-ops, so callers get no signal that nothing was
        /// expanded; Collapse behaves the same way.
        /// </summary>
        public void Expand(Node nodes)
        {
            if (nodes == null)
            {
                GC.KeepAlive(this);
                return;
            }

            if (!nodes.IsValid)
            {
                GC.KeepAlive(this);
                return;
            }

            m_sceneTree->Expand(nodes.GetNative());
            GC.KeepAlive(this);
        }

        public void Collapse(Node nodes)
        {
            if (nodes == null)
            {
                GC.KeepAlive(this);
                return;
            }

            if (!nodes.IsValid)
            {
                GC.KeepAlive(this);
                return;
            }

            m_sceneTree->Collapse(nodes.GetNative());
            GC.KeepAlive(this);
        }

        public void ClearNameFilter()
        {
            m_sceneTree->ClearNameFilter();
            GC.KeepAlive(this);
        }

        public void OnMouseLeave(EventArgs e)
        {
            m_sceneTree->OnMouseLeave();
            GC.KeepAlive(this);
        }

        public void OnKeyDown(System.Windows.Forms.KeyEventArgs e)
        {
            // KeyCode carries the key without modifier flags, so the Shift, Ctrl or Alt state is
            // not passed to the native handler.
            m_sceneTree->OnKeyDown((uint)e.KeyCode);
            GC.KeepAlive(this);
        }

        public void ClearCustomIcons()
        {
            m_sceneTree->ClearCustomIcons();
            GC.KeepAlive(this);
        }

        public void SetNodeIcon(Node node, uint iconID)
        {
            if (node == null || !node.IsValid)
            {
                GC.KeepAlive(this);
                return;
            }

            m_sceneTree->SetNodeIcon(node.GetNative(), iconID);
            GC.KeepAlive(this);
        }

        public uint GetNodeIcon(Node node)
        {
            // Returns 0 for a null or invalid node without calling native code.
            if (node == null || !node.IsValid)
            {
                GC.KeepAlive(this);
                return 0;
            }

            var result = m_sceneTree->GetNodeIcon(node.GetNative());
            GC.KeepAlive(this);
            return result;
        }

        public void ClearNodeIcons()
        {
            m_sceneTree->ClearNodeIcons();
            GC.KeepAlive(this);
        }

        public void EnsureNodeCentered(Node node)
        {
            if (node == null || !node.IsValid)
            {
                GC.KeepAlive(this);
                return;
            }

            m_sceneTree->EnsureNodeCentered(node.GetNative());
            GC.KeepAlive(this);
        }

        /// <summary>
        /// SuppressUnmanagedCodeSecurity skips the runtime security stack walk on the call, and
        /// ThisCall sets the calling convention used when native code invokes the callback.
        /// </summary>
        [SuppressUnmanagedCodeSecurity]
        [UnmanagedFunctionPointer(CallingConvention.ThisCall)]
        private delegate void SceneTreeEventDelegate(viz.SceneTreeEventArgs* args);

        [SuppressUnmanagedCodeSecurity]
        [UnmanagedFunctionPointer(CallingConvention.ThisCall)]
        private delegate void SceneTreeContextMenuEventDelegate(viz.SceneTreeContextMenuEventArgs* args);
        
        /// <summary>
        /// These fields hold the callback delegate instances, so the delegates stay referenced for
        /// as long as this object is.
        /// </summary>
        private SceneTreeEventDelegate m_sceneTreeEventDelegate;
        private SceneTreeContextMenuEventDelegate m_sceneTreeContextMenuEventDelegate;

        /// <summary>
        /// The native args are ignored; every scene tree event delivered here is reported as
        /// Rendered.
        /// </summary>
        private void OnEvent(viz.SceneTreeEventArgs* args)
        {
            OnRendered();            
        }

        private void OnContextMenuEvent(viz.SceneTreeContextMenuEventArgs* args)
        {
            // The native args pointer is handed to the managed args object, and ContextMenuOpened
            // is then raised synchronously inside the callback.
            var e = new SceneTreeContextMenuEventArgs(args);
            OnContextMenuOpened(e);
        }
    }
}
