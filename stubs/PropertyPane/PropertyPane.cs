// Stand-in for the property pane library (BusinessObjects.Bridges.Common.Windows.Forms.PropertyPane):
// the base of an options pane that a host shows and applies.
using System.Drawing;
using System.Windows.Forms;

namespace BusinessObjects.Bridges.Common.Windows.Forms.PropertyPane
{
	/// <summary>
	/// A 432 x 250 options pane with a bold header line at the top; the derived pane puts its
	/// controls under it and applies them in <see cref="OnApply"/>.
	/// </summary>
	public class PropertyPane : UserControl
	{
		#region Member Variables

		/// <summary>The header line at the top of the pane.</summary>
		protected Label paneHeader;

		#endregion

		#region Constructors

		/// <summary>
		/// Lays out the header.
		/// </summary>
		public PropertyPane()
		{
			paneHeader = new Label();
			this.SuspendLayout();
			paneHeader.Font = new Font(this.Font, FontStyle.Bold);
			paneHeader.Location = new Point(8, 4);
			paneHeader.Size = new Size(416, 16);
			this.Controls.Add(paneHeader);
			this.Size = new Size(432, 250);
			this.ResumeLayout(false);
		}

		#endregion

		#region Methods

		/// <summary>
		/// Called when the host's OK or Apply is pressed; false keeps the host's dialog open. The
		/// base has nothing to apply and accepts.
		/// </summary>
		public virtual bool OnApply()
		{
			return true;
		}

		#endregion
	}
}
