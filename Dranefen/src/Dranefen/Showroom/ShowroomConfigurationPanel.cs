/*
 * Shows three check boxes for the showroom settings, filled from the configuration by
 * UpdateConfigurationPanel and written back when the configuration raises SavingConfiguration.
 */
using System;
using System.Windows.Forms;
using Dranefen.General;

namespace Dranefen.Showroom
{
	/// <summary>The showroom's page of the preferences.</summary>
	public class ShowroomConfigurationPanel : ConfigurationPanel
	{
		private readonly ShowroomConfiguration configuration;
		/// <summary>
		/// Tops of 8, 32 and 56 stack the boxes 24 pixels apart.
		/// </summary>
		private readonly CheckBox skyBox = new CheckBox { Text = "Show the sky box", AutoSize = true, Top = 8 };
		private readonly CheckBox titles = new CheckBox { Text = "Show the images' titles", AutoSize = true, Top = 32 };
		private readonly CheckBox preview = new CheckBox { Text = "Show a preview of the image under the mouse", AutoSize = true, Top = 56 };

		public ShowroomConfigurationPanel(ShowroomConfiguration configuration)
		{
			this.configuration = configuration;
			this.Controls.AddRange(new Control[] { this.skyBox, this.titles, this.preview });
			// The boxes reach the configuration when it is saved.
			configuration.SavingConfiguration += this.OnSavingConfiguration;
			// Unsubscribing on dispose stops the configuration from keeping this panel reachable
			// and from reading the boxes of a disposed panel on a later save.
			this.Disposed += delegate { configuration.SavingConfiguration -= this.OnSavingConfiguration; };
		}

		public override string Title
		{
			get { return "Showroom"; }
		}

		public override void UpdateConfigurationPanel()
		{
			this.skyBox.Checked = this.configuration.ShowSkyBox;
			this.titles.Checked = this.configuration.ShowImagesTitles;
			this.preview.Checked = this.configuration.ShowImagePreview;
		}

		private void OnSavingConfiguration(object sender, EventArgs e)
		{
			// The boxes reach the configuration only during its save, so changes to them have no
			// effect before then.
			this.configuration.ShowSkyBox = this.skyBox.Checked;
			this.configuration.ShowImagesTitles = this.titles.Checked;
			this.configuration.ShowImagePreview = this.preview.Checked;
		}
	}
}
