using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Dranefen.General;
using Dranefen.General.Forms;
using Dranefen.GUI;
using Xunit;
using static Dranefen.Tests.Ui;

namespace Dranefen.Tests
{
    public class DialogsTests
    {
        [Fact]
        public void MsgBoxShowsTheMessageAndReturnsTheAnswerGiven()
        {
            string shown = null;
            Assert.Equal(DialogResultType.OK, Answer(() => MsgBox.Show("Disk is full.", "Saving", MessageBoxButtons.OK, MessageBoxIcon.Error),
                box => { shown = box.Text + "|" + Find(box, "labelText").Text; Click(box, "buttonOk"); }));
            Assert.Equal("Saving|Disk is full.", shown);
            Assert.Equal(DialogResultType.No, Answer(() => MsgBox.Show("Delete it?", "Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2, null),
                box => Click(box, "buttonNo")));
            // With the "don't ask again" box checked, Yes gives the combined answer.
            Assert.Equal(DialogResultType.YesAndDontAskAgain, Answer(() => MsgBox.Show("Exit?", "Exit", MessageBoxButtons.YesNo, "Don't ask again", false, true, null, MessageBoxIcon.Question, null),
                box => { Check(box, "checkBoxForAll", true); Click(box, "buttonYes"); }));
            // Closed by its close button after the earlier Yes, the box gives no answer.
            Assert.Equal(DialogResultType.None, Answer(() => MsgBox.Show("Exit?", "Exit", MessageBoxButtons.YesNo, MessageBoxIcon.Question, (IWin32Window)null),
                box =>
                {
                    // The close button's region is read by reflection, and a left mouse-up is sent
                    // at its centre.
                    Rectangle close = (Rectangle)typeof(SkinnedForm).GetField("CloseButtonRegion", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
                    typeof(SkinnedForm).GetMethod("OnMouseUp", BindingFlags.NonPublic | BindingFlags.Instance)
                        .Invoke(box, new object[] { new MouseEventArgs(MouseButtons.Left, 1, close.X + close.Width / 2, close.Y + close.Height / 2, 0) });
                }));
        }

        [Fact]
        public void ExceptionDialogShowsTheExceptionInItsInformationAndCancelAborts()
        {
            Exception error = new InvalidOperationException("Disk is full.");
            string information = null, sent = null, asked = null;
            // step runs on across both dialogs, so the second dialog starts at 3.
            int step = 0;
            using (ExceptionDialog dialog = new ExceptionDialog(error))
            {
                Drive(() => InvokeManager.ShowDialogForm(dialog), () =>
                {
                    Form info = Open("ExceptionInformation");
                    if (step == 0 && dialog.Visible)
                    {
                        step = 1;
                        // "Show info" opens its dialog modally, so it is clicked outside this timer tick.
                        dialog.BeginInvoke(new MethodInvoker(() => Click(dialog, "sinfoButton")));
                    }
                    else if (step == 1 && info != null)
                    {
                        step = 2;
                        information = Find(info, "tbException").Text;
                        sent = Find(info, "tbPostData").Text;
                        info.Close();
                    }
                    else if (step == 2 && info == null)
                    {
                        step = 3;
                        Click(dialog, "cancelButton");
                    }
                });
                Assert.Equal(DialogResult.Abort, dialog.DialogResult);
            }
            Assert.Contains("Disk is full.", information);
            // The report to send is prepared with the dialog.
            Assert.NotEmpty(sent);

            // Send: the error-report server is not here, so the send ends in its own error box, whose No closes the dialog.
            using (ExceptionDialog dialog = new ExceptionDialog(error))
            {
                Drive(() => InvokeManager.ShowDialogForm(dialog), () =>
                {
                    if (step == 3 && dialog.Visible)
                    {
                        step = 4;
                        Click(dialog, "saveButton");
                    }
                    else if (step == 4)
                        Ui.Answer("buttonNo", text => asked = text);
                });
                Assert.NotEqual(DialogResult.Abort, dialog.DialogResult);
            }
            Assert.NotEmpty(asked);
        }

        [Fact]
        public void ExceptionDialogAskedFromAWorkerThreadHandsTheAbortBack()
        {
            using (Form owner = new Form())
            {
                owner.Show();
                bool aborted = false;
                // The worker blocks inside ShowExceptionDialog while this thread pumps messages,
                // so the dialog can be shown and answered.
                System.Threading.Thread worker = new System.Threading.Thread(() => MainApplication.ShowExceptionDialog(new InvalidOperationException("Disk is full."), owner, ref aborted));
                worker.Start();
                Drive(() => Pump(() => !worker.IsAlive), () =>
                {
                    Form dialog = Open("ExceptionDialog");
                    if (dialog != null)
                        Click(dialog, "cancelButton");
                });
                // aborted is read only after the worker has ended, so its write is complete.
                Assert.True(aborted);
            }
        }

        static DialogResultType Answer(Func<DialogResultType> show, Action<Form> answer)
        {
            DialogResultType result = DialogResultType.None;
            bool answered = false;
            Drive(() => result = show(), () =>
            {
                Form box = Open("MessageBoxForm");
                // answered keeps later ticks from answering again while the box is closing.
                if (box != null && !answered)
                {
                    answered = true;
                    answer(box);
                }
            });
            return result;
        }

        /// <summary>Runs show, which waits in a modal loop, while a timer calls step every 100 ms; a failing step, or 20 s, closes the open forms.</summary>
        static void Drive(Action show, Action step)
        {
            Exception failure = null;
            int ticks = 0;
            // This is the Windows Forms timer, whose ticks are dispatched by the modal loop that
            // show runs on this thread.
            using (Timer timer = new Timer())
            {
                timer.Interval = 100;
                timer.Tick += delegate
                {
                    try
                    {
                        // 200 ticks of 100 ms is the 20 s limit.
                        if (++ticks > 200)
                            throw new TimeoutException("The dialog was not answered.");
                        step();
                    }
                    catch (Exception e)
                    {
                        // Only the first failure is kept; closing the forms can raise further
                        // ones.
                        failure = failure ?? e;
                        timer.Stop();
                        // The forms are copied to an array first, because closing one changes
                        // Application.OpenForms.
                        foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
                            form.Close();
                    }
                };
                timer.Start();
                show();
            }
            if (failure != null)
                throw failure;
        }
    }
}
