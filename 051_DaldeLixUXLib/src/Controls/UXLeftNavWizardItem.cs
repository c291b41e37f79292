namespace DaldeLix.UXLib.Controls
{
    using System.ComponentModel;
    using System.ComponentModel.Design;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Linq;
    using System.Windows.Forms;

    /// <summary>
    /// This control represents a single wizard item within a UXLeftNav control.
    /// </summary>
    [ToolboxItem(true)]
    public class UXLeftNavWizardItem : UXLeftNavItem
    {
        /// <summary>
        /// The wizard item control instance.
        /// </summary>
        private readonly UXLeftNavWizardItemControl wizardControl;

        /// <summary>
        /// Initializes a new instance of the UXLeftNavWizardItem class.
        /// </summary>
        public UXLeftNavWizardItem()
            : base(new UXLeftNavWizardItemControl())
        {
            // The base constructor stores the control passed to it as MainItem, so this cast
            // cannot fail; keeping a typed reference saves a cast on every status read and write.
            this.wizardControl = (UXLeftNavWizardItemControl)MainItem;

            this.MainItem.Padding = UXStyleGuides.LeftNavWizardMainItemPadding;
            // Writes base.TabStop directly because the TabStop property declared here ignores
            // every assignment.
            base.TabStop = false;
        }

        /// <summary>
        /// Gets a value if all of the wizard child items have been completed or not.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool AllChildrenAreCompleted
        {
            get
            {
                // An item with no sub items never counts as completed, so a parent without
                // children shows no completion marker through this path.
                if (this.PanelSubItems.Controls.Count == 0)
                {
                    return false;
                }

                for (int count = this.PanelSubItems.Controls.Count - 1; count >= 0; count--)
                {
                    // Controls that are not wizard items are skipped rather than counted as
                    // incomplete, so a panel holding only such controls reports true.
                    UXLeftNavWizardItem wizardItem = this.PanelSubItems.Controls[count] as UXLeftNavWizardItem;

                    if (wizardItem != null && wizardItem.WizardItemStatus != UXLeftNavWizardItemStatus.Completed)
                    {
                        return false;
                    }
                }

                return true;
            }
        }

        /// <summary>
        /// Gets the background color for the control.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Color BackColor
        {
            get
            {
                if (this.DesignMode)
                {
                    return SystemColors.Window;
                }

                // Sub items always take the sub item color, whatever the expanded state of their
                // parent.
                if (this.MainItem.IsSubItem)
                {
                    return this.SubItemColor;
                }

                // Collapsed wizard MainItems use the normal back color
                else if (!this.Expanded)
                {
                    return this.NormalBackColor;
                }

                // An expanded main item stays transparent so the selection fill painted by the
                // inner control shows through.
                return Color.Transparent;
            }
        }

        /// <summary>
        /// Gets or sets the TabStop property.  This item must always be false.  If it is ever set to true, the
        /// item will display a focus rectangle around the item if tabbing to the item from an upstream control.
        /// </summary>
        [DefaultValue(false)]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new bool TabStop
        {
            get
            {
                return base.TabStop;
            }

            // Every assignment is dropped, including one from the designer or from code, so
            // TabStop stays false as set in the constructor.
            set
            {
                // We need to ignore this set at all times to help prevent a focus rectangle around the control.
                return;
            }
        }

        /// <summary>
        /// Gets or sets the wizard item status.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public UXLeftNavWizardItemStatus WizardItemStatus
        {
            get
            {
                return this.wizardControl.WizardItemStatus;
            }

            set
            {
                this.wizardControl.WizardItemStatus = value;
                // The status is stored on the inner control, which paints the markers, so
                // the inner control is redrawn along with this wrapper.
                this.wizardControl.Invalidate();
                this.Invalidate();
            }
        }

        /// <summary>
        /// Gets a value indicating whether the control displays focus rectangles.
        /// </summary>
        protected override bool ShowFocusCues
        {
            get { return false; }
        }

        /// <summary>
        /// This property is used to set the margin on the left into the subitem.  We don't want a margin here so
        /// make sure we are just using the wizard sub item padding.
        /// </summary>
        protected override Padding SubItemPadding
        {
            // Replaces the base left margin for sub items with the wizard padding from the style
            // guide.
            get { return UXStyleGuides.LeftNavWizardSubItemPadding; }
        }
    }
}
