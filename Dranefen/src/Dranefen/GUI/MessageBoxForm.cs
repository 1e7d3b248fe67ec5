/*
 * Shows a modal message box built from ready-made button panels, with an optional system icon and
 * side picture, and sizes the window around the message label. Setting Buttons picks the panel
 * shown in panelsHost and centers its buttons through OnResize. DefaultButton focuses a control by
 * its index in that panel, so it should be set after Buttons. Message works out the window size
 * from the icon, the picture and the checkbox row, so it should be set after Icon, PictureImage
 * and CheckBoxForAllVisible. Show clears the result, passes the form to InvokeManager and returns
 * the value a button handler recorded, which is an "All" variant when the for-all checkbox is
 * ticked.
 */
namespace Dranefen.GUI {
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Media;
	using System.Windows.Forms;
	using Dranefen.General;

	[ToolboxItem(false)]
	sealed partial class MessageBoxForm : SkinnedForm, IMessageBoxForm {

		#region IMessageBoxForm

		/// <summary>
		/// Unlike Show, this path does not clear dialogResultType first, so a result left from an
		/// earlier showing stays until a button sets a new one.
		/// </summary>
		void IMessageBoxForm.ShowModal(IWin32Window ownerWindow) {
			ShowDialog(ownerWindow);
		}

		/// <summary>
		/// Returns true when the calling thread is not the thread that created the form's handle.
		/// </summary>
		bool IMessageBoxForm.AsyncInvokeRequired {
			get { return this.InvokeRequired; }
		}
		#endregion

		IContainer components = null;
		private System.Windows.Forms.Label labelText;
		private Button buttonAbort;
		private CheckBox checkBoxForAll;
		private PanelsHost panelsHost;
		private HostedPanel panelOk;
		private HostedPanel panelAbortRetryIgnore;
		private Button buttonRetry;
		private Button buttonIgnore;
		private Button buttonOk;
		private HostedPanel panelRetryCancel;
		private HostedPanel panelYesNoCancel;
		private HostedPanel panelYesNo;
		private HostedPanel panelOkCancel;
		private Button buttonCancel;
		private Button buttonYes;
		private Button buttonNo;
		private Button buttonOkCancelCancel;
		private Button buttonOkCancelOk;
		private Button buttonRetryCancelRetry;
		private Button buttonRetryCancelCancel;
		private Button buttonYesNoCancelYes;
		private Button buttonYesNoCancelNo;
		private PictureBox pictureBox;
		private System.Windows.Forms.Panel panelImageArea;
		private System.Windows.Forms.Panel panelButtonsArea;
		private System.Windows.Forms.PictureBox pictureBoxIcon;
		private System.Windows.Forms.Panel panelIconArea;
		string message;
		string title;
		DialogResultType dialogResultType;
        string forAllText;
		bool checkBoxForAllVisible;
		/// <summary>
		/// The CheckBoxForAllChecked getter reads the checkbox itself, so this field only keeps the
		/// value that was last assigned.
		/// </summary>
		bool checkBoxForAllChecked;

		Bitmap pictureImage;

		MessageBoxButtons buttons = MessageBoxButtons.OK;
        MessageBoxIcon icon;
        /// <summary>
        /// UpdateDefaultButton falls back to the first control when the selected panel has fewer
        /// than three.
        /// </summary>
        MessageBoxDefaultButton defaultButton = MessageBoxDefaultButton.Button3;
        public MessageBoxForm() {
			InitializeComponent();
		}

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
		[DefaultValue(MessageBoxButtons.OK)]
		public MessageBoxButtons Buttons {
			get { return buttons; }
			// Besides changing the panel, this also replaces CancelButton, which decides which
			// button Escape clicks.
			set {
				buttons = value;
				UpdateButtonsArea();
			}
		}

