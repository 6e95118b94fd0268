/*
 * Parameterless callback signature for scene-reference nullification notices; the callback
 * receives no data.
 */
using System.Runtime.CompilerServices;
using System.Security;

namespace GalviTec
{
	internal delegate void SceneReferencesNullifiedEventDelegate();
}
