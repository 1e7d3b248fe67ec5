namespace Dranefen.GUI {
	using System;
	using System.Drawing;
	using System.Windows.Forms;

	/// <summary>
	/// Shows the skinned message box and returns the answer given.
	/// </summary>
	public static class MsgBox {

		public static DialogResultType Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon) {
			return Show(text, caption, buttons, icon, MessageBoxDefaultButton.Button1, null);
		}

		public static DialogResultType Show(string text, string caption, MessageBoxIcon icon, IWin32Window owner) {
			return Show(text, caption, MessageBoxButtons.OK, icon, MessageBoxDefaultButton.Button1, owner);
		}

		public static DialogResultType Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, IWin32Window owner) {
			return Show(text, caption, buttons, icon, MessageBoxDefaultButton.Button1, owner);
		}

		public static DialogResultType Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton, IWin32Window owner) {
			return Show(text, caption, buttons, null, false, false, null, icon, defaultButton, owner);
		}

		/// <summary>
		/// Shows the box with the for-all check box; while it is ticked the answers are the "all" ones.
		/// </summary>
		public static DialogResultType Show(string text, string caption, MessageBoxButtons buttons, string forAllText, bool checkBoxForAllChecked, bool checkBoxForAllVisible, Bitmap pictureImage, MessageBoxIcon icon, IWin32Window owner) {
			return Show(text, caption, buttons, forAllText, checkBoxForAllChecked, checkBoxForAllVisible, pictureImage, icon, MessageBoxDefaultButton.Button1, owner);
		}

		static DialogResultType Show(string text, string caption, MessageBoxButtons buttons, string forAllText, bool checkBoxForAllChecked, bool checkBoxForAllVisible, Bitmap pictureImage, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton, IWin32Window owner) {
			// The box is made on the owner's thread, so it can be shown from any thread.
			Control ownerControl = owner as Control;
			if (ownerControl != null && ownerControl.InvokeRequired) {
				return (DialogResultType)ownerControl.Invoke(new Func<DialogResultType>(delegate {
					return Show(text, caption, buttons, forAllText, checkBoxForAllChecked, checkBoxForAllVisible, pictureImage, icon, defaultButton, owner);
				}));
			}
			using (MessageBoxForm form = new MessageBoxForm()) {
				// Message sizes the box from the parts set before it.
				form.Buttons = buttons;
				form.Icon = icon;
				form.CheckBoxForAllVisible = checkBoxForAllVisible;
				form.CheckBoxForAllChecked = checkBoxForAllChecked;
				form.ForAllText = forAllText;
				form.PictureImage = pictureImage;
				form.Title = caption;
				form.Message = text;
				form.DefaultButton = defaultButton;
				return form.Show(owner);
			}
		}
	}
}
