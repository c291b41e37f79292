/*
 * A modal wizard form that shows a navigator of items on the left and, on the right, the panel
 * control bound to the selected item, with Back, Next and Skip buttons driving navigation.
 * CreateNavItem registers items and hides their panels. When the console raises its
 * panel-association event, the first item is selected. SelectNavItem swaps the visible panel and
 * calls the deactivate and activate hooks. Next on the last item runs OnPerformWizard on the
 * registered wizard panels and closes. Otherwise it advances and clears bAllowClose, so a later
 * close asks for confirmation and notifies panels through OnWizardCanceled.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


using DaldeLix.UXLib.Controls;
using DaldeLix.UXLib.Dialogs;


namespace DaldeLix.UXLib.Console
{
	//
	// Wizard page.
	//
	public class WizardPage : ConsoleModal
	{
		/// <summary>
		/// Null when the parameterless constructor is used; logging, the close confirmation and
		/// redraws all check for null first.
		/// </summary>
		protected readonly IConsole Console;
		/// <summary>
		/// Panels in creation order; used to run OnPerformWizard in reverse order and
		/// OnWizardCanceled in forward order.
		/// </summary>
		private readonly List<Control> pagePanels = new List<Control>();
		/// <summary>
		/// OnClosing prompts only while this is false; the first Next that advances clears it, and
		/// finishing or ResetWizard sets it again.
		/// </summary>
		private bool bAllowClose = true;
		private IContainer components = null;

		public WizardPage()
		{
			InitializeComponent();

			BackColor = UXClarity.Instance.WizardPageBackColor;
			HeaderIcon = UXClarity.Instance.WizardPageHeaderIcon;
			MinimumSize = UXClarity.Instance.WizardPageMinimumSize;
			LeftNavBackColor = UXClarity.Instance.WizardPageLeftNavBackColor;
			// Only the width comes from the theme; the designer height is kept.
			panelLeftNav.Size = new System.Drawing.Size(UXClarity.Instance.WizardPageLeftNavWidth, panelLeftNav.Height);
			SeparatorBackColor = UXClarity.Instance.WizardPageSeparatorBackColor;
			buttonBack.Text = Resources.strButtonBack;
			buttonNext.Text = Resources.strButtonNext;
			buttonSkip.Text = Resources.strButtonSkip;
			// Panels reveal Skip through ShowSkipButton, and OnActivatingPanel hides it again on
			// every page change.
			buttonSkip.Visible = false;
			ShowBorders = true;
			ShowGripImage = true;
		}

		public WizardPage(IConsole console) : this()
		{
			Console = console;
			// When the console raises this event, the first navigator item is selected, or
			// UnloadPlugin runs if there are none.
			console.PanelAssociatedEvent += OnPanelsAssociated;
		}


		/// <summary>
		/// Gets or sets the background color of the left navigator.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Color LeftNavBackColor
		{
			get { return leftNav.BackColor; }
			private set { leftNav.BackColor = value; }
		}


		/// <summary>
		/// Gets the width of the left navigator.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int LeftNavWidth
		{
			get { return panelLeftNav.Width; }
		}


		/// <summary>
		/// Gets or sets the background color of the separator between the left navigator and the right panel.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Color SeparatorBackColor
		{
			get { return panelLeftNavSeparator.BackColor; }
			private set { panelLeftNavSeparator.BackColor = value; }
		}


		public UXLeftNavItem CreateNavItem
		(
			UXLeftNavItem parentItem,
			string text,
			string description,
			int listOrder,
			Control ctl
		)
		{
			// Create the navigation item.
			UXLeftNavWizardItem navItem = new UXLeftNavWizardItem()
			{
				HeaderText = text,
				DescriptionText = description,
				PanelObject = ctl
			};
			navItem.SelectedBackColor = System.Drawing.Color.FromArgb(0, 133, 195);
			navItem.NormalBackColor = Color.White;
			navItem.SubItemColor = Color.White;
			navItem.ShowDivider = false;
			navItem.Click += OnNavItemClick;

			// Associate the navigation item with the navigation tree.
			if (parentItem != null)
			{
				// listOrder decides the item's position among its siblings, or among the root
				// items when there is no parent.
				parentItem.AddSubItem(navItem, listOrder);
			}
			else
			{
				leftNav.AddItem(navItem, listOrder);
			}

			// Associate the item with the panel if one exists.  Default panel visibility to false.
			if (ctl != null)
			{
				// Every control is registered, but only those implementing IWizardPanelPlugin are
				// called on finish or cancel.
				pagePanels.Add(ctl);

				// Starts hidden so that only the selected item's panel is visible; SelectNavItem
				// toggles Visible during page changes.
				ctl.Hide();
				ctl.Dock = DockStyle.Fill;
				panelRight.Controls.Add(ctl);
			}

			// Return the item created.
			return navItem;
		}


		public void EnableBackButton(IWizardPanelPlugin panel, bool bEnabled)
		{
			UXLeftNavItem selItem = leftNav.SelectedNavItem;

			// The request is honoured only from the panel of the selected item, so a panel that is
			// not shown cannot change the buttons.
			if (panel != null && selItem != null && selItem.PanelObject == panel)
			{
				buttonBack.Enabled = bEnabled;
			}
		}


		public void EnableNextButton(IWizardPanelPlugin panel, bool bEnabled)
		{
			UXLeftNavItem selItem = leftNav.SelectedNavItem;

			if (panel != null && selItem != null && selItem.PanelObject == panel)
			{
				buttonNext.Enabled = bEnabled;
			}
		}


		public void EnableSkipButton(IWizardPanelPlugin panel, bool bEnabled)
		{
			UXLeftNavItem selItem = leftNav.SelectedNavItem;

			if (panel != null && selItem != null && selItem.PanelObject == panel)
			{
				buttonSkip.Enabled = bEnabled;
			}
		}


		public UXLeftNavItem FindNavItem(string text)
		{
			return leftNav.FindItem(text);
		}


		public void PerformBackAction(IWizardPanelPlugin panel)
		{
			// The panel argument is ignored; this moves to the item before the current one and
			// does nothing at the first item.
			SelectPrevNavItem(leftNav.SelectedNavItem);
		}


		public void PerformCancelAction(IWizardPanelPlugin panel)
		{
			CloseDialog();
		}


		public void PerformNextAction(IWizardPanelPlugin panel)
		{
			UXLeftNavItem selItem = leftNav.SelectedNavItem;

			// On the last item Next acts as Apply and finishes the wizard instead of advancing.
			if (selItem != null && leftNav.IsLastItem(selItem))
			{
				// Panels run from last created to first; the returned bool and both strings are
				// discarded, and an exception is logged so the remaining panels still run.
				for (int index = pagePanels.Count - 1; index >= 0; --index)
				{
					if (pagePanels[index] is IWizardPanelPlugin wizPanelPlugin)
					{
						string summaryInfo = string.Empty;
						string errorInfo = string.Empty;

						try
						{
							wizPanelPlugin.OnPerformWizard(ref summaryInfo, ref errorInfo);
						}
						catch (System.Exception ex)
						{
							if (Console != null)
							{
								Console.LogPluginException(pagePanels[index], ex, "OnPerformWizard");
							}
						}
					}
				}

				// Set before CloseDialog so OnClosing treats this as a normal finish and does not
				// ask for confirmation.
				bAllowClose = true;
				CloseDialog();
			}
			else
			{
				SelectNextNavItem(leftNav.SelectedNavItem);
				// Set even when no next item exists, so closing asks for confirmation once the
				// user has pressed Next.
				bAllowClose = false;
			}
		}


		public void ShowSkipButton(IWizardPanelPlugin panel)
		{
			UXLeftNavItem selItem = leftNav.SelectedNavItem;

			if (panel != null && selItem != null && selItem.PanelObject == panel)
			{
				buttonSkip.Visible = true;
			}
		}


		public void UnloadPanel(WizardPanel panel)
		{
			if (panel != null)
			{
				// Walks backwards so RemoveAt does not shift entries not yet visited; the control
				// stays in panelRight and its navigator item remains.
				for (int index = pagePanels.Count - 1; index >= 0; --index)
				{
					if (pagePanels[index] == panel)
					{
						pagePanels.RemoveAt(index);
					}
				}
			}
		}


		protected override void OnClosing(CancelEventArgs e)
		{
			// The default button is the second one (No). When the user answers Yes, panels are
			// notified and the result is Cancel. Every other path, including no console or an
			// already cancelled event, sets OK.
			if (!e.Cancel && !bAllowClose && Console != null)
			{
				DialogResult result = Console.ShowMessageBox(Resources.strWizardConfirmCancel, HeaderText, UXDialogButtons.YesNo, UXMessageBoxIcons.Question, UXDialogDefaultButton.Button2);

				if (result != DialogResult.Yes)
				{
					e.Cancel = true;
				}
				else
				{
					foreach (Control ctl in pagePanels)
					{
						if (ctl is IWizardPanelPlugin panel)
						{
							panel.OnWizardCanceled();
						}
					}

					DialogResult = DialogResult.Cancel;
				}
			}
			else
			{
				DialogResult = DialogResult.OK;
			}

			base.OnClosing(e);
		}


		/// <summary>
		/// This method activates a navigation item.
		/// </summary>
		/// <param name="navItem"></param>
		protected void SelectNavItem(UXLeftNavItem navItem)
		{
			// Descends through first sub-items until one has a panel; for example, a group header
			// without a panel selects its first child that has one. If none has a panel, nothing
			// changes.
			for (; (navItem != null) && navItem.PanelObject == null; navItem = navItem.FirstSubItem) ;

			UXLeftNavItem selItem = leftNav.SelectedNavItem;
			if (navItem != null && (navItem != selItem))
			{
				// Suspending layout lets the old panel hide and the new one show in a single
				// layout pass.
				SuspendLayout();

				// Close currently activated panel.
				if (selItem != null && selItem.PanelObject != null)
				{
					((Control)selItem.PanelObject).Visible = false;

					// The activation hooks use IConsolePanelPlugin, not IWizardPanelPlugin.
					if (selItem.PanelObject is IConsolePanelPlugin panel)
					{
						panel.OnDeactivate();
					}
				}

				// Set navigation element as selected.
				leftNav.SelectItem(navItem);

				// Open associated panel.
				if (navItem.PanelObject != null)
				{
					// The selection is already updated here, so an EnableNextButton call from
					// inside OnActivate passes the selected-panel check and can override these
					// defaults.
					OnActivatingPanel(navItem);

					if (navItem.PanelObject is IConsolePanelPlugin panel)
					{
						panel.OnActivate();
					}

					((Control)navItem.PanelObject).Visible = true;
				}

				ResumeLayout(true);

				// Redraw the console window.
				if (Console != null)
				{
					Console.RedrawWindow();
				}
			}
		}


		/// <summary>
		/// This method selects the next navigation item - the sibling after the item provided.
		/// </summary>
		/// <param name="navItem"></param>
		protected void SelectNextNavItem(UXLeftNavItem navItem)
		{
			if (navItem == null)
			{
				// With no current selection, both directions start at the first item.
				SelectNavItem(leftNav.GetFirstItem());
			}
			else
			{
				UXLeftNavItem nextItem = leftNav.FindNextItem(navItem);
				if (nextItem != null)
				{
					SelectNavItem(nextItem);
				}
			}
		}


		/// <summary>
		/// This method selects the previous navigation item - the sibling before the item provided.
		/// </summary>
		/// <param name="navItem"></param>
		protected void SelectPrevNavItem(UXLeftNavItem navItem)
		{
			if (navItem == null)
			{
				SelectNavItem(leftNav.GetFirstItem());
			}
			else
			{
				UXLeftNavItem prevItem = leftNav.FindPrevItem(navItem);
				if (prevItem != null)
				{
					SelectNavItem(prevItem);
				}
			}
		}


		protected virtual void OnActivatingPanel(UXLeftNavItem navItem)
		{
			// With three items, Next is disabled and reads Next on items one and two, so the panel
			// must enable it; on item three it is enabled and reads Apply.
			bool isLastItem = leftNav.IsLastItem(navItem);
			buttonNext.Enabled = isLastItem;
			buttonNext.Text = isLastItem ? Resources.strButtonApply : Resources.strButtonNext;

			// Back is hidden on the first item.
			buttonBack.Visible = !leftNav.IsFirstItem(navItem);
			buttonSkip.Visible = false;
		}


		protected void OnPanelsAssociated(object sender, EventArgs e)
		{
			UXLeftNavItem navItem = leftNav.GetFirstItem();
			if (navItem != null)
			{
				SelectNavItem(navItem);
			}
			else
			{
				// No items at all calls the UnloadPlugin hook, which does nothing unless a
				// subclass overrides it.
				UnloadPlugin();
			}
		}
       
        protected void ResetWizard()
        {
            UXLeftNavItem navItem = leftNav.GetFirstItem();
            if (navItem != null)
            {
                // The close prompt is disabled again, the first item is selected, and each item
                // reached through FindNextItem is marked Initialized.
                bAllowClose = true;
                SelectNavItem(navItem);

                for (; navItem != null; navItem = leftNav.FindNextItem(navItem))
                {
                    if (navItem is UXLeftNavWizardItem wizardItem)
                    {
                        wizardItem.WizardItemStatus = UXLeftNavWizardItemStatus.Initialized;
                    }
                }
            }
        }

        protected virtual void UnloadPlugin()
		{
		}


		private IWizardPanelPlugin GetSelectedNavItemPanel()
		{
			UXLeftNavItem navItem = SelectedNavItem;

			// Null when nothing is selected or the panel is not a wizard plugin; the button
			// handlers then proceed without a veto.
			return (navItem != null) ? navItem.PanelObject as IWizardPanelPlugin : null;
				
		}


		private void OnNavItemClick(object sender, EventArgs e)
		{
		}


		private void OnBackButtonClicked(object sender, EventArgs e)
		{
			IWizardPanelPlugin panel = GetSelectedNavItemPanel();

			// A panel returns false from its handler to block the move.
			if (panel == null || panel.OnBackButtonClicked())
			{
				PerformBackAction(panel);
			}
		}



		private void OnNextButtonClicked(object sender, EventArgs e)
		{
			IWizardPanelPlugin panel = GetSelectedNavItemPanel();

			if (panel == null || panel.OnNextButtonClicked())
			{
				// The item is marked Completed before moving on, even when this is the finishing
				// click.
				if (SelectedNavItem != null) SelectedNavItem.WizardItemStatus = UXLeftNavWizardItemStatus.Completed;
				PerformNextAction(panel);
			}
		}


		private void OnSkipButtonClicked(object sender, EventArgs e)
		{
			// Skip only marks the item and calls the panel hook; it does not navigate, so any move
			// is left to the panel.
			SelectedNavItem.WizardItemStatus = UXLeftNavWizardItemStatus.Skipped;
    		IWizardPanelPlugin panel = GetSelectedNavItemPanel();

			if (panel != null)
			{
				panel.OnSkipButtonClicked();
			}
		}


		private UXLeftNavWizardItem SelectedNavItem
		{
			// Items built by CreateNavItem are UXLeftNavWizardItem instances, so the cast holds
			// for them.
			get { return (UXLeftNavWizardItem)leftNav.SelectedNavItem; }
		}


		/// <summary>
		/// This method performs form and control cleanup.
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}

			base.Dispose(disposing);
		}


		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WizardPage));
            this.leftNav = new DaldeLix.UXLib.Controls.UXLeftNav();
            this.panelButtons = new System.Windows.Forms.Panel();
            this.buttonBack = new DaldeLix.UXLib.Controls.UXButton();
            this.panel2 = new System.Windows.Forms.Panel();
            this.buttonSkip = new DaldeLix.UXLib.Controls.UXButton();
            this.buttonNext = new DaldeLix.UXLib.Controls.UXButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panelRight = new System.Windows.Forms.Panel();
            this.panelLeftNav = new System.Windows.Forms.Panel();
            this.panelBottom = new System.Windows.Forms.Panel();
            this.panelRightPad = new System.Windows.Forms.Panel();
            this.panelLeftPad = new System.Windows.Forms.Panel();
            this.panelMidPad = new System.Windows.Forms.Panel();
            this.panelLeftNavSeparator = new System.Windows.Forms.Panel();
            this.panelTop.SuspendLayout();
            this.panelButtons.SuspendLayout();
            this.panelRight.SuspendLayout();
            this.panelLeftNav.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelTop
            // 
            resources.ApplyResources(this.panelTop, "panelTop");
            // 
            // buttonClose
            // 
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.buttonClose, "buttonClose");
            // 
            // leftNav
            // 
            resources.ApplyResources(this.leftNav, "leftNav");
            this.leftNav.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.leftNav.Name = "leftNav";
            // 
            // panelButtons
            // 
            this.panelButtons.Controls.Add(this.buttonBack);
            this.panelButtons.Controls.Add(this.panel2);
            this.panelButtons.Controls.Add(this.buttonSkip);
            this.panelButtons.Controls.Add(this.buttonNext);
            resources.ApplyResources(this.panelButtons, "panelButtons");
            this.panelButtons.Name = "panelButtons";
            // 
            // buttonBack
            // 
            resources.ApplyResources(this.buttonBack, "buttonBack");
            this.buttonBack.Name = "buttonBack";
            this.buttonBack.Click += new System.EventHandler(this.OnBackButtonClicked);
            // 
            // panel2
            // 
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // buttonSkip
            // 
            resources.ApplyResources(this.buttonSkip, "buttonSkip");
            this.buttonSkip.Name = "buttonSkip";
            this.buttonSkip.Click += new System.EventHandler(this.OnSkipButtonClicked);
            // 
            // buttonNext
            // 
            resources.ApplyResources(this.buttonNext, "buttonNext");
            this.buttonNext.IsPrimary = true;
            this.buttonNext.Name = "buttonNext";
            this.buttonNext.Click += new System.EventHandler(this.OnNextButtonClicked);
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // panelRight
            // 
            this.panelRight.Controls.Add(this.panelButtons);
            resources.ApplyResources(this.panelRight, "panelRight");
            this.panelRight.Name = "panelRight";
            // 
            // panelLeftNav
            // 
            this.panelLeftNav.Controls.Add(this.leftNav);
            resources.ApplyResources(this.panelLeftNav, "panelLeftNav");
            this.panelLeftNav.Name = "panelLeftNav";
            // 
            // panelBottom
            // 
            this.panelBottom.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.panelBottom, "panelBottom");
            this.panelBottom.Name = "panelBottom";
            // 
            // panelRightPad
            // 
            resources.ApplyResources(this.panelRightPad, "panelRightPad");
            this.panelRightPad.Name = "panelRightPad";
            // 
            // panelLeftPad
            // 
            resources.ApplyResources(this.panelLeftPad, "panelLeftPad");
            this.panelLeftPad.Name = "panelLeftPad";
            // 
            // panelMidPad
            // 
            resources.ApplyResources(this.panelMidPad, "panelMidPad");
            this.panelMidPad.Name = "panelMidPad";
            // 
            // panelLeftNavSeparator
            // 
            this.panelLeftNavSeparator.BackColor = System.Drawing.Color.DarkRed;
            resources.ApplyResources(this.panelLeftNavSeparator, "panelLeftNavSeparator");
            this.panelLeftNavSeparator.Name = "panelLeftNavSeparator";
            // 
            // WizardPage
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.panelRight);
            this.Controls.Add(this.panelMidPad);
            this.Controls.Add(this.panelLeftNavSeparator);
            this.Controls.Add(this.panelLeftNav);
            this.Controls.Add(this.panelLeftPad);
            this.Controls.Add(this.panelRightPad);
            this.Controls.Add(this.panelBottom);
            this.Name = "WizardPage";
            this.Controls.SetChildIndex(this.panelTop, 0);
            this.Controls.SetChildIndex(this.panelBottom, 0);
            this.Controls.SetChildIndex(this.panelRightPad, 0);
            this.Controls.SetChildIndex(this.panelLeftPad, 0);
            this.Controls.SetChildIndex(this.panelLeftNav, 0);
            this.Controls.SetChildIndex(this.panelLeftNavSeparator, 0);
            this.Controls.SetChildIndex(this.panelMidPad, 0);
            this.Controls.SetChildIndex(this.panelRight, 0);
            this.panelTop.ResumeLayout(false);
            this.panelTop.PerformLayout();
            this.panelButtons.ResumeLayout(false);
            this.panelButtons.PerformLayout();
            this.panelRight.ResumeLayout(false);
            this.panelLeftNav.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private UXLeftNav leftNav;
		protected Panel panelButtons;
		protected Panel panelRight;
		private Panel panelLeftNav;
		private Panel panelBottom;

		private Panel panelRightPad;
		private Panel panelLeftPad;
		private Panel panelMidPad;
		private Panel panelLeftNavSeparator;
		protected UXButton buttonBack;
		private Panel panel1;
		protected UXButton buttonNext;
		protected UXButton buttonSkip;
		private Panel panel2;
	}
}
