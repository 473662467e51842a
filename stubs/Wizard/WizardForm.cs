// Stand-in for the wizard framework library (BusinessObjects.Bridges.Common.Windows.Forms.Wizard):
// the dialog that shows the wizard pages one at a time with Back, Next, Finish and Cancel.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace BusinessObjects.Bridges.Common.Windows.Forms.Wizard
{
	/// <summary>
	/// A wizard dialog. Every <see cref="WizardPage"/> added to its Controls becomes a page, in the
	/// order added; the pages fill the area above the buttons and one is shown at a time. The first
	/// page that accepts its OnSetActive is shown on load. Next and Back ask the shown page
	/// (OnWizardNext / OnWizardBack: null stays, anything else moves) and then show the next or
	/// previous page that accepts its OnSetActive, skipping those that refuse. Finish closes with
	/// DialogResult.OK when the page's OnWizardFinish returns true; Cancel closes with
	/// DialogResult.Cancel.
	/// </summary>
	public class WizardForm : Form
	{
		#region Member Variables

		/// <summary>The "&lt; Back" button.</summary>
		protected Button m_backButton;
		/// <summary>The "Next &gt;" button.</summary>
		protected Button m_nextButton;
		/// <summary>The "Cancel" button, always enabled.</summary>
		protected Button m_cancelButton;
		/// <summary>The "Finish" button.</summary>
		protected Button m_finishButton;
		/// <summary>The etched line between the pages and the buttons.</summary>
		protected Label m_separator;

		private List<WizardPage> m_pages = new List<WizardPage>();
		private int m_activeIndex = -1;

		#endregion

		#region Constructors

		/// <summary>
		/// Lays out the separator and the buttons along the bottom of a 497 x 360 client area.
		/// </summary>
		public WizardForm()
		{
			m_backButton = new Button();
			m_nextButton = new Button();
			m_cancelButton = new Button();
			m_finishButton = new Button();
			m_separator = new Label();
			this.SuspendLayout();

			m_separator.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			m_separator.BorderStyle = BorderStyle.Fixed3D;
			m_separator.Location = new Point(0, 313);
			m_separator.Size = new Size(497, 2);

			initButton(m_backButton, "< Back", 166, 0);
			initButton(m_nextButton, "Next >", 241, 1);
			initButton(m_finishButton, "Finish", 326, 2);
			initButton(m_cancelButton, "Cancel", 411, 3);
			m_backButton.Click += new EventHandler(m_backButton_Click);
			m_nextButton.Click += new EventHandler(m_nextButton_Click);
			m_finishButton.Click += new EventHandler(m_finishButton_Click);
			m_cancelButton.Click += new EventHandler(m_cancelButton_Click);

			this.ClientSize = new Size(497, 360);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Controls.AddRange(new Control[] { m_separator, m_backButton, m_nextButton, m_finishButton, m_cancelButton });
			this.ResumeLayout(false);
		}

		private void initButton(Button button, string text, int x, int tabIndex)
		{
			button.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			button.FlatStyle = FlatStyle.System;
			button.Location = new Point(x, 325);
			button.Size = new Size(75, 23);
			button.TabIndex = tabIndex;
			button.Text = text;
		}

		#endregion

		#region Methods

		/// <summary>
		/// Enables the Back, Next and Finish buttons given and disables the others of the three.
		/// </summary>
		public void SetWizardButtons(WizardButton buttons)
		{
			m_backButton.Enabled = (buttons & WizardButton.Back) != 0;
			m_nextButton.Enabled = (buttons & WizardButton.Next) != 0;
			m_finishButton.Enabled = (buttons & WizardButton.Finish) != 0;
		}

		#endregion

		#region Page handling

		/// <summary>
		/// A page added to the Controls joins the end of the page list, hidden.
		/// </summary>
		protected override void OnControlAdded(ControlEventArgs e)
		{
			base.OnControlAdded(e);
			WizardPage page = e.Control as WizardPage;
			if (page != null)
			{
				page.Visible = false;
				m_pages.Add(page);
			}
		}

		/// <summary>
		/// Shows the first page that accepts its activation.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			activate(0, 1);
		}

		/// <summary>
		/// From index start on, going by step, shows the first page whose OnSetActive returns
		/// true, hiding the one shown before. Returns false, leaving the shown page as it is, when
		/// no page accepts.
		/// </summary>
		private bool activate(int start, int step)
		{
			for (int i = start; i >= 0 && i < m_pages.Count; i += step)
			{
				if (m_pages[i].SetActive())
				{
					if (m_activeIndex >= 0)
					{
						m_pages[m_activeIndex].Visible = false;
					}
					m_activeIndex = i;
					m_pages[i].Visible = true;
					return true;
				}
			}
			return false;
		}

		private void close(DialogResult result)
		{
			// Setting DialogResult ends a modal dialog; a form opened with Show needs Close.
			this.DialogResult = result;
			if (!this.Modal)
			{
				this.Close();
			}
		}

		#endregion

		#region Event handlers

		private void m_backButton_Click(object sender, EventArgs e)
		{
			if (m_activeIndex >= 0 && m_pages[m_activeIndex].WizardBack() != null)
			{
				activate(m_activeIndex - 1, -1);
			}
		}

		private void m_nextButton_Click(object sender, EventArgs e)
		{
			if (m_activeIndex >= 0 && m_pages[m_activeIndex].WizardNext() != null)
			{
				activate(m_activeIndex + 1, 1);
			}
		}

		private void m_finishButton_Click(object sender, EventArgs e)
		{
			if (m_activeIndex >= 0 && m_pages[m_activeIndex].WizardFinish())
			{
				close(DialogResult.OK);
			}
		}

		private void m_cancelButton_Click(object sender, EventArgs e)
		{
			close(DialogResult.Cancel);
		}

		#endregion
	}
}
