using System;
using System.Drawing;

namespace GalviTec.Markup
{
	public partial class DecalManager
	{
		/// <summary>
		/// The active view of the core the decals belong to; the interactive modes run there.
		/// </summary>
		private unsafe viz.View* ActiveNativeView() => viz.InteractiveInput.ActiveView(m_decalManager->m_core);

		/// <summary>
		/// Lets the user click a point on the model in the active view; a text decal of the given
		/// size is laid on the face there, its top towards the camera's up direction. Reported
		/// through Created; Esc cancels.
		/// </summary>
		public unsafe void CreateTextDecalInteractively(string text, Color4 textColor, float width, float height)
		{
			BeginDecal((position, normal, up) =>
			{
				viz.rc color;
				textColor.ToNative(&color);
				GetDecal(m_decalManager->CreateTextDecal(text, color, width, height, position, normal, up));
			});
		}

		/// <summary>
		/// Like CreateTextDecalInteractively, for an image decal. The image is copied when the
		/// decal is created, so it must stay usable until then.
		/// </summary>
		public unsafe void CreateImageDecalInteractively(Image image, float width, float height)
		{
			if (image == null)
				return;
			BeginDecal((position, normal, up) => CreateImageDecal(image, width, height, new Vector3(position), new Vector3(normal), new Vector3(up)));
		}

		private unsafe void BeginDecal(Action<viz.Vector3, viz.Vector3, viz.Vector3> create)
		{
			viz.View* view = ActiveNativeView();
			int viewId = view != null ? view->m_viewId : 0;
			viz.InteractiveInput.Begin(view, new viz.InteractiveOperation
			{
				RequiresHit = i => true,
				Complete = points =>
				{
					var pick = points[0];
					viz.View* v = viz.View.FromId(viewId);
					var camUp = v != null && v->Camera != null ? new Vector3(v->Camera->m_state.UpDirection) : Vector3.UnitZ;
					var normal = new Vector3(pick.Normal);
					// The camera's up made perpendicular to the face normal; any perpendicular when they are parallel.
					var up = camUp - normal * camUp.Dot(normal);
					if (up.Length < 1e-6f)
						up = Math.Abs(normal.Z) < 0.9f ? Vector3.UnitZ - normal * normal.Z : Vector3.UnitY - normal * normal.Y;
					up.Normalize();
					create(pick.Position, pick.Normal, up.ToNative());
				},
			});
			GC.KeepAlive(this);
		}
	}
}
