/*
 * Warps an image with sine waves: each target pixel copies a source pixel that is shifted along
 * one axis by a sine of its position on the other axis. Pixels whose shifted position falls
 * outside the image get a fill colour instead. WavesFilter supplies the plugin metadata, the
 * preview defaults and the settings dialog. Process casts the parameters it receives to
 * WavesParameters and then runs the per-pixel loop.
 */
using System;
using System.Text;
using Dranefen.PluginsInterface.Filtering;

namespace Dranefen.Plugins.Filtering
{
    public sealed class WavesFilter : CommonFilteringPlugin
    {
        static readonly Guid PluginGuid = new Guid(Encoding.Unicode.GetString(Convert.FromBase64String("ZQBiAGQAOAA4ADYAMwBlAC0ANAA3ADAAZQAtADQAZgA2AGEALQA5ADkAMAAxAC0AOABiAGEAYQA5AGYAZQA0AGMAYQA2AGEA")));
        static readonly string PluginName = 
            "";

        static readonly string PluginDescription = 
            Encoding.Unicode.GetString(Convert.FromBase64String("QQBwAHAAbAB5ACAAdwBhAHYAZQBzACAAZQBmAGYAZQBjAHQAIAB0AG8AIABpAG0AYQBnAGUA"));

        static readonly Version PluginVersion = new Version(1, 0, 0, 0);

        static readonly string PluginCategory = 
            "";

        static readonly string PluginAuthor = 
            "";

        readonly DateTime PluginReleaseDate = new DateTime(2008, 4, 19);

        readonly string PluginWebSite = 
            "";

        public WavesFilter()
            : base(new NonConfigurablePluginSettings())
        {
            // do nothing special
        }

        public override PreviewImageTypes PreviewImageType
        {
            get
            {
                return
                    PreviewImageTypes.Image1;
            }
        }

        public override FilterParameters PreviewParameters
        {
            get
            {
                // The preview uses four waves of amplitude four on both axes, with no reversal and
                // a transparent fill for uncovered pixels.
                return
                    new WavesParameters(
                        4, // HortzWaves
                        4, // HortzAmplitude
                        false, // ReverseHortz
                        4, // VertWaves
                        4, // VertAmplitude
                        false, // ReverseVert
                        System.Drawing.Color.Transparent // BackColor
                    );
            }
        }

        public override FilterTypes Type
        {
            get
            {
                return
                    FilterTypes.Color;
            }
        }

        public override string Category
        {
            get
            {
                return PluginCategory;
            }
        }

        public override bool RequiresSourceCopy
        {
            // Process reads source pixels at positions other than the one it writes, so the source
            // has to be a separate copy rather than the target being changed in place.
            get
            {
                return true;
            }
        }

        public override FilterSettingsEditor CreateSettingsDialog()
        {
            return new WavesSettings();
        }

        public override unsafe void Process(
            Surface source,
            Surface target,
            FilterParameters parameters,
            ProcessArguments processArgs,
            IProcessedPartDetails partData)
        {
            // The cast throws InvalidCastException if any other parameter type is passed in.
            WavesParameters wParams = (WavesParameters)parameters;

            System.Drawing.Rectangle[] bounds = processArgs.Bounds;

            System.Drawing.Color bgc = wParams.FillColor;

            // This is radians per pixel for one full cycle across the width, so multiplying by the
            // wave count gives HortzWaves full sine periods from the left edge to the right. For
            // example, with width 400 and 4 waves, x = 25 gives an argument of π/2 and a sine of
            // 1, so with amplitude 4 the row read is y + 4.
            double xAngle =
                (2.0 * Math.PI) * (1.0 / target.Width);

            double yAngle =
                (2.0 * Math.PI) * (1.0 / target.Height);

            int hWaves =
                wParams.HortzWaves;

            int vWaves =
                wParams.VertWaves;

            int hAmp =
                wParams.HortzAmplitude;

            int vAmp =
                wParams.VertAmplitude;

            // Reversal only flips the sign of the offset, which mirrors the wave without changing
            // its size.
            int hReverse = (wParams.ReverseHortz) ? -1 : 1;

            int vReverse = (wParams.ReverseVert) ? -1 : 1;

            // Each bounds rectangle gives the columns to process, and its rows come from PartTop
            // and PartBottom at the same index. Those arrays therefore need at least as many
            // entries as bounds.
            for (int b = 0; b < bounds.Length; b++)
            {
                System.Drawing.Rectangle bound = bounds[b];

                for (int x = bound.Left; x < bound.Right; x++)
                {
                    for (int y = partData.PartTop[b]; y < partData.PartBottom[b]; y++)
                    {
                        int* destPtr = target.GetPixelPointerAsInt(x, y);
                        // Vertical waves shift the column that is read as y changes, and
                        // horizontal waves shift the row that is read as x changes. The int cast
                        // truncates toward zero, so an offset of -3.7 becomes -3.
                        int newX = (int)(x + vReverse * vAmp * Math.Sin(y * yAngle * vWaves));
                        int newY = (int)(y + hReverse * hAmp * Math.Sin(x * xAngle * hWaves));

                        // A displaced coordinate outside the target's bounds takes the fill
                        // colour, which is what shows along the warped edges.
                        if (target.Bounds.Contains(newX, newY))
                        {
                            *destPtr = *(source.GetPixelPointerAsInt(newX, newY));
                        }
                        else
                        {
                            *destPtr = bgc.ToArgb();
                        }
                        // This counts every pixel written, including fill-coloured ones.
                        partData.CompletedPixels++;
                    }
                }
            }
        }

        public override Guid GUID
        {
            get
            {
                return PluginGuid;
            }
        }

        public override string Author
        {
            get
            {
                return PluginAuthor;
            }
        }

        public override string Name
        {
            get
            {
                return PluginName;
            }
        }

        public override string Description
        {
            get
            {
                return PluginDescription;
            }
        }

        public override Version Version
        {
            get
            {
                return PluginVersion;
            }
        }

        public override DateTime ReleaseDate
        {
            get
            {
                return PluginReleaseDate;
            }
        }

        public override string WebSite
        {
            get
            {
                return PluginWebSite;
            }
        }
    }
}
