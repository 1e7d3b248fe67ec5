/*
 * Edits the parameters of the waves filter: the getter builds a fresh WavesParameters from the six
 * controls and the stored fill colour, and the setter spreads a WavesParameters back over them.
 * The fill colour lives in a field rather than being read back from the button, so its alpha
 * survives a round trip while the button shows it opaque.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Dranefen.PluginsInterface.Filtering;

namespace Dranefen.Plugins.Filtering
{
    /// <summary>
    /// Editor of the <see cref="WavesParameters"/>.
    /// </summary>
    public partial class WavesSettings : FilterSettingsEditor
    {
        // Kept apart from the button's colour, which cannot be transparent.
        Color fillColor = Color.Transparent;

        public WavesSettings()
        {
            InitializeComponent();
        }

        public override FilterParameters Parameters
        {
            get
            {
                // Each call builds a new object, and the NumericUpDown decimals are truncated to
                // int.
                return
                    new WavesParameters(
                        (int)nudHortzWaves.Value,
                        (int)nudHortzAmplitude.Value,
                        chbReverseHortz.Checked,
                        (int)nudVertWaves.Value,
                        (int)nudVertAmplitude.Value,
                        chbReverseVert.Checked,
                        fillColor);
            }
            set
            {
                // Any other FilterParameters throws InvalidCastException here, and a value outside
                // a NumericUpDown's Minimum to Maximum throws ArgumentOutOfRangeException.
                WavesParameters wParams = (WavesParameters)value;
                nudHortzWaves.Value = wParams.HortzWaves;
                nudHortzAmplitude.Value = wParams.HortzAmplitude;
                chbReverseHortz.Checked = wParams.ReverseHortz;
                nudVertWaves.Value = wParams.VertWaves;
                nudVertAmplitude.Value = wParams.VertAmplitude;
                chbReverseVert.Checked = wParams.ReverseVert;
                fillColor = wParams.FillColor;
                // Alpha is forced to 255 only for display, so a stored Color.Transparent shows as
                // opaque white.
                btnFillColor.BackColor = Color.FromArgb(255, fillColor);
            }
        }

        private void btnFillColor_Click(object sender, EventArgs e)
        {
            using (ColorDialog dialog = new ColorDialog())
            {
                dialog.Color = btnFillColor.BackColor;
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    fillColor = dialog.Color;
                    btnFillColor.BackColor = dialog.Color;
                }
            }
        }
    }
}
