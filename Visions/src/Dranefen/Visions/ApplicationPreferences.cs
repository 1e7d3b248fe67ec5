/*
 * Gathers the configuration objects of five parts of the suite and gives each one that has a
 * configuration panel its own tab. On OK, all five are asked to save. Each panel's
 * UpdateConfigurationPanel is called before the panel is placed on a page.
 */
using System.Drawing;
using System.Windows.Forms;

using Dranefen.Editor;
using Dranefen.Flickr;
using Dranefen.General;
using Dranefen.ImageViewer;
using Dranefen.Showroom;

namespace Dranefen.Visions
{
    /// <summary>
    /// Shows the panel of each configuration of the suite on a page of its own; OK saves them all
    /// </summary>
    public class ApplicationPreferences : Dranefen.GUI.SkinnedForm
    {
        public ApplicationPreferences()
        {
            Configuration[] configurations =
            {
                MainApplication.Configuration, ShowroomPanel.Configuration, EditorPanel.Configuration,
                FlickrPanel.Configuration, ImageViewerForm.Configuration
            };

            TabControl pages = new TabControl();
            pages.Dock = DockStyle.Fill;
            pages.Name = "pages";

            foreach (Configuration configuration in configurations)
            {
                ConfigurationPanel panel = configuration.ConfigurationPanel;

                // A configuration without a panel gets no page, but it is still saved on OK.
                if (panel == null)
                    continue;

                panel.Dock = DockStyle.Fill;
                panel.UpdateConfigurationPanel();

                Label description = new Label();
                description.Dock = DockStyle.Top;
                description.Text = panel.Description;

                TabPage page = new TabPage(panel.Title);
                // The panel goes first so it is docked last and fills the space under the
                // description label.
                page.Controls.AddRange(new Control[] { panel, description });
                pages.TabPages.Add(page);
            }

            Button ok = new Button();
            ok.DialogResult = DialogResult.OK;
            ok.Dock = DockStyle.Bottom;
            ok.Name = "ok";
            ok.Text = "OK";
            // The handler captures the whole array, so SaveConfiguration runs on every
            // configuration, paged or not. Cancel and closing the window save nothing here.
            ok.Click += delegate
            {
                foreach (Configuration configuration in configurations)
                    configuration.SaveConfiguration();
            };

            Button cancel = new Button();
            cancel.DialogResult = DialogResult.Cancel;
            cancel.Dock = DockStyle.Bottom;
            cancel.Text = "Cancel";

            // Cancel, added last, docks at the very bottom with OK above it, and the tabs fill the
            // rest.
            ContainerPanel.Controls.AddRange(new Control[] { pages, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
            ClientSize = new Size(520, 420);
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Preferences";
        }
    }
}
