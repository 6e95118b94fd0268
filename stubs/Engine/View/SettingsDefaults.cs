// Stand-in for the native 3D engine: initial values of the settings blocks (viz.CoreSettings, stubs/Engine/Core/Settings.cs)
namespace viz
{
    public unsafe partial struct CoreSettings
    {
        private static rc C(float r, float g, float b, float a) => new rc { R = r, G = g, B = b, A = a };

        static partial void OnCreated(CoreSettings* settings, CacheSettings* block)
        {
            block->isCacheEnabled = true;
            block->permanentCacheSize = 1UL << 30;
            block->temporaryCacheSize = 1UL << 29;
        }

        static partial void OnCreated(CoreSettings* settings, CommandSettings* block)
        {
            block->undoHistoryCount = 50;
        }

        static partial void OnCreated(CoreSettings* settings, DecalSettings* block)
        {
            block->RotationAngleStep = 15f;
            block->HighlightedBoxFillColor = new Color4 { R = 1f, G = 1f, B = 0f, A = 0.25f };
            block->HighlightedBoxStrokeColor = new Color4 { R = 1f, G = 0.8f, B = 0f, A = 1f };
            block->SelectedBoxStrokeColor = new Color4 { R = 0f, G = 0.4f, B = 1f, A = 1f };
        }

        static partial void OnCreated(CoreSettings* settings, GridSettings* block)
        {
            GridSettings* g = block;
            g->isXYPlaneEnabled = true;
            g->isXGridLineEnabled = g->isYGridLineEnabled = g->isZGridLineEnabled = true;
            g->xGridLineLabelType = g->yGridLineLabelType = g->zGridLineLabelType = GridLineLabelType.GridCoordinate;
            g->planeStrokeThickness = 1f;
            g->planeStrokeColor = C(0.5f, 0.5f, 0.5f, 1f);
            g->gridLineStrokeThickness = 1f;
            g->gridLineStrokePattern = StrokePattern.Dashed;
            g->gridLineStrokeColor = C(0.3f, 0.3f, 0.3f, 1f);
            g->gridLineLabelTextColor = C(0f, 0f, 0f, 1f);
            g->marginType = GridMarginType.Ratio;
            g->margin = 0.1f;
        }

        static partial void OnCreated(CoreSettings* settings, MeasureSettings* block)
        {
            MeasureSettings* ms = block;
            ms->TextSize = 12;
            ms->TextHorizontalAlignment = 1;
            ms->LineStrokeThickness = 1f;
            ms->ArrowHeadSize = 8f;
            ms->PointSize = 6f;
            ms->PlaneSize = 20f;
            ms->CylinderAxisSize = 20f;
            ms->IsTypeEnabled = true;
            ms->IsUnitEnabled = true;
            ms->DecimalPlace = 2;
            ms->m_textColor = C(0f, 0f, 0f, 1f);
            ms->m_lineStrokeColor = C(0f, 0f, 1f, 1f);
            ms->m_arrowColor = C(0f, 0f, 1f, 1f);
            ms->m_boxFillColor = C(1f, 1f, 1f, 1f);
            ms->m_boxStrokeColor = C(0f, 0f, 1f, 1f);
            ms->m_highlightedBoxFillColor = C(0.9f, 0.95f, 1f, 1f);
            ms->m_highlightedBoxStrokeColor = C(1f, 0.5f, 0f, 1f);
            ms->m_selectedBoxStrokeColor = C(1f, 0f, 0f, 1f);
        }

        static partial void OnCreated(CoreSettings* settings, NoteSettings* block)
        {
            NoteSettings* n = block;
            n->m_textSize = 12;
            n->m_textHorizontalAlignment = 1;
            n->m_lineStrokeThickness = 1f;
            n->m_arrowHeadSize = 8f;
            n->m_symbolTextSize = 12;
            n->m_symbolSize = 20f;
            n->m_textColor = C(0f, 0f, 0f, 1f);
            n->m_lineStrokeColor = C(0f, 0f, 0f, 1f);
            n->m_arrowColor = C(0f, 0f, 0f, 1f);
            n->m_boxFillColor = C(1f, 1f, 0.8f, 1f);
            n->m_boxStrokeColor = C(0f, 0f, 0f, 1f);
            n->m_highlightedBoxFillColor = C(1f, 0.9f, 0.6f, 1f);
            n->m_highlightedBoxStrokeColor = C(1f, 0.5f, 0f, 1f);
            n->m_selectedBoxStrokeColor = C(1f, 0f, 0f, 1f);
            n->m_symbolFillColor = C(1f, 1f, 1f, 1f);
            n->m_symbolStrokeColor = C(0f, 0f, 0f, 1f);
            n->m_symbolTextColor = C(0f, 0f, 0f, 1f);
        }

        static partial void OnCreated(CoreSettings* settings, PmiSettings* block)
        {
            PmiSettings* p = block;
            p->selection_color = C(1f, 0f, 0f, 1f);
            p->highlight_color = C(1f, 0.5f, 0f, 1f);
            p->selection_radius = 4;
        }

        static partial void OnCreated(CoreSettings* settings, ShapeSettings* block)
        {
            ShapeSettings* sh = block;
            sh->highlighted_stroke_color = C(1f, 0.5f, 0f, 1f);
            sh->selected_stroke_color = C(1f, 0f, 0f, 1f);
            sh->selection_radius = 4;
        }

