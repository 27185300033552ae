using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace ArchManagerNs
{
    /// <summary>
    /// Base form of the wizards. The header shows the current page's title and subtitle over a
    /// gradient with the graphic on one side; the current page fills pagePanel; Next and Cancel
    /// follow the current page's button states.
    /// </summary>
    public partial class WizardFormBase : Form
    {
        private List<WizardPage> mPages = new List<WizardPage>();
        private PageChain mPageChain = new PageChain();

        private WizardImagePosition mGraphicPanelImagePosition = WizardImagePosition.Left;
        private Image mGraphicBitmap = null;
        private Color mGraphicPanelGradientColor = Color.White;

        private int m_CenterLeft, m_CenterTop, m_CenterWidth, m_CenterHeight;

        public WizardFormBase()
        {
            InitializeComponent();
            // Mono raises Load while it creates the handle, before the form knows its thread; a
            // handle made here lets a worker's Invoke during Load wait for this thread.
            CreateHandle();
        }

        public PageChain PageChain
        {
            get { return mPageChain; }
        }

        public WizardImagePosition GraphicPanelImagePosition
        {
            set { mGraphicPanelImagePosition = value; graphicPanelTop.Invalidate(); }
        }

        public Image GraphicBitmap
        {
            set { mGraphicBitmap = value; graphicPanelTop.Invalidate(); }
        }

        public Color GraphicPanelGradientColor
        {
            set { mGraphicPanelGradientColor = value; graphicPanelTop.Invalidate(); }
        }

        public bool ButtonHelpHide
        {
            set { buttonHelp.Visible = !value; }
        }

        public bool ButtonStartHide
        {
            set { buttonStart.Visible = !value; }
        }

        internal void RegisterPage(WizardPage page)
        {
            mPages.Add(page);
        }

        /// <summary>
        /// Values are applied once the form has loaded and grown to its pages, so call this
        /// before showing. A width of zero or less keeps the default placement.
        /// </summary>
        public void CenterToRange(double left, double top, double width, double height)
        {
            m_CenterLeft = (int)left;
            m_CenterTop = (int)top;
            m_CenterWidth = (int)width;
            m_CenterHeight = (int)height;
            StartPosition = FormStartPosition.Manual;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            if (m_CenterWidth > 0)
            {
                Location = new Point(m_CenterLeft + m_CenterWidth / 2 - Width / 2, m_CenterTop + m_CenterHeight / 2 - Height / 2);
            }
        }

        /// <summary>
        /// Shows the first registered page of type Start.
        /// </summary>
        protected void StartWizard()
        {
            WizardPage startPage = mPages.Find(delegate(WizardPage page) { return page.WizardPageType == WizardPageType.Start; });
            if (startPage == null)
            {
                throw new WizardFormException("The wizard has no start page.");
            }
            Raise_WizardPageChangeEvent(new WizardPageChangeArgs(mPageChain.GoNext(startPage), WizardStepType.Next));
        }

        /// <summary>
        /// Puts the page into the page panel, applies its button states and raises its activation.
        /// </summary>
        protected void Raise_WizardPageChangeEvent(WizardPageChangeArgs e)
        {
            pagePanel.SuspendLayout();
            pagePanel.Controls.Clear();
            e.Page.Dock = DockStyle.Fill;
            pagePanel.Controls.Add(e.Page);
            pagePanel.ResumeLayout();

            UpdateWizardForm(e.Page);
            e.Page.ActivatingView();
            e.Page.RaiseWizardPageActivated();
        }

        /// <summary>
        /// Redraws the header for the current page.
        /// </summary>
        protected void PaintTitle()
        {
            graphicPanelTop.Invalidate();
        }

        /// <summary>
        /// Grows the page panel to hold a page of the given size, and the form with it.
        /// </summary>
        public void DiscoverPagePanelSize(Size pageSize)
        {
            int dw = Math.Max(0, pageSize.Width - pagePanel.Width);
            int dh = Math.Max(0, pageSize.Height - pagePanel.Height);
            if (dw == 0 && dh == 0)
            {
                return;
            }

            SuspendLayout();
            ClientSize = new Size(ClientSize.Width + dw, ClientSize.Height + dh);
            pagePanel.Size = new Size(pagePanel.Width + dw, pagePanel.Height + dh);
            graphicPanelTop.Width += dw;
            labelBottomSeparatorLine.Width += dw;
            labelBottomSeparatorLine.Top += dh;
            buttonHelp.Top += dh;
            foreach (Button button in new Button[] { buttonStart, buttonBack, buttonNext, buttonCancel })
            {
                button.Left += dw;
                button.Top += dh;
            }
            ResumeLayout();
        }

        /// <summary>
        /// Applies the page's button states when it is the page shown.
        /// </summary>
        public void UpdateWizardForm(WizardPage page)
        {
            if (page == mPageChain.GetCurrentPage())
            {
                buttonNext.Enabled = (page.ButtonStateNext & WizardButtonState.Enabled) != 0;
                buttonCancel.Enabled = (page.ButtonStateCancel & WizardButtonState.Enabled) != 0;
            }
        }

        private void graphicPanelTop_Paint(object sender, PaintEventArgs e)
        {
            Rectangle area = graphicPanelTop.ClientRectangle;
            if (area.Width <= 0 || area.Height <= 0)
            {
                return;
            }

            bool imageRight = (mGraphicPanelImagePosition == WizardImagePosition.Right);
            using (LinearGradientBrush brush = new LinearGradientBrush(area,
                imageRight ? Color.White : mGraphicPanelGradientColor,
                imageRight ? mGraphicPanelGradientColor : Color.White, LinearGradientMode.Horizontal))
            {
                e.Graphics.FillRectangle(brush, area);
            }

            int textLeft = 10;
            int textRight = area.Width - 10;
            if (mGraphicBitmap != null)
            {
                int side = area.Height - 8;
                int imageLeft = imageRight ? area.Width - side - 4 : 4;
                e.Graphics.DrawImage(mGraphicBitmap, new Rectangle(imageLeft, 4, side, side));
                if (imageRight)
                {
                    textRight = imageLeft - 6;
                }
                else
                {
                    textLeft = imageLeft + side + 6;
                }
            }

            WizardPage page = mPageChain.GetCurrentPage();
            if (page != null)
            {
                using (Font titleFont = new Font(Font, FontStyle.Bold))
                {
                    e.Graphics.DrawString(page.Title, titleFont, Brushes.Black, new RectangleF(textLeft, 10, textRight - textLeft, 20));
                }
                e.Graphics.DrawString(page.Subtitle, Font, Brushes.DimGray, new RectangleF(textLeft + 10, 32, textRight - textLeft - 10, area.Height - 34));
            }
        }
    }
}
