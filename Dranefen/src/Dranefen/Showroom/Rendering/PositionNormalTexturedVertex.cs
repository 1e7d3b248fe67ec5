using SlimDX;

namespace Dranefen.Showroom.Rendering
{
	/// <summary>A vertex with a position, a normal and one pair of texture coordinates (32 bytes).</summary>
	public struct PositionNormalTexturedVertex
	{
		public const int SizeInBytes = 32;

		public Vector3 Position;
		public Vector3 Normal;
		public float Tu;
		public float Tv;

		public PositionNormalTexturedVertex(Vector3 position, Vector3 normal, float tu, float tv)
		{
			this.Position = position;
			this.Normal = normal;
			this.Tu = tu;
			this.Tv = tv;
		}

		/// <summary>The size of one vertex in bytes, the stride of a vertex stream.</summary>
		public static int GetStride()
		{
			return SizeInBytes;
		}
	}
}
