/*
 * Holds the immutable settings for the waves effect: wave counts, amplitudes in pixels, reversal
 * flags and fill colour. They are set once in the constructor and read through getters, and Resize
 * builds a new instance with the amplitudes scaled for another image size.
 */
using System;
using Dranefen.PluginsInterface.Filtering;

namespace Dranefen.Plugins.Filtering
{
    public sealed class WavesParameters :
        FilterParameters, IParameterResizable
    {
        System.Drawing.Color fillColor;
        int hortzWaves;
        int vertWaves;
        int hortzAmplitude;
        int vertAmplitude;
        bool reverseHortz;
        bool reverseVert;

        /// <summary>
        /// The argument order differs from the field order: the horizontal trio comes first, then
        /// the vertical trio, then the colour. Callers such as the preview pass these by position.
        /// </summary>
        public WavesParameters(
            int hortzWaves,
            int hortzAmplitude,
            bool reverseHortz,
            int vertWaves,
            int vertAmplitude,
            bool reverseVert,
            System.Drawing.Color fillColor)
        {
            this.fillColor = fillColor;
            this.hortzWaves = hortzWaves;
            this.hortzAmplitude = hortzAmplitude;
            this.reverseHortz = reverseHortz;
            this.vertWaves = vertWaves;
            this.vertAmplitude = vertAmplitude;
            this.reverseVert = reverseVert;
        }

        public System.Drawing.Color FillColor
        {
            get
            {
                return
                    fillColor;
            }
        }

        public int HortzWaves
        {
            get
            {
                return
                    hortzWaves;
            }
        }

        public int VertWaves
        {
            get
            {
                return
                    vertWaves;
            }
        }

        public int HortzAmplitude
        {
            get
            {
                return
                    hortzAmplitude;
            }
        }

        public int VertAmplitude
        {
            get
            {
                return
                    vertAmplitude;
            }
        }

        public bool ReverseHortz
        {
            get
            {
                return
                    reverseHortz;
            }
        }

        public bool ReverseVert
        {
            get
            {
                return
                    reverseVert;
            }
        }

        /// <summary>
        /// Only the amplitudes scale, because a wave count means cycles across the whole width or
        /// height and already fits any size. Each amplitude goes through Math.Round's default
        /// to-even rule and is then clamped to 1..512. So 4 × 0.625 = 2.5 gives 2, 4 × 0.1 = 0.4
        /// gives 1, and 4 × 200 = 800 gives 512.
        /// </summary>
        public FilterParameters Resize(
            double ratio)
        {
            return
                new WavesParameters(
                    HortzWaves,
                    (int)Math.Max(1, Math.Min(512, Math.Round(HortzAmplitude * ratio))),
                    ReverseHortz,
                    VertWaves,
                    (int)Math.Max(1, Math.Min(512, Math.Round(VertAmplitude * ratio))),
                    ReverseVert,
                    FillColor);
        }
    }
}
