// Stand-in for the SlimDX renderer library: it draws nothing (its math is real).
using System;
using System.IO;

namespace SlimDX.Direct3D9
{
    // A box centred on the origin. It is not drawn, but rays are tested against it.
    public class Mesh : IDisposable
    {
        private readonly Vector3 halfSize;

        private Mesh(Vector3 halfSize)
        {
            this.halfSize = halfSize;
        }

        public static Mesh CreateBox(Device device, float width, float height, float depth)
        {
            return new Mesh(new Vector3(width / 2f, height / 2f, depth / 2f));
        }

        // The data is not read: the mesh has no subsets and no materials.
        public static Mesh FromStream(Device device, Stream stream, MeshFlags flags)
        {
            return new Mesh(new Vector3());
        }

        public ExtendedMaterial[] GetMaterials()
        {
            return new ExtendedMaterial[0];
        }

        // Slab test in the box's own space. The distance is the ray parameter t of the nearest
        // hit at or ahead of the ray's start (hit = Position + t * Direction), so it is measured
        // in lengths of Direction. A ray starting inside the box hits where it leaves it.
        public bool Intersects(Ray ray, out float distance)
        {
            float[] start = { ray.Position.X, ray.Position.Y, ray.Position.Z };
            float[] direction = { ray.Direction.X, ray.Direction.Y, ray.Direction.Z };
            float[] half = { halfSize.X, halfSize.Y, halfSize.Z };
            float near = float.NegativeInfinity;
            float far = float.PositiveInfinity;
            distance = 0f;
            for (int axis = 0; axis < 3; axis++)
            {
                if (direction[axis] == 0f)
                {
                    if (start[axis] < -half[axis] || start[axis] > half[axis])
                        return false;
                    continue;
                }
                float t1 = (-half[axis] - start[axis]) / direction[axis];
                float t2 = (half[axis] - start[axis]) / direction[axis];
                near = Math.Max(near, Math.Min(t1, t2));
                far = Math.Min(far, Math.Max(t1, t2));
            }
            if (near > far || far < 0f)
                return false;
            distance = near >= 0f ? near : far;
            return true;
        }

        public void DrawSubset(int subset)
        {
        }

        public void Dispose()
        {
        }
    }
}
