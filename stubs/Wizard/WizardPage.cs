// Stand-in for the wizard framework library (BusinessObjects.Bridges.Common.Windows.Forms.Wizard):
// the base of every page a WizardForm shows.
using System.Drawing;
using System.Windows.Forms;

namespace BusinessObjects.Bridges.Common.Windows.Forms.Wizard
{
	/// <summary>
	/// A page of a <see cref="WizardForm"/>. The wizard shows its pages one at a time, in the order
	/// they were added to its Controls, and asks the shown page before it moves or closes.
	/// </summary>
	public class WizardPage : UserControl
	{
		#region Constructors

		/// <summary>
		/// Gives the page the size of the page area of a <see cref="WizardForm"/>.
		/// </summary>
		public WizardPage()
		{
			this.Size = new Size(497, 313);
		}

		#endregion

		#region Properties

		/// <summary>
		/// The wizard the page was added to, or null while it is in none.
		/// </summary>
		protected WizardForm Wizard
		{
			get { return this.Parent as WizardForm; }
		}

		#endregion

		#region Overridables

		/// <summary>
		/// Called before the page is shown. Returning false skips the page in the direction of
		/// travel. The base accepts.
		/// </summary>
		protected virtual bool OnSetActive()
		{
			return true;
		}

		/// <summary>
		/// Called when Next is pressed. Null keeps the page shown; any other value (the pages
		/// return "") moves on to the next page. The base moves on.
		/// </summary>
		protected virtual string OnWizardNext()
		{
			return "";
		}

		/// <summary>
		/// Called when Back is pressed. Null keeps the page shown; any other value moves back to
		/// the previous page. The base moves back.
		/// </summary>
		protected virtual string OnWizardBack()
		{
			return "";
		}

		/// <summary>
		/// Called when Finish is pressed. True closes the wizard with DialogResult.OK. The base
		/// accepts.
		/// </summary>
		protected virtual bool OnWizardFinish()
		{
			return true;
		}

		#endregion

		#region Calls from the wizard

		internal bool SetActive()
		{
			return OnSetActive();
		}

		internal string WizardNext()
		{
			return OnWizardNext();
		}

		internal string WizardBack()
		{
			return OnWizardBack();
		}

		internal bool WizardFinish()
		{
			return OnWizardFinish();
		}

		#endregion
	}
}
