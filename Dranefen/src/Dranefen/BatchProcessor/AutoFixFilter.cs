/*
 * Applies one of three fixes to 32-bit pixels, chosen by AutoFixParameters.FixType. For levels and
 * brightness, it first reads statistics from the whole bound of the source and builds a 256-entry
 * lookup table for each colour channel. It then maps each pixel's red, green and blue through
 * those tables for the rows PartTop to PartBottom of that bound, keeping alpha. RemoveNoise
 * instead takes a 3x3 median for each channel. Every read goes to source and every write goes to
 * target, and CompletedPixels grows by one for each pixel written.
 */
using System;
using System.Drawing;
using Dranefen.PluginsInterface.Filtering;

namespace Dranefen.BatchProcessor
{
    /// <summary>
    /// The filter behind the automatic fixes: brightness, levels and noise removal.
    /// </summary>
    public sealed class AutoFixFilter : CommonFilteringPlugin
    {
        static readonly Guid PluginGuid = new Guid("6c1f3a52-84d0-4e57-9b0e-2d7a91c4f603");

        public AutoFixFilter()
            : base(new NonConfigurablePluginSettings())
        {
        }

        public override Guid GUID
        {
            get { return PluginGuid; }
        }

        public override string Name
        {
            get { return "Auto Fix"; }
        }

        /// <summary>
        /// Process reads neighbouring pixels and whole-bound statistics from source while it writes
        /// target.
        /// </summary>
        public override bool RequiresSourceCopy
        {
            get { return true; }
        }

        public override unsafe void Process(Surface source, Surface target, FilterParameters parameters,
                                            ProcessArguments processArgs, IProcessedPartDetails partData)
        {
            AutoFixParameters fix = (AutoFixParameters)parameters;
            Rectangle[] bounds = processArgs.Bounds;

            // Bounds, PartTop and PartBottom share the index b, so each bound's part rows come
            // from the same slot.
            for (int b = 0; b < bounds.Length; b++)
            {
                Rectangle bound = bounds[b];
                if (fix.FixType == AutoFixType.RemoveNoise)
                {
                    // RemoveNoise handles the part's rows itself and needs no tables, so the loop
                    // moves on to the next bound.
                    RemoveNoise(source, target, bound, partData.PartTop[b], partData.PartBottom[b], partData);
                    continue;
                }

                // One table for each of blue, green and red, from the statistics of the whole bound.
                byte[][] tables = (fix.FixType == AutoFixType.Levels) ? LevelsTables(source, bound, fix.Strength)
                                                                      : BrightnessTables(source, bound, fix.Strength);
                // Only the part's rows are written, but the tables come from the whole bound, so
                // every part of a bound gets the same mapping.
                for (int y = partData.PartTop[b]; y < partData.PartBottom[b]; y++)
                {
                    int* src = source.GetPixelPointerAsInt(bound.Left, y);
                    int* dst = target.GetPixelPointerAsInt(bound.Left, y);
                    for (int x = 0; x < bound.Width; x++)
                    {
                        int p = src[x];
                        // Red sits in bits 16 to 23 and goes through tables[2], green goes through
                        // tables[1], blue through tables[0], and the alpha byte is copied
                        // unchanged.
                        dst[x] = (p & unchecked((int)0xFF000000)) | (tables[2][(p >> 16) & 0xFF] << 16)
                                 | (tables[1][(p >> 8) & 0xFF] << 8) | tables[0][p & 0xFF];
                        partData.CompletedPixels++;
                    }
                }
            }
        }

        #region Privates

        /// <summary>
        /// Stretches each channel's min..max to 0..255.
        /// </summary>
        private static unsafe byte[][] LevelsTables(Surface source, Rectangle bound, float strength)
        {
            // Min starts at 255 and max at 0, so the first pixel sets both; on an empty bound they
            // stay crossed and the tables become the identity.
            int[] min = { 255, 255, 255 };
            int[] max = { 0, 0, 0 };
            for (int y = bound.Top; y < bound.Bottom; y++)
            {
                int* src = source.GetPixelPointerAsInt(bound.Left, y);
                for (int x = 0; x < bound.Width; x++)
                {
                    for (int c = 0; c < 3; c++)
                    {
                        int v = (src[x] >> (8 * c)) & 0xFF;
                        min[c] = Math.Min(min[c], v);
                        max[c] = Math.Max(max[c], v);
                    }
                }
            }

            byte[][] tables = new byte[3][];
            for (int c = 0; c < 3; c++)
            {
                tables[c] = new byte[256];
                for (int v = 0; v < 256; v++)
                {
                    // Example: min 50, max 200, v 125 gives 75*255/150 = 127.5. Values below min
                    // come out negative and are clamped on the next line; a flat channel keeps v.
                    double stretched = (max[c] > min[c]) ? (v - min[c]) * 255.0 / (max[c] - min[c]) : v;
                    stretched = Math.Max(0, Math.Min(255, stretched));
                    // Strength blends between v and the stretched value: 125 + 0.4*(127.5-125) =
                    // 126.
                    tables[c][v] = (byte)Math.Round(v + strength * (stretched - v));
                }
            }
            return tables;
        }

