/*
 * Lets the user pick an XML source file in a wizard page and stores its path in the builder's
 * active properties. The constructor sets the title from the plugin mode and, for COMUI, from the
 * build action type. OnSetActive shows Back with Finish or Next and resets the open-file dialog
 * from the configured source path. Finish and Next both go through saveData, which checks the path
 * and, when it differs from the stored CWM file, clears the data tied to the old file before
 * saving the new path.
 */
using System;
using System.Windows.Forms;
using System.IO;
using BusinessObjects.Bridges.PluginInterface;
using BusinessObjects.Bridges.Plugin.Common.GUI;
using BusinessObjects.Bridges.Plugin.Common;
using BusinessObjects.Bridges.Common;
using BusinessObjects.Bridges.Plugin.DI.UniverseBuilderInterface;
using BusinessObjects.Forms;


namespace BusinessObjects.Bridges.Plugin.DI.GUI
{
	public class XMLFileChooserPage : BusinessObjects.Bridges.Plugin.Common.GUI.FileChooserWizard
	{
        /// <summary>
        /// Chosen by the caller; it decides the title set in the constructor and the wizard buttons
        /// shown in OnSetActive.
        /// </summary>
        private BusinessObjects.Bridges.PluginInterface.tModePluginBuilder m_tModePluginBuilder; //import mode
        private BusinessObjects.Bridges.Plugin.DI.UniverseBuilderInterface.UniverseBuilder m_iCWMBuilder;
		private TextLocalizer m_textLocalizer;
		private System.ComponentModel.IContainer components;

