// Stand-in for the wizard framework library (BusinessObjects.Bridges.Common.Windows.Forms.Wizard):
// a welcome or closing page with a watermark picture down the left side.
using System.Drawing;
using System.Windows.Forms;

namespace BusinessObjects.Bridges.Common.Windows.Forms.Wizard
{
	/// <summary>
	/// A first or last page of a wizard: white, with a watermark picture in the left 164 pixels
	/// and a large bold title on the right, over the area from x = 176 that the page fills.
	/// </summary>
	public class ExteriorWizardPage : WizardPage
	{
		#region Member Variables

		/// <summary>The large title at the top right.</summary>
		protected Label m_titleLabel;
		/// <summary>The picture down the left side.</summary>
		protected PictureBox m_watermarkPicture;

		#endregion

		#region Constructors

		/// <summary>
		/// Lays out the watermark and the title.
		/// </summary>
		public ExteriorWizardPage()
		{
			m_titleLabel = new Label();
			m_watermarkPicture = new PictureBox();
			this.SuspendLayout();

			this.BackColor = Color.White;

			m_watermarkPicture.Location = new Point(0, 0);
			m_watermarkPicture.Size = new Size(164, 313);
			m_watermarkPicture.SizeMode = PictureBoxSizeMode.StretchImage;

			m_titleLabel.Font = new Font(this.Font.FontFamily, 12F, FontStyle.Bold);
			m_titleLabel.Location = new Point(176, 16);
			m_titleLabel.Size = new Size(304, 48);
			m_titleLabel.Text = "Title";

			this.Controls.Add(m_titleLabel);
			this.Controls.Add(m_watermarkPicture);
			this.ResumeLayout(false);
		}

		#endregion
	}
}
