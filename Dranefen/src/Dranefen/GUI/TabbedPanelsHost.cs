/*
 * Hosts HostedPanel children and builds a TabButton for each, kept in a dictionary keyed by panel,
 * so the two stay paired while panels are added or removed. Every change to panels, size, padding,
 * margin or tab settings goes through RepositionControls. It fits each panel into one shared
 * rectangle below the tab strip, then sizes and places the buttons by ItemsSizeMode and
 * TabsAlignment. Clicks, Ctrl+Tab keys and a deferred idle selection all end in the SelectedPanel
 * setter, which skins one button as selected and the rest as normal. BeginInit and EndInit hold
 * back layout until one final pass.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.ComponentModel.Design;
using System.Drawing;
using System.Collections.Generic;

using Dranefen.General;

namespace Dranefen.GUI
{
	public sealed class TabbedPanelsHost : PanelsHost, System.ComponentModel.ISupportInitialize
	{
		#region Enums

		public enum ItemsSizeModes : int
		{
			Fixed = 0,
			Individual,
			FitFixed,
			FitByText,
			ByText
		}

		public enum TabsAlignmentModes : int
		{
			Left = 0,
			Right
		}

		#endregion

		/// <summary>
		/// Panel to select later; the TabToSelect setter arms or stops myTabCheckTimer depending on
		/// whether a value is present.
		/// </summary>
		private TabButton myTabToSelect;

		internal TabButton TabToSelect
		{
			get
			{
				return this.myTabToSelect;
			}
			set
			{
				// A non-null value calls Touch on the timer, and its Idle handler later selects
				// this tab's RelatedPanel; null stops the timer so no pending selection fires.
				this.myTabToSelect = value;
				if(null == value)
				{
					myTabCheckTimer.Stop();
				}
				else
				{
					myTabCheckTimer.Touch();
				}
			}
		}
		/// <summary>
		/// True between BeginInit and EndInit; RepositionControls returns at once and the alignment
		/// setters only store their value.
		/// </summary>
		private bool myInitInProgress = false;
		
		private Color borderColor = Color.FromArgb(204, 204, 204);
		private Color backColor = Color.White;

		private TabbedPanelsHost.ItemsSizeModes itemsSizeMode = TabbedPanelsHost.ItemsSizeModes.Fixed;
		private Size itemSize = new Size(100, 30);

		/// <summary>
		/// Filled in OnControlAdded and emptied in OnControlRemoved; SelectedPanel and
		/// host_EnabledChanged index it directly, so a panel without an entry makes them throw.
		/// </summary>
		private Dictionary<HostedPanel, TabButton> TabButtons = new Dictionary<HostedPanel, TabButton>();

		/// <summary>
		/// Computed by RepositionControls and reused by Control_SizeChanged and Control_Move to
		/// force panels back into place.
		/// </summary>
		private Rectangle myPanelClientRectangle = Rectangle.Empty;

		private TabsAlignmentModes itemsAlign = TabbedPanelsHost.TabsAlignmentModes.Left;

		internal OnIdleCommand myTabCheckTimer;

		private Color myDefaultBorderColor = Color.FromArgb(204, 204, 204);

		private ContentAlignment itemTextAlign = ContentAlignment.MiddleCenter;
		private StringAlignment itemImageAlignment = StringAlignment.Near;

		private bool selectTabOnDragEnter = true;

		public TabbedPanelsHost()
		{
			this.SetStyle(ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);			

			myTabCheckTimer = new OnIdleCommand(200);
			myTabCheckTimer.Idle += new EventHandler(myTabCheckTimer_Idle);
		}

		[DefaultValue(TabsAlignmentModes.Left)]
		public TabsAlignmentModes TabsAlignment
		{
			get
			{
				return this.itemsAlign;
			}
			set
			{
				if(this.itemsAlign != value)
				{
					this.itemsAlign = value;
					this.RepositionControls();
				}
			}
		}

		[DefaultValue(true)]
		public bool SelectTabOnDragEnter
		{
			get
			{
				return this.selectTabOnDragEnter;
			}
			set
			{
				this.selectTabOnDragEnter = value;
			}
		}

		#region Visual Properties

		[DefaultValue(typeof(System.Drawing.Color), "255, 204, 204, 204")]
		public System.Drawing.Color BorderColor
		{
			get
			{
				return this.borderColor;
			}
			set
			{
				// Color.Empty resets to the default grey, so the border never holds Empty.
				if(value == Color.Empty)
				{
					this.borderColor = myDefaultBorderColor;
				}
				else
				{
					this.borderColor = value;
				}

				this.Invalidate();
			}
		}

		[DefaultValue(typeof(System.Drawing.Color), "White")]
		public override System.Drawing.Color BackColor
		{
			get
			{
				return this.backColor;
			}
			set
			{
				this.backColor = value;
				this.Invalidate();
			}
		}

		[DefaultValue(typeof(System.Drawing.Size), "100, 30")]
		public Size ItemSize
		{
			get
			{
				return this.itemSize;
			}
			set
			{
				this.itemSize = value;
				this.RepositionControls();
			}
		}

		public override HostedPanel SelectedPanel
		{
			get
			{
				return base.SelectedPanel;
			}
			set
			{
				// A null value is ignored and the current selection stays.
				if(null != value)
				{
					base.SelectedPanel = value;
					// The indexer throws KeyNotFoundException unless the panel was added as a
					// child and got a button.
					this.TabButtons[this.SelectedPanel].ApplySelectedSkin();

					foreach(KeyValuePair<HostedPanel, TabButton> kvp in this.TabButtons)
					{
						if(kvp.Key != this.SelectedPanel)
						{
							kvp.Value.ApplyNormalSkin();
						}
					}
				}
			}
		}

		[DefaultValue(typeof(TabbedPanelsHost.ItemsSizeModes), "Fixed")]
		public TabbedPanelsHost.ItemsSizeModes ItemsSizeMode
		{
			get
			{
				return this.itemsSizeMode;
			}
			set
			{
				this.itemsSizeMode = value;
				this.RepositionControls();
			}
		}
		
		[DefaultValue(typeof(ContentAlignment), "MiddleCenter")]
		public ContentAlignment ItemTextAlign
		{
			get
			{
				return this.itemTextAlign;
			}
			set
			{
				if(this.itemTextAlign != value)
				{
					this.itemTextAlign = value;
					// During init the value is only stored; RepositionControls after EndInit
					// copies it to every button.
					if(!this.myInitInProgress)
					{
						foreach(KeyValuePair<HostedPanel, TabButton> kvp in this.TabButtons)
						{
							TabButton tb = kvp.Value;
							tb.TextAlign = this.itemTextAlign;
						}
					}
				}
			}
		}

		[DefaultValue(typeof(StringAlignment), "Near")]
		public StringAlignment ItemImageAlignment
		{
			get
			{
				return this.itemImageAlignment;
			}
			set
			{
				if(this.itemImageAlignment != value)
				{
					this.itemImageAlignment = value;
					if(!this.myInitInProgress)
					{
						foreach(KeyValuePair<HostedPanel, TabButton> kvp in this.TabButtons)
						{
							TabButton tb = kvp.Value;
							tb.ImageAlignment = itemImageAlignment;
						}
					}
				}
			}
		}

		[Browsable(false)]
		public List<HostedPanel> ActiveHostedPanels
		{
			get
			{
				// A new list on each call, in Controls order, holding only panels that are enabled
				// and tab-visible.
				List<HostedPanel> panels = new List<HostedPanel>();

				foreach(Control c in this.Controls)
				{
					if(c is HostedPanel && c.Enabled)
					{
						HostedPanel hp = c as HostedPanel;
						if(hp.TabVisible)
						{
							panels.Add(hp);
						}
					}
				}

				return panels;
			}
		}

		#endregion

		#region Event Handlers

		/// <summary>
		/// Ctrl+Tab moves to the next active panel and Ctrl+Shift+Tab to the previous, both
		/// wrapping. With 3 panels and index 2 selected, Ctrl+Tab gives index 0. If the selected
		/// panel isn't active, panelIndex stays 0, so Ctrl+Tab jumps to index 1.
		/// </summary>
		private void panels_TabPages_OnKeyUp(object sender, KeyEventArgs e)
		{
			List<HostedPanel> panels = this.ActiveHostedPanels;

			int panelIndex = 0;
			int index = 0;

			foreach(HostedPanel hp in panels)
			{
				if(hp == this.SelectedPanel)
				{
					panelIndex = index;
				}

				index++;
			}

			if(panels.Count > 0)
			{
				// Modifiers must equal Control exactly, so Ctrl+Shift+Tab falls through to the
				// next branch.
				if(e.Modifiers == Keys.Control && e.KeyCode == Keys.Tab)
				{
					if(panelIndex < panels.Count - 1)
						this.SelectedPanel = panels[panelIndex + 1];
					else
						this.SelectedPanel = panels[0];
				}
				else if(e.Modifiers == (Keys.Control | Keys.Shift))
				{
					switch(e.KeyCode)
					{
						case Keys.Tab:
						{
							if(panelIndex > 0)
								this.SelectedPanel = panels[panelIndex - 1];
							else
								this.SelectedPanel = panels[panels.Count - 1];
					
							break;
						}
					}
				}
			}
		}

		private void host_EnabledChanged(object sender, EventArgs e)
		{
			HostedPanel hPanel = sender as HostedPanel;
			TabButton tab = this.TabButtons[hPanel];

			// Keeps the tab button's enabled state the same as its panel's.
			tab.Enabled = hPanel.Enabled;
		}

		private void myTabCheckTimer_Idle(object sender, EventArgs e)
		{
			if(this.TabToSelect != null)
			{
				InvokeManager.Generic.InvokeMethod(this, new Dranefen.General.InvokeHandler(this.SelectTab));
			}
		}

		private void SelectTab()
		{
			this.SelectedPanel = this.TabToSelect.RelatedPanel;
		}

		/// <summary>
		/// The button is added to Controls too, which re-enters this method for a non-panel control
		/// and runs another layout. Adding the same panel twice makes Dictionary.Add throw.
		/// </summary>
		protected override void OnControlAdded(ControlEventArgs e)
		{
			if(e.Control is HostedPanel)
			{
				HostedPanel host = e.Control as HostedPanel;
				TabButton tab = new TabButton();
				tab.RelatedPanel = host;
				tab.Click += new EventHandler(this.handleTabButton_Click);
				tab.KeyUp += new KeyEventHandler(this.panels_TabPages_OnKeyUp);
				host.EnabledChanged += new EventHandler(this.host_EnabledChanged);
				this.TabButtons.Add(host, tab);
				this.Controls.Add(tab);
			}
			base.OnControlAdded(e);
			this.RepositionControls();
		}

		protected override void OnControlRemoved(ControlEventArgs e)
		{
			if(e.Control is HostedPanel)
			{
				HostedPanel host = e.Control as HostedPanel;

				// The button is removed before the map entry, since the lookup needs the entry.
				this.Controls.Remove(this.TabButtons[host]);
				this.TabButtons.Remove(host);
				host.EnabledChanged -= new EventHandler(this.host_EnabledChanged);
				base.OnControlRemoved (e);

				this.RepositionControls();
			}
			else
			{
				base.OnControlRemoved (e);
			}
		}

		protected override void OnResize(EventArgs e)
		{
			this.RepositionControls();
			base.OnResize (e);
		}

		/// <summary>
		/// The whole client area is painted in the parent's colour, so the space beside the tabs
		/// blends in. The body rectangle starts ItemSize.Height-1 down so its top border shares the
		/// strip's last pixel row. For example, a 200x150 control with tab height 30 and no margins
		/// gives rc = (0, 29, 199, 120).
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			Rectangle rc = this.ClientRectangle;

			int displacement = this.ItemSize.Height - 1;
			rc.Y += displacement + this.Margin.Top;

			rc.Height -= this.ItemSize.Height + this.Margin.Vertical;
			rc.X += this.Margin.Left;
			rc.Width -= 1 + this.Margin.Horizontal;
			if(this.Parent != null)
			{
				using(SolidBrush parentBrush = new SolidBrush(this.Parent.BackColor))
					e.Graphics.FillRectangle(parentBrush, this.ClientRectangle);
			}
			using(SolidBrush backBrush = new SolidBrush(this.BackColor))
				e.Graphics.FillRectangle(backBrush, rc);
			using(Pen borderPen = new Pen(this.BorderColor))
				e.Graphics.DrawRectangle(borderPen, rc);
			base.OnPaint (e);
		}

		protected override void OnPaddingChanged(EventArgs e)
		{
			base.OnPaddingChanged (e);
			this.RepositionControls();
		}

		protected override void OnMarginChanged(EventArgs e)
		{
			base.OnMarginChanged (e);
			this.RepositionControls();
		}
		
		protected override void Control_SizeChanged(object sender, EventArgs e)
		{			
			Control control = sender as Control;
			// Any resize of the sender is undone, so panels keep the rectangle from the last
			// layout.
			control.Size = myPanelClientRectangle.Size;
		}

		protected override void Control_Move(object sender, EventArgs e)
		{
			Control control = (Control)sender;
			control.Location = myPanelClientRectangle.Location;
		}

		/// <summary>
		/// Finds the panel by scanning the map for the clicked button. In design mode it also
		/// selects that panel in the designer through ISelectionService.
		/// </summary>
		private void handleTabButton_Click(object sender, EventArgs e)
		{
			foreach(KeyValuePair<HostedPanel, TabButton> kvp in this.TabButtons)
			{
				if(kvp.Value == sender)
				{
					HostedPanel hPanel = kvp.Key;

					this.SelectedPanel = hPanel;

					if(this.Site != null && this.DesignMode)
					{
						ISelectionService selectionService = this.Site.GetService(typeof(ISelectionService)) as ISelectionService;
						selectionService.SetSelectedComponents(new Component[]{this.SelectedPanel});
					}
				}
			}
		}

		#endregion

		/// <summary>
		/// Runs in two passes. The first counts layout tabs and sums measured text and image widths
		/// for FitByText. The second sizes every panel, then sizes and places its button left to
		/// right in Controls order.
		/// </summary>
		public void RepositionControls()
		{
			
			if(this.myInitInProgress)
			{
				return;
			}
			
			int startX = 1 + this.Padding.Left;
			int startY = this.ItemSize.Height + 1 + this.Padding.Top;

			// For a 200x150 control with tab height 30 and no padding or margin, the panel
			// rectangle is (1, 31, 198, 118).
			int maxWidth = this.Width-2 - this.Padding.Horizontal - this.Margin.Horizontal;
			int maxHeight = this.Height - this.ItemSize.Height - 2 - this.Padding.Vertical - this.Margin.Vertical;

			myPanelClientRectangle = new Rectangle(startX + Margin.Left, startY + Margin.Top, maxWidth, maxHeight);


			int tabCount = 0;
			float fitByTextWidth = 0;

			Graphics g = this.CreateGraphics();

			int tabsTotalWidth = 0;
			int overTabPadding = 0;

			foreach(Control c in this.Controls)
			{
				if(c is HostedPanel)
				{
					HostedPanel hp = c as HostedPanel;
					// Hidden tabs still count in the designer so they can be edited.
					if(!hp.TabVisible && !this.DesignMode)
						continue;

					tabCount++;
					fitByTextWidth += g.MeasureString(hp.Text, hp.Font).Width;
					if(hp.Image != null)
						fitByTextWidth += hp.Image.Width;
				}
			}

			int tabPos = this.Margin.Left;

			foreach(Control c in Controls)
			{
				if(c is HostedPanel)
				{
					HostedPanel hp = c as HostedPanel;
					
					// A panel with no button ends the whole pass, so later panels keep their old
					// layout.
					if(this.TabButtons.ContainsKey(hp))
					{
						TabButton tb = this.TabButtons[hp];
						if(hp.TabVisible || this.DesignMode)
						{
							tb.Visible = true;
							c.Size = myPanelClientRectangle.Size;
							c.Location = myPanelClientRectangle.Location;

							switch(this.ItemsSizeMode)
							{
								case ItemsSizeModes.Individual:
								{
									tb.Size = new Size(hp.TabWidth, this.ItemSize.Height);
									break;
								}
								case ItemsSizeModes.FitFixed:
								{
									// tabsTotalWidth counts tabs placed so far, so this branch is
									// the last tab, which takes all remaining width. With width
									// 200, no margins and 3 tabs, the widths are 66, 66 and 68.
									if(tabsTotalWidth == tabCount - 1)
									{
										tb.Size = new Size(this.Width - overTabPadding - this.Margin.Horizontal, this.ItemSize.Height);
									}
									else
									{
										tb.Size = new Size((this.Width - this.Margin.Horizontal)/tabCount, this.ItemSize.Height);
									}
									break;
								}
								case ItemsSizeModes.FitByText:
								{
									if(tabsTotalWidth == tabCount - 1)
									{
										tb.Size = new Size((this.Width - overTabPadding) - this.Margin.Horizontal, this.ItemSize.Height);
									}
									else
									{
										int imageWidth = 0;
										if(hp.Image != null)
											imageWidth = hp.Image.Width;
									
										// Each tab gets a share of the width in proportion to its
										// text plus image width against the first-pass total.
										float width = (System.Windows.Forms.TextRenderer.MeasureText(g, hp.Text, hp.Font, tb.ClientSize, tb.TextFormatFlags).Width + imageWidth)/fitByTextWidth;
										tb.Size = new Size((int)(width * (this.Width - this.Margin.Horizontal)), this.ItemSize.Height);
									}
									break;
								}
								case ItemsSizeModes.ByText:
								{
									Size tbSize = System.Windows.Forms.TextRenderer.MeasureText(g, hp.Text, hp.Font, tb.ClientSize, tb.TextFormatFlags);
									int imageWidth = 0;
									if(hp.Image != null)
										imageWidth = hp.Image.Width;
									// Fits the text and image, plus 12 pixels.
									tb.Size = new Size(tbSize.Width + imageWidth + 12, ItemSize.Height);
									break;
								}
								default:
								{
									tb.Size = this.ItemSize;
									break;
								}
							}

							// overTabPadding sums widths already placed; the last tab in the fit
							// modes uses it.
							overTabPadding += tb.Width;
							tabsTotalWidth++;

							switch(this.itemsAlign)
							{
								case TabsAlignmentModes.Left:
								{
									tb.Location = new Point(tabPos, this.Margin.Top);
									break;
								}
								case TabsAlignmentModes.Right:
								{
									// tabPos counts from the right edge, so the first tab sits
									// rightmost and later ones extend left.
									tb.Location = new Point(this.Width - tb.Width - tabPos, this.Margin.Top);
									break;
								}
							}

							tb.TextAlign = this.ItemTextAlign;
							tb.ImageAlignment = this.ItemImageAlignment;
							tabPos += tb.Width;

							tb.Text = hp.Text;
							tb.Image = hp.Image;
						}
						else
						{
							tb.Visible = false;
						}
					}
					else
					{
						break;
					}
				}
			}

			g.Dispose();
			g = null;

			// Repaints the border and background for the new tab strip height and size.
			this.Invalidate();
		}

		#region ISupportInitialize Members

		public void BeginInit()
		{
			this.myInitInProgress = true;
		}

		public void EndInit()
		{
			this.myInitInProgress = false;
			// One layout pass applies everything set during init, including the stored text and
			// image alignment.
			this.RepositionControls();
		}

		#endregion
	}
}
