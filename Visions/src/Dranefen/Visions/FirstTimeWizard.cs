/*
 * Shows a welcome text and two check boxes loaded from the global configuration, and writes their
 * states back only when Finish is clicked.
 */
using System.Drawing;
using System.Windows.Forms;

using Dranefen.General;

namespace Dranefen.Visions
{
    /// <summary>
    /// Welcomes the user and sets the first choices: update checks and tips at start-up
    /// </summary>
    public class FirstTimeWizard : Dranefen.GUI.SkinnedForm
    {
        public FirstTimeWizard()
        {
            // The same configuration object is read now and written later by the Finish handler.
            General.GlobalConfiguration conf = MainApplication.Configuration;

            Label welcome = new Label();
            welcome.Dock = DockStyle.Fill;
            welcome.Padding = new Padding(8);
            welcome.Text = "Welcome to Visions. Collect your photos in the basket at the bottom, view them in the Showroom, " +
                "change them in the Editor and share them on Flickr.";

            CheckBox checkForUpdates = new CheckBox();
            checkForUpdates.Checked = conf.CheckForUpdates;
            checkForUpdates.Dock = DockStyle.Bottom;
            checkForUpdates.Name = "checkForUpdates";
            checkForUpdates.Text = "Check for updates";

            CheckBox showTips = new CheckBox();
            // The box is the inverse of the stored flag, so DontShowTipsOnStartup set to false
            // shows the box checked.
            showTips.Checked = !conf.DontShowTipsOnStartup;
            showTips.Dock = DockStyle.Bottom;
            showTips.Name = "showTips";
            showTips.Text = "Show tips at start-up";

            Button finish = new Button();
            finish.DialogResult = DialogResult.OK;
            finish.Dock = DockStyle.Bottom;
            finish.Name = "finish";
            finish.Text = "Finish";
            // Only this handler writes, so closing the window any other way leaves both settings
            // as they were. Nothing here saves the configuration.
            finish.Click += delegate
            {
                conf.CheckForUpdates = checkForUpdates.Checked;
                conf.DontShowTipsOnStartup = !showTips.Checked;
            };

            // Finish, added last, docks at the bottom, with the tips box and then the updates box
            // above it; the welcome text fills the rest.
            ContainerPanel.Controls.AddRange(new Control[] { welcome, checkForUpdates, showTips, finish });
            AcceptButton = finish;
            CanSize = false;
            ClientSize = new Size(380, 200);
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "First-time wizard";
        }
    }
}
