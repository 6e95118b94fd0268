namespace GalviTec
{
	/// <summary>
	/// Stores state of view's camera including position, orientation, projection type, zoom and field of view.
	/// </summary>
	public class CameraState
	{
		/// <summary>
		/// Copies each field of the native camera state; Zoom and Fov are floats, so they are
		/// copied by value.
		/// </summary>
		internal unsafe CameraState(viz.CameraState* camera)
		{
			EyePosition = new Vector3(&camera->EyePosition);
			CameraDirection = new Vector3(&camera->CameraDirection);
			UpDirection = new Vector3(&camera->UpDirection);
			PivotPosition = new Vector3(&camera->PivotPosition);
			// This cast assumes the managed ProjectionType values match the native numbering.
			ProjectionType = (ProjectionType)camera->ProjectionType;
			Zoom = camera->Zoom;
			Fov = camera->Fov;
		}

		public CameraState()
		{
		}

		/// <summary>
		/// Eye position of camera.
		/// </summary>
		public Vector3 EyePosition { get; set; }

		/// <summary>
		/// Direction of camera.
		/// </summary>
		public Vector3 CameraDirection { get; set; }

		/// <summary>
		/// Up direction of camera.
		/// </summary>
		public Vector3 UpDirection { get; set; }

		/// <summary>
		/// Camera pivot position.
		/// </summary>
		public Vector3 PivotPosition { get; set; }

		/// <summary>
		/// Camera projection type — orthographic or perspective.
		/// </summary>
		public ProjectionType ProjectionType { get; set; }

		/// <summary>
		/// Zoom value.
		/// </summary>
		public float Zoom { get; set; }

		/// <summary>
		/// Field of view value.
		/// </summary>
		public float Fov { get; set; }

		/// <summary>
		/// Gets camera's right direction.
		/// </summary>
		public Vector3 GetRightDirection()
		{
			Vector3 up = UpDirection;
			// Right is direction × up, and swapping the operands flips it to left. The result is
			// not normalized, and it is zero when direction and up are parallel.
			return CameraDirection.Cross(up);
		}

		/// <summary>
		/// Gets current view matrix of camera.
		/// </summary>
		public Matrix4 GetViewMatrix()
		{
			Vector3 up = UpDirection;
			Vector3 front = CameraDirection;
			// Only the direction from eye to center matters, so the length of CameraDirection does
			// not. For example, eye (0,0,5) and direction (0,0,-1) give center (0,0,4).
			Vector3 center = EyePosition + front;
			return Matrix4.CreateLookAt(EyePosition, center, up);
		}
	}
}
