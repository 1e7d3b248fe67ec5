using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using Dranefen.BatchProcessor;
using Dranefen.ImageIO.Filtering;
using Dranefen.Plugins.Filtering;
using Dranefen.PluginsInterface.Filtering;
using Xunit;

namespace Dranefen.Tests
{
    public class BatchProcessingTests
    {
        [Fact]
        public void BatchProcessDialogRotatesBothFiles()
        {
            using (TempFolder folder = new TempFolder())
            {
                // The images are JPEGs, so pixel checks use the loose IsRed thresholds rather than
                // exact colours.
                string[] files = { folder.Image("a.jpg", 160, 80, Color.Blue), folder.Image("b.jpg", 160, 80, Color.Green) };
                Assert.Equal(DialogResult.OK, RunDialog(files, new RotateFlipBatchAction(RotateFlipType.Rotate90FlipNone)));
                foreach (string file in files)
                    using (Bitmap rotated = new Bitmap(file))
                    {
                        // A 90 degree rotation swaps width and height, so 160x80 becomes 80x160.
                        Assert.Equal(new Size(80, 160), rotated.Size);
                        Assert.True(IsRed(rotated.GetPixel(75, 5)));   // the red top-left corner is now top-right
                        Assert.False(IsRed(rotated.GetPixel(5, 5)));
                    }
            }
        }

        [Fact]
        public void BatchProcessDialogResizesToFit800x600()
        {
            using (TempFolder folder = new TempFolder())
            {
                string file = folder.Image("wide.jpg", 1000, 500, Color.Blue);
                // Fitting keeps the aspect ratio: 1000x500 is scaled by min(800/1000, 600/500) =
                // 0.8 to give 800x400.
                Assert.Equal(DialogResult.OK, RunDialog(new[] { file }, new ResizeBatchAction(800, 600)));
                using (Bitmap resized = new Bitmap(file))
                    Assert.Equal(new Size(800, 400), resized.Size);
            }
        }

        [Fact]
        public void BatchProcessDialogResizesByFactor()
        {
            using (TempFolder folder = new TempFolder())
            {
                string file = folder.Image("photo.jpg", 800, 600, Color.Blue);
                // A factor of 0.5 halves both sides: 800x600 becomes 400x300.
                Assert.Equal(DialogResult.OK, RunDialog(new[] { file }, new ResizeBatchAction(0.5f)));
                using (Bitmap resized = new Bitmap(file))
                    Assert.Equal(new Size(400, 300), resized.Size);
            }
        }

        [Fact]
        public void AutoFixBrightnessBrightensADarkImage()
        {
            using (TempFolder folder = new TempFolder())
            {
                // R runs from 20 to 49 across the width. At x = 30 the colour is (35, 30, 40), so
                // its brightness is (40 + 30) / 510, about 0.14.
                string file = Png(folder, "dark.png", 60, 60, (x, y) => Color.FromArgb(20 + x / 2, 30, 40));
                Assert.Equal(DialogResult.OK, RunDialog(new[] { file }, new AutoFixBatchAction(AutoFixType.Brightness)));
                using (Bitmap fixedImage = new Bitmap(file))
                    Assert.True(fixedImage.GetPixel(30, 30).GetBrightness() > 0.35f);   // was about 0.14
            }
        }

        [Fact]
        public void AutoFixLevelsStretchesALowContrastImage()
        {
            using (TempFolder folder = new TempFolder())
            {
                // Each column is a grey from 100 to 150. Levels should stretch 100 to black and
                // 150 to white. PNG is lossless, so exact values can be compared.
                string file = Png(folder, "flat.png", 51, 10, (x, y) => Color.FromArgb(100 + x, 100 + x, 100 + x));
                Assert.Equal(DialogResult.OK, RunDialog(new[] { file }, new AutoFixBatchAction(AutoFixType.Levels)));
                using (Bitmap fixedImage = new Bitmap(file))
                {
                    Assert.Equal(Color.FromArgb(0, 0, 0).ToArgb(), fixedImage.GetPixel(0, 5).ToArgb());
                    Assert.Equal(Color.FromArgb(255, 255, 255).ToArgb(), fixedImage.GetPixel(50, 5).ToArgb());
                }
            }
        }

