/*
 * Builds the Direct3D 9 resources the control draws with: a 36-vertex unit cube in a managed
 * vertex buffer, a mesh with its materials and textures from embedded data, an effect from
 * embedded bytes when shaders are supported, a vertex declaration for the cube layout, seven
 * textures from embedded bitmaps, a sprite and a thin box mesh. InitializeResources creates these
 * in a fixed order on this.device, which must already exist. It ends by calling OnResourcesLoaded,
 * so that hook sees every field assigned.
 */
namespace Dranefen.Showroom
{
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.IO;
    using System.Windows.Forms;
    using SlimDX;
    using SlimDX.Direct3D9;
    using Dranefen.Showroom.Rendering;

    public partial class ShowroomBase : System.Windows.Forms.Control, ITextureManager 
    {
        /// <summary>
        /// Creates the cube geometry, the effect, the textures and the meshes.
        /// </summary>
        private void InitializeResources()
        {
            // The cube is centred on the origin, so every corner coordinate is plus or minus half
            // an extent; with all extents at 1 each corner sits at ±0.5 on each axis.
            float width = 1f, height = 1f, depth = 1f;
            // Face normals, one per face. The face at z = +0.5 uses front (0,0,1), and the face at
            // z = -0.5 uses the vector named normal (0,0,-1).
            Vector3 front = new Vector3(0, 0, 1);
            Vector3 normal = new Vector3(0, 0, -1);
            Vector3 up = new Vector3(0, 1, 0);
            Vector3 down = new Vector3(0, -1, 0);
            Vector3 right = new Vector3(1, 0, 0);
            Vector3 left = new Vector3(-1, 0, 0);

            // Eight corners named by side, height and depth; leftBottomFront is (-0.5, -0.5, 0.5),
            // for example.
            Vector3 leftBottomFront = new Vector3(-width / 2, -height / 2, depth / 2);
            Vector3 rightTopFront = new Vector3(width / 2, height / 2, depth / 2);

            Vector3 rightBottomFront = new Vector3(width / 2, -height / 2, depth / 2);
            Vector3 leftTopFront = new Vector3(-width / 2, height / 2, depth / 2);

            Vector3 leftTopBack = new Vector3(-width / 2, height / 2, -depth / 2);
            Vector3 rightTopBack = new Vector3(width / 2, height / 2, -depth / 2);


            Vector3 leftBottomBack = new Vector3(-width / 2, -height / 2, -depth / 2);
            Vector3 rightBottomBack = new Vector3(width / 2, -height / 2, -depth / 2);

            // Each face is two triangles of three vertices with no index buffer, so six faces fill
            // 36 entries, indices 0 to 35, and cubeVertices must hold at least 36. On this face u
            // runs from 1 at the left edge to 0 at the right, and v from 0 at the top to 1 at the
            // bottom.
            this.cubeVertices[0] = new PositionNormalTexturedVertex(leftTopFront, front, 1.0f, 0.0f);
            this.cubeVertices[1] = new PositionNormalTexturedVertex(leftBottomFront, front, 1.0f, 1.0f);
            this.cubeVertices[2] = new PositionNormalTexturedVertex(rightTopFront, front, 0.0f, 0.0f);
            this.cubeVertices[3] = new PositionNormalTexturedVertex(leftBottomFront, front, 1.0f, 1.0f);
            this.cubeVertices[4] = new PositionNormalTexturedVertex(rightBottomFront, front, 0.0f, 1.0f);
            this.cubeVertices[5] = new PositionNormalTexturedVertex(rightTopFront, front, 0.0f, 0.0f);

            // The top face's two triangles share leftTopFront and rightTopBack, so those corners
            // appear twice with the same normal and texture coordinates.
            this.cubeVertices[6] = new PositionNormalTexturedVertex(leftTopBack, up, 0.0f, 0.0f);
            this.cubeVertices[7] = new PositionNormalTexturedVertex(leftTopFront, up, 0.0f, 1.0f);
            this.cubeVertices[8] = new PositionNormalTexturedVertex(rightTopBack, up, 1.0f, 0.0f);
            this.cubeVertices[9] = new PositionNormalTexturedVertex(leftTopFront, up, 0.0f, 1.0f);
            this.cubeVertices[10] = new PositionNormalTexturedVertex(rightTopFront, up, 1.0f, 1.0f);
            this.cubeVertices[11] = new PositionNormalTexturedVertex(rightTopBack, up, 1.0f, 0.0f);

            this.cubeVertices[12] = new PositionNormalTexturedVertex(leftBottomFront, down, 0.0f, 0.0f);
            this.cubeVertices[13] = new PositionNormalTexturedVertex(leftBottomBack, down, 0.0f, 1.0f);
            this.cubeVertices[14] = new PositionNormalTexturedVertex(rightBottomFront, down, 1.0f, 0.0f);
            this.cubeVertices[15] = new PositionNormalTexturedVertex(leftBottomBack, down, 0.0f, 1.0f);
            this.cubeVertices[16] = new PositionNormalTexturedVertex(rightBottomBack, down, 1.0f, 1.0f);
            this.cubeVertices[17] = new PositionNormalTexturedVertex(rightBottomFront, down, 1.0f, 0.0f);

            this.cubeVertices[18] = new PositionNormalTexturedVertex(rightBottomFront, right, 0.0f, 0.0f);
            this.cubeVertices[19] = new PositionNormalTexturedVertex(rightBottomBack, right, 0.0f, 1.0f);
            this.cubeVertices[20] = new PositionNormalTexturedVertex(rightTopFront, right, 1.0f, 0.0f);
            this.cubeVertices[21] = new PositionNormalTexturedVertex(rightBottomBack, right, 0.0f, 1.0f);
            this.cubeVertices[22] = new PositionNormalTexturedVertex(rightTopBack, right, 1.0f, 1.0f);
            this.cubeVertices[23] = new PositionNormalTexturedVertex(rightTopFront, right, 1.0f, 0.0f);

            this.cubeVertices[24] = new PositionNormalTexturedVertex(leftBottomBack, left, 0.0f, 0.0f);
            this.cubeVertices[25] = new PositionNormalTexturedVertex(leftBottomFront, left, 0.0f, 1.0f);
            this.cubeVertices[26] = new PositionNormalTexturedVertex(leftTopBack, left, 1.0f, 0.0f);
            this.cubeVertices[27] = new PositionNormalTexturedVertex(leftBottomFront, left, 0.0f, 1.0f);
            this.cubeVertices[28] = new PositionNormalTexturedVertex(leftTopFront, left, 1.0f, 1.0f);
            this.cubeVertices[29] = new PositionNormalTexturedVertex(leftTopBack, left, 1.0f, 0.0f);

            // The back face uses (0,0,-1). Its u runs from 0 at the left to 1 at the right, the
            // reverse of the front face.
            this.cubeVertices[30] = new PositionNormalTexturedVertex(leftBottomBack, normal, 0.0f, 1.0f);
            this.cubeVertices[31] = new PositionNormalTexturedVertex(leftTopBack, normal, 0.0f, 0.0f);
            this.cubeVertices[32] = new PositionNormalTexturedVertex(rightBottomBack, normal, 1.0f, 1.0f);
            this.cubeVertices[33] = new PositionNormalTexturedVertex(leftTopBack, normal, 0.0f, 0.0f);
            this.cubeVertices[34] = new PositionNormalTexturedVertex(rightTopBack, normal, 1.0f, 0.0f);
            this.cubeVertices[35] = new PositionNormalTexturedVertex(rightBottomBack, normal, 1.0f, 1.0f);

            // The buffer is sized as vertex size times 36. If SizeInBytes equals the 32 bytes the
            // declaration below describes, that is 1152 bytes. VertexFormat.None is used because
            // the layout comes from vertexDeclaration, not a fixed-function format. Pool.Managed
            // keeps a system-memory copy that Direct3D restores after a device reset.
            this.vertexBuffer = new VertexBuffer(this.device, 
                PositionNormalTexturedVertex.SizeInBytes * this.cubeVertices.Length,
                Usage.WriteOnly, VertexFormat.None, Pool.Managed);
            // Passing 0 for both offset and size locks the whole buffer. The vertices are copied
            // in array order, and the buffer is unlocked before any draw can use it.
            DataStream s = this.vertexBuffer.Lock(0, 0, LockFlags.None);
            s.WriteRange<PositionNormalTexturedVertex>(this.cubeVertices);
            this.vertexBuffer.Unlock();
            // The mesh is loaded before the effect, so it does not depend on whether shaders are
            // supported.
            this.LoadMesh();

            // Without shader support no effect is created here and this.effect keeps its previous
            // value.
            if (this.shadersSupported)
            {
                byte[] fileData = Dranefen.Showroom.Properties.Resources.EffectData;
                // The using block disposes the stream once Effect.FromStream has read the embedded
                // bytes.
                using (MemoryStream memoryStream = new MemoryStream(fileData))
                {
                    this.effect = Effect.FromStream(this.device, memoryStream, null, null,
                        ShaderFlags.None, null);
                }
            }
            // The offsets assume a position (Float3, 12 bytes) at 0, a normal (Float3, 12 bytes)
            // at 12 and one texture coordinate (Float2) at 24, all in stream 0. Reordering the
            // fields of PositionNormalTexturedVertex would break this match.
            VertexElement[] elements = new[]
            {
                // Stream 0
                new VertexElement(0, 0, DeclarationType.Float3, 
                    DeclarationMethod.Default, DeclarationUsage.Position, 0),
                new VertexElement(0, 12, DeclarationType.Float3, 
                    DeclarationMethod.Default, DeclarationUsage.Normal, 0),
                new VertexElement(0, 24, DeclarationType.Float2, 
                    DeclarationMethod.Default, 
                    DeclarationUsage.TextureCoordinate, 0),
                VertexElement.VertexDeclarationEnd
            };
            this.vertexDeclaration = new VertexDeclaration(this.device, elements);

            // Each bitmap is disposed right after LoadTextureFromImage returns, so the texture
            // must not rely on the bitmap after that call. The first four go through JPEG with
            // argument 0 and R8G8B8, which has no alpha channel.
            Bitmap uvTest = Dranefen.Showroom.Properties.Resources.Texture01;
            this.texture1 = this.LoadTextureFromImage(uvTest, ImageFormat.Jpeg, 0, Format.R8G8B8);
            uvTest.Dispose();

            Bitmap brickcolor = Dranefen.Showroom.Properties.Resources.Texture02;
            this.texture2 = this.LoadTextureFromImage(brickcolor, ImageFormat.Jpeg, 0, Format.R8G8B8);
            brickcolor.Dispose();

            Bitmap texture03 = Dranefen.Showroom.Properties.Resources.Texture03;
            this.boardTexture = this.LoadTextureFromImage(texture03, ImageFormat.Jpeg, 0, Format.R8G8B8);
            texture03.Dispose();

            Bitmap texture04 = Dranefen.Showroom.Properties.Resources.Texture04;
            this.texture4 = this.LoadTextureFromImage(texture04, ImageFormat.Jpeg, 0, Format.R8G8B8);
            texture04.Dispose();

            Bitmap brickNormal = Dranefen.Showroom.Properties.Resources.Texture05;
            // The last three go through PNG with argument 1 and A8R8G8B8, which keeps an alpha
            // channel.
            this.lassoTexture = this.LoadTextureFromImage(brickNormal, ImageFormat.Png, 1, Format.A8R8G8B8);
            brickNormal.Dispose();

            Bitmap texture06 = Dranefen.Showroom.Properties.Resources.Texture06;
            this.texture6 = this.LoadTextureFromImage(texture06, ImageFormat.Png, 1, Format.A8R8G8B8);
            texture06.Dispose();

            Bitmap sphereTexture = Dranefen.Showroom.Properties.Resources.Texture07;
            this.selectionMarkTexture = this.LoadTextureFromImage(sphereTexture, ImageFormat.Png, 1, Format.A8R8G8B8);
            sphereTexture.Dispose();

            this.sprite = new Sprite(this.device);

            // A box 1 wide, 1 high and 0.1 deep, a thin slab centred on the origin.
            this.thumbnailMesh = Mesh.CreateBox(this.device, 1f, 1f, 0.1f);

            // Called last, after every resource field above has been assigned.
            this.OnResourcesLoaded();
        }

        /// <summary>
        /// Loads the mesh from the resources.
        /// </summary>
        private void LoadMesh()
        {
            byte[] fileDataIfh = Dranefen.Showroom.Properties.Resources.MeshData;
            // The resource bytes go to LoadMeshFromResource, and the material and texture arrays
            // are passed by ref so the helper can replace both fields along with the returned
            // mesh.
            this.skyBoxMesh = LoadMeshFromResource(fileDataIfh, ref this.skyBoxMaterials, ref this.skyBoxTextures);
        }
    }
}
