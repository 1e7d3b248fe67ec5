#region Using directives

using System;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.ComponentModel;
using System.Security.Permissions;
using Dranefen.General;

#endregion

namespace Dranefen.GUI
{
	/// <summary>
	/// The Dranefen.GUI.Button control.
	/// </summary>
	[ToolboxItem(true)]
	[DefaultProperty("Text")]
	public class Button : BaseControl, IButtonControl
	{
		private Image m_Image;
		private StringAlignment m_ImageAlignment;
		private Bitmap m_visibleImage;
		private DialogResult m_dialogResult;
		private bool m_enablePushState;
		private bool m_buttonsGroupMember;
		protected bool IsMouseDown;
		protected string DisplayText;
		
		/// <summary>
		/// Initializes a new instance of Dranefen.GUI.Button.
		/// </summary>
		public Button()
		{
		}
		
		/// <summary>
		/// Gets or sets the image that is displayed on a Dranefen.GUI.Button control.
		/// </summary>
		public virtual Image Image
		{
			get
			{
				return m_Image;
			}
			set
			{
				m_Image = value;
				if(value != null)
				{
					if(m_visibleImage != null)
						m_visibleImage.Dispose();
					// Both the Image and this copy are replaced when a new image is set, and the
					// previous copy is disposed first. Setting null keeps the old copy, but
					// OnPaint never draws it because Image is then null.
					m_visibleImage = value.Clone() as Bitmap;
					int size = 1;
					float emboss = 0.75F;
					float selection = 0.5F;
					bool preserveBlack = false;
					// The copy is embossed over its full bounds with fixed settings. The stored
					// Image is left untouched and is drawn while the button is enabled.
					Imaging.ApplyEmboss(m_visibleImage, size, emboss, selection, preserveBlack, new Rectangle(0, 0, m_visibleImage.Width, m_visibleImage.Height));
				}
				Invalidate();
			}
		}
	
		/// <summary>
		/// Gets or sets image alignment for Dranefen.GUI.Button control.
		/// </summary>
		[DefaultValue(StringAlignment.Near)]
		public virtual StringAlignment ImageAlignment
		{
			get
			{
				return m_ImageAlignment;
			}
			set
			{
				m_ImageAlignment = value;
				Invalidate();
			}
		}
	
		public override string Text
		{
			get { return base.Text; }
			set
			{
				base.Text = value;
				// Single ampersands are removed so that DisplayText shows the label without
				// mnemonic markers, while "&&" becomes one literal "&". For example, "Save &&
				// &Close" becomes "Save & Close".
				string t = Text;
				int index = t.IndexOf("&");
				while (index != -1)
				{
					// A trailing "&" has no character to mark, so it is left as it is and the scan
					// ends.
					if (index < t.Length - 1)
					{
						t = t.Remove(index, 1);
						// After removing the first "&" of a pair, the second one now sits at index
						// and is stepped over so that it stays in the text.
						if (index < t.Length && t.Substring(index, 1) == "&")
							index++;
						index = t.IndexOf("&", index);
					}
					else index = -1;
				}
				DisplayText = t;
			}
		}

		/// <summary>
		/// Gets or sets a value that indicates, whether the control push-state property can be changed. Default value is false.
		/// </summary>
		[DefaultValue(false)]
		public virtual bool EnablePushState
		{
			get	{ return m_enablePushState;}
			set
			{
				m_enablePushState = value;
				Invalidate();
			}
		}

		/// <summary>
		/// Gets or sets a value that indicates whether a Dranefen.GUI.Button is pushed or not.
		/// </summary>
		[DefaultValue(false)]
        [Browsable( true )]
        [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Always)]
		public override bool Pushed
		{
			// Pushed always reads false while EnablePushState is off, whatever the base value
			// holds.
			get { return EnablePushState ? base.Pushed : false; }
			set
			{
				if (EnablePushState)
				{
					base.Pushed = value;
					// Pushing a group member releases every other group member that is a sibling
					// Button under the same parent. Non-members and buttons under other parents
					// are not affected.
					if (value && ButtonsGroupMember)
					{
                        if (Parent != null)
                        {
                            ControlCollection controls = Parent.Controls;
                            foreach (Control ctrl in controls)
                            if (ctrl is Button && !ctrl.Equals(this))
                            {
                                Button b = ctrl as Button;
                                if (b.ButtonsGroupMember)
                                    b.Pushed = false;
                            }
                        }
					}
				}
                else
                {
                    // With push state disabled, any attempt to set Pushed forces the base value to
                    // false.
                    base.Pushed = false;
                }
				Invalidate();
			}
		}
				
