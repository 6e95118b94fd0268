namespace GalviTec
{
    public partial class Space
    {
        /// <summary>
        /// Gets or sets the category of the space (used to group spaces); empty when it has none.
        /// </summary>
        public unsafe string Category
        {
            get
            {
                try
                {
                    return (m_space == (viz.Space*)0) ? string.Empty : (viz.EngineState<viz.MarkupTextData>.Of(m_space).Category ?? string.Empty);
                }
                finally
                {
                    global::System.GC.KeepAlive(this);
                }
            }
            set
            {
                if (m_space == (viz.Space*)0)
                    return;
                viz.EngineState<viz.MarkupTextData>.Of(m_space).Category = value ?? string.Empty;
                global::System.GC.KeepAlive(this);
            }
        }
    }

    public unsafe partial class SceneTree
    {
        /// <summary>
        /// The nodes the user selected directly (not through a selected ancestor), in scene order.
        /// </summary>
        public System.Collections.Generic.List<Node> GetDirectSelectedNodes()
        {
            var nodes = new System.Collections.Generic.List<Node>();
            foreach (Entity entity in m_core.Scene.Query(NodeFilter.DirectSelected).Entities)
                nodes.AddRange(entity.Nodes);
            global::System.GC.KeepAlive(this);
            return nodes;
        }
    }
}
