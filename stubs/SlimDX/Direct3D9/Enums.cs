// Stand-in for the SlimDX renderer library: it draws nothing (its math is real).
using System;

namespace SlimDX.Direct3D9
{
    [Flags]
    public enum DeviceCaps
    {
        HWTransformAndLight = 1,
        PureDevice = 2
    }

    [Flags]
    public enum FilterCaps
    {
        MinLinear = 1,
        MinAnisotropic = 2,
        MipLinear = 4,
        MagLinear = 8,
        MagAnisotropic = 16
    }

    [Flags]
    public enum CreateFlags
    {
        SoftwareVertexProcessing = 1,
        HardwareVertexProcessing = 2,
        PureDevice = 4,
        Multithreaded = 8
    }

    public enum DeviceType
    {
        Hardware = 1
    }

    public enum Format
    {
        R8G8B8 = 20,
        A8R8G8B8 = 21,
        D16 = 80
    }

    // Only None: the stand-in offers no multisampling.
    public enum MultisampleType
    {
        None
    }

    public enum SwapEffect
    {
        Discard = 1
    }

    public enum PresentInterval
    {
        Immediate
    }

    /// <summary>
    /// Only the members the program uses, numbered from 0 here and in Blend and Compare, while
    /// SlimDX gives them the Direct3D 9 values (ZFunc is 23 there), so any cast to int differs from
    /// the real library.
    /// </summary>
    public enum RenderState
    {
        ZFunc,
        Lighting,
        AlphaBlendEnable,
        SourceBlend,
        DestinationBlend
    }

    public enum Blend
    {
        SourceAlpha,
        InverseSourceAlpha
    }

    public enum Compare
    {
        LessEqual,
        Always
    }

    public enum SamplerState
    {
        MagFilter,
        MinFilter,
        MipFilter
    }

    public enum TextureFilter
    {
        Linear,
        Anisotropic
    }

    public enum LightType
    {
        Point = 1
    }

    public enum Usage
    {
        None = 0,
        WriteOnly = 8
    }

    public enum Filter
    {
        Linear = 3
    }

    public enum PrimitiveType
    {
        TriangleList = 4
    }

    public enum MeshFlags
    {
        Managed = 0x220
    }

    [Flags]
    public enum SpriteFlags
    {
        AlphaBlend = 16
    }

    public enum Pool
    {
        Managed = 1
    }

    public enum LockFlags
    {
        None
    }

    [Flags]
    public enum VertexFormat
    {
        None = 0,
        Position = 1,
        Normal = 2,
        Texture1 = 4
    }

    public enum ShaderFlags
    {
        None
    }

    public enum DeclarationType
    {
        Float2 = 1,
        Float3 = 2
    }

    public enum DeclarationMethod
    {
        Default
    }

    public enum DeclarationUsage
    {
        Position,
        Normal,
        TextureCoordinate
    }

    [Flags]
    public enum ClearFlags
    {
        Target = 1,
        ZBuffer = 2
    }

    public enum TextureStage
    {
        ColorOperation,
        ColorArg0,
        ColorArg1,
        AlphaOperation,
        AlphaArg0,
        AlphaArg1
    }

    public enum TextureArgument
    {
        Diffuse,
        Texture
    }

    public enum TextureOperation
    {
        SelectArg1,
        Modulate
    }

    public enum TransformState
    {
        View,
        Projection,
        World
    }
}
