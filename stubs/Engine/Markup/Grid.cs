// Stand-in for the native 3D engine: reference grids (ship frame grids), their axes and lines,
// and the grid manager. GridEventArgs holds the affected grids as a pointer list.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace viz
{
    public enum GridAction : int { Create, Delete, Show, Hide, Import }

    /// <summary>Label of a grid line: a zero-terminated UTF-16 string in unmanaged memory.</summary>
    public unsafe partial struct GridLineLabel
    {
        public char* text;

        public void Set(string value)
        {
            if (text != null) Marshal.FreeHGlobal((IntPtr)text);
            text = value == null ? null : (char*)Marshal.StringToHGlobalUni(value);
        }
    }

    public unsafe partial struct GridLine
    {
        public int id;
        public float offset;
        public GridLineLabel customLabel;
    }

    public unsafe partial struct GridAxis
    {
        public int type;
        public bool showGrdLine;
        public GridLineLabelType gridLineLabelType;
        public float grdLineStrokeThickness;
        public StrokePattern grdLineStrokePattern;
        public rc grdLineStrokeColor;
        public rc grdLineLabelTextColor;
        public PtrList<GridLine> gridLines;
        public Grid* grid;

        /// <summary>Appends a line at the given offset from the grid origin.</summary>
        public GridLine* AddGridLine(int id, float offset, string customLabel)
        {
            var line = EngineHeap.New<GridLine>();
            line->id = id;
            line->offset = offset;
            line->customLabel.Set(customLabel ?? string.Empty);
            gridLines.Add(line);
            return line;
        }
    }

    public unsafe partial struct Grid
    {
        public int m_visible;
        public int m_deleted;
        public Vector3 m_origin;
        public GridAxis* m_xAxis;
        public GridAxis* m_yAxis;
        public GridAxis* m_zAxis;
        public int m_gridSpaceMode;
        public abr m_gridSpace;
        public int m_marginType;
        public float m_xMargin;
        public float m_yMargin;
        public float m_zMargin;
        public bool m_xyPlaneEnabled;
        public bool m_yzPlaneEnabled;
        public bool m_zxPlaneEnabled;
        public float m_planeStrokeThickness;
        public int m_planeStrokePattern;
        public rc m_planeStrokeColor;
        public Core* core;
        public GridManager* m_manager;
    }

    public unsafe partial struct GridEventArgs
    {
        public GridAction m_action;
        public PtrList<Grid> m_grids;
    }

    public unsafe partial struct GridManager
    {
        public Core* m_core;
        public PtrList<Grid> m_grids;

        private GridManager* Self { get { fixed (GridManager* p = &this) return p; } }

        internal MarkupData Data => EngineState<MarkupData>.Of(Self);

        internal void SetOnGridEventCallback(GalviTec.GridEventDelegate callback) { Data.EventCallback = callback; }

        /// <summary>Creates a visible grid with three empty axes and raises Create.</summary>
        public static Grid* create_grid(GridManager* manager) => create_grid(manager, false);

        public static Grid* create_grid(GridManager* manager, bool imported)
        {
            var g = EngineHeap.New<Grid>();
            g->m_visible = 1;
            g->core = manager->m_core;
            g->m_manager = manager;
            g->m_xAxis = NewAxis(g, 0);
            g->m_yAxis = NewAxis(g, 1);
            g->m_zAxis = NewAxis(g, 2);
            g->m_xyPlaneEnabled = true;
            g->m_planeStrokeThickness = 1.0f;
            g->m_planeStrokeColor = new rc { R = 0.5f, G = 0.5f, B = 0.5f, A = 1.0f };
            manager->m_grids.Add(g);
            // An imported grid is reported by its reader once its lines are read.
            if (!imported) manager->Raise(GridAction.Create, g);
            return g;
        }

        private static GridAxis* NewAxis(Grid* grid, int type)
        {
            var a = EngineHeap.New<GridAxis>();
            a->type = type;
            a->showGrdLine = true;
            a->grdLineStrokeThickness = 1.0f;
            a->grdLineStrokeColor = new rc { R = 0.5f, G = 0.5f, B = 0.5f, A = 1.0f };
            a->grdLineLabelTextColor = new rc { A = 1.0f };
            a->grid = grid;
            return a;
        }

        public static Core* get_Core(Grid* grid) => grid->core;

        /// <summary>Shows or hides the grid and raises Show or Hide when the flag changes.</summary>
        public static void set_Visible(Grid* grid, bool isVisible)
        {
            if ((grid->m_visible != 0) == isVisible) return;
            grid->m_visible = isVisible ? 1 : 0;
            if (grid->m_manager != null) grid->m_manager->Raise(isVisible ? GridAction.Show : GridAction.Hide, grid);
        }

        /// <summary>Marks the grid deleted, takes it out of the manager's list and raises Delete.</summary>
        public static void set_Deleted(Grid* grid, bool isDeleted)
        {
            if ((grid->m_deleted != 0) == isDeleted) return;
            grid->m_deleted = isDeleted ? 1 : 0;
            if (isDeleted && grid->m_manager != null && grid->m_manager->m_grids.Remove(grid))
                grid->m_manager->Raise(GridAction.Delete, grid);
        }

        public void Raise(GridAction action, Grid* grid)
        {
            var callback = Data.EventCallback as GalviTec.GridEventDelegate;
            if (callback == null) return;
            var list = new PtrList<Grid>();
            list.Add(grid);
            GridEventArgs args;
            args.m_action = action;
            args.m_grids = list;
            callback(&args);
            list.Free();
        }
    }

    public unsafe partial struct Core
    {
        static partial void OnCreated(Core* core, GridManager* manager)
        {
            manager->m_core = core;
            MarkupLifetime.OnDocumentClosed(core, () =>
            {
                foreach (Grid* g in manager->m_grids) g->m_deleted = 1;
                manager->m_grids.Clear();
            });
        }
    }
}
