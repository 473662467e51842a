// Stand-in for the wizard framework library (BusinessObjects.Bridges.Common.Windows.Forms.Wizard):
// a page with a white header holding a title, a subtitle and a picture.
using System.Drawing;
using System.Windows.Forms;

namespace BusinessObjects.Bridges.Common.Windows.Forms.Wizard
{
	/// <summary>
	/// A page of the middle of a wizard: a 58 pixel high white header with the title, the subtitle
	/// and a picture, an etched line under it, and the area from y = 64 down for the page's own
	/// controls. The header parts are direct children of the page, so derived pages can order them
	/// with Controls.SetChildIndex.
	/// </summary>
	public class InteriorWizardPage : WizardPage
	{
		#region Member Variables

		/// <summary>The title, in bold, at the top of the header.</summary>
		protected Label m_titleLabel;
		/// <summary>The line under the title that tells what to do on the page.</summary>
		protected Label m_subtitleLabel;
		/// <summary>The white background of the header.</summary>
		protected Panel m_headerPanel;
		/// <summary>The picture at the right of the header.</summary>
		protected PictureBox m_headerPicture;
		/// <summary>The etched line between the header and the page's controls.</summary>
		protected Label m_headerSeparator;

		#endregion

		#region Constructors

		/// <summary>
		/// Lays out the header.
		/// </summary>
		public InteriorWizardPage()
		{
			m_titleLabel = new Label();
			m_subtitleLabel = new Label();
			m_headerPanel = new Panel();
			m_headerPicture = new PictureBox();
			m_headerSeparator = new Label();
			this.SuspendLayout();

			m_headerPanel.BackColor = Color.White;
			m_headerPanel.Location = new Point(0, 0);
			m_headerPanel.Size = new Size(497, 58);

			m_titleLabel.BackColor = Color.White;
			m_titleLabel.Font = new Font(this.Font, FontStyle.Bold);
			m_titleLabel.Location = new Point(16, 8);
			m_titleLabel.Size = new Size(408, 16);
			m_titleLabel.Text = "Title";

			m_subtitleLabel.BackColor = Color.White;
			m_subtitleLabel.Location = new Point(32, 24);
			m_subtitleLabel.Size = new Size(392, 32);
			m_subtitleLabel.Text = "Subtitle";

			m_headerPicture.BackColor = Color.White;
			m_headerPicture.Location = new Point(440, 5);
			m_headerPicture.Size = new Size(48, 48);
			m_headerPicture.SizeMode = PictureBoxSizeMode.CenterImage;

			m_headerSeparator.BorderStyle = BorderStyle.Fixed3D;
			m_headerSeparator.Location = new Point(0, 58);
			m_headerSeparator.Size = new Size(497, 2);

			// Added front to back: the labels and the picture lie over the header panel.
			this.Controls.Add(m_headerPicture);
			this.Controls.Add(m_subtitleLabel);
			this.Controls.Add(m_titleLabel);
			this.Controls.Add(m_headerSeparator);
			this.Controls.Add(m_headerPanel);
			this.ResumeLayout(false);
		}

		#endregion
	}
}