        static partial void OnCreated(CoreSettings* settings, SectionSettings* block)
        {
            SectionSettings* s = block;
            s->m_faceFillColor = C(0.5f, 0.7f, 1f, 0.3f);
            s->m_disabledFaceFillColor = C(0.5f, 0.5f, 0.5f, 0.2f);
            s->m_boundaryStrokeThickness = 1f;
            s->m_boundaryStrokeColor = C(0f, 0.3f, 1f, 1f);
            s->m_highlightedBoundaryStrokeColor = C(1f, 0.5f, 0f, 1f);
            s->m_selectedBoundaryStrokeColor = C(1f, 0f, 0f, 1f);
            s->m_disabledBoundaryStrokeColor = C(0.5f, 0.5f, 0.5f, 1f);
            s->m_isCapFillEnabled = true;
            s->m_capFillColor = new aar { R = 0.8f, G = 0.2f, B = 0.2f };
            s->m_capStrokeColor = C(0f, 0f, 0f, 1f);
            s->m_capStrokeThickness = 1f;
        }

        static partial void OnCreated(CoreSettings* settings, SketchSettings* block)
        {
            SketchSettings* sk = block;
            sk->m_textSize = 12;
            sk->m_textColor = C(0f, 0f, 0f, 1f);
            sk->m_lineStrokeThickness = 2;
            sk->m_lineStrokeColor = C(1f, 0f, 0f, 1f);
            sk->m_highlightedLineStrokeColor = C(1f, 0.5f, 0f, 1f);
            sk->m_selectedLineStrokeColor = C(0f, 0.5f, 1f, 1f);
            sk->m_deleteBoxFillColor = C(1f, 0f, 0f, 0.3f);
        }

        static partial void OnCreated(CoreSettings* settings, SpaceSettings* block)
        {
            SpaceSettings* sp = block;
            sp->m_textSize = 12;
            sp->m_boundaryStrokeThickness = 1f;
            sp->m_defaultBoundaryStrokeColor = C(0f, 0.5f, 0f, 1f);
            sp->m_defaultFaceFillColor = C(0f, 0.8f, 0f, 0.2f);
            sp->m_highlightedBoundaryStrokeColor = C(1f, 0.5f, 0f, 1f);
            sp->m_highlightedFaceFillColor = C(1f, 0.5f, 0f, 0.2f);
            sp->m_selectedBoundaryStrokeColor = C(1f, 0f, 0f, 1f);
            sp->m_selectedFaceFillColor = C(1f, 0f, 0f, 0.2f);
        }

        static partial void OnCreated(CoreSettings* settings, UISettings* block)
        {
            UISettings* ui = block;
            ui->selectionColor = C(1f, 0f, 0f, 1f);
            ui->isSelectionColorEnabled = true;
            ui->selectionBoxStrokeThickness = 1f;
            ui->isSelectionOutlineEnabled = true;
            ui->viewCubeTextSize = 12;
            ui->viewCubeTextColor = C(0f, 0f, 0f, 1f);
            ui->viewCubeCubeStrokeColor = C(0.4f, 0.4f, 0.4f, 1f);
            ui->viewCubeCubeFillColor = C(0.9f, 0.9f, 0.9f, 1f);
            ui->viewCubeHighlightedCubeStrokeColor = C(0f, 0.4f, 1f, 1f);
            ui->viewCubeHighlightedCubeFillColor = C(0.6f, 0.8f, 1f, 1f);
            ui->m_preSelectionOutlineColor = C(1f, 1f, 0f, 1f);
        }

        static partial void OnCreated(CoreSettings* settings, ViewSettings* block)
        {
            ViewSettings* v = block;
            v->cameraSettings.marginRatio = 0.1;
            v->cameraSettings.zoomRate = 1.2;
            v->cameraSettings.initialFov = 45.0;
            v->cameraSettings.zoomLineWidth = 1f;
            v->cameraSettings.zoomLineColor = C(0f, 0f, 1f, 1f);
            v->cameraSettings.zoomFillColor = C(0f, 0f, 1f, 0.1f);
            v->lightingSettings.lightDirection = new Vector3 { X = -0.5f, Y = -0.5f, Z = -1f };
            v->lightingSettings.lightColor = new aar { R = 1f, G = 1f, B = 1f };
            v->lightingSettings.ambientColor = new aar { R = 0.3f, G = 0.3f, B = 0.3f };
            v->lightingSettings.shininess = 32f;
            v->lightingSettings.specularIntensity = 0.5f;
            v->progressiveRendererSettings.renderingLimitInControl = 5000;
            v->progressiveRendererSettings.renderingLimitPerStep = 20000;
            v->progressiveRendererSettings.minimumFramerate = 10f;
            v->progressiveRendererSettings.targetFramerate = 30f;
            v->Scale = 1f;
            v->ZoomControlEnabled = true;
            v->PanControlEnabled = true;
            v->RotationControlEnabled = true;
            v->DepthTestEnabled = true;
        }
    }
}

namespace viz
{
    public unsafe partial struct CoreSettings
    {
        /// <summary>The interference display settings, allocated with their initial values on first use.</summary>
        public static InterferenceSettings* GetInterference(CoreSettings* settings)
        {
            var data = EngineState<CoreSettingsViewData>.Of(settings);
            if (data.Interference == System.IntPtr.Zero)
            {
                InterferenceSettings* block = EngineHeap.New<InterferenceSettings>();
                block->m_infoFillColor = C(1f, 1f, 0.9f, 0.9f);
                block->m_infoStrokeColor = C(0f, 0f, 0f, 1f);
                block->m_infoStrokeThickness = 1f;
                block->m_symbolStrokeColor = C(1f, 0f, 0f, 1f);
                block->m_symbolStrokeThickness = 2f;
                data.Interference = (System.IntPtr)block;
            }
            return (InterferenceSettings*)data.Interference;
        }
    }

    /// <summary>Settings blocks that the view/settings stand-in adds to a core's settings.</summary>
    internal sealed class CoreSettingsViewData
    {
        public System.IntPtr Interference;
    }
}
