/*
 * Shows the update wizard in its two ways of being set up and reads its controls by name through
 * the Ui helpers. In the first, the wizard is given the server details and the running version,
 * and runs its own check, which ends on the error page; the Close button then disposes of it. In
 * the second, both versions are given directly, with no server, and the versions page is shown
 * without any check.
 */
using System;
using System.Windows.Forms;
using Dranefen.General;
using Dranefen.Update;
using Xunit;
using static Dranefen.Tests.Ui;

namespace Dranefen.Tests
{
    public class UpdateWizardTests
    {
        [Fact]
        public void WizardForTheRunningApplicationEndsItsCheckInItsErrorPageAndCloses()
        {
            // The arguments MainForm.CreateUpdateWizard passes; the server's request formats are hidden strings, so the check fails.
            UpdateServerDetails server = new UpdateServerDetails("http://localhost",
                Cryptography.StringToSecureString("user"), Cryptography.StringToSecureString("password"), "folder");
            UpdateWizard wizard = new UpdateWizard(ApplicationLocations.FromRunningApplication(), server,
                Application.ProductName, new SerializableVersion("2.0.0.0"), ReleaseStage.ReleaseCandidate, true);
            wizard.Show();
            // The check runs without blocking, so the window messages are pumped for up to 20 s
            // until the error panel shows.
            Pump(() => Find(wizard, "panelError").Visible);
            Assert.StartsWith("The check for updates failed.", Find(wizard, "labelError").Text);
            Click(wizard, "buttonClose");
            // Close disposes of the wizard, which is why this test needs no using block.
            Assert.True(wizard.IsDisposed);
        }

        [Fact]
        public void WizardForTwoVersionsShowsBothAndTheNewContent()
        {
            ProductVersion current = new ProductVersion("Visions", new SerializableVersion("2.0.0.0"));
            ProductVersion newer = new ProductVersion("Visions", new SerializableVersion("2.1.0.7"));
            newer.Content.Description = "Faster basket";
            newer.DownloadPageUrl = "http://localhost/download";
            // With both versions given, no server details are needed, so null is passed.
            using (UpdateWizard wizard = new UpdateWizard(ApplicationLocations.FromRunningApplication(), null, current, newer, true))
            {
                wizard.Show();
                // A single pass of the window messages is enough for the versions panel to show.
                Application.DoEvents();
                Assert.True(Find(wizard, "panelVersions").Visible);
                Assert.Contains("2.0.0.0", Find(wizard, "labelCurrentVersion").Text);
                Assert.Contains("2.1.0.7", Find(wizard, "labelNewVersion").Text);
                Assert.Equal("Faster basket", Find(wizard, "textBoxContent").Text);
                Assert.Equal("http://localhost/download", Find(wizard, "linkLabelDownload").Text);
            }
        }
    }
}
