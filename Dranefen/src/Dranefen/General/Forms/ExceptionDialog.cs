/*
 * Shows an exception to the user and, if asked, reports it together with application and
 * environment data from a background thread. Assigning Exception prepares the report at once:
 * depending on _sendMethod it builds either a parameterized SqlCommand (InsertSetup) or a
 * WebDataPoster (SendSetup). Both also fill _postData, the text shown by the information button.
 * The save button starts a thread running Send, which hands off to SendToDatabase or SendPost;
 * these update controls through InvokeManager, offer a retry on failure and then close the form.
 * SendToDatabase first downloads and decrypts the connection settings into the _server, _database,
 * _userId and _password fields through GetSendSettings.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.IO;
using System.Data;
using System.Security;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using Dranefen.GUI;
using Dranefen.General;
using Dranefen.General.Networking;
using Dranefen.General.Web;

namespace Dranefen.General.Forms
{
    /// <summary>
    /// The <see cref="ExceptionDialog"/> class is used to display 
    /// <see cref="System.Exception"/>s to the user and give them
    /// the ability to save relevant information about the given 
    /// <see cref="Exception"/> to the company server.
    /// </summary>
    public sealed partial class ExceptionDialog :
        Dranefen.GUI.SkinnedForm
    {
        /// <summary>
        /// Specifies the method that the <see cref="ExceptionDialog"/> class uses to send relevant information about an <see cref="Exception"/>.
        /// </summary>
        public enum SendMethods
        {
            /// <summary>
            /// Information will be sent as an HTTP POST.
            /// </summary>
            HTTPPost = 0,
            /// <summary>
            /// Information will be inserted into the SQL database.
            /// </summary>
            SqlConnection = 1
        }

        private const string exceptionPostUrl =
            "http://www.errorreports.example/InsertException.asp";
        private const string token = "1234";

        /// <summary>
        /// Container for designer-created components; Dispose releases it when disposing is true.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private Dranefen.GUI.Button saveButton;
        private Dranefen.GUI.Button cancelButton;
        private Label lStatus;
        private Label lErrorSaving;
        private Dranefen.GUI.Button sinfoButton;
        /// <summary>
        /// Switches between pInformation and pConfirmation through SelectedPanel, which OnLoad and
        /// SetPanel set.
        /// </summary>
        private PanelsHost pProgress;
        private HostedPanel pInformation;
        private HostedPanel pConfirmation;
        private Label lProgress;
        private Dranefen.GUI.Button seButton;
        private Panel pButtons;

        /// <summary>
        /// The exception being reported; InsertSetup, SendSetup and the information dialog read it.
        /// </summary>
        private Exception _ex;
        /// <summary>
        /// Worker started by the save button so that the network or database work does not block
        /// the UI thread.
        /// </summary>
        private Thread postThread;
        /// <summary>
        /// Readable list of the prepared report values, one formatted entry per value, built by
        /// InsertSetup or SendSetup and shown by sinfoButton_Click.
        /// </summary>
        private string _postData;
        /// <summary>
        /// Connection for the current send attempt; it is replaced on each retry and closed in
        /// SendToDatabase's finally block.
        /// </summary>
        private SqlConnection _connection;
        /// <summary>
        /// Insert command prepared by InsertSetup when Exception is set; it has no connection until
        /// SendToDatabase attaches one, and it is null if preparing it threw.
        /// </summary>
        private SqlCommand _command;
        /// <summary>
        /// Poster prepared by SendSetup for the HTTP path.
        /// </summary>
        private WebDataPoster dataPoster;
        /// <summary>
        /// Key passed to Cryptography.DecryptFile to decrypt the downloaded settings stream.
        /// </summary>
        private SecureString settingsKey = Cryptography.StringToSecureString(global::c.w("dgBzAG4AcwAyADAAMAA4AA=="));
        /// <summary>
        /// Chooses between the database and HTTP paths; it starts as SqlConnection and is read both
        /// when Exception is set and when Send runs.
        /// </summary>
        private SendMethods _sendMethod = SendMethods.SqlConnection;
        /// <summary>
        /// Connection settings stay empty until GetSendSettings fills them from the downloaded XML;
        /// SqlConnectionString and SendSetup read them.
        /// </summary>
        private string _server = string.Empty;
        private string _database = string.Empty;
        private string _userId = string.Empty;
        private string _password = string.Empty;
        
        /// <summary>
        /// Initializes a new instance of the <see cref="ExceptionDialog"/> class.
        /// </summary>
        public ExceptionDialog()
        {
            // Creates the designer controls; the other constructor chains here first, so the
            // controls exist before Exception is assigned.
            InitializeComponent();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ExceptionDialog"/> class.
        /// </summary>
        /// <param name="exception"><see cref="Exception"/> to display.</param>
        public ExceptionDialog(Exception exception)
            : this()
        {
            // Goes through the property setter so that the report is prepared immediately.
            Exception = exception;
        }

        /// <summary>
        /// Release the unmanaged resources used by the <see cref="Form"/> and optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            // components is null when the designer created no components, hence the check.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Base disposal runs whatever the value of disposing, so the form's own resources are
            // still released.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Gets the method that the <see cref="ExceptionDialog"/> class uses to send relevant information about an <see cref="Exception"/>.
        /// </summary>
        public SendMethods SendMethod
        {
            // No setter is exposed here, so callers can only read which path the dialog will use.
            get { return _sendMethod; }
        }

        /// <summary>
        /// Gets the SQL connection string.
        /// </summary>
        public string SqlConnectionString
        {
            get
            {
                // Built fresh on each read, so it reflects the field values at that moment;
                // SendToDatabase reads it only after GetSendSettings has filled the fields. Format
                // arguments 0 to 3 are the server, database, user id and password, in that order.
                return string.Format(
                    global::c.w("RABhAHQAYQAgAFMAbwB1AHIAYwBlAD0AewAwAH0AOwAgAEkAbgBpAHQAaQBhAGwAIABDAGEAdABhAGwAbwBnAD0AewAxAH0AOwAgAFUAcwBlAHIAIABJAEQAPQB7ADIAfQA7ACAAUABhAHMAcwB3AG8AcgBkAD0AJwB7ADMAfQAnADsA"),
                    _server, _database, _userId, _password);
            }
        }

        /// <summary>
        /// Gets or sets the <see cref="System.Exception"/> to show information about.
        /// </summary>
        public Exception Exception
        {
            get { return _ex; }
            set
            {
                _ex = value;
                // The report is built when Exception is assigned, so DateTime.Now and the
                // environment values reflect that moment, not the moment Save is pressed.
                // Assigning again rebuilds the report. An unrecognized send method leaves both
                // prepared objects untouched.
                switch (_sendMethod)
                {
                    case SendMethods.HTTPPost:
                        dataPoster = SendSetup();
                        break;
                    case SendMethods.SqlConnection:
                        _command = InsertSetup();
                        break;
                }
            }
        }

        /* EVENT METHODS */

        private void sinfoButton_Click(object sender, EventArgs e)
        {
            // Disposes the information form after its modal display; the form gets _postData,
            // which leaves out the stack trace on the database path, alongside the exception
            // itself.
            using (ExceptionInformation info = new ExceptionInformation(_postData, _ex))
            {
                info.ShowDialog(this);
            }
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            // Sets Abort as the result that a ShowDialog caller receives, then closes.
            DialogResult = DialogResult.Abort; Close();
        }

        private void saveButton_Click(object sender, EventArgs e)
        {
            // Runs Send on a new thread so the UI stays responsive; every control update from that
            // thread goes through InvokeManager.
            postThread = new Thread(Send);
            postThread.Start();
        }

        protected override void OnLoad(EventArgs e)
        {
            // Selects the information panel before base.OnLoad raises Load, so Load handlers see
            // it as the starting panel.
            pProgress.SelectedPanel = pInformation;
            base.OnLoad(e);
        }

        /// <summary>
        /// Downloads an encrypted settings file, decrypts it with settingsKey and copies the
        /// recognized child elements into the connection fields. It throws if the download produced
        /// no stream, and SendToDatabase treats that as a failed attempt.
        /// </summary>
        private void GetSendSettings()
        {
            string settingsUrl = global::c.w("aAB0AHQAcAA6AC8ALwB3AHcAdwAuAHQAdwBpAG4AcwAtAHMAbwBsAHUAdABpAG8AbgBzAC4AYwBvAG0ALwB2AGkAcwBpAG8AbgBzAGMAbwBuAG4ALgB0AHgAdAA=");
            StreamDownloader downloader = new StreamDownloader(settingsUrl);
            // Waits for the download to finish; this runs on the worker thread, so the UI is not
            // held up.
            downloader.BeginDownloadAndWait();

            if (downloader.DownloadedStream == null)
            {
                throw new Exception(global::c.w("QwBhAG4AbgBvAHQAIAByAGUAdAByAGkAZQB2AGUAIABsAG8AZwBpAG4AIABpAG4AZgBvAHIAbQBhAHQAaQBvAG4AIABmAG8AcgAgAHQAaABlACAAZQB4AGMAcABlAHQAaQBvAG4AIAByAGUAcABvAHIAdAAuAA0ACgBQAGwAZQBhAHMAZQAgAHIAZQBwAG8AcgB0ACAAdABvACAAcwB1AHAAcABvAHIAdABAAHQAdwBpAG4AcwAtAHYAaQBzAGkAbwBuAHMALgBjAG8AbQAuAA=="));
            }

            Stream downloaded = downloader.DownloadedStream;

            Stream decrypted = Cryptography.DecryptFile(downloaded, settingsKey);

            XmlDocument doc = new XmlDocument();
            // A null resolver stops XmlDocument from fetching external DTDs or entities that the
            // decrypted document references.
            doc.XmlResolver = null;
            // The inner using disposes decrypted before downloaded once Load returns.
            using (downloaded)
            using (decrypted)
                doc.Load(decrypted);
            // Settings are expected as child elements of the document's first node, and each is
            // matched by exact, case-sensitive name.
            XmlNode node = doc.FirstChild.FirstChild;

            // Unknown element names are skipped. If a name appears twice, the later value wins,
            // and a field with no matching element keeps its previous value.
            while (node != null)
            {
                string name = node.Name;
                if (name == global::c.w("ZABhAHQAYQBzAG8AdQByAGMAZQA="))
                {
                    _server = node.InnerText;
                }
                else if (name == global::c.w("aQBuAGkAdABpAGEAbABjAGEAdABhAGwAbwBnAA=="))
                {
                    _database = node.InnerText;
                }
                else if (name == global::c.w(""))
                {
                    _userId = node.InnerText;
                }
                else if (name == global::c.w(""))
                {
                    _password = node.InnerText;
                }
                node = node.NextSibling;
            }
        }

        private void Send()
        {
            // Runs on the worker thread; an unknown method returns without touching the UI, so the
            // form stays open.
            switch (_sendMethod)
            {
                case SendMethods.HTTPPost:
                    SendPost();
                    break;
                case SendMethods.SqlConnection:
                    SendToDatabase();
                    break;
                default:
                    return;
            }
        }

        private void SetPanel(params object[] args)
        {
            // Runs on the UI thread through InvokeManager; the first argument is cast with as, so
            // anything other than a HostedPanel selects null.
            pProgress.SelectedPanel = args[0] as HostedPanel;
        }

        /// <summary>
        /// One send attempt: show progress, load settings, connect and execute the prepared insert.
        /// On failure it asks the user whether to retry and, if so, calls itself again.
        /// </summary>
        private void SendToDatabase()
        {
            bool retry = false;
            // Cancel is disabled while sending and is enabled again only when the attempt succeeds
            // or the user declines a retry.
            InvokeManager.SetEnabled(cancelButton, false);
            InvokeManager.SetText(lProgress, global::c.w("QwBvAG4AbgBlAGMAdABpAG4AZwAgAHQAbwAgAHMAZQByAHYAZQByAC4ALgAuAA=="));
            InvokeManager.Generic.InvokeMethod(this, new ParameterizedInvokeHandler(SetPanel), new object[] { pConfirmation });
            
            try
            {
                // Settings are downloaded on every attempt, so a retry also retries the download
                // and decryption.
                GetSendSettings();
                _connection = new SqlConnection(SqlConnectionString);

                _connection.Open();
                // The command was created without a connection in InsertSetup and is bound to the
                // fresh connection here. If InsertSetup returned null, this line throws into the
                // catch like any other failure.
                _command.Connection = _connection;

                // The progress text changes only after the connection is open, so the label shows
                // which stage was last reached.
                InvokeManager.SetText(lProgress, global::c.w("UwBlAG4AZABpAG4AZwAgAGkAbgBmAG8AcgBtAGEAdABpAG8AbgAuAC4ALgA="));

                _command.ExecuteNonQuery();
            }
            catch
            {
                // Any failure lands here, whether in the download, decryption, connection or
                // insert, and the user chooses whether to try again.
                InvokeManager.SetText(lProgress, global::c.w("VQBuAGEAYgBsAGUAIAB0AG8AIABzAGUAbgBkACAAaQBuAGYAbwByAG0AYQB0AGkAbwBuAC4A"));
                if (MsgBox.Show(
                    global::c.w("QQBuACAAZQByAHIAbwByACAAaABhAHMAIABvAGMAYwB1AHIAZQBkACAAdwBoAGkAbABlACAAdAByAHkAaQBuAGcAIAB0AG8AIABzAGUAbgBkACAAZQByAHIAbwByACAAaQBuAGYAbwByAG0AYQB0AGkAbwBuAC4ADQAKAFcAbwB1AGwAZAAgAHkAbwB1ACAAbABpAGsAZQAgAHQAbwAgAHIAZQB0AHIAeQA/AA=="), global::c.w("RQByAHIAbwByAA=="), MessageBoxButtons.YesNo, MessageBoxIcon.Error, this) == DialogResultType.Yes)
                {
                    retry = true;
                }
            }
            finally
            {
                // On the first attempt _connection can be null if the settings step threw; on
                // later attempts it may still hold the previous connection, which is already
                // closed.
                if (_connection != null)
                {
                    _connection.Close();
                }
                if (retry)
                {
                    // The retry recurses from inside finally after this attempt's connection is
                    // closed. Each retry adds a stack frame, and the innermost call is the one
                    // that closes the form.
                    SendToDatabase();
                }
                else
                {
                    // Reached after success or when the user declines a retry; both outcomes close
                    // the form.
                    InvokeManager.SetEnabled(cancelButton, true);
                    InvokeManager.CloseForm(this);
                }
            }
        }

        /// <summary>
        /// Same attempt-and-retry shape as SendToDatabase, but it sends the prepared poster and
        /// treats any reply other than the single accepted value as a failure.
        /// </summary>
        private void SendPost()
        {
            bool send = false;
            InvokeManager.SetEnabled(cancelButton, false);
            InvokeManager.SetText(lProgress, global::c.w("UwBlAG4AZABpAG4AZwAgAGkAbgBmAG8AcgBtAGEAdABpAG8AbgAuAC4ALgA="));
            InvokeManager.Generic.InvokeMethod(this, new ParameterizedInvokeHandler(SetPanel), new object[] { pConfirmation });
            try
            {
                string res = dataPoster.Send();
                if (res != global::c.w("TwBLAA=="))
                {
                    // Turning a bad reply into an exception routes it into the catch, where the
                    // reply text is added to the retry prompt.
                    throw new Exception(res);
                }
            }
            catch (Exception ex)
            {
                InvokeManager.SetText(lProgress,
                    global::c.w("VQBuAGEAYgBsAGUAIAB0AG8AIABzAGUAbgBkACAAaQBuAGYAbwByAG0AYQB0AGkAbwBuAC4A"));
                if (MsgBox.Show(global::c.w("QQBuACAAZQByAHIAbwByACAAaABhAHMAIABvAGMAYwB1AHIAZQBkACAAdwBoAGkAbABlACAAdAByAHkAaQBuAGcAIAB0AG8AIABzAGUAbgBkACAAZQByAHIAbwByACAAaQBuAGYAbwByAG0AYQB0AGkAbwBuAC4ADQAKAFcAbwB1AGwAZAAgAHkAbwB1ACAAbABpAGsAZQAgAHQAbwAgAHIAZQB0AHIAeQA/AA0ACgAoAA==") + ex.Message + global::c.w("KQA="), global::c.w("RQByAHIAbwByAA=="), MessageBoxButtons.YesNo, MessageBoxIcon.Error, this) == DialogResultType.Yes)
                {
                    send = true;
                }
            }
            finally
            {
                // A retry reuses the same dataPoster, so the posted values are those captured when
                // Exception was set.
                if (send)
                {
                    SendPost();
                }
                else
                {
                    // Switches back to the information panel before closing, unlike the database
                    // path.
                    InvokeManager.Generic.InvokeMethod(this, new ParameterizedInvokeHandler(SetPanel), new object[] { pInformation });
                    InvokeManager.SetEnabled(cancelButton, true);
                    InvokeManager.CloseForm(this);
                }
            }
        }

        /// <summary>
        /// Builds the parameterized insert without a connection and records a readable copy of the
        /// values in _postData. Any exception while building, such as a null _ex, makes it return
        /// null instead of throwing.
        /// </summary>
        private SqlCommand InsertSetup()
        {
            SqlCommand command;
            try
            {
                command = new SqlCommand(global::c.w("SQBOAFMARQBSAFQAIABJAE4AVABPACAAdABiAGwARQB4AGMAZQBwAHQAaQBvAG4AcwAgACgADQAKACAAIAAgACAAIAAgACAAIAAgACAAIAAgACAAIAAgACAAIAAgACAAIAAgACAAIAAgACAAIAAgACAAZgBsAGQARABhAHQAZQAsACAAZgBsAGQASABlAGwAcABMAGkAbgBrACwAIABmAGwAZABNAGUAcwBzAGEAZwBlACwAIABmAGwAZABTAG8AdQByAGMAZQAsACAAZgBsAGQAUwB0AGEAYwBrAFQAcgBhAGMAZQAsAA0ACgANAAoAIAAgACAAIAAgACAAIAAgACAAIAAgACAAIAAgACAAIAAgACAAIAAgACAAIAAgACAAIAAgACAAIABmAGwAZABBAHAAcABDAG8AbQBtAG8AbgBBAHAAcABEAGEAdABhAFAAYQB0AGgALAAgAGYAbABkAEEAcABwAEMAbwBtAG0AbwBuAEEAcABwAEQAYQB0AGEAUgBlAGcAaQBzAHQAcgB5ACwAIABmAGwAZABBAHAAcABDAG8AbQBwAGEAbgB5AE4AYQBtAGUALAAgAGYAbABkAEEAcABwAEMAdQByAHIAZQBuAHQAQwB1AGwAdAB1AHIAZQBFAG4AZwBsAGkAcwBoAE4AYQBtAGUALAANAAoAIAAgACAAIAAgACAAIAAgACAAIAAgACAAIAAgACAAIAAgACAAIAAgACAAIAAgACAAIAAgACAAIABmAGwAZABBAHAAcABDAHUAcgByAGUAbgB0AEkAbgBwAHUAdABMAGEAbgBnAHUAYQBnAGUATABhAHkAbwB1AHQATgBhAG0AZQAsACAAZgBsAGQAQQBwAHAARQB4AGUAYwB1AHQAYQBiAGwAZQBQAGEAdABoACwAIABmAGwAZABBAHAAcABMAG8AYwBhAGwAVQBzAGUAcgBBAHAAcABEAGEAdABhAFAAYQB0AGgALAAgAGYAbABkAEEAcABwAFAAcgBvAGQAdQBjAHQATgBhAG0AZQAsAA0ACgAgACAAIAAgACAAIAAgACAAIAAgACAAIAAgACAAIAAgACAAIAAgACAAIAAgACAAIAAgACAAIAAgAGYAbABkAEEAcABwAFAAcgBvAGQAdQBjAHQAVgBlAHIAcwBpAG8AbgAsACAAZgBsAGQAQQBwAHAAUwB0AGEAcgB0AHUAcABQAGEAdABoACwAIABmAGwAZABBAHAAcABVAHMAZQByAEEAcABwAEQAYQB0AGEAUABhAHQAaAAsACAAZgBsAGQAQQBwAHAAVQBzAGUAcgBBAHAAcABEAGEAdABhAFIAZQBnAGkAcwB0AHIAeQAsAA0ACgANAAoAIAAgACAAIAAgACAAIAAgACAAIAAgACAAIAAgACAAIAAgACAAIAAgACAAIAAgACAAIAAgACAAIABmAGwAZABFAG4AdgBIAGEAcwBTAGgAdQB0AGQAbwB3AG4AUwB0AGEAcgB0AGUAZAAsACAAZgBsAGQARQBuAHYATwBTAFYAZQByAHMAaQBvAG4ALAAgAGYAbABkAEUAbgB2AFAAcgBvAGMAZQBzAHMAbwByAEMAbwB1AG4AdAAsACAAZgBsAGQARQBuAHYAUwB5AHMAdABlAG0ARABpAHIAZQBjAHQAbwByAHkALAAgAGYAbABkAEUAbgB2AEYAcgBhAG0AZQB3AG8AcgBrAFYAZQByAHMAaQBvAG4ADQAKACAAIAAgACAAIAAgACAAIAAgACAAIAAgACAAIAAgACAAIAAgACAAIAAgACAAKQANAAoADQAKACAAIAAgACAAIAAgACAAIAAgACAAIAAgACAAIAAgACAAIAAgACAAIAAgACAAVgBBAEwAVQBFAFMAIAAoAA0ACgAgACAAIAAgACAAIAAgACAAIAAgACAAIAAgACAAIAAgACAAIAAgACAAIAAgACAAIAAgACAAIAAgAEAAZABhAHQAZQAsACAAQABoAGUAbABwAGwAaQBuAGsALAAgAEAAbQBlAHMAcwBhAGcAZQAsACAAQABzAG8AdQByAGMAZQAsACAAQABzAHQAYQBjAGsAdAByAGEAYwBlACwADQAKAA0ACgAgACAAIAAgACAAIAAgACAAIAAgACAAIAAgACAAIAAgACAAIAAgACAAIAAgACAAIAAgACAAIAAgAEAAYQBwAHAAYwBvAG0AbQBvAG4AYQBwAHAAZABhAHQAYQBwAGEAdABoACwAIABAAGEAcABwAGMAbwBtAG0AbwBuAGEAcABwAGQAYQB0AGEAcgBlAGcAaQBzAHQAcgB5ACwAIABAAGEAcABwAGMAbwBtAHAAYQBuAHkAbgBhAG0AZQAsACAAQABhAHAAcABjAHUAcgByAGUAbgB0AGMAdQBsAHQAdQByAGUAZQBuAGcAbABpAHMAaABuAGEAbQBlACwADQAKACAAIAAgACAAIAAgACAAIAAgACAAIAAgACAAIAAgACAAIAAgACAAIAAgACAAIAAgACAAIAAgACAAQABhAHAAcABjAHUAcgByAGUAbgB0AGkAbgBwAHUAdABsAGEAbgBnAHUAYQBnAGUAbABhAHkAbwB1AHQAbgBhAG0AZQAsACAAQABhAHAAcABlAHgAZQBjAHUAdABhAGIAbABlAHAAYQB0AGgALAAgAEAAYQBwAHAAbABvAGMAYQBsAHUAcwBlAHIAYQBwAHAAZABhAHQAYQBwAGEAdABoACwAIABAAGEAcABwAHAAcgBvAGQAdQBjAHQAbgBhAG0AZQAsAA0ACgAgACAAIAAgACAAIAAgACAAIAAgACAAIAAgACAAIAAgACAAIAAgACAAIAAgACAAIAAgACAAIAAgAEAAYQBwAHAAcAByAG8AZAB1AGMAdAB2AGUAcgBzAGkAbwBuACwAIABAAGEAcABwAHMAdABhAHIAdAB1AHAAcABhAHQAaAAsACAAQABhAHAAcAB1AHMAZQByAGEAcABwAGQAYQB0AGEAcABhAHQAaAAsACAAQABhAHAAcAB1AHMAZQByAGEAcABwAGQAYQB0AGEAcgBlAGcAaQBzAHQAcgB5ACwADQAKAA0ACgAgACAAIAAgACAAIAAgACAAIAAgACAAIAAgACAAIAAgACAAIAAgACAAIAAgACAAIAAgACAAIAAgAEAAZQBuAHYAaABhAHMAcwBoAHUAdABkAG8AdwBuAHMAdABhAHIAdABlAGQALAAgAEAAZQBuAHYAbwBzAHYAZQByAHMAaQBvAG4ALAAgAEAAZQBuAHYAcAByAG8AYwBlAHMAcwBvAHIAYwBvAHUAbgB0ACwAIABAAGUAbgB2AHMAeQBzAHQAZQBtAGQAaQByAGUAYwB0AG8AcgB5ACwAIABAAGUAbgB2AGYAcgBhAG0AZQB3AG8AcgBrAHYAZQByAHMAaQBvAG4AIAANAAoAIAAgACAAIAAgACAAIAAgACAAIAAgACAAIAAgACAAIAAgACAAIAAgACAAIAApAA=="), null);
                command.Parameters.Add(global::c.w(""), SqlDbType.DateTime).Value = DateTime.Now;
                // Truncate clips each value to the length its column takes: for example, a
                // 250-character message is cut to its first 200 characters. Null or empty strings
                // become empty strings, not DBNull.
                command.Parameters.Add(global::c.w(""), SqlDbType.NVarChar).Value = Truncate(_ex.HelpLink, 50);
                command.Parameters.Add(global::c.w(""), SqlDbType.NVarChar).Value = Truncate(_ex.Message, 200);
                command.Parameters.Add(global::c.w("QABzAG8AdQByAGMAZQA="), SqlDbType.NVarChar).Value = Truncate(_ex.Source, 50);
                SqlParameter stackTraceParameter = command.Parameters.Add(global::c.w(""), SqlDbType.VarChar);
                // Unlike SendSetup, which sends the raw StackTrace, this value is the formatted
                // text of the whole inner-exception chain, clipped to 5000 characters.
                stackTraceParameter.Value = Truncate(GetExceptionString(_ex), 5000);
                command.Parameters.Add(global::c.w(""), SqlDbType.NVarChar).Value = Truncate(Application.CommonAppDataPath, 255);
                command.Parameters.Add(global::c.w(""), SqlDbType.NVarChar).Value = Truncate(Application.CommonAppDataRegistry.ToString(), 255);
                command.Parameters.Add(global::c.w("QABhAHAAcABjAG8AbQBwAGEAbgB5AG4AYQBtAGUA"), SqlDbType.Char).Value = Truncate(Application.CompanyName, 20);
                command.Parameters.Add(global::c.w("QABhAHAAcABjAHUAcgByAGUAbgB0AGMAdQBsAHQAdQByAGUAZQBuAGcAbABpAHMAaABuAGEAbQBlAA=="), SqlDbType.Char).Value = Truncate(Application.CurrentCulture.EnglishName, 20);
                command.Parameters.Add(global::c.w("QABhAHAAcABjAHUAcgByAGUAbgB0AGkAbgBwAHUAdABsAGEAbgBnAHUAYQBnAGUAbABhAHkAbwB1AHQAbgBhAG0AZQA="), SqlDbType.Char).Value = Truncate(Application.CurrentInputLanguage.LayoutName, 10);
                command.Parameters.Add(global::c.w(""), SqlDbType.NVarChar).Value = Truncate(Application.ExecutablePath, 255);
                command.Parameters.Add(global::c.w(""), SqlDbType.NVarChar).Value = Truncate(Application.LocalUserAppDataPath, 255);
                command.Parameters.Add(global::c.w("QABhAHAAcABwAHIAbwBkAHUAYwB0AG4AYQBtAGUA"), SqlDbType.NChar).Value = Truncate(Application.ProductName, 20);
                command.Parameters.Add(global::c.w("QABhAHAAcABwAHIAbwBkAHUAYwB0AHYAZQByAHMAaQBvAG4A"), SqlDbType.NChar).Value = Truncate(Application.ProductVersion, 20);
                command.Parameters.Add(global::c.w("QABhAHAAcABzAHQAYQByAHQAdQBwAHAAYQB0AGgA"), SqlDbType.NVarChar).Value = Truncate(Application.StartupPath, 255);
                command.Parameters.Add(global::c.w("QABhAHAAcAB1AHMAZQByAGEAcABwAGQAYQB0AGEAcABhAHQAaAA="), SqlDbType.NVarChar).Value = Truncate(Application.UserAppDataPath, 255);
                command.Parameters.Add(global::c.w("QABhAHAAcAB1AHMAZQByAGEAcABwAGQAYQB0AGEAcgBlAGcAaQBzAHQAcgB5AA=="), SqlDbType.NVarChar).Value = Truncate(Application.UserAppDataRegistry.ToString(), 255);
                command.Parameters.Add(global::c.w("QABlAG4AdgBoAGEAcwBzAGgAdQB0AGQAbwB3AG4AcwB0AGEAcgB0AGUAZAA="), SqlDbType.Bit).Value = Environment.HasShutdownStarted;
                command.Parameters.Add(global::c.w("QABlAG4AdgBvAHMAdgBlAHIAcwBpAG8AbgA="), SqlDbType.Char).Value = Truncate(Environment.OSVersion.VersionString, 100);
                command.Parameters.Add(global::c.w("QABlAG4AdgBwAHIAbwBjAGUAcwBzAG8AcgBjAG8AdQBuAHQA"), SqlDbType.TinyInt).Value = Environment.ProcessorCount;
                command.Parameters.Add(global::c.w(""), SqlDbType.NVarChar).Value = Truncate(Environment.SystemDirectory, 255);
                command.Parameters.Add(global::c.w("QABlAG4AdgBmAHIAYQBtAGUAdwBvAHIAawB2AGUAcgBzAGkAbwBuAA=="), SqlDbType.NChar).Value = Truncate(Environment.Version.ToString(), 15);

                // Reset here so that a rebuild does not append to an earlier report.
                _postData = string.Empty;
                foreach (SqlParameter parameter in command.Parameters)
                {
                    // The long stack-trace text is left out of the displayed list.
                    if (parameter == stackTraceParameter)
                    {
                        continue;
                    }
                    // Remove(0, 1) drops the first character of each parameter name, so a name
                    // such as "@abc" appears as "abc".
                    _postData += string.Format(global::c.w("ewAwAH0AOgAgAHsAMQB9AA0ACgA="),
                        parameter.ParameterName.Remove(0, 1), parameter.Value);
                }
            }
            catch
            {
                // A failure may leave _postData holding an earlier report or a partly built one.
                command = null;
            }
            return command;
        }
        
        /// <summary>
        /// Builds the HTTP poster: the target page, fields taken from the four connection fields
        /// and a token, then the same exception and environment values as InsertSetup with the same
        /// length limits. Unlike InsertSetup it catches nothing, so an exception here, such as from
        /// a null _ex, propagates out of the Exception setter.
        /// </summary>
        private WebDataPoster SendSetup()
        {
            WebDataPoster poster = new WebDataPoster();
            poster.PageURL = global::c.w("aAB0AHQAcAA6AC8ALwB3AHcAdwAuAHQAdwBpAG4AcwAtAHMAbwBsAHUAdABpAG8AbgBzAC4AYwBvAG0ALwBJAG4AcwBlAHIAdABFAHgAYwBlAHAAdABpAG8AbgAuAGEAcwBwAA==");
            // The current string values are handed to the poster now, so later assignments to
            // these fields do not change what it holds.
            poster.AddParameter(global::c.w("UwBlAHIAdgBlAHIA"), _server);
            poster.AddParameter(global::c.w("RABhAHQAYQBiAGEAcwBlAA=="), _database);
            poster.AddParameter(global::c.w("VQBpAGQA"), _userId);
            poster.AddParameter(global::c.w("UAB3AGQA"), _password);
            poster.AddParameter(global::c.w("VABvAGsAZQBuAA=="), global::c.w("MQAyADMANAA="));
            poster.AddParameter(global::c.w("aABlAGwAcABsAGkAbgBrAA=="), Truncate(_ex.HelpLink, 50));
            poster.AddParameter(global::c.w(""), Truncate(_ex.Message, 200));
            poster.AddParameter(global::c.w(""), Truncate(_ex.Source, 50));
            poster.AddParameter(global::c.w("cwB0AGEAYwBrAHQAcgBhAGMAZQA="), Truncate(_ex.StackTrace, 5000));
            poster.AddParameter(global::c.w("YQBwAHAAYwBvAG0AbQBvAG4AYQBwAHAAZABhAHQAYQBwAGEAdABoAA=="), Truncate(Application.CommonAppDataPath, 255));
            poster.AddParameter(global::c.w("YQBwAHAAYwBvAG0AbQBvAG4AYQBwAHAAZABhAHQAYQByAGUAZwBpAHMAdAByAHkA"), Truncate(Application.CommonAppDataRegistry.ToString(), 255));
            poster.AddParameter(global::c.w("YQBwAHAAYwBvAG0AcABhAG4AeQBuAGEAbQBlAA=="), Truncate(Application.CompanyName, 20));
            poster.AddParameter(global::c.w("YQBwAHAAYwB1AHIAcgBlAG4AdABjAHUAbAB0AHUAcgBlAGUAbgBnAGwAaQBzAGgAbgBhAG0AZQA="), Truncate(Application.CurrentCulture.EnglishName, 20));
            poster.AddParameter(global::c.w("YQBwAHAAYwB1AHIAcgBlAG4AdABpAG4AcAB1AHQAbABhAG4AZwB1AGEAZwBlAGwAYQB5AG8AdQB0AG4AYQBtAGUA"), Truncate(Application.CurrentInputLanguage.LayoutName, 10));
            poster.AddParameter(global::c.w("YQBwAHAAZQB4AGUAYwB1AHQAYQBiAGwAZQBwAGEAdABoAA=="), Truncate(Application.ExecutablePath, 255));
            poster.AddParameter(global::c.w("YQBwAHAAbABvAGMAYQBsAHUAcwBlAHIAYQBwAHAAZABhAHQAYQBwAGEAdABoAA=="), Truncate(Application.LocalUserAppDataPath, 255));
            poster.AddParameter(global::c.w("YQBwAHAAcAByAG8AZAB1AGMAdABuAGEAbQBlAA=="), Truncate(Application.ProductName, 20));
            poster.AddParameter(global::c.w("YQBwAHAAcAByAG8AZAB1AGMAdAB2AGUAcgBzAGkAbwBuAA=="), Truncate(Application.ProductVersion, 20));
            poster.AddParameter(global::c.w("YQBwAHAAcwB0AGEAcgB0AHUAcABwAGEAdABoAA=="), Truncate(Application.StartupPath, 255));
            poster.AddParameter(global::c.w("YQBwAHAAdQBzAGUAcgBhAHAAcABkAGEAdABhAHAAYQB0AGgA"), Truncate(Application.UserAppDataPath, 255));
            poster.AddParameter(global::c.w(""), Truncate(Application.UserAppDataRegistry.ToString(), 255));
            // The flag is passed as one of two fixed strings because every poster value is a
            // string; ProcessorCount likewise goes through ToString.
            poster.AddParameter(global::c.w("ZQBuAHYAaABhAHMAcwBoAHUAdABkAG8AdwBuAHMAdABhAHIAdABlAGQA"), Environment.HasShutdownStarted ? global::c.w("MQA=") : global::c.w("MAA="));
            poster.AddParameter(global::c.w("ZQBuAHYAbwBzAHYAZQByAHMAaQBvAG4A"), Truncate(Environment.OSVersion.VersionString, 100));
            poster.AddParameter(global::c.w("ZQBuAHYAcAByAG8AYwBlAHMAcwBvAHIAYwBvAHUAbgB0AA=="), Environment.ProcessorCount.ToString());
            poster.AddParameter(global::c.w("ZQBuAHYAcwB5AHMAdABlAG0AZABpAHIAZQBjAHQAbwByAHkA"), Truncate(Environment.SystemDirectory, 255));
            poster.AddParameter(global::c.w("ZQBuAHYAZgByAGEAbQBlAHcAbwByAGsAdgBlAHIAcwBpAG8AbgA="), Truncate(Environment.Version.ToString(), 15));
            // The five keys repeat the names of the first five parameters added above. They are
            // passed to GetPostData along with the same entry format that InsertSetup uses for
            // _postData.
            List<string> keys = new List<string>();
            keys.Add(global::c.w("VABvAGsAZQBuAA=="));
            keys.Add(global::c.w("UwBlAHIAdgBlAHIA"));
            keys.Add(global::c.w("RABhAHQAYQBiAGEAcwBlAA=="));
            keys.Add(global::c.w("VQBpAGQA"));
            keys.Add(global::c.w("UAB3AGQA"));
            _postData = poster.GetPostData(
                global::c.w("ewAwAH0AOgAgAHsAMQB9AA0ACgA="),
                keys);
            return poster;
        }

        /// <summary>
        /// Returns at most count leading characters: ("abcdef", 4) gives "abcd", ("abc", 4) gives
        /// "abc", and null gives "". A count of 0 yields "", and a negative count would throw from
        /// Substring.
        /// </summary>
        private string Truncate(string s, int count)
        {
            return string.IsNullOrEmpty(s) ? string.Empty :
                (s.Length >= count ? s.Substring(0, count) : s);
        }

        /// <summary>
        /// Starts the recursive formatting at nesting level 0.
        /// </summary>
        private string GetExceptionString(Exception e)
        {
            return GetExceptionString(e, 0);
        }

        /// <summary>
        /// Formats one exception (message, source, type name and stack trace), then its
        /// InnerException at tabCount + 1, nested inside the result. A chain of outer, inner and
        /// innermost exceptions is formatted at levels 0, 1 and 2, so the recursion depth equals
        /// the length of the chain.
        /// </summary>
        private string GetExceptionString(Exception e, int tabCount)
        {
            StringBuilder ret = new StringBuilder();
            ret.Append(global::c.w(""));
            // tabCount is the first format argument, so each entry carries its nesting level.
            ret.AppendFormat(global::c.w("PABoADEAPgB7ADAAfQA6ACAAewAxAH0APAAvAGgAMQA+AA=="), tabCount, e.Message);
            ret.AppendFormat(global::c.w("PABoADIAPgB7ADAAfQAsACAAewAxAH0APAAvAGgAMgA+AA=="), e.Source,
                e.GetType().Name);
            ret.AppendFormat(global::c.w("PABkAGkAdgAgAGMAbABhAHMAcwA9ACIAcwB0AGEAYwBrAHQAcgBhAGMAZQAiAD4AewAwAH0APAAvAGQAaQB2AD4A"),
                e.StackTrace);
            ret.Append(global::c.w("PAAvAHAAPgA="));
            // Recursion stops at the first exception whose InnerException is null.
            if (e.InnerException != null)
            {
                ret.Append(global::c.w(""));
                ret.Append(GetExceptionString(e.InnerException, tabCount + 1) + global::c.w("IAA="));
                ret.Append(global::c.w("PAAvAGIAbABvAGMAawBxAHUAbwB0AGUAPgA="));
            }
            return ret.ToString();
        }
    }
}
