/*
 * Wizard page that loads the available data providers into a tree list and requires the user to
 * pick exactly one before moving on. The constructor sets the title from the plugin mode and the
 * builder's current action type. Each activation reloads the list only when the builder's CWM file
 * has changed. Next passes the single chosen provider to the plugin's build or update assignment,
 * depending on the action type.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using BusinessObjects.Bridges.PluginInterface;
using BusinessObjects.Bridges.Plugin.DI.UniverseBuilderInterface;
using BusinessObjects.Bridges.Common.Windows.Forms.Wizard;
using BusinessObjects.Bridges.Common.DesignerSdkWrapper;
using BusinessObjects.Bridges.Common.Windows.Forms.ProviderList;
using System.Xml;

namespace BusinessObjects.Bridges.Plugin.DI.GUI
{
	/// <summary>
	/// Summary description for ProviderChooserPage.
	/// </summary>

	public class ProviderChooserPage : InteriorWizardPage
	{
		private tModePluginBuilder m_tModePluginBuilder;
		private UniverseBuilder m_iCWMBuilder;
		/// <summary>
		/// CWM file path the provider list was last loaded for; InitData compares it with the
		/// builder's current file to decide whether to reload.
		/// </summary>
		private string m_szProviderFile;
		private IDesignerSdkWrapper m_iDesignerWrapper;
		private PluginImplementation m_iPlugin;
		private ProviderListControl m_ProviderListControl;
		private BusinessObjects.Forms.TextLocalizer m_textLocalizer;
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// The title depends on mode and action type. DIUI only changes it for atBUILD, and UMBUI keeps
		/// the designer text.
		/// </summary>
		public ProviderChooserPage (PluginImplementation iPlugin, tModePluginBuilder mode)
		{
			this.m_iPlugin = iPlugin;
			this.m_iCWMBuilder = iPlugin.Builder;
			this.m_iDesignerWrapper =iPlugin.Designer;
			this.m_szProviderFile = "";

			InitializeComponent();

			m_tModePluginBuilder =mode;
			switch (m_tModePluginBuilder)
			{
				case tModePluginBuilder.COMUI:
								if (m_iCWMBuilder.ActiveProperties.ActionType.Equals(BuildProperties.tActionType.atBUILD))
								{
										this.m_titleLabel.Text =ResourceMgr.ID_PCP_TITLE_CREATE;
								}
								else if (m_iCWMBuilder.ActiveProperties.ActionType.Equals(BuildProperties.tActionType.atSYNCHRONIZE))
								{
										this.m_titleLabel.Text =ResourceMgr.ID_PCP_TITLE_UPDATE;
								}
								break;

				case tModePluginBuilder.DIUI:
								if (m_iCWMBuilder.ActiveProperties.ActionType.Equals(BuildProperties.tActionType.atBUILD))
								{
										this.m_titleLabel.Text =ResourceMgr.ID_PCP_TITLE_CREATE_DI;
						}
								break;

				case tModePluginBuilder.UMBUI:
								break;
			}

			m_ProviderListControl.ImgList=iPlugin.ImageList;
			// Clearing the document makes the first InitData call build the provider tree, because
			// a null document forces a reload.
			m_ProviderListControl.XmlDoc=null;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose (bool disposing )
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Code généré par le Concepteur Windows Form

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.m_ProviderListControl = new BusinessObjects.Bridges.Common.Windows.Forms.ProviderList.ProviderListControl();
			this.m_textLocalizer = new BusinessObjects.Forms.TextLocalizer(this.components);
			((System.ComponentModel.ISupportInitialize)(this.m_textLocalizer)).BeginInit();
			this.SuspendLayout();
			// 
			// m_titleLabel
			// 
			this.m_titleLabel.Name = "m_titleLabel";
			this.m_titleLabel.Text = "Universe creation - Step";
			// 
			// m_subtitleLabel
			// 
			this.m_subtitleLabel.Name = "m_subtitleLabel";
			this.m_subtitleLabel.Text = "Choose database to build universe and then click Next to continue.";
			m_textLocalizer.SetTextID(this.m_subtitleLabel, "ID_PCP_SUBTITLE");
			// 
			// m_headerPanel
			// 
			this.m_headerPanel.Name = "m_headerPanel";
			// 
			// m_headerPicture
			// 
			this.m_headerPicture.Name = "m_headerPicture";
			// 
			// m_headerSeparator
			// 
			this.m_headerSeparator.Name = "m_headerSeparator";
			// 
			// m_ProviderListControl
			// 
			this.m_ProviderListControl.Location = new System.Drawing.Point(8, 64);
			this.m_ProviderListControl.Name = "m_ProviderListControl";
			this.m_ProviderListControl.Size = new System.Drawing.Size(480, 240);
			this.m_ProviderListControl.TabIndex = 5;
			// 
			// m_textLocalizer
			// 
			this.m_textLocalizer.HostingControl = this;
			this.m_textLocalizer.LocalizerName = "ResourceMgr";
			this.m_textLocalizer.LocalizerType = "BusinessObjects.Bridges.Plugin.DI.ResourceMgrLocalizer";
			// 
			// ProviderChooserPage
			// 
			this.Controls.Add(this.m_ProviderListControl);
			this.Name = "ProviderChooserPage";
			this.Controls.SetChildIndex(this.m_ProviderListControl, 0);
			this.Controls.SetChildIndex(this.m_headerPanel, 0);
			this.Controls.SetChildIndex(this.m_headerSeparator, 0);
			this.Controls.SetChildIndex(this.m_titleLabel, 0);
			this.Controls.SetChildIndex(this.m_subtitleLabel, 0);
			this.Controls.SetChildIndex(this.m_headerPicture, 0);
			((System.ComponentModel.ISupportInitialize)(this.m_textLocalizer)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		protected override bool OnSetActive ()
		{
			// If the base page refuses activation, the buttons and data are left untouched.
			bool b =base.OnSetActive();
			if (!b)
			{
				return false;
			}
			// reset wizard buttons
			this.Wizard.SetWizardButtons(WizardButton.Back | WizardButton.Next);
			this.InitData();
			return true;
		}

		protected override string OnWizardNext ()
		{
			// Returns null when validation fails and an empty string when the chosen provider was
			// accepted.
			if (SaveData() == false)
			{
				return null;
			}
			return "";
		}

		private void InitData ()
		{
			XmlDocument doc =this.m_ProviderListControl.XmlDoc;

			// Reloads when nothing is loaded yet or the CWM file differs from the cached one;
			// otherwise the existing tree and the user's selection stay as they were.
			if ((doc == null)||!m_szProviderFile.Equals(m_iCWMBuilder.ActiveProperties.CWMFile))
			{
				m_szProviderFile = m_iCWMBuilder.ActiveProperties.CWMFile;
				doc = new XmlDocument();
				// The plugin fills the new document, which then replaces the list's document
				// before the tree is rebuilt from it.
				m_iPlugin.getProviders( doc);
				m_ProviderListControl.XmlDoc = doc;
				m_ProviderListControl.FillTreeView();		
			}
		}

		private bool SaveData ()
		{
			bool result =true;

			ProviderCollection provList =this.m_ProviderListControl.SelectedProviders;
			// A null selection fails with no message, unlike the zero or multiple selection cases.
			if (provList==null)
			{
				return false;
			}
			// Two or more selected providers are rejected with an error; only a single selection
			// can continue.
			if (provList.Count>1)
			{
				string szMessage = ResourceMgr.ID_ERROR_PCP_MULTI_PROVIDER; 
				MessageBox.Show(szMessage, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
			if (provList.Count==1)
			{
				// Only the DI modes push the provider into the build properties. UMBUI, and action
				// types other than atBUILD or atSYNCHRONIZE, accept the choice without assigning anything.
				Provider prov = (Provider)provList[0];
				switch (m_tModePluginBuilder)
				{
				case tModePluginBuilder.COMUI:
				case tModePluginBuilder.DIUI:
					// Assign database properties to builder properties
					if (m_iCWMBuilder.ActiveProperties.ActionType.Equals(BuildProperties.tActionType.atBUILD))
					{
						// A failed assignment shows a warning and makes SaveData return false, so
						// the page does not accept the choice.
						if (! m_iPlugin.AssignBuildProperties(prov))
						{
							MessageBox.Show( ResourceMgr.ID_ERROR_PCP_DB_SELECT, Application.ProductName, MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
							result =false;
						}
					}
					else if (m_iCWMBuilder.ActiveProperties.ActionType.Equals(BuildProperties.tActionType.atSYNCHRONIZE))
					{
						if (! m_iPlugin.AssignUpdateProperties(prov))
						{
							MessageBox.Show( ResourceMgr.ID_ERROR_PCP_DB_SELECT, Application.ProductName, MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
							result =false;
						}
					}
					break;
				case tModePluginBuilder.UMBUI:
					break;
				}
			}
			else
			{
				// An empty selection reaches here and fails with a no-provider message.
				string szMessage = ResourceMgr.ID_ERROR_PCP_NO_PROVIDER_SELECTED; 
				MessageBox.Show(szMessage, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
			return result;
		}
	}

}