		/// <summary>
		/// Gets or sets a value, indicating whether a Dranefen.GUI.Button is a member of a buttons group.
		/// </summary>
		[DefaultValue(false)]
		public bool ButtonsGroupMember
		{
			get	{ return m_buttonsGroupMember;}
			set
			{
				m_buttonsGroupMember = value;
			}
		}

		protected override string DefaultSkinPath
		{
			get
			{
				// An inherited skin is taken from the hosting SkinnedForm only when that form
				// gives a non-empty path. Otherwise DefaultSkinFile is used.
				if (SkinType == SkinType.Inherit && FindForm() is SkinnedForm)
				{
					SkinnedForm frm = (SkinnedForm)FindForm();
					if (!string.IsNullOrEmpty(frm.SkinDesign.Button.Path))
						return frm.SkinDesign.Button.Path;
				}
				return this.DefaultSkinFile;
			}
		}

		protected override Color DefaultBaseColor
		{
			get 
			{
				if (BaseColorType == SkinType.Inherit && FindForm() is SkinnedForm)
				{
					SkinnedForm frm = (SkinnedForm)FindForm();
					if (frm.SkinDesign.Button.BaseColor != Color.Empty)
						return frm.SkinDesign.Button.BaseColor;
				}
				return base.DefaultBaseColor;
			}
		}
	

		/// <summary>
		/// Draws the control text.
		/// </summary>
		/// <param name="pevent">Contains information/of the event data.</param>
        protected override void DrawText(PaintEventArgs pevent)
        {
            this.DrawText(this.DisplayText, pevent, this.ClientRectangle);
        }

        protected override void DrawText(PaintEventArgs pevent, Rectangle location)
        {
            this.DrawText(this.DisplayText, pevent, location);
        }

        protected override void DrawText(string text, PaintEventArgs pevent, Rectangle location, Color textColor, Font font)
		{
            if (this.Image != null)
            {
                StringFormat format = this.TextFormat;
                // Space for the image is taken out of the text rectangle in step with OnPaint.
                // Text aligned Near gives up the bottom band of image height, and text aligned Far
                // is shifted below the image. Centered text keeps its full height.
                switch (format.LineAlignment)
                {
                    case StringAlignment.Near:
                        location.Height = location.Height - this.Image.Height;
                        break;
                    case StringAlignment.Far:
                        location.Y = location.Y + this.Image.Height;
                        location.Height = location.Height - this.Image.Height;
                        break;
                }
                // The image column is removed from the left side or the right side to match
                // ImageAlignment. Center alignment leaves the width unchanged, so the text may
                // overlap the image.
                switch (this.ImageAlignment)
                {
                    case StringAlignment.Near:
                        location.Width = location.Width - this.Image.Width;
                        location.X = location.X + this.Image.Width;
                        break;
                    case StringAlignment.Far:
                        location.Width = location.Width - this.Image.Width;
                        break;
                }
            }
            base.DrawText(text, pevent, location, textColor, font);
		}

		protected override bool ProcessMnemonic(char charCode)
		{
			if(IsMnemonic(charCode, this.Text))
			{
				OnClick(EventArgs.Empty);
				return true;
			}
			return base.ProcessMnemonic(charCode);
		}

		/// <summary>
		/// Raises the Paint event.
		/// </summary>
		/// <param name="pevent">PaintEventArgs that contains the event data.</param>
		protected override void OnPaint(PaintEventArgs pevent)
		{
			base.OnPaint(pevent);
			if (this.Image != null)
			{
				int iX = 0, iY = 0;
				StringFormat format = this.TextFormat;
				// The image goes on the opposite vertical side from the text. For example, in a 40
				// px tall client area with a 16 px image and Near text, iY is 24.
				switch (format.LineAlignment)
				{
					case StringAlignment.Near:
						iY = (this.ClientSize.Height - this.Image.Height);
						break;
					case StringAlignment.Center:
						iY = (this.ClientSize.Height - this.Image.Height) / 2;
						break;
					case StringAlignment.Far:
						iY = 0;
						break;	
				}
				
				switch (this.ImageAlignment)
				{
					case StringAlignment.Far:
						iX = this.ClientSize.Width - this.Image.Width;
						break;
					case StringAlignment.Center:
						iX = (this.ClientSize.Width - this.Image.Width) / 2;
						break;
				}
				
				// A disabled button draws the embossed copy made in the Image setter instead of
				// the original image.
				if (this.Enabled)
					pevent.Graphics.DrawImageUnscaled(this.Image, new Point(iX, iY));
				else
					pevent.Graphics.DrawImageUnscaled(this.m_visibleImage, new Point(iX, iY));
			}

		}