		[DefaultValue(MessageBoxDefaultButton.Button1)]
		public MessageBoxDefaultButton DefaultButton {
			get { return defaultButton; }
			// This focuses a control right away in whichever panel is selected now, so setting
			// Buttons afterwards does not move the focus.
			set {
				defaultButton = value;
				UpdateDefaultButton();
			}
		}
		[DefaultValue(MessageBoxIcon.None)]
		public MessageBoxIcon Icon {
			get { return icon; }
			set {
				icon = value;

				// Error, Stop, Warning and Information share values with Hand, Exclamation and
				// Asterisk, so every named icon hits a case. Only None clears the flag; a value
				// outside the enum keeps the previous image and leaves the area visible.
				bool iconVisible = true;
				switch (icon) {
					case MessageBoxIcon.None:
						// Called with no arguments, this leaves the old image in place; hiding
						// panelIconArea is what removes the icon.
						UpdateIcon();
						iconVisible = false;
						break;
					case MessageBoxIcon.Hand: // == Error, Stop
						UpdateIcon(SystemIcons.Error.ToBitmap());
						break;
					case MessageBoxIcon.Question:
						UpdateIcon(SystemIcons.Question.ToBitmap());
						break;
					case MessageBoxIcon.Exclamation: // == Warning
						UpdateIcon(SystemIcons.Exclamation.ToBitmap());
						break;
					case MessageBoxIcon.Asterisk: // == Information
						UpdateIcon(SystemIcons.Information.ToBitmap());
						break;
				}
				panelIconArea.Visible = iconVisible;
			}
		}
        [DefaultValue(null)]
        public string ForAllText {
            get { return forAllText; }
            set {
                forAllText = value;
                checkBoxForAll.Text = value;
            }
        }
		[DefaultValue(null)]
		public string Title {
			get { return title; }
			set {
				title = value;
				this.Text = value;
			}
		}

		[DefaultValue("")]
		public string Message {
			get { return message; }
			set {
				message = value;
				// The difference between the form and ContainerPanel is the space around the
				// content. For example, a 300x150 form with a 284x111 container reserves 16x39,
				// and the button row's height is added to that.
				var sizeMinimum = new Size(this.Width - this.ContainerPanel.Width, this.Height - this.ContainerPanel.Height);
				sizeMinimum.Height += panelsHost.Height;
				// This reads the field, so the checkbox row is counted only if
				// CheckBoxForAllVisible was set before Message.
				if (checkBoxForAllVisible) {
					sizeMinimum.Height += panelButtonsArea.Height;
				}
				if (pictureImage != null) {
					sizeMinimum.Width += panelImageArea.Width;
				}
				if (icon != MessageBoxIcon.None) {
					sizeMinimum.Width += panelIconArea.Width;
				}
				// The label is capped at the form's maximum size minus the reserved space, so the
				// finished window cannot go past MaximumSize.
				labelText.MaximumSize = this.MaximumSize - sizeMinimum;
				labelText.Text = value;

				// For example, a 200x40 label plus 60x100 reserved gives 260x140. With MinimumSize
				// 270x120, the width is raised to 270 and the height stays 140.
				var sizeInclLabel = labelText.Size + sizeMinimum;
				sizeInclLabel.Height = (sizeInclLabel.Height > this.MinimumSize.Height) ? sizeInclLabel.Height : this.MinimumSize.Height;
				sizeInclLabel.Width = (sizeInclLabel.Width > this.MinimumSize.Width) ? sizeInclLabel.Width : this.MinimumSize.Width;

				this.Size = sizeInclLabel;

				// With a 48-pixel icon area and a 20-pixel label, the label is placed at
				// y=(48-20)/2=14. Returning here skips the reset to the top.
				if (icon != MessageBoxIcon.None && labelText.Size.Height < panelIconArea.Height) {
					this.labelText.Location = new Point(labelText.Location.X, (panelIconArea.Height - labelText.Size.Height) / 2); // Center the text
					return;
				}
				this.labelText.Location = new Point(this.labelText.Location.X, 0);
			}
		}
        [DefaultValue(false)]
		public bool CheckBoxForAllVisible {
			get { return checkBoxForAllVisible; }
			set {
				checkBoxForAllVisible = value;
				// Unticking the checkbox when it is hidden keeps the button handlers from
				// returning an "All" result.
				if (!value) {
					checkBoxForAll.Checked = false;
				}
				panelButtonsArea.Visible = value;
			}
		}
		[DefaultValue(false)]
		public bool CheckBoxForAllChecked {
			// Reading the control picks up changes the user makes by clicking the checkbox.
			get { return checkBoxForAll.Checked; }
			set {
				checkBoxForAllChecked = value;
				checkBoxForAll.Checked = value;
			}
		}

