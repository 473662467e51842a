/*
 * Wizard form that updates an existing universe when hosted through COM. It takes the builder and
 * the designer from the plugin and adds seven pages in wizard order, each data page built with the
 * COMUI mode. The button texts and the window title are bound to localized text IDs.
 */
using System;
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
using BusinessObjects.Bridges.Common.DesignerSdkWrapper;
using BusinessObjects.Bridges.Plugin.DI;
using BusinessObjects.Bridges.PluginInterface;



namespace BusinessObjects.Bridges.Plugin.DI.GUI
{
	/// <summary>
	/// Wizard which updates a universe in COM mode.
	/// </summary>
	public class COMUpdateUniverseWizard : WizardForm
	{
        /// <summary>
        /// Resolves the ID_CUBUW_ button IDs and the ID_UUW_TITLE_COM window title through
        /// ResourceMgrLocalizer; it belongs to components.
        /// </summary>
        BusinessObjects.Forms.TextLocalizer m_textLocalizer;
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Constructor of the COM update universe wizard.
		/// </summary>
		/// <param name="iPlugin">the plugin providing the builder and the designer.</param>
		/// <param name="hWndParent">the parent window handle.</param>
		public COMUpdateUniverseWizard(PluginImplementation iPlugin, IntPtr hWndParent)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			
			// The order here is the order of the steps: welcome, XML file, provider, universe
			// file, element choice, information, then summary. Each data page receives
			// iPlugin.Builder; the universe file and element pages also receive iPlugin.Designer.
			// The provider page takes the whole plugin.
			Controls.AddRange(
				new Control[]
					{
						new UpdateUniverseWelcomePage(), 
						new XMLFileChooserPage(iPlugin.Builder, tModePluginBuilder.COMUI),
						new ProviderChooserPage(iPlugin, tModePluginBuilder.COMUI),
						new UNVFileChooserPage(iPlugin.Designer, iPlugin.Builder, tModePluginBuilder.COMUI),
						new UpdateUniverseChooseElementsPage(iPlugin.Designer, iPlugin.Builder, tModePluginBuilder.COMUI),
						new UpdateUniverseInformationPage(iPlugin.Builder, tModePluginBuilder.COMUI),
						new UpdateUniverseResumePage(iPlugin.Builder, tModePluginBuilder.COMUI)
					} );
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only this form's components container is released here, which includes the
			// localizer.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
            // Runs in every case so the inherited wizard form releases its buttons and pages.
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
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(COMUpdateUniverseWizard));
            this.m_textLocalizer = new BusinessObjects.Forms.TextLocalizer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.m_textLocalizer)).BeginInit();
            // 
            // m_backButton
            // 
            this.m_backButton.Name = "m_backButton";
            this.m_textLocalizer.SetTextID(this.m_backButton, "ID_CUBUW_BT_BACK");
            // 
            // m_nextButton
            // 
            this.m_nextButton.Name = "m_nextButton";
            this.m_textLocalizer.SetTextID(this.m_nextButton, "ID_CUBUW_BT_NEXT");
            // 
            // m_cancelButton
            // 
            this.m_cancelButton.Name = "m_cancelButton";
            this.m_textLocalizer.SetTextID(this.m_cancelButton, "ID_CUBUW_BT_CANCEL");
            // 
            // m_finishButton
            // 
            this.m_finishButton.Name = "m_finishButton";
            this.m_textLocalizer.SetTextID(this.m_finishButton, "ID_CUBUW_BT_FINISH");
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
            // COMUpdateUniverseWizard
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(497, 360);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "COMUpdateUniverseWizard";
            this.Text = "Data Integrator Universe update Wizard";
            this.m_textLocalizer.SetTextID(this, "ID_UUW_TITLE_COM");
            ((System.ComponentModel.ISupportInitialize)(this.m_textLocalizer)).EndInit();
        }
		#endregion
	}
}