        [Fact]
        public void AutoFixRemoveNoiseRemovesSpeckles()
        {
            using (TempFolder folder = new TempFolder())
            {
                // Each white pixel is a single isolated dot with grey all round it; the dots sit 7
                // pixels apart at 3, 10, 17 and so on.
                string file = Png(folder, "speckled.png", 40, 40, (x, y) => (x % 7 == 3 && y % 7 == 3) ? Color.White : Color.Gray);
                Assert.Equal(DialogResult.OK, RunDialog(new[] { file }, new AutoFixBatchAction(AutoFixType.RemoveNoise)));
                using (Bitmap fixedImage = new Bitmap(file))
                    for (int y = 0; y < 40; y++)
                        for (int x = 0; x < 40; x++)
                            Assert.Equal(Color.Gray.ToArgb(), fixedImage.GetPixel(x, y).ToArgb());
            }
        }

        [Fact]
        public void WavesFilterMovesPixelsByItsFormulaThroughTheBatchProcessor()
        {
            const int w = 64, h = 48;
            Color fill = Color.FromArgb(128, 0, 255, 0);
            // Horizontal waves (2 waves, amplitude 5) move pixels vertically and vertical waves (1
            // wave, amplitude 7) move them horizontally; with these flags the signs are +1 and -1,
            // as the formula below expects.
            WavesParameters parameters = new WavesParameters(2, 5, false, 1, 7, true, fill);
            using (Bitmap bitmap = Pattern(w, h))
            {
                int[] before = Pixels(bitmap);
                // ActionFinished is awaited with a 10 s limit, so a batch that never finishes
                // fails the test instead of hanging it.
                Assert.True(RunBatch(bitmap, new WavesAction(new WavesFilter(), parameters, 1)).WaitOne(10000));
                int[] after = Pixels(bitmap);

                double xAngle = (2.0 * Math.PI) * (1.0 / w), yAngle = (2.0 * Math.PI) * (1.0 / h);
                int filled = 0;
                for (int y = 0; y < h; y++)
                    for (int x = 0; x < w; x++)
                    {
                        // The int cast truncates toward zero, so the expected source pixel only
                        // matches when the filter rounds the same way.
                        int newX = (int)(x + -1 * 7 * Math.Sin(y * yAngle * 1));
                        int newY = (int)(y + 1 * 5 * Math.Sin(x * xAngle * 2));
                        bool inside = newX >= 0 && newX < w && newY >= 0 && newY < h;
                        // Pixels taken from outside the image get the fill, including its alpha of
                        // 128, which a 32bpp ARGB bitmap keeps.
                        Assert.Equal(inside ? before[newY * w + newX] : fill.ToArgb(), after[y * w + x]);
                        filled += inside ? 0 : 1;
                    }
                // At least one pixel must be filled, so the outside branch is really exercised.
                Assert.True(filled > 0);
            }
        }

        [Fact]
        public void WavesParametersResizeScalesTheAmplitudes()
        {
            WavesParameters resized = (WavesParameters)new WavesParameters(3, 10, false, 2, 300, true, Color.Red).Resize(2.0);
            Assert.Equal(20, resized.HortzAmplitude);
            // 300 * 2 = 600, which exceeds the limit and is clamped to 512.
            Assert.Equal(512, resized.VertAmplitude);   // clamped
            Assert.Equal(3, resized.HortzWaves);
            Assert.Equal(2, resized.VertWaves);
        }

        [Fact]
        public void BatchProcessorAbortStopsARunningBatch()
        {
            Bitmap bitmap = Pattern(400, 400);
            CountingWavesFilter filter = new CountingWavesFilter();
            ImageIO.BatchProcessor processor = new ImageIO.BatchProcessor(bitmap);
            ManualResetEvent finished = new ManualResetEvent(false);
            processor.ActionFinished += delegate { finished.Set(); };

            // A thousand repetitions keep the batch running long enough for Abort to land part way
            // through.
            processor.Apply(new WavesAction(filter, new WavesParameters(3, 4, false, 3, 4, false, Color.Black), 1000),
                            new[] { new Rectangle(0, 0, 400, 400) });
            Assert.True(SpinWait.SpinUntil(() => filter.Runs > 0, 10000));
            processor.Abort();

            // After Abort no further runs may start, fewer than all 1000 may have run, and
            // ActionFinished must not be raised.
            int runs = filter.Runs;
            Thread.Sleep(500);
            Assert.Equal(runs, filter.Runs);
            Assert.InRange(runs, 1, 999);
            Assert.False(finished.WaitOne(0));
            bitmap.Dispose();
        }

