using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;


using DaldeLix.UXLib.Controls;


namespace DaldeLix.UXLib.Console
{
	/// <summary>
	/// Base for a wizard step: a header, a wrapped prompt and a panel for the step's own controls.
	/// The virtual handlers default to allowing every move.
	/// </summary>
	public class WizardPanel : UserControl
	{
		public WizardPanel() : this(ColorScheme.Clarity3)
		{

		}


		public WizardPanel(ColorScheme scheme)
		{
			InitializeComponent();

			HeaderText = string.Empty;
			PromptText = string.Empty;

			// Fonts come from the scheme, so the prompt is measured again afterwards with the
			// final font.
			Scheme = scheme;
			ResizeControls();
		}


		//
		// visible properties
		//
		[Localizable(true)]
		[Category("Appearance")]
		[DefaultValue("")]
		[Description("Sets the text in the header.")]
		public string HeaderText
		{
			get { return labelHeader.Text; }
			protected set { labelHeader.Text = value; }
		}


		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public System.Drawing.Font HeaderFont
		{
			get { return labelHeader.Font; }
			private set { labelHeader.Font = value; }
		}


		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public System.Drawing.Color HeaderTextColor
		{
			get { return labelHeader.ForeColor; }
			private set { labelHeader.ForeColor = value; }
		}



		[Localizable(true)]
		[Category("Appearance")]
		[DefaultValue("")]
		[Description("Sets the text to use for the prompt.")]
		public string PromptText
		{
			get { return labelPrompt.Text; }
			// Re-measured on every change so the label grows to fit the wrapped prompt.
			protected set { labelPrompt.Text = value; ResizeControls(); }
		}


		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public System.Drawing.Font PromptFont
		{
			get { return labelPrompt.Font; }
			private set { labelPrompt.Font = value; }
		}


		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public System.Drawing.Color PromptTextColor
		{
			get { return labelPrompt.ForeColor; }
			private set { labelPrompt.ForeColor = value; }
		}


		[Localizable(false)]
		[Category("Appearance")]
		[DefaultValue(ColorScheme.Clarity3)]
		[Description("Sets the color scheme for the control.")]
		public ColorScheme Scheme
		{
			get { return scheme; }
			set
			{
				scheme = value;

				// Both schemes apply identical values, and any unknown value falls to the Clarity4
				// branch. A new prompt Font is created each time the scheme is set.
				switch (scheme)
				{
					case ColorScheme.Clarity3:
						BackColor = System.Drawing.Color.White;
						HeaderFont = UXFonts.Instance.GetMuseoForTorritixFont(14, FontStyle.Regular, GraphicsUnit.Point);
						HeaderTextColor = Color.FromArgb(0, 133, 195);
						PromptFont = new System.Drawing.Font("Segoe UI", 9, FontStyle.Regular, GraphicsUnit.Point);
						PromptTextColor = Color.FromArgb(102, 102, 102);
						break;
					case ColorScheme.Clarity4:
					default:
						BackColor = System.Drawing.Color.White;
						HeaderFont = UXFonts.Instance.GetMuseoForTorritixFont(14, FontStyle.Regular, GraphicsUnit.Point);
						HeaderTextColor = Color.FromArgb(0, 133, 195);
						PromptFont = new System.Drawing.Font("Segoe UI", 9, FontStyle.Regular, GraphicsUnit.Point);
						PromptTextColor = Color.FromArgb(102, 102, 102);
						break;
				}

				Invalidate();
			}
		}


		/// <summary>
		/// This method is called when the panel is being made active.
		/// </summary>
		public virtual void OnActivate()
		{

		}


		/// <summary>
		/// This method is called when the panel is being made inactive.
		/// </summary>
		public virtual void OnDeactivate()
		{

		}


		/// <summary>
		/// This method is called by the wizard when the back button is clicked.
		/// </summary>
		public virtual bool OnBackButtonClicked()
		{
			// Return false to stay on this step; WizardPage only moves when its panel's handler
			// returns true.
			return true;
		}


