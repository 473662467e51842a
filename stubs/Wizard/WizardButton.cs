// Stand-in for the wizard framework library (BusinessObjects.Bridges.Common.Windows.Forms.Wizard):
// the buttons a page asks the wizard to enable.
using System;

namespace BusinessObjects.Bridges.Common.Windows.Forms.Wizard
{
	/// <summary>
	/// Buttons of a <see cref="WizardForm"/> that <see cref="WizardForm.SetWizardButtons"/> enables;
	/// they can be combined. Cancel is always enabled and is not listed.
	/// </summary>
	[Flags]
	public enum WizardButton
	{
		/// <summary>The "&lt; Back" button.</summary>
		Back = 1,
		/// <summary>The "Next &gt;" button.</summary>
		Next = 2,
		/// <summary>The "Finish" button.</summary>
		Finish = 4
	}
}
