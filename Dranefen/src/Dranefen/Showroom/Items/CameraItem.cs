using Dranefen.Showroom;

namespace Dranefen.Showroom.Items
{
	/// <summary>A point of a camera (its position, target or up vector) that a timeline can move.</summary>
	public sealed class CameraItem : Item
	{
		public override ItemTypes Type { get { return ItemTypes.Camera; } }
	}
}
