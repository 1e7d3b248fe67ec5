// Stand-in for the SlimDX renderer library: it draws nothing (its math is real).
namespace SlimDX.Direct3D9
{
    public struct Light
    {
        public LightType Type { get; set; }
        public Color4 Ambient { get; set; }
        public Color4 Specular { get; set; }
        public Color4 Diffuse { get; set; }
        public float Attenuation0 { get; set; }
        public float Attenuation1 { get; set; }
        public float Attenuation2 { get; set; }
        public float Range { get; set; }
        public Vector3 Position { get; set; }
    }
}
