using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

using BusinessObjects.Forms;
using BusinessObjects.Bridges.Common;
using System.Resources;
using BusinessObjects.Bridges.Common.Windows.Forms;
using BusinessObjects.Bridges.Common.Windows.Forms.Wizard;
using BusinessObjects.Bridges.Plugin.Common;
using BusinessObjects.Bridges.Plugin.Common.GUI;
using BusinessObjects.Bridges.Plugin.DI.UniverseBuilderInterface;

using BusinessObjects.Bridges.PluginInterface;



namespace BusinessObjects.Bridges.Plugin.DI.GUI
{
	/// <summary>
	/// Wizard which chooses the CWM file whose databases become the providers.
	/// </summary>
	public class ConnectWizard : WizardForm
	{
        BusinessObjects.Forms.TextLocalizer m_textLocalizer;
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Constructor of the connection wizard.
		/// </summary>
		/// <param name="iCWMBuilder">the universe builder holding the generation parameters.</param>
		public ConnectWizard(UniverseBuilder iCWMBuilder)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			
			// The file page ends the wizard: its Finish stores the chosen file in CWMFile.
			Controls.AddRange(
				new Control[]
					{
						new ConnectWelcomePage(), 
						new XMLFileChooserPage(iCWMBuilder, tModePluginBuilder.UMBUI)
					} );
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The components container holds the text localizer created in InitializeComponent, so
			// it is disposed here with the form.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
            base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ConnectWizard));
            this.m_textLocalizer = new BusinessObjects.Forms.TextLocalizer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.m_textLocalizer)).BeginInit();
            // 
            // m_backButton
            // 
            this.m_backButton.Name = "m_backButton";
            this.m_textLocalizer.SetTextID(this.m_backButton, "ID_CW_BT_BACK");
            // 
            // m_nextButton
            // 
            this.m_nextButton.Name = "m_nextButton";
            this.m_textLocalizer.SetTextID(this.m_nextButton, "ID_CW_BT_NEXT");
            // 
            // m_cancelButton
            // 
            this.m_cancelButton.Name = "m_cancelButton";
            this.m_textLocalizer.SetTextID(this.m_cancelButton, "ID_CW_BT_CANCEL");
            // 
            // m_finishButton
            // 
            this.m_finishButton.Name = "m_finishButton";
            this.m_textLocalizer.SetTextID(this.m_finishButton, "ID_CW_BT_FINISH");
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
            // ConnectWizard
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(497, 360);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ConnectWizard";
            this.Text = "Data Integrator Connection Wizard";
            this.m_textLocalizer.SetTextID(this, "ID_CW_TITLE");
            ((System.ComponentModel.ISupportInitialize)(this.m_textLocalizer)).EndInit();
        }
		#endregion
	}
}
