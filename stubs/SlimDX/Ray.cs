// Stand-in for the SlimDX renderer library: it draws nothing (its math is real).
namespace SlimDX
{
    public struct Ray
    {
        public Vector3 Position;
        public Vector3 Direction;

        public Ray(Vector3 position, Vector3 direction)
        {
            Position = position;
            Direction = direction;
        }
    }
}
