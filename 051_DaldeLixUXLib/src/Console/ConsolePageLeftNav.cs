/*
 * Hosts a collapsible, pinnable left navigation list beside a right-hand area that shows one page
 * panel at a time. CreateNavItem registers each page control in pagePanels and docks it, hidden,
 * inside panelRight. Selecting an item, either by a click or when the console raises
 * PanelAssociatedEvent, hides and deactivates the previous panel, then shows and activates the new
 * one. The pin flag decides whether the nav panel sits inside this control or floats on the parent
 * above the content, and whether it collapses after a selection. Dirty checks, saves and help
 * requests are passed on to every registered panel that is a ConsolePanelLeftNavSettings, and
 * PaintInFrame lets the host frame paint the nav column background.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using DaldeLix.UXLib.Controls;

namespace DaldeLix.UXLib.Console
	{
    public class ConsolePageLeftNav : UserControl, IConsolePagePluginPaintsInFrame
    {
        private ColorScheme scheme;
        /// <summary>
        /// Every control passed to CreateNavItem, in creation order; the dirty, save, help and
        /// unload loops walk this list.
        /// </summary>
        private readonly List<Control> pagePanels;
        /// <summary>
        /// Assigned only by the IConsole constructor; selection, ShowLeftNav and the
        /// activate/deactivate wrappers call through it.
        /// </summary>
        protected IConsole Console;
        /// <summary>
        /// True keeps the nav docked inside this control; false lets it float over the parent and
        /// collapse after a page is chosen.
        /// </summary>
        private bool bLeftNavPinned;
        private System.ComponentModel.IContainer components;
        private DaldeLix.UXLib.Controls.UXLeftNav leftNav;
        protected System.Windows.Forms.Panel panelRight;
        protected System.Windows.Forms.Panel panelBottom;
        private DaldeLix.UXLib.Controls.UXVerticalButton buttonExpandLeftNav;
        private System.Windows.Forms.Panel panelLeftNav;
        private System.Windows.Forms.Panel panelLeftNavTop;
        private DaldeLix.UXLib.Controls.UXImageButton buttonPinLeftNav;
        private System.Windows.Forms.Panel panelRightPadding;

        public ConsolePageLeftNav()
            : this(ColorScheme.Clarity3)
        {
        }
    

        public ConsolePageLeftNav(ColorScheme scheme) : base()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);

            pagePanels = new List<Control>();

            bLeftNavPinned = true;

            // Must run before Scheme and SetPinImages, because both write to child controls that
            // are created here.
            InitializeComponent();

            Scheme = scheme;

            SetPinImages();

            this.AutoScroll = true;

            buttonExpandLeftNav.Click += OnExpandLeftNavClick;
            panelLeftNav.SizeChanged += OnLeftNavSizeChanged;

            LeftNavPinPanelVisible = true;
            CollapsedText = string.Empty;
        }

        /// <summary>
        /// Chains to the parameterless constructor, so the scheme is Clarity3, and then subscribes
        /// to PanelAssociatedEvent so that the first nav item gets selected once panels are
        /// associated.
        /// </summary>
        public ConsolePageLeftNav(IConsole console)
            : this()
        {
			Console = console;
            console.PanelAssociatedEvent += OnPanelsAssociated;
        }

        /// <summary>
        /// The string in the Collapsed button below the arrow.
        /// </summary>
        [Localizable(true)]
        [Category("Appearance")]
        [DefaultValue("")]
        [Description("Text to show in collapsed button.")]
        public string CollapsedText
        {
            get{ return buttonExpandLeftNav.Text; }
            set{ buttonExpandLeftNav.Text = value; }
        }


        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Color LeftNavBackColor
        {
            get { return leftNav.BackColor; }
            protected set{ leftNav.BackColor = value; }
        }

        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Color LeftNavPinPanelBackColor
        {
            get { return panelLeftNavTop.BackColor; }
            protected set { panelLeftNavTop.BackColor = value; }
        }


        [Category("Appearance")]
        [DefaultValue(true)]
        [Description("Shows or hides the Pin panel.")]
        public bool LeftNavPinPanelVisible
        {
            get { return panelLeftNavTop.Visible; }
            set { panelLeftNavTop.Visible = value; }
        }


        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int LeftNavWidth
        {
            // Read-only; Scheme sets this width to UXStyleGuides.AppLeftNavWidth.
            get{ return panelLeftNav.Width; }
        }


        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Padding BottomPadding
        {
            get { return panelBottom.Padding; }
            set { panelBottom.Padding = value; }
        }


        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Padding RightPadding
        {
            get { return panelRight.Padding; }
            set { panelRight.Padding = value; }
        }


        [Localizable(false)]
        [Category("Appearance")]
        [DefaultValue(ColorScheme.Clarity3)]
        [Description("Sets the color scheme for the control.")]
        public ColorScheme Scheme
    {
        get
        {
            return scheme;
        }
        set
        {
            scheme = value;

            // Both cases make the same assignments, and Clarity4 shares its branch with default,
            // so any value outside the enum gets the same layout.
            switch (scheme)
            {
                case ColorScheme.Clarity4:
                default:
                    BackColor = Color.Transparent;
                    LeftNavPinPanelBackColor = Color.FromArgb(189,189,189);
                    panelLeftNav.Size = new Size(UXStyleGuides.AppLeftNavWidth, panelLeftNav.Height);
                    break;
                case ColorScheme.Clarity3:
                    BackColor = Color.Transparent;
                    LeftNavPinPanelBackColor = Color.FromArgb(189, 189, 189);
                    panelLeftNav.Size = new Size(DaldeLix.UXLib.UXStyleGuides.AppLeftNavWidth, panelLeftNav.Height);
                    break;
            }

            // Runs for every scheme after the switch, so padding and the nav color always come
            // from UXStyleGuides whatever the scheme.
            BottomPadding = UXStyleGuides.AppLeftNavPageBottomPanelPadding;
            RightPadding = UXStyleGuides.AppLeftNavPageRightPanelPadding;
            LeftNavBackColor = UXStyleGuides.LeftNavNormalBackColor;
            Invalidate();
        }
    }


        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public UXLeftNavItem SelectedNavItem
        {
            get { return leftNav.SelectedNavItem; }
        }


        /// <summary>
        /// A null parentItem adds the item at the top level. A null ctl gives a header-only item
        /// with no page, and SelectNavItem steps past it into its first sub-item.
        /// </summary>
        public UXLeftNavItem CreateNavItem(UXLeftNavItem parentItem, string text, string description, int listOrder, Control ctl)
        {
            UXLeftNavItem navItem = new UXLeftNavItem();
            navItem.HeaderText = text;
            navItem.DescriptionText = description;
            navItem.PanelObject = ctl;
            navItem.Click += OnNavItemClick;

            if (parentItem != null)
            {
                parentItem.AddSubItem(navItem, listOrder);
            }
            else
            {
                leftNav.AddItem(navItem, listOrder);
            }

            if (ctl != null)
            {
                pagePanels.Add(ctl);

                // The page starts hidden and fills panelRight; it becomes visible only when
                // CallPanelOnActivate runs for it.
                ctl.Hide();
                ctl.Dock = DockStyle.Fill;
                panelRight.Controls.Add(ctl);
            }

            return navItem;
        }


        public UXLeftNavItem FindNavItem(string text)
        {
			return leftNav.FindItem(text);
		}

        /// <summary>
        /// Checks every panel rather than stopping at the first dirty one, and appends each
        /// non-empty name plus a newline to pageName without clearing it first. For example, dirty
        /// pages "A" and "B" add "A\nB\n".
        /// </summary>
        public virtual bool IsPageDirty(ref string pageName)
        {
            bool dirty = false;

            foreach (Control control in pagePanels)
            {
                ConsolePanelLeftNavSettings leftNavPanel = control as ConsolePanelLeftNavSettings;
                string pageName2 = string.Empty;

                if (leftNavPanel != null && leftNavPanel.IsPageDirty(ref pageName2))
                {
                    if (!string.IsNullOrEmpty(pageName2))
                    {
                        pageName += pageName2;
                        pageName += "\n";
                    }
                    dirty = true;
                }
            }

            return dirty;
        }

        public void PaintInFrame(PaintEventArgs e, Rectangle clientRect, Rectangle parentRect)
        {
			// When the nav is collapsed, only the expand button's width is painted.
			int width = panelLeftNav.Visible ? panelLeftNav.Width : buttonExpandLeftNav.Width;

			// Spans from x=1 to the nav width plus the frame's left inset. For example, Left=10
			// with a 200-pixel nav gives x=1, width 209 and right edge 210, running down to the
			// bottom of the parent.
			Rectangle colorArea = new Rectangle(
				1, 
				clientRect.Top, 
				width + clientRect.Left - 1, 
				parentRect.Height - clientRect.Top);

			using (SolidBrush sb = new SolidBrush(UXStyleGuides.LeftNavNormalBackColor))
			{
				e.Graphics.FillRectangle(sb, colorArea);
			}

			// With the nav open, the pin band and the nav frame are painted in the frame's left
			// inset. With it collapsed, a divider is drawn instead at colorArea.Right-1 (209 in
			// the example above).
			if (panelLeftNav.Visible)
			{
				using (SolidBrush sb = new SolidBrush(panelLeftNavTop.BackColor))
				{
					e.Graphics.FillRectangle(sb,
						new Rectangle(
						1,
						clientRect.Top,
						clientRect.Left,
						panelLeftNavTop.Height));
				}
                leftNav.PaintFrame(e,
                    new Rectangle(
						1,
                        clientRect.Top + panelLeftNavTop.Height,
						clientRect.Left,
						clientRect.Height - panelLeftNavTop.Height));
            }
			else if (buttonExpandLeftNav.Visible)
			{
				using (Pen pen = new Pen(UXStyleGuides.LeftNavDividerColor))
				{
					e.Graphics.DrawLine(pen,
						colorArea.Right - 1, colorArea.Top,
						colorArea.Right - 1, colorArea.Bottom - 1);
				}
			}
		}


		public void ResetNavigation()
		{
			// Collapses the nav only when it is floating open; a pinned nav stays as it is.
			if (panelLeftNav.Visible && !bLeftNavPinned)
			{
				ShowLeftNav(false);
			}
		}

		public virtual bool SaveDirtyPage()
		{
            string pageName = string.Empty;

            foreach (Control controlPanel in pagePanels)
            {
                ConsolePanelLeftNavSettings leftNavPanel = controlPanel as ConsolePanelLeftNavSettings;

                // The && order means SaveDirtyPage is called only on dirty panels. The first save
                // that fails ends the loop with false, and later panels are not saved. The
                // pageName filled in here is not used after the call.
                if (leftNavPanel != null && leftNavPanel.IsPageDirty(ref pageName) && !leftNavPanel.SaveDirtyPage())
                    {
                        return(false);
                    }
            }

            return true;
        }


        public virtual void ShowHelp()
        {
            foreach (Control controlPanel in pagePanels)
            {
                ConsolePanelLeftNavSettings leftNavPanel = controlPanel as ConsolePanelLeftNavSettings;

                // Only the first panel whose nav item is selected shows help; if none is selected,
                // nothing happens.
                if (leftNavPanel != null && leftNavPanel.LeftNavItem.Selected)
                {
                    leftNavPanel.ShowHelp();
                    return;
                }
            }
        }


        public virtual void UnloadPanel(ConsolePanelLeftNavSettings panel)
        {
            if (panel == null)
            {
                return;
            }

            // Walks backward so RemoveAt does not shift the entries still to be checked, which
            // removes every occurrence. Only pagePanels changes.
            for (int index = pagePanels.Count - 1; index >= 0; index--)
            {
                if (pagePanels[index] == panel)
                {
                    pagePanels.RemoveAt(index);
                }
            }
        }

        protected void SelectNavItem(UXLeftNavItem navItem)
        {
            // Descends through first sub-items until one has a panel. A header with no page, such
            // as one made with ctl null, therefore selects its first page below.
            while (navItem != null && navItem.PanelObject == null)
            {
                navItem = navItem.FirstSubItem;
            }

            UXLeftNavItem selectedNavItem = leftNav.SelectedNavItem;

            // Does nothing when no page is found or the page is already selected, so re-clicking
            // the current item does not deactivate and reactivate it.
            if (navItem != null && navItem != selectedNavItem)
            {
                SuspendLayout();

                if (selectedNavItem != null && selectedNavItem.PanelObject != null)
                {
                    // The old panel is hidden and deactivated before the new item is selected and
                    // shown, so two pages are never visible together.
                    CallPanelOnDeactivate(selectedNavItem.PanelObject);
                }

                leftNav.SelectItem(navItem);

                if (navItem.PanelObject != null)
                {
                    CallPanelOnActivate(navItem.PanelObject);
                }

                ResumeLayout(true);

                Console.RedrawWindow();
            }
        }

        /// <summary>
        /// Hook that runs after the new panel is made visible and before its plugin OnActivate.
        /// </summary>
        protected virtual void OnActivatingPanel()
		{
		}


        protected virtual void OnLeftNavSizeChanged(object sender, EventArgs e)
        {
        }


        protected void OnPanelsAssociated(object sender, EventArgs e)
        {
            // Selects the first item when panels are associated; an empty nav makes UnloadPlugin
            // run instead.
            UXLeftNavItem navItem = leftNav.GetFirstItem();

            if (navItem != null)
            {
                SelectNavItem(navItem);
            }
            else
            {
                UnloadPlugin();
            }
        }

        protected virtual void UnloadPlugin()
        {
        }

		private void CallPanelOnActivate(object panelObject)
        {
            // Exceptions from showing the panel, from OnActivatingPanel or from the plugin are
            // logged through the console and are not rethrown, so selection still finishes.
            try
            {
                Control control = panelObject as Control;
                if (control != null)
                {
                    control.Visible = true;
                }

                OnActivatingPanel();

                IConsolePanelPlugin panelPlugin = panelObject as IConsolePanelPlugin;
                if (panelPlugin != null)
                {
                    panelPlugin.OnActivate();
                }
            }
            catch (Exception ex)
            {
                Console.LogPluginException(panelObject, ex, "OnActivate");
            }
        }
        private void CallPanelOnDeactivate(object panelObject)
        {
            try
            {
                Control control = panelObject as Control;
                if (control != null)
                {
                    control.Visible = false;
                }

                IConsolePanelPlugin panelPlugin = panelObject as IConsolePanelPlugin;
                if (panelPlugin != null)
                {
                    panelPlugin.OnDeactivate();
                }
            }
            catch (Exception ex)
            {
                Console.LogPluginException(panelObject, ex, "OnDeactivate");
            }
        }

        private void OnButtonPinLeftNavClick(object sender, EventArgs e)
        {
            // Pinning shows the nav docked in place. Unpinning hides it and leaves the expand
            // button to reopen it as a floating panel.
            bLeftNavPinned = !bLeftNavPinned;
            SetPinImages();
            ShowLeftNav(bLeftNavPinned);
        }

        private void OnExpandLeftNavClick(object sender, EventArgs e)
        {
            // Toggles visibility; with the nav pinned, the expand button is visible only while the
            // nav is hidden.
            ShowLeftNav(!panelLeftNav.Visible);
        }
        
        
        private void OnNavItemClick(object sender, EventArgs e)
        {
            UXLeftNavItem navItem = sender as UXLeftNavItem;
            if (navItem != null)
            {
                SelectNavItem(navItem);
                    
                // Collapse this if control is not pinned open.
                if (!bLeftNavPinned && navItem.PanelObject != null)
                {
                    ShowLeftNav(false);
                }
            }
        }

        private void ShowLeftNav(bool bShowLeftNav)
        {
            SuspendLayout();

            panelLeftNav.Visible = bShowLeftNav;
            // The expand button is shown when the nav is hidden, or when it floats unpinned so the
            // button stays available while the nav is open.
            buttonExpandLeftNav.Visible = (!bShowLeftNav || !bLeftNavPinned);

            if (bShowLeftNav)
            {
                // Showing the nav re-parents it. Pinned, it returns to this control behind the
                // content with no padding. Unpinned, it moves to the parent, in front of
                // everything, with 2 pixels of right padding. Hiding leaves the parent unchanged.
                panelLeftNav.Parent.Controls.Remove(panelLeftNav);

                if (bLeftNavPinned)
                {
                    Controls.Add(panelLeftNav);
                    panelLeftNav.SendToBack();
                    leftNav.Padding = new Padding(0);
                }
                else
                {
                    Parent.Controls.Add(panelLeftNav);
                    panelLeftNav.BringToFront();
                    leftNav.Padding = new Padding(0, 0, 2, 0);
                }
            }

            Console.RedrawWindow();

            ResumeLayout();
        }

        private void SetPinImages()
        {
            // Pinned shows the open-pin images; unpinned shows the closed-pin images.
            buttonPinLeftNav.ImageNormal = bLeftNavPinned ? Resources.NavigationPinOpenNormal : Resources.NavigationPinClosedNormal;
            buttonPinLeftNav.ImageHover = bLeftNavPinned ? Resources.NavigationPinOpenHover : Resources.NavigationPinClosedHover;
            buttonPinLeftNav.ImagePressed = bLeftNavPinned ? Resources.NavigationPinOpenPress : Resources.NavigationPinClosedPress;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        
		/// <summary>
		/// Sizes, docking and text come from the resource file. The pin button's initial images are
		/// replaced by SetPinImages in the constructor.
		/// </summary>
		private void InitializeComponent()
        {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConsolePageLeftNav));
            this.panelRight = new System.Windows.Forms.Panel();
            this.panelBottom = new System.Windows.Forms.Panel();
            this.panelLeftNav = new System.Windows.Forms.Panel();
            this.leftNav = new DaldeLix.UXLib.Controls.UXLeftNav();
            this.panelLeftNavTop = new System.Windows.Forms.Panel();
            this.buttonPinLeftNav = new DaldeLix.UXLib.Controls.UXImageButton();
            this.panelRightPadding = new System.Windows.Forms.Panel();
            this.buttonExpandLeftNav = new DaldeLix.UXLib.Controls.UXVerticalButton();
            this.panelLeftNav.SuspendLayout();
            this.panelLeftNavTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelRight
            // 
            resources.ApplyResources(this.panelRight, "panelRight");
            this.panelRight.Name = "panelRight";
            // 
            // panelBottom
            // 
            resources.ApplyResources(this.panelBottom, "panelBottom");
            this.panelBottom.Name = "panelBottom";
            // 
            // panelLeftNav
            // 
            this.panelLeftNav.Controls.Add(this.leftNav);
            this.panelLeftNav.Controls.Add(this.panelLeftNavTop);
            resources.ApplyResources(this.panelLeftNav, "panelLeftNav");
            this.panelLeftNav.Name = "panelLeftNav";
            // 
            // leftNav
            // 
            resources.ApplyResources(this.leftNav, "leftNav");
            this.leftNav.Name = "leftNav";
            // 
            // panelLeftNavTop
            // 
            this.panelLeftNavTop.Controls.Add(this.buttonPinLeftNav);
            this.panelLeftNavTop.Controls.Add(this.panelRightPadding);
            resources.ApplyResources(this.panelLeftNavTop, "panelLeftNavTop");
            this.panelLeftNavTop.Name = "panelLeftNavTop";
            // 
            // buttonPinLeftNav
            // 
            resources.ApplyResources(this.buttonPinLeftNav, "buttonPinLeftNav");
            this.buttonPinLeftNav.ImageDisabled = null;
            this.buttonPinLeftNav.ImageHover = null;
            this.buttonPinLeftNav.ImageNormal = ((System.Drawing.Image)(resources.GetObject("buttonPinLeftNav.ImageNormal")));
            this.buttonPinLeftNav.ImagePressed = null;
            this.buttonPinLeftNav.Name = "buttonPinLeftNav";
            this.buttonPinLeftNav.Click += new System.EventHandler(this.OnButtonPinLeftNavClick);
            // 
            // panelRightPadding
            // 
            resources.ApplyResources(this.panelRightPadding, "panelRightPadding");
            this.panelRightPadding.Name = "panelRightPadding";
            // 
            // buttonExpandLeftNav
            // 
            resources.ApplyResources(this.buttonExpandLeftNav, "buttonExpandLeftNav");
            this.buttonExpandLeftNav.Name = "buttonExpandLeftNav";
            // 
            // ConsolePageLeftNav
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.panelRight);
            this.Controls.Add(this.panelBottom);
            this.Controls.Add(this.panelLeftNav);
            this.Controls.Add(this.buttonExpandLeftNav);
            this.Name = "ConsolePageLeftNav";
            resources.ApplyResources(this, "$this");
            this.panelLeftNav.ResumeLayout(false);
            this.panelLeftNavTop.ResumeLayout(false);
            this.ResumeLayout(false);

        }



		/// <summary>
		/// Scheme gives Clarity3 and Clarity4 the same layout and colors.
		/// </summary>
		public enum ColorScheme
		{
			Clarity3,
            Clarity4,
		}
	}
}
