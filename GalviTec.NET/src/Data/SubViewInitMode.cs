/*
 * Names three ways to initialise a sub view: default, global settings, active view.
 */
namespace GalviTec.NET.Data
{
    public enum SubViewInitMode
    {
        DEFAULT,
        GLOBAL_SETTINGS,
        ACTIVE_VIEW,
    }
}