		/// <summary>
		/// This method is called by the wizard when the next button is clicked.
		/// </summary>
		public virtual bool OnNextButtonClicked()
		{
			return true;
		}


		/// <summary>
		/// This method is called by the wizard when the finish button is clicked.
		/// </summary>
		public virtual bool OnPerformWizard(ref string summaryInfo, ref string errorInfo)
		{
			return true;
		}


		/// <summary>
		/// This method is called by the wizard when the skip button is clicked.
		/// </summary>
		public virtual void OnSkipButtonClicked()
		{

		}


		public virtual void OnWizardCanceled()
		{

		}


		protected override void OnResize(System.EventArgs e)
		{
			base.OnResize(e);
			ResizeControls();
		}


		/// <summary>
		/// Gives another control the prompt's font and color so added text matches the prompt.
		/// </summary>
		protected void SetContextText(Control ctl)
		{
			ctl.Font = PromptFont;
			ctl.ForeColor = PromptTextColor;
		}


		/// <summary>
		/// This method resizes the prompt text to display the text based upon the panel size.
		/// </summary>
		private void ResizeControls()
		{
			// Skipped in the designer and while labelPrompt is not yet created, as OnResize can
			// run during construction.
			if (!DesignMode && labelPrompt != null)
			{
				// Width bounds the wrapping while height is unbounded, so the result is the full
				// wrapped height.
				SizeF size;
				using (var g = CreateGraphics())
				{
					size = g.MeasureString(labelPrompt.Text, labelPrompt.Font, new System.Drawing.Size(Width, int.MaxValue));
				}
				// Fractions are dropped, then vertical padding is added: 180.6 by 31.4 with
				// padding 2 and 2 gives 180 by 35.
				labelPrompt.Size = new System.Drawing.Size((int)size.Width, (int)size.Height + labelPrompt.Padding.Top + labelPrompt.Padding.Bottom);
			}
		}


		public enum ColorScheme
		{
			Clarity3,
			Clarity4
		};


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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WizardPanel));
            this.panelControls = new System.Windows.Forms.Panel();
            this.labelHeader = new System.Windows.Forms.Label();
            this.labelPrompt = new System.Windows.Forms.Label();
            this.panelSeparator1 = new System.Windows.Forms.Panel();
            this.toolTip1 = new DaldeLix.UXLib.Controls.UXToolTip();
            this.SuspendLayout();
            // 
            // panelControls
            // 
            this.panelControls.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.panelControls, "panelControls");
            this.panelControls.Name = "panelControls";
            // 
            // labelHeader
            // 
            resources.ApplyResources(this.labelHeader, "labelHeader");
            this.labelHeader.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(124)))), ((int)(((byte)(124)))), ((int)(((byte)(124)))));
            this.labelHeader.Name = "labelHeader";
            this.labelHeader.UseCompatibleTextRendering = true;
            // 
            // labelPrompt
            // 
            resources.ApplyResources(this.labelPrompt, "labelPrompt");
            this.labelPrompt.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(124)))), ((int)(((byte)(124)))), ((int)(((byte)(124)))));
            this.labelPrompt.Name = "labelPrompt";
            this.labelPrompt.UseCompatibleTextRendering = true;
            // 
            // panelSeparator1
            // 
            resources.ApplyResources(this.panelSeparator1, "panelSeparator1");
            this.panelSeparator1.Name = "panelSeparator1";
            // 
            // toolTip1
            // 
            this.toolTip1.AutoPopDelay = 15000;
            this.toolTip1.InitialDelay = 500;
            this.toolTip1.ReshowDelay = 100;
            // 
            // WizardPanel
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.panelControls);
            this.Controls.Add(this.labelPrompt);
            this.Controls.Add(this.panelSeparator1);
            this.Controls.Add(this.labelHeader);
            resources.ApplyResources(this, "$this");
            this.Name = "WizardPanel";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private ColorScheme scheme;
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Label labelHeader;
		protected System.Windows.Forms.Panel panelControls;
		protected UXToolTip toolTip1;
		private System.Windows.Forms.Label labelPrompt;
		private System.Windows.Forms.Panel panelSeparator1;
	}
}