		public XMLFileChooserPage(BusinessObjects.Bridges.Plugin.DI.UniverseBuilderInterface.UniverseBuilder iCWMBuilder,tModePluginBuilder mode)
		{
			InitializeComponent();
            m_tModePluginBuilder = mode;
            m_iCWMBuilder = iCWMBuilder;
            // Only COMUI changes the title. UMBUI, DIUI and other build action types
            // keep the designer title.
            switch(mode)
            {
                case (tModePluginBuilder.COMUI)://build
                    if(((UniverseBuilderInterface.BuildProperties.tActionType)m_iCWMBuilder.ActiveProperties.ActionType).Equals(UniverseBuilderInterface.BuildProperties.tActionType.atBUILD))
                    {
                        m_titleLabel.Text = ResourceMgr.ID_XMLFCP_UNV_CREATE;
                    }
                    else if(((UniverseBuilderInterface.BuildProperties.tActionType)m_iCWMBuilder.ActiveProperties.ActionType).Equals(UniverseBuilderInterface.BuildProperties.tActionType.atSYNCHRONIZE))
                    {
                        m_titleLabel.Text = ResourceMgr.ID_XMLFCP_UNV_UPDATE;
                    }
                    break;
                case (tModePluginBuilder.UMBUI):
                case (tModePluginBuilder.DIUI):
                    break;
             }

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
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(BusinessObjects.Bridges.Plugin.DI.GUI.XMLFileChooserPage));
            this.m_textLocalizer = new BusinessObjects.Forms.TextLocalizer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.m_textLocalizer)).BeginInit();
            // 
            // m_tbFileChooser
            // 
            this.m_tbFileChooser.Name = "m_tbFileChooser";
            // 
            // m_openFileDialog
            // 
            this.m_openFileDialog.Filter = "*.xml|*.xml";
            // 
            // m_lbFileChooser
            // 
            this.m_lbFileChooser.Name = "m_lbFileChooser";
            this.m_textLocalizer.SetTextID(this.m_lbFileChooser, "ID_XMLFCP_LB_FILE");
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            // 
            // m_gbFile
            // 
            this.m_gbFile.Name = "m_gbFile";
            this.m_gbFile.Text = "XML File";
            this.m_textLocalizer.SetTextID(this.m_gbFile, "ID_XMLFCP_GB_FILE");

            this.m_titleLabel.Name = "m_titleLabel";
            this.m_titleLabel.Text = "Data Integrator  Connection Wizard";
            this.m_textLocalizer.SetTextID(this.m_titleLabel, "ID_XMLFCP_TITLE");
            // 
            // m_subtitleLabel
            // 
            this.m_subtitleLabel.Name = "m_subtitleLabel";
            this.m_subtitleLabel.Text = "Select a Xml source file, then click Finish.";
            this.m_textLocalizer.SetTextID(this.m_subtitleLabel, "ID_XMLFCP_SUBTITLE");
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
            // m_textLocalizer
            // 
            this.m_textLocalizer.HostingControl = this;
            this.m_textLocalizer.LocalizerName = "ResourceMgr";
            this.m_textLocalizer.LocalizerType = "BusinessObjects.Bridges.Plugin.DI.ResourceMgrLocalizer";
            // 
            // XMLFileChooserPage
            // 
            this.Name = "XMLFileChooserPage";
            ((System.ComponentModel.ISupportInitialize)(this.m_textLocalizer)).EndInit();

		}
		#endregion
        
        protected override bool OnSetActive()
        {
            // When the base page refuses activation, this returns false before the buttons are
            // changed or initData runs.
            if (!base.OnSetActive())
                return false;
            // UMBUI (the connect wizard) offers Finish from this page. COMUI and DIUI offer Next to
            // reach further pages.
            switch (this.m_tModePluginBuilder)
            {
                
                case (tModePluginBuilder.UMBUI):
                    Wizard.SetWizardButtons(BusinessObjects.Bridges.Common.Windows.Forms.Wizard.WizardButton.Back | BusinessObjects.Bridges.Common.Windows.Forms.Wizard.WizardButton.Finish);
                    break;
                case (tModePluginBuilder.COMUI): //build
                case (tModePluginBuilder.DIUI):
                    {
                        Wizard.SetWizardButtons(BusinessObjects.Bridges.Common.Windows.Forms.Wizard.WizardButton.Back | BusinessObjects.Bridges.Common.Windows.Forms.Wizard.WizardButton.Next);
                        break;
                    }
            }
            // Runs on every activation after the buttons are set. It resets only the open-file
            // dialog, not m_tbFileChooser, so a typed path is kept when the user goes Back and
            // returns.
            initData();
            return true;
        }

        /// <summary>
        /// Finish succeeds only when saveData accepts the path; on failure the message shown by
        /// saveData is left for the user.
        /// </summary>
        protected override bool OnWizardFinish()
        {
            if (!(saveData()))
                return false;
            return true;
        }

        /// <summary>
        /// Returns null when saveData fails and an empty string otherwise, so the two outcomes can
        /// be told apart.
        /// </summary>
        protected override string OnWizardNext()
        {
            if (!(saveData()))
                return null;

            return "";
        }

        private void initData()
        {
            // The wait cursor covers reading the configuration's source path and is put back to
            // the default afterwards.
            Cursor.Current = Cursors.WaitCursor;


            m_openFileDialog.FileName = "";
            // Browsing starts in the configured source folder, with no file preselected.
            m_openFileDialog.InitialDirectory = m_iCWMBuilder.ActiveProperties.Configuration.SourceFilesPath;
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Checks run in order: an empty text box first, then a path that does not exist. Each
        /// failure shows a message, focuses the text box and returns false without touching
        /// ActiveProperties.
        /// </summary>
        protected bool saveData()
        {
            bool bSaveIsOk = true;

            //XML file
            if (m_tbFileChooser.Text.Length == 0)
            {
                MessageBox.Show(ResourceMgr.ID_ERROR_XMLFCP_SELECT, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                m_tbFileChooser.Focus();
                bSaveIsOk = false;
            }
            else if (File.Exists(m_tbFileChooser.Text) == false)
            {
                MessageBox.Show(ResourceMgr.ID_ERROR_XMLFCP_FILE_NOT_EXIST, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                m_tbFileChooser.Focus();
                bSaveIsOk = false;
            }
            else
            {
                // The comparison is exact and case-sensitive, so "C:\a.xml" against a stored
                // "c:\a.xml" counts as a new file and clears the data below.
                if (m_tbFileChooser.Text.Equals(this.m_iCWMBuilder.ActiveProperties.CWMFile) == false)
                {

                    // Clearing the database, universe file and name, reference file and both trees
                    // keeps later pages from working on data built from the previous XML file.
                    m_iCWMBuilder.ActiveProperties.ActiveDatabase = "";
                    m_iCWMBuilder.ActiveProperties.UniverseFile = "";
                    m_iCWMBuilder.ActiveProperties.UniverseName = "";
                    m_iCWMBuilder.ActiveProperties.ReferenceFile = "";
                    m_iCWMBuilder.CWMTreeDataObject.ChildNodes.Clear();
                    m_iCWMBuilder.BOTreeDataObject.ChildNodes.Clear();
                }
                // The path is stored even when it matches the old one, so both branches end with
                // CWMFile equal to the text box.
                m_iCWMBuilder.ActiveProperties.CWMFile = m_tbFileChooser.Text;
            }
            return bSaveIsOk;
        }
                
	}
}