        private static DialogResult RunDialog(string[] files, IBatchAction action)
        {
            using (BatchProcessDialog dialog = new BatchProcessDialog(files, new[] { action }, true))
                return dialog.ShowDialog();
        }

        private static ManualResetEvent RunBatch(Bitmap bitmap, IBatchFilterAction action)
        {
            ManualResetEvent finished = new ManualResetEvent(false);
            ImageIO.BatchProcessor processor = new ImageIO.BatchProcessor(bitmap);
            processor.ActionFinished += delegate { finished.Set(); };
            processor.Apply(action, new[] { new Rectangle(Point.Empty, bitmap.Size) });
            return finished;
        }

        /// <summary>Applies a filter <c>count</c> times with the same parameters.</summary>
        private sealed class WavesAction : IBatchFilterAction
        {
            readonly CommonFilteringPlugin filter;
            readonly WavesParameters parameters;
            readonly int count;

            public WavesAction(CommonFilteringPlugin filter, WavesParameters parameters, int count)
            {
                this.filter = filter;
                this.parameters = parameters;
                this.count = count;
            }

            public BatchFilterAction[] GetFilterParameters(GlobalBatchParams batchParams)
            {
                // Every entry shares the same filter and parameters object.
                BatchFilterAction[] actions = new BatchFilterAction[count];
                for (int i = 0; i < count; i++)
                    actions[i] = new BatchFilterAction(filter, parameters);
                return actions;
            }
        }

        /// <summary>The waves filter, counting its runs.</summary>
        private sealed class CountingWavesFilter : CommonFilteringPlugin
        {
            readonly WavesFilter waves = new WavesFilter();
            /// <summary>
            /// Runs is read by the test thread while Process may be called elsewhere, so it is
            /// increased atomically.
            /// </summary>
            public int Runs;

            public CountingWavesFilter() : base(new NonConfigurablePluginSettings()) { }
            public override Guid GUID { get { return waves.GUID; } }
            public override string Name { get { return waves.Name; } }
            public override bool RequiresSourceCopy { get { return true; } }

            public override void Process(Surface source, Surface target, FilterParameters parameters, ProcessArguments processArgs, IProcessedPartDetails partData)
            {
                waves.Process(source, target, parameters, processArgs, partData);
                Interlocked.Increment(ref Runs);
            }
        }

        private static bool IsRed(Color c)
        {
            // The wide margins absorb JPEG compression error.
            return c.R > 200 && c.G < 60 && c.B < 60;
        }

        private static string Png(TempFolder folder, string name, int width, int height, Func<int, int, Color> color)
        {
            string path = folder.File(name);
            using (Bitmap bitmap = new Bitmap(width, height))
            {
                for (int y = 0; y < height; y++)
                    for (int x = 0; x < width; x++)
                        bitmap.SetPixel(x, y, color(x, y));
                bitmap.Save(path, ImageFormat.Png);
            }
            return path;
        }

        /// <summary>A bitmap whose pixels all differ.</summary>
        private static Bitmap Pattern(int width, int height)
        {
            Bitmap bitmap = new Bitmap(width, height, PixelFormat.Format32bppArgb);
            for (int y = 0; y < height; y++)
                for (int x = 0; x < width; x++)
                    bitmap.SetPixel(x, y, Color.FromArgb(255, x & 255, y & 255, (x >> 8) * 16 + (y >> 8)));
            return bitmap;
        }

        private static int[] Pixels(Bitmap bitmap)
        {
            BitmapData data = bitmap.LockBits(new Rectangle(Point.Empty, bitmap.Size), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
            int[] pixels = new int[bitmap.Width * bitmap.Height];
            for (int y = 0; y < bitmap.Height; y++)
                Marshal.Copy(data.Scan0 + y * data.Stride, pixels, y * bitmap.Width, bitmap.Width);
            bitmap.UnlockBits(data);
            return pixels;
        }
    }
}
