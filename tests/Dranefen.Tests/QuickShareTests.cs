/*
 * Runs QuickShare.exe's non-public Main in this process through reflection, against a
 * FlickrService.exe process that StandIn starts under mono on a loopback port with its own data
 * folder. Each test makes images in a TempFolder, starts a StandIn, which points the static
 * FlickrPanel.Configuration at its port, and passes QuickShare the command-line arguments and a
 * list of steps. Run drives those steps from a WinForms timer, one per tick, on whichever visible
 * form is on top, and returns the type names of the forms it saw. Upload hooks the dialog's
 * finished and failed events into a results list, and Finished waits for btnUpload to be enabled
 * again. The service folder is shared with the tests, which read uploaded photos back from it by
 * id, such as "1.jpg".
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using Dranefen.Flickr;
using Dranefen.General;
using Xunit;
using static Dranefen.Tests.Ui;

namespace Dranefen.Tests
{
    /// <summary>
    /// QuickShare's jobs, run through QuickShare.exe's Main against the Flickr stand-in (started on a free port).
    /// </summary>
    public class QuickShareTests
    {
        /// <summary>
        /// The first step reads the listed photo's row, signs in as "ann" and starts the upload;
        /// the second waits for the upload to end, after which Run closes the dialog.
        /// </summary>
        [Fact]
        public void ImageUploadsThePhotoToTheStandInAndReportsItsId()
        {
            using (TempFolder folder = new TempFolder())
            using (StandIn flickr = new StandIn(folder.File("service")))
            {
                string photo = folder.Image("Harbour.jpg", 64, 48, Color.Blue);
                List<string> results = new List<string>();
                string details = null;
                QuickShare(new[] { "/image", photo },
                    dialog =>
                    {
                        ListViewItem item = ((ListView)Find(dialog, "lvPhotos")).Items[0];
                        // Joins sub-items 1 and 2 with "|". The expected "Harbour|" means the name
                        // column shows the file name without its extension and the next column is
                        // empty.
                        details = item.SubItems[1].Text + "|" + item.SubItems[2].Text;
                        Upload(dialog, "ann", results);
                        return true;
                    },
                    Finished);
                Assert.Equal("Harbour|", details);
                Assert.Equal(new[] { "finished 1 Harbour.jpg" }, results);
                // Comparing the bytes shows that the service stored the upload unchanged, under
                // the id that the finished event reported.
                Assert.Equal(File.ReadAllBytes(photo), File.ReadAllBytes(Path.Combine(flickr.Folder, "1.jpg")));
            }
        }

        [Fact]
        public void FromListUploadsEachListedPhotoAnEmptyListSaysSoAndNoArgumentsShowNothing()
        {
            using (TempFolder folder = new TempFolder())
            using (StandIn flickr = new StandIn(folder.File("service")))
            {
                string a = folder.Image("a.jpg", 64, 48, Color.Blue), b = folder.Image("b.jpg", 64, 48, Color.Green);
                List<string> results = new List<string>();
                // SaveListToTemp writes the paths to a list file for /fromlist. Ids follow list
                // order, so a.jpg gets 1 and b.jpg gets 2.
                QuickShare(new[] { "/fromlist", Files.SaveListToTemp(new[] { a, b }) }, dialog => Upload(dialog, "ann", results), Finished);
                Assert.Equal(new[] { "finished 1 a.jpg", "finished 2 b.jpg" }, results);

                string message = null;
                // The step returns true once labelText has been read, so Run closes the message
                // box on that tick; the returned list shows that no other form appeared.
                Assert.Equal(new[] { "MessageBoxForm" }, QuickShare(new[] { "/fromlist", Files.SaveListToTemp(new string[0]) }, box => (message = Find(box, "labelText").Text) != null));
                Assert.Equal("No images selected for sharing.", message);
                // With no steps, any visible form would be closed on the first tick but still
                // recorded, so an empty result means no form was ever shown.
                Assert.Empty(QuickShare(new string[0]));
            }
        }

        [Fact]
        public void AFailedUploadIsReportedPerPhotoAndTheDialogStaysUsable()
        {
            using (TempFolder folder = new TempFolder())
            {
                string a = folder.Image("a.jpg", 64, 48, Color.Blue), b = folder.Image("b.jpg", 64, 48, Color.Green);
                List<string> results = new List<string>();
                // Not in a using block, because the step below replaces the instance; the finally
                // block disposes whichever instance is current.
                StandIn flickr = new StandIn(folder.File("service"));
                try
                {
                    // The first step signs in while the service runs, then kills it, so both
                    // uploads fail. The second restarts the service on the same folder and port,
                    // so the configured address stays valid and the users are not cleared. It
                    // uploads again without new handlers, because the ones added by the first
                    // Upload are still attached.
                    QuickShare(new[] { "/fromlist", Files.SaveListToTemp(new[] { a, b }) },
                        dialog => { SignIn(dialog, "ann"); flickr.Dispose(); return Upload(dialog, null, results); },
                        dialog => Finished(dialog) && (flickr = new StandIn(flickr.Folder, flickr.Port)) != null && Upload(dialog, null, null),
                        Finished);
                }
                finally
                {
                    // If the process has already exited, Dispose skips Kill and WaitForExit
                    // returns at once.
                    flickr.Dispose();
                }
                // Failures come first, then the successes of the retry, with ids 1 and 2.
                Assert.Equal(new[] { "failed a.jpg", "failed b.jpg", "finished 1 a.jpg", "finished 2 b.jpg" }, results);
            }
        }

        [Fact]
        public void SignedInAccountsAreKeptAcrossStartsAndSigningOutRemovesOne()
        {
            using (TempFolder folder = new TempFolder())
            using (StandIn flickr = new StandIn(folder.File("service")))
            {
                string photo = folder.Image("a.jpg", 64, 48, Color.Blue);
                QuickShare(new[] { "/image", photo }, dialog => { SignIn(dialog, "ann"); SignIn(dialog, "bob"); return true; });
                // A fresh FlickrConfiguration lists both accounts in sign-in order, so signing in
                // stores them beyond the open dialog.
                Assert.Equal(new[] { "ann", "bob" }, new FlickrConfiguration().Users.Select(user => user.UserName));
                QuickShare(new[] { "/image", photo }, dialog =>
                {
                    ((ComboBox)Find(dialog, "cmbAccounts")).SelectedIndex = 0;
                    Click(dialog, "btnSignOut");
                    return true;
                });
                // Only "bob" remains in the stored configuration after the second start signs out
                // the selected account.
                Assert.Equal(new[] { "bob" }, new FlickrConfiguration().Users.Select(user => user.UserName));
            }
        }

        [Fact]
        public void ReplacingWithAnAccountThatIsNotProReportsNotAProAccount()
        {
            using (TempFolder folder = new TempFolder())
            using (StandIn flickr = new StandIn(folder.File("service")))
            {
                string photo = folder.Image("a.jpg", 64, 48, Color.Blue);
                List<string> results = new List<string>();
                string message = null;
                // The first upload gives the photo id 1, which the replacement below targets.
                QuickShare(new[] { "/image", photo }, dialog => Upload(dialog, "ann", results), Finished);
                // Builds the upload dialog directly, with details naming the existing photo id
                // "1".
                using (UploadPhotosDialog replace = FlickrPanel.GenerateUploadDialog(new[] { new PhotoUploadDetails(photo, "1") }, null))
                {
                    replace.PhotoUploadFailed += (s, e) => message = e.FaileException.Message;
                    // No sign-in here; this relies on "ann" being stored by the run above.
                    Run(() => replace.ShowDialog(), dialog => Upload(dialog, null, results), Finished);
                }
                Assert.Equal(new[] { "finished 1 a.jpg", "failed a.jpg" }, results);
                // The reported failure carries the same message as a new NotAProAccountException.
                Assert.Equal(new NotAProAccountException().Message, message);
            }
        }

        #region Helpers

        /// <summary>Signs in (when a name is given) and starts the upload; notes each photo's result (when a list is given).</summary>
        static bool Upload(Form dialog, string userName, List<string> results)
        {
            // If the top form is not an UploadPhotosDialog, the cast throws and Run records that
            // as the test's failure.
            UploadPhotosDialog upload = (UploadPhotosDialog)dialog;
            if (userName != null)
                SignIn(dialog, userName);
            if (results != null)
            {
                // Handlers are added on every call that gets a list, so two such calls on one
                // dialog would record each result twice.
                upload.PhotoUploadFinished += (s, e) => results.Add("finished " + e.PhotoID + " " + Path.GetFileName(e.SourceImage));
                upload.PhotoUploadFailed += (s, e) => results.Add("failed " + Path.GetFileName(e.SourceImage));
            }
            Click(dialog, "btnUpload");
            return true;
        }

        static void SignIn(Form dialog, string userName)
        {
            Find(dialog, "txtUserName").Text = userName;
            // SignIn does not wait; the next step runs on a later tick.
            Click(dialog, "btnSignIn");
        }

        /// <summary>The upload is over when the Upload button is enabled again.</summary>
        static bool Finished(Form dialog)
        {
            // Only meaningful as a step after Upload, because the button can also be enabled
            // before an upload starts.
            return Find(dialog, "btnUpload").Enabled;
        }

        /// <summary>QuickShare.exe's Main with these arguments; gives the types of the forms it showed.</summary>
        static List<string> QuickShare(string[] args, params Func<Form, bool>[] steps)
        {
            // QuickShare.exe is expected next to the FlickrPanel assembly; GetType with true
            // throws if QuickShare.Program is absent.
            Type program = Assembly.LoadFrom(Path.Combine(Path.GetDirectoryName(typeof(FlickrPanel).Assembly.Location), "QuickShare.exe")).GetType("QuickShare.Program", true);
            // The args array is wrapped in an object array, so Invoke passes it as Main's single
            // string[] parameter.
            return Run(() => program.GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { args }), steps);
        }

        /// <summary>Shows; each step is tried on the top form every 100 ms until it is done, then the forms are closed.</summary>
        static List<string> Run(Action show, params Func<Form, bool>[] steps)
        {
            // Keeps the first exception raised in a tick, so it reaches the test after show
            // returns.
            Exception failure = null;
            List<string> shown = new List<string>();
            // ticks counts every tick; the limit of 300 at 100 ms each allows about 30 seconds in
            // all.
            int ticks = 0, step = 0;
            // A System.Windows.Forms.Timer ticks on the UI thread, inside the message loop that
            // show runs.
            using (Timer timer = new Timer())
            {
                timer.Interval = 100;
                timer.Tick += delegate
                {
                    // The last visible open form is taken as the top one.
                    Form form = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible);
                    try
                    {
                        // Records each form type once, in the order the forms were first seen.
                        if (form != null && !shown.Contains(form.GetType().Name))
                            shown.Add(form.GetType().Name);
                        if (++ticks > 300)
                            throw new TimeoutException("Step " + step + " did not happen.");
                        // A step that returns false is tried again on the next tick; a step that
                        // returns true moves the script on.
                        if (form != null && step < steps.Length && steps[step](form))
                            step++;
                    }
                    catch (Exception e)
                    {
                        failure = failure ?? e;
                        // Ending the script makes the code below close the form, so show can
                        // return.
                        step = steps.Length;
                    }
                    // After the last step, one top form is closed per tick until none is visible,
                    // which also closes nested forms.
                    if (step == steps.Length && form != null)
                        form.Close();
                };
                // The timer must run before show, because show blocks until Main or ShowDialog
                // returns.
                timer.Start();
                show();
            }
            if (failure != null)
                throw failure;
            return shown;
        }

        /// <summary>The Flickr stand-in (bin/FlickrService.exe) on a free port with its own folder; the Flickr configuration points at it.</summary>
        internal sealed class StandIn : IDisposable
        {
            /// <summary>
            /// The directory where the service keeps its data; the tests read uploads from it.
            /// </summary>
            public readonly string Folder;
            public readonly int Port;
            readonly Process process;

            public StandIn(string folder, int port = 0)
            {
                // Port 0 means a new service. Binding a listener to port 0 lets the OS choose a
                // free port, which is read back and then released.
                if (port == 0)
                {
                    // A new stand-in knows none of the accounts signed in before.
                    FlickrPanel.Configuration.Users.Clear();
                    TcpListener free = new TcpListener(IPAddress.Loopback, 0);
                    free.Start();
                    port = ((IPEndPoint)free.LocalEndpoint).Port;
                    free.Stop();
                }
                Folder = folder;
                Port = port;
                string exe = Path.Combine(Path.GetDirectoryName(typeof(FlickrPanel).Assembly.Location), "FlickrService.exe");
                // Runs the service under mono with its path and folder quoted. Output is
                // redirected so that the constructor can wait for the first line.
                process = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\" " + port + " \"" + folder + "\"") { UseShellExecute = false, RedirectStandardOutput = true });
                // ReadLine blocks until the service prints its first line, so the tests start only
                // once it is listening.
                Assert.StartsWith("Flickr stand-in listening", process.StandardOutput.ReadLine());
                // Set on every start, including a restart on the same port.
                FlickrPanel.Configuration.ServiceAddress = "http://127.0.0.1:" + port + "/services/";
            }

            public void Dispose()
            {
                // WaitForExit makes sure the process is gone before a restart reuses its port.
                if (!process.HasExited)
                    process.Kill();
                process.WaitForExit();
            }
        }

        #endregion
    }
}
