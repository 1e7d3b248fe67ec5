using System.Drawing;
using SlimDX.Direct3D9;

namespace Dranefen.Showroom
{
	/// <summary>A reference-counted store of textures, each with the aspect ratio of its image.</summary>
	public interface ITextureManager
	{
		void UpdateTextureCount(int key);
		void LoadTexture(int key, Texture texture, SizeF aspectRatio);
		void UnloadTexture(int key);
		SizeF GetAspectRatio(int key);
		void RemoveTexture(int key);
		bool ContainsKey(int key);
		Texture GetTexture(int key);
	}
}
