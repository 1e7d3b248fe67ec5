using Dranefen.Showroom;

namespace Dranefen.Showroom.Items
{
	/// <summary>The cameras of a timeline, one of them current.</summary>
	public class CameraCollection
	{
		private Camera currentCamera;

		public Camera CurrentCamera { get { return this.currentCamera; } }

		public void SetCurrentCamera(Camera camera)
		{
			this.currentCamera = camera;
		}
	}
}