        [DefaultValue(null)]
        public Bitmap PictureImage {
            get { return pictureImage; }
            set {
                pictureImage = value;
                UpdateImage();
            }
        }

		public DialogResultType Result {
			get { return dialogResultType; }
		}
		#region Show

		public DialogResultType Show() {
			return Show(default(IWin32Window));
		}

		/// <summary>
		/// This method is the same as ShowDialog() but supposed to be called from non-GUI thread.
		/// </summary>
		public DialogResultType Show(IWin32Window owner) {
			// Clearing the result keeps a value from an earlier showing from being returned.
			dialogResultType = DialogResultType.None;
			InvokeManager.ShowDialogForm(this, owner);
			// dialogResultType is set only by the button handlers, so closing any other way
			// returns None.
			return dialogResultType;
		}
		#endregion
		#region UpdateDialogType

		void UpdateButtonsArea() {
			HostedPanel panel;
			switch (buttons) {
				case MessageBoxButtons.AbortRetryIgnore:
					panel = panelAbortRetryIgnore;
					this.CancelButton = buttonAbort;
					break;
				case MessageBoxButtons.OKCancel:
					panel = panelOkCancel;
					this.CancelButton = buttonOkCancelCancel;
					break;
				case MessageBoxButtons.RetryCancel:
					panel = panelRetryCancel;
					this.CancelButton = buttonRetryCancelCancel;
					break;
				case MessageBoxButtons.YesNo:
					panel = panelYesNo;
					// YesNo has no Cancel button, so Escape clicks No.
					this.CancelButton = buttonNo;
					break;
				case MessageBoxButtons.YesNoCancel:
					panel = panelYesNoCancel;
					this.CancelButton = buttonCancel;
					break;
				// OK, and any value not listed above, gets the single-button panel with no
				// CancelButton.
				default:
					panel = panelOk;
					this.CancelButton = null;
					break;
			}
			panelsHost.SelectedPanel = panel;

			// Called directly so the new panel's buttons are centered even though the form size
			// has not changed.
			OnResize(EventArgs.Empty);
		}

		void UpdateSelectedPanel(params object[] args) {
			// Anything that is not a HostedPanel becomes null here.
			panelsHost.SelectedPanel = args[0] as HostedPanel;
		}

		void UpdateDefaultButton() {
            // Indexes follow the order of the panel's child controls. For example, OKCancel with
            // Button3 has only two controls, so Controls[0] gets the focus.
            switch (defaultButton) {
                case MessageBoxDefaultButton.Button1:
                    panelsHost.SelectedPanel.Controls[0].Focus();
					break;
                case MessageBoxDefaultButton.Button2:
					if (panelsHost.SelectedPanel.Controls.Count > 1) {
						panelsHost.SelectedPanel.Controls[1].Focus();
					} else {
						panelsHost.SelectedPanel.Controls[0].Focus();
					}
                    break;
                case MessageBoxDefaultButton.Button3:
					if (panelsHost.SelectedPanel.Controls.Count > 2) {
						panelsHost.SelectedPanel.Controls[2].Focus();
					} else {
						panelsHost.SelectedPanel.Controls[0].Focus();
					}
                    break;
            }
		}
		#endregion
		#region Layout

		protected override void OnResize(EventArgs e) {
			base.OnResize(e);
			// The resize event can be raised before panelsHost has been assigned.
			if (panelsHost == null) {
				return;
			}
			var selectedPanel = panelsHost.SelectedPanel;
			var controls = selectedPanel.Controls;
			if (controls.Count == 0) return;
			const int interval = 2;
			// Every button is taken to be as wide as the first, and a trailing gap is counted.
			// Three 75-pixel buttons give (75+2)*3=231; in a 300-pixel host, left=(300-231)/2=34,
			// so the buttons sit at x=34, 111 and 188.
			int totalWidth = (controls[0].Width + interval) * controls.Count;

			int left = (panelsHost.Width - totalWidth) / 2;
			int top = (panelsHost.Height - controls[0].Height) / 2;
			foreach (Control control in panelsHost.SelectedPanel.Controls) {
				control.Location = new Point(left, top);
				left += control.Width + interval;
			}
		}
		#endregion
		#region Event handlers

