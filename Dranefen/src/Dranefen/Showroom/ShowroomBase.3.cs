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
            // A size of 1 puts every corner at ±0.5, so the cube is centred on the origin.
            float width = 1f, height = 1f, depth = 1f;
            Vector3 front = new Vector3(0, 0, 1);
            Vector3 normal = new Vector3(0, 0, -1);
            Vector3 up = new Vector3(0, 1, 0);
            Vector3 down = new Vector3(0, -1, 0);
            Vector3 right = new Vector3(1, 0, 0);
            Vector3 left = new Vector3(-1, 0, 0);

            Vector3 leftBottomFront = new Vector3(-width / 2, -height / 2, depth / 2);
            Vector3 rightTopFront = new Vector3(width / 2, height / 2, depth / 2);

            Vector3 rightBottomFront = new Vector3(width / 2, -height / 2, depth / 2);
            Vector3 leftTopFront = new Vector3(-width / 2, height / 2, depth / 2);

            Vector3 leftTopBack = new Vector3(-width / 2, height / 2, -depth / 2);
            Vector3 rightTopBack = new Vector3(width / 2, height / 2, -depth / 2);


            Vector3 leftBottomBack = new Vector3(-width / 2, -height / 2, -depth / 2);
            Vector3 rightBottomBack = new Vector3(width / 2, -height / 2, -depth / 2);

            // This is a non-indexed triangle list: 6 faces × 2 triangles × 3 vertices = 36
            // entries. Corners are repeated per face so each face carries its own flat normal. The
            // order within each triple sets the winding that back-face culling uses.
            this.iFTafF8GoB[0] = new PositionNormalTexturedVertex(leftTopFront, front, 1.0f, 0.0f);
            this.iFTafF8GoB[1] = new PositionNormalTexturedVertex(leftBottomFront, front, 1.0f, 1.0f);
            this.iFTafF8GoB[2] = new PositionNormalTexturedVertex(rightTopFront, front, 0.0f, 0.0f);
            this.iFTafF8GoB[3] = new PositionNormalTexturedVertex(leftBottomFront, front, 1.0f, 1.0f);
            this.iFTafF8GoB[4] = new PositionNormalTexturedVertex(rightBottomFront, front, 0.0f, 1.0f);
            this.iFTafF8GoB[5] = new PositionNormalTexturedVertex(rightTopFront, front, 0.0f, 0.0f);

            this.iFTafF8GoB[6] = new PositionNormalTexturedVertex(leftTopBack, up, 0.0f, 0.0f);
            this.iFTafF8GoB[7] = new PositionNormalTexturedVertex(leftTopFront, up, 0.0f, 1.0f);
            this.iFTafF8GoB[8] = new PositionNormalTexturedVertex(rightTopBack, up, 1.0f, 0.0f);
            this.iFTafF8GoB[9] = new PositionNormalTexturedVertex(leftTopFront, up, 0.0f, 1.0f);
            this.iFTafF8GoB[10] = new PositionNormalTexturedVertex(rightTopFront, up, 1.0f, 1.0f);
            this.iFTafF8GoB[11] = new PositionNormalTexturedVertex(rightTopBack, up, 1.0f, 0.0f);

            this.iFTafF8GoB[12] = new PositionNormalTexturedVertex(leftBottomFront, down, 0.0f, 0.0f);
            this.iFTafF8GoB[13] = new PositionNormalTexturedVertex(leftBottomBack, down, 0.0f, 1.0f);
            this.iFTafF8GoB[14] = new PositionNormalTexturedVertex(rightBottomFront, down, 1.0f, 0.0f);
            this.iFTafF8GoB[15] = new PositionNormalTexturedVertex(leftBottomBack, down, 0.0f, 1.0f);
            this.iFTafF8GoB[16] = new PositionNormalTexturedVertex(rightBottomBack, down, 1.0f, 1.0f);
            this.iFTafF8GoB[17] = new PositionNormalTexturedVertex(rightBottomFront, down, 1.0f, 0.0f);

            this.iFTafF8GoB[18] = new PositionNormalTexturedVertex(rightBottomFront, right, 0.0f, 0.0f);
            this.iFTafF8GoB[19] = new PositionNormalTexturedVertex(rightBottomBack, right, 0.0f, 1.0f);
            this.iFTafF8GoB[20] = new PositionNormalTexturedVertex(rightTopFront, right, 1.0f, 0.0f);
            this.iFTafF8GoB[21] = new PositionNormalTexturedVertex(rightBottomBack, right, 0.0f, 1.0f);
            this.iFTafF8GoB[22] = new PositionNormalTexturedVertex(rightTopBack, right, 1.0f, 1.0f);
            this.iFTafF8GoB[23] = new PositionNormalTexturedVertex(rightTopFront, right, 1.0f, 0.0f);

            this.iFTafF8GoB[24] = new PositionNormalTexturedVertex(leftBottomBack, left, 0.0f, 0.0f);
            this.iFTafF8GoB[25] = new PositionNormalTexturedVertex(leftBottomFront, left, 0.0f, 1.0f);
            this.iFTafF8GoB[26] = new PositionNormalTexturedVertex(leftTopBack, left, 1.0f, 0.0f);
            this.iFTafF8GoB[27] = new PositionNormalTexturedVertex(leftBottomFront, left, 0.0f, 1.0f);
            this.iFTafF8GoB[28] = new PositionNormalTexturedVertex(leftTopFront, left, 1.0f, 1.0f);
            this.iFTafF8GoB[29] = new PositionNormalTexturedVertex(leftTopBack, left, 1.0f, 0.0f);

            // The back face uses the -Z normal held in "normal", opposite to "front".
            this.iFTafF8GoB[30] = new PositionNormalTexturedVertex(leftBottomBack, normal, 0.0f, 1.0f);
            this.iFTafF8GoB[31] = new PositionNormalTexturedVertex(leftTopBack, normal, 0.0f, 0.0f);
            this.iFTafF8GoB[32] = new PositionNormalTexturedVertex(rightBottomBack, normal, 1.0f, 1.0f);
            this.iFTafF8GoB[33] = new PositionNormalTexturedVertex(leftTopBack, normal, 0.0f, 0.0f);
            this.iFTafF8GoB[34] = new PositionNormalTexturedVertex(rightTopBack, normal, 1.0f, 0.0f);
            this.iFTafF8GoB[35] = new PositionNormalTexturedVertex(rightBottomBack, normal, 1.0f, 1.0f);

            // This holds all 36 vertices. With the 32-byte layout declared below, that is 36 × 32
            // = 1152 bytes. The managed pool keeps a copy that Direct3D restores after a device
            // reset.
            this.reAa1Vrw0G = new VertexBuffer(this.SvH8YfqMK, 
                PositionNormalTexturedVertex.SizeInBytes * this.iFTafF8GoB.Length,
                Usage.WriteOnly, VertexFormat.None, Pool.Managed);
            // Offset 0 and size 0 lock the whole buffer. It must be unlocked before the buffer is
            // used for drawing.
            DataStream s = this.reAa1Vrw0G.Lock(0, 0, LockFlags.None);
            s.WriteRange<PositionNormalTexturedVertex>(this.iFTafF8GoB);
            this.reAa1Vrw0G.Unlock();
            this.LoadMesh();

            // When the flag is false, no effect is created here.
            if (this.gyLamIoHoA)
            {
                byte[] fileData = Dranefen.Showroom.Properties.Resources.EffectData;
                // The stream only needs to live while the effect is compiled from it.
                using (MemoryStream memoryStream = new MemoryStream(fileData))
                {
                    this.mVYaCU2Ztv = Effect.FromStream(this.SvH8YfqMK, memoryStream, null, null,
                        ShaderFlags.None, null);
                }
            }
            // Offsets 0, 12 and 24 assume the vertex stores position, normal and texture
            // coordinates in that order as 12, 12 and 8 bytes, which is 32 bytes per vertex.
            // Changing the vertex layout requires changing this too, because the buffer was
            // created with VertexFormat.None.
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
            this.bj = new VertexDeclaration(this.SvH8YfqMK, elements);

            // Each access to a generated resource property returns a new Bitmap, so each one is
            // disposed here after its texture is made.
            Bitmap uvTest = Dranefen.Showroom.Properties.Resources.Texture01;
            // The JPEG images have no alpha and load as R8G8B8. The PNG images below load as
            // A8R8G8B8.
            this.eYFaqxdRhH = this.LoadTextureFromImage(uvTest, ImageFormat.Jpeg, 0, Format.R8G8B8);
            uvTest.Dispose();

            Bitmap brickcolor = Dranefen.Showroom.Properties.Resources.Texture02;
            this.BTXaZuxlIg = this.LoadTextureFromImage(brickcolor, ImageFormat.Jpeg, 0, Format.R8G8B8);
            brickcolor.Dispose();

            Bitmap texture03 = Dranefen.Showroom.Properties.Resources.Texture03;
            this.tPiaImMx1y = this.LoadTextureFromImage(texture03, ImageFormat.Jpeg, 0, Format.R8G8B8);
            texture03.Dispose();

            Bitmap texture04 = Dranefen.Showroom.Properties.Resources.Texture04;
            this.OC3aRfbLa4 = this.LoadTextureFromImage(texture04, ImageFormat.Jpeg, 0, Format.R8G8B8);
            texture04.Dispose();

            Bitmap brickNormal = Dranefen.Showroom.Properties.Resources.Texture05;
            this.QxlawfcJJJ = this.LoadTextureFromImage(brickNormal, ImageFormat.Png, 1, Format.A8R8G8B8);
            brickNormal.Dispose();

            Bitmap texture06 = Dranefen.Showroom.Properties.Resources.Texture06;
            this.mepaP60Y6L = this.LoadTextureFromImage(texture06, ImageFormat.Png, 1, Format.A8R8G8B8);
            texture06.Dispose();

            Bitmap sphereTexture = Dranefen.Showroom.Properties.Resources.Texture07;
            this.yWYaJwF4m5 = this.LoadTextureFromImage(sphereTexture, ImageFormat.Png, 1, Format.A8R8G8B8);
            sphereTexture.Dispose();

            this.bl = new Sprite(this.SvH8YfqMK);

            // This box has the cube's width and height but a tenth of its depth.
            this.Q0Za8ETAV5 = Mesh.CreateBox(this.SvH8YfqMK, 1f, 1f, 0.1f);

            // This is raised last, after every resource above has been assigned.
            this.OnResourcesLoaded();
        }

        /// <summary>
        /// Loads the mesh from the resources.
        /// </summary>
        private void LoadMesh()
        {
            byte[] fileDataIfh = Dranefen.Showroom.Properties.Resources.MeshData;
            this.jWFa0AZ4me = LoadMeshFromResource(fileDataIfh, ref this.okRalgC74F, ref this.CV9arr2i7O);
        }
    }
}