        /// <summary>
        /// Brightens a dark picture with a gamma curve, that moves its mean brightness towards mid-grey.
        /// </summary>
        private static unsafe byte[][] BrightnessTables(Surface source, Rectangle bound, float strength)
        {
            double sum = 0;
            for (int y = bound.Top; y < bound.Bottom; y++)
            {
                int* src = source.GetPixelPointerAsInt(bound.Left, y);
                for (int x = 0; x < bound.Width; x++)
                {
                    int p = src[x];
                    // Brightness is the 0.299/0.587/0.114 weighted sum of red, green and blue.
                    sum += 0.299 * ((p >> 16) & 0xFF) + 0.587 * ((p >> 8) & 0xFF) + 0.114 * (p & 0xFF);
                }
            }
            // The inner Max avoids dividing by zero on an empty bound. The outer Max keeps the
            // mean at least 1, so Log(mean/255) is never Log(0).
            double mean = Math.Max(1, sum / Math.Max(1, bound.Width * bound.Height));
            double gamma = 1;
            // A mean of 128 or more keeps gamma 1, which gives the identity table.
            if (mean < 128)
            {
                // Gamma is chosen so that the value equal to the mean maps to mean +
                // strength*(128-mean). Example: mean 64 at strength 1 gives
                // Log(128/255)/Log(64/255) ≈ 0.50.
                gamma = Math.Log((mean + strength * (128 - mean)) / 255) / Math.Log(mean / 255);
            }

            byte[] table = new byte[256];
            for (int v = 0; v < 256; v++)
            {
                table[v] = (byte)Math.Round(255 * Math.Pow(v / 255.0, gamma));
            }
            // The same table is used for all three channels.
            return new byte[][] { table, table, table };
        }

        /// <summary>
        /// Sets each channel of each pixel to the median of its 3x3 neighbourhood.
        /// </summary>
        private static unsafe void RemoveNoise(Surface source, Surface target, Rectangle bound, int top, int bottom,
                                               IProcessedPartDetails partData)
        {
            // These buffers are reused for every pixel, and all nine slots are overwritten before
            // each sort.
            int[][] values = { new int[9], new int[9], new int[9] };
            for (int y = top; y < bottom; y++)
            {
                for (int x = bound.Left; x < bound.Right; x++)
                {
                    int n = 0;
                    for (int dy = -1; dy <= 1; dy++)
                    {
                        for (int dx = -1; dx <= 1; dx++)
                        {
                            // Coordinates are clamped to the surface, not to the bound, so edge
                            // pixels repeat the nearest border pixel, and neighbours just outside
                            // the bound are still read.
                            int p = *source.GetPixelPointerAsInt(Math.Max(0, Math.Min(source.Width - 1, x + dx)),
                                                                 Math.Max(0, Math.Min(source.Height - 1, y + dy)));
                            for (int c = 0; c < 3; c++)
                            {
                                values[c][n] = (p >> (8 * c)) & 0xFF;
                            }
                            n++;
                        }
                    }

                    // Alpha comes from the centre pixel.
                    int result = *source.GetPixelPointerAsInt(x, y) & unchecked((int)0xFF000000);
                    for (int c = 0; c < 3; c++)
                    {
                        // After sorting the nine values, index 4 is the median. Each channel is
                        // sorted separately, so the result can be a colour that no neighbour has.
                        Array.Sort(values[c]);
                        result |= values[c][4] << (8 * c);
                    }
                    *target.GetPixelPointerAsInt(x, y) = result;
                    partData.CompletedPixels++;
                }
            }
        }
        #endregion
    }
}