		/// <summary>
		/// Raises the Dranefen.GUI.Button.Click event.
		/// </summary>
		/// <param name="e">EventArgs that contains the event data.</param>
		protected override void OnClick(EventArgs e)
		{
			// A button with a DialogResult sets that result on its parent form and closes the form
			// before any push-state handling runs.
			if (this.ParentForm != null && DialogResult != DialogResult.None)
			{
				this.ParentForm.DialogResult = DialogResult;
				this.ParentForm.Close();
			}
			if (this.EnablePushState)
			{
				if (Pushed)
				{
					// In a group, clicking a pushed button leaves it pushed, so one member always
					// stays down. A standalone toggle flips back to released.
					if (!ButtonsGroupMember)
						Pushed = false;
				}
				else
				{
					Pushed = true;
				}				
			}
			else
			{
				this.CurrentState = ControlStates.Normal;
				if (CurrentStructure.ActiveAvailable)
					EffectTimer.Start();
			}
			Invalidate();
			// The Click event is raised only when no mouse button is held down. OnMouseDown sets
			// the flag, and OnMouseUp clears it before it calls OnClick.
			if (!this.IsMouseDown)
				base.OnClick(e);
		}
		
		/// <summary>
		/// Raises the Dranefen.GUI.Button.MouseClick event.
		/// </summary>
		/// <param name="e">MouseEventArgs that contains the event data.</param>
		protected override void OnMouseClick(MouseEventArgs e)
		{
			if (!this.IsMouseDown)
				base.OnMouseClick(e);
		}
		
		/// <summary>
		/// Raises the Dranefen.GUI.Button.MouseDown event.
		/// </summary>
		/// <param name="mevent">MouseEventArgs that contains the event data.</param>
		protected override void OnMouseDown(MouseEventArgs mevent)
		{
			IsMouseDown = true;
			base.OnMouseDown(mevent);
		}
		
		/// <summary>
		/// Raises the Dranefen.GUI.Button.MouseUp event.
		/// </summary>
		/// <param name="mevent">MouseEventArgs that contains the event data.</param>
		protected override void OnMouseUp(MouseEventArgs mevent)
		{
			// The flag must be cleared before OnClick and OnMouseClick are called, or both would
			// suppress their events for this click. Only a left button released over the button
			// clicks it.
			IsMouseDown = false;
			if (mevent.Button == MouseButtons.Left && ClientRectangle.Contains(mevent.Location))
			{
				OnClick(mevent);
				OnMouseClick(mevent);
			}
			base.OnMouseUp(mevent);
		}
		
		/// <summary>
		/// Releases the resources used by the control.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Only the embossed copy is disposed here. The Image that was assigned is just
			// released, not disposed.
			Memory.DisposeObject(this.m_visibleImage);
			m_Image = null;
			base.Dispose(disposing);
		}
		
		#region IButtonControl elements
		
		/// <summary>
		/// Gets or sets a value Dranefen.GUI.Button dialog result.
		/// </summary>
		[DefaultValue(DialogResult.None)]
		public DialogResult DialogResult
		{
			get
			{
				return m_dialogResult;
			}
			set
			{
				m_dialogResult = value;
			}
		}
		
		/// <summary>
		/// Notifies a control that it is the default button so that its appearance and
		/// behavior is adjusted accordingly.
		/// </summary>
		public void NotifyDefault(bool value)
		{}
		
		/// <summary>
		/// Generates a Click event for a Dranefen.GUI.Button control.
		/// </summary>
		public void PerformClick()
		{
			// PerformClick does nothing when the control cannot be selected, for example when it
			// is disabled or hidden.
			if(this.CanSelect)
				this.OnClick(EventArgs.Empty);
		}
		#endregion
	}
}