		/// <summary>
		/// Each handler follows the same pattern: a ticked checkbox selects the "All" variant, and
		/// Close ends the modal loop so Show can return the stored value.
		/// </summary>
		private void OnOkButtonClick(object sender, EventArgs e) {
			if (checkBoxForAll.Checked) {
				dialogResultType = DialogResultType.OKAll;
			} else {
				dialogResultType = DialogResultType.OK;
			}
			Close();
		}
		private void OnAbortButtonClick(object sender, EventArgs e) {
			if (checkBoxForAll.Checked) {
				dialogResultType = DialogResultType.AbortAll;
			} else {
				dialogResultType = DialogResultType.Abort;
			}
			Close();
		}
		private void OnRetryButtonClick(object sender, EventArgs e) {
			if (checkBoxForAll.Checked) {
				dialogResultType = DialogResultType.RetryAll;
			} else {
				dialogResultType = DialogResultType.Retry;
			}
			Close();
		}
		private void OnIgnoreButtonClick(object sender, EventArgs e) {
			if (checkBoxForAll.Checked) {
				dialogResultType = DialogResultType.IgnoreAll;
			} else {
				dialogResultType = DialogResultType.Ignore;
			}
			Close();
		}
		private void OnCancelButtonClick(object sender, EventArgs e) {
			if (checkBoxForAll.Checked) {
				dialogResultType = DialogResultType.CancelAll;
			} else {
				dialogResultType = DialogResultType.Cancel;
			}
			Close();
		}
		private void OnYesButtonClick(object sender, EventArgs e) {
			if (checkBoxForAll.Checked) {
				dialogResultType = DialogResultType.YesToAll;
			} else {
				dialogResultType = DialogResultType.Yes;
			}
			Close();
		}
		private void OnNoButtonClick(object sender, EventArgs e) {
			if (checkBoxForAll.Checked) {
				dialogResultType = DialogResultType.NoToAll;
			} else {
				dialogResultType = DialogResultType.No;
			}
			Close();
		}
		#endregion
		protected override void OnShown(EventArgs e) {
            // Because of the shared enum values, the Error and Stop checks match the same value as
            // Hand. None, or any other value, plays the plain Beep.
            if (icon == MessageBoxIcon.Hand || icon == MessageBoxIcon.Error || icon == MessageBoxIcon.Stop) {
				SystemSounds.Hand.Play();
            } else if (icon == MessageBoxIcon.Question) {
                SystemSounds.Question.Play();
            } else if (icon == MessageBoxIcon.Exclamation || icon == MessageBoxIcon.Warning) {
                SystemSounds.Exclamation.Play();
            } else if (icon == MessageBoxIcon.Asterisk || icon == MessageBoxIcon.Information) {
                SystemSounds.Asterisk.Play();
            } else SystemSounds.Beep.Play();
			// The sound starts before base.OnShown raises the Shown event to subscribers.
			base.OnShown(e);
		}
		#region Image area

		void UpdateIcon(params object[] args) {
			// If no argument is given, the current image is kept; an argument that is not a Bitmap
			// sets the image to null.
			if (args.Length > 0) {
				pictureBoxIcon.Image = args[0] as Bitmap;
			}
		}

		private void UpdateImage() {
			// The minimum size matters because Message never shrinks the window below it.
			if (pictureImage == null) {
				panelImageArea.Visible = false;

				//set normal size
				this.MinimumSize = new Size(270, 120);
                
				return;
			}
			this.pictureBox.Image = pictureImage;
			this.panelImageArea.Visible = true;
			// The extra 20 pixels of minimum height leave room for the picture area. Message reads
			// pictureImage, so assign PictureImage before Message.
			this.MinimumSize = new Size(270, 140);
        }
		#endregion
	}
}
