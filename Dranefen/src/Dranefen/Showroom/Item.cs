using System.Drawing;
using SlimDX;

namespace Dranefen.Showroom
{
	/// <summary>Something placed in the showroom's scene: a board, a thumbnail or a camera point.</summary>
	public abstract class Item
	{
		// Protected, so that a copy made field by field (see Thumbnail) takes them along.
		protected Vector3 position;
		protected Vector3 rotation;
		protected Vector3 scale = new Vector3(1, 1, 1);
		protected short alpha = 255;
		protected bool selected;
		protected bool dragged;
		protected Matrix worldMatrix = Matrix.Identity;
		protected Color itemColor;

		public abstract ItemTypes Type { get; }

		/// <summary>The index of the item in its collection.</summary>
		public virtual int Index { get { return -1; } }

		public virtual Color Color { get { return this.itemColor; } set { this.itemColor = value; } }

		public Vector3 Position { get { return this.position; } set { this.position = value; } }

		/// <summary>Rotation about X, Y and Z in radians.</summary>
		public Vector3 Rotation { get { return this.rotation; } set { this.rotation = value; } }

		public Vector3 Scale { get { return this.scale; } set { this.scale = value; } }

		/// <summary>Opacity from 0 (hidden) to 255.</summary>
		public short Alpha { get { return this.alpha; } set { this.alpha = value; } }

		public bool Selected { get { return this.selected; } set { this.selected = value; } }

		public bool Dragged { get { return this.dragged; } set { this.dragged = value; } }

		/// <summary>The matrix last built by <see cref="SetWorldMatrix"/>.</summary>
		public Matrix WorldMatrix { get { return this.worldMatrix; } }

		/// <summary>Builds the world matrix from the scale, rotation and position.</summary>
		public void SetWorldMatrix()
		{
			this.worldMatrix = Matrix.Scaling(this.scale.X, this.scale.Y, this.scale.Z)
				* Matrix.RotationYawPitchRoll(this.rotation.Y, this.rotation.X, this.rotation.Z)
				* Matrix.Translation(this.position.X, this.position.Y, this.position.Z);
		}
	}
}
