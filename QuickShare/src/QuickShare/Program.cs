using System;
using System.Windows.Forms;
using System.IO;
using Dranefen.GlobalConfiguration;
using Dranefen.General;
using Dranefen.Flickr;
using Dranefen.GUI;

namespace QuickShare {
	static class Program {
		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main(string[] args) {
			// With no arguments nothing runs, not even the version check.
			if (args.Length > 0) {
				Application.EnableVisualStyles();
				Application.SetCompatibleTextRenderingDefault(false);

				if (!VersionValidator.Validate()) return; //check the version is up to date

				UploadPhotosDialog uploadForm = null; //if this is set then it will be shown onscreen at the end
				string[] filenames;
				// Switches are read left to right, and each one takes the next argument as its
				// value. When a switch appears more than once, the dialog built last replaces the
				// earlier one.
				for (int i = 0; i < args.Length; ++i) {
					if (args[i].Trim() == "/image") {
						filenames = new string[] { args[++i] };
						uploadForm = GenerateUploadForm(filenames);

					} else if (args[i].Trim() == "/fromlist") {
						filenames = Files.LoadListFromTemp(args[++i]);
						if ((filenames == null) || (filenames.Length == 0)) MsgBox.Show("No images selected for sharing.", "No Images Selected", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
						else uploadForm = GenerateUploadForm(filenames);
					}
				}

				// The dialog stays null when there are no switches, or when the list is empty. In
				// that case nothing is shown and the program exits.
				if (uploadForm != null) {
					uploadForm.SkinDesign.ApplyColorToAll(MainApplication.Configuration.SkinBaseColor);
					Application.Run(uploadForm);
				}

			}
		}

		private static UploadPhotosDialog GenerateUploadForm(string[] filenames) {
			PhotoUploadDetails[] fileInfo = new PhotoUploadDetails[filenames.Length];
			for (int i = 0; i < filenames.Length; ++i)
				fileInfo[i] = new PhotoUploadDetails(filenames[i], Path.GetFileNameWithoutExtension(filenames[i]), string.Empty); //by defult, use filename as title and blank description

			return FlickrPanel.GenerateUploadDialog(fileInfo, null);
		}
	}
}
