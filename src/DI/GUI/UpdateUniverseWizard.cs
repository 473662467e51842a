/*
 * Update wizard form that holds five pages in this order: welcome, universe file chooser, element
 * chooser, information and summary. The designer wrapper goes only to the two chooser pages. All
 * pages except the welcome page share one builder, so each page reads what earlier pages stored in
 * its ActiveProperties. InitializeComponent sets the localized button texts, the icon and the
 * title.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BusinessObjects.Bridges.Common.DesignerSdkWrapper;
using BusinessObjects.Bridges.Plugin.DI.UniverseBuilderInterface;
using BusinessObjects.Bridges.Common.Windows.Forms.Wizard;

namespace BusinessObjects.Bridges.Plugin.DI.GUI
{
	public class UpdateUniverseWizard : WizardForm
	{
		private BusinessObjects.Forms.TextLocalizer m_textLocalizer;
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Neither argument is kept by the form itself; both are only passed on to the pages built
		/// below.
		/// </summary>
		public UpdateUniverseWizard(BusinessObjects.Bridges.Common.DesignerSdkWrapper.IDesignerSdkWrapper iDesignerWrapper,BusinessObjects.Bridges.Plugin.DI.UniverseBuilderInterface.UniverseBuilder iCWMBuilder) 
		{
			InitializeComponent();

			// Every page after the welcome page gets UMBUI. The information and summary pages
			// therefore keep their designer titles, "Step 3/4" and "Step 4/4", instead of the
			// COMUI or DIUI variants.
			Controls.AddRange(new Control[] {
									    new UpdateUniverseWelcomePage(),
										new UNVFileChooserPage(iDesignerWrapper,iCWMBuilder, BusinessObjects.Bridges.PluginInterface.tModePluginBuilder.UMBUI),
										new UpdateUniverseChooseElementsPage(iDesignerWrapper,iCWMBuilder, BusinessObjects.Bridges.PluginInterface.tModePluginBuilder.UMBUI),
										new UpdateUniverseInformationPage(iCWMBuilder, BusinessObjects.Bridges.PluginInterface.tModePluginBuilder.UMBUI),
										new UpdateUniverseResumePage(iCWMBuilder, BusinessObjects.Bridges.PluginInterface.tModePluginBuilder.UMBUI)
									});
			
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(UpdateUniverseWizard));
			this.m_textLocalizer = new BusinessObjects.Forms.TextLocalizer(this.components);
			((System.ComponentModel.ISupportInitialize)(this.m_textLocalizer)).BeginInit();
			// 
			// m_backButton
			// 
			this.m_backButton.Name = "m_backButton";
			this.m_textLocalizer.SetTextID(this.m_backButton, "ID_UBUW_BT_BACK");
			// 
			// m_nextButton
			// 
			this.m_nextButton.Name = "m_nextButton";
			this.m_textLocalizer.SetTextID(this.m_nextButton, "ID_UBUW_BT_NEXT");
			// 
			// m_cancelButton
			// 
			this.m_cancelButton.Name = "m_cancelButton";
			this.m_textLocalizer.SetTextID(this.m_cancelButton, "ID_UBUW_BT_CANCEL");
			// 
			// m_finishButton
			// 
			this.m_finishButton.Name = "m_finishButton";
			this.m_textLocalizer.SetTextID(this.m_finishButton, "ID_UBUW_BT_FINISH");
			// 
			// m_separator
			// 
			this.m_separator.Name = "m_separator";
			// 
			// m_textLocalizer
			// 
			this.m_textLocalizer.HostingControl = this;
			this.m_textLocalizer.LocalizerName = "ResourceMgr";
			this.m_textLocalizer.LocalizerType = "BusinessObjects.Bridges.Plugin.DI.ResourceMgrLocalizer";
			// 
			// UpdateUniverseWizard
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(497, 360);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "UpdateUniverseWizard";
			this.Text = "Data Integrator Universe Builder Wizard";
			this.m_textLocalizer.SetTextID(this, "ID_UUW_TITLE");
			((System.ComponentModel.ISupportInitialize)(this.m_textLocalizer)).EndInit();

		}
		#endregion
	}
}
