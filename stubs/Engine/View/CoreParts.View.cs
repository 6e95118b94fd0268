// Stand-in for the native 3D engine: initialisation of the core's view, input and projection managers
// (viz.Core.Create in stubs/Engine/Core/CoreParts.cs allocates them zeroed and calls these).
namespace viz
{
    public unsafe partial struct Core
    {
        static partial void OnCreated(Core* core, ViewManager* manager)
        {
            manager->m_core = core;
            ViewManager.Initialize(manager);
        }

        static partial void OnCreated(Core* core, ProjectionManager* manager)
        {
            manager->m_core = core;
        }

        static partial void OnCreated(Core* core, InputManager* manager)
        {
            InputManager.Initialize(manager);
        }
    }
}
