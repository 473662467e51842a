/*
 * Wizard page built on the generic file chooser that asks for a universe (.unv) file and stores it
 * in the builder's active properties. On activation it clears the path box for a fresh build
 * outside UMBUI and points the browse dialog at the designer's universe directory. Next and Finish
 * both run saveData, which checks that the file exists, clears both data trees when the universe
 * changes, and then records the file, its derived name and, for the default reference type, a
 * reference file path. The Advanced button opens the options form with a default reference path
 * computed the same way.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;

using BusinessObjects.Bridges.PluginInterface;
using BusinessObjects.Bridges.Plugin.DI.UniverseBuilderInterface;
using BusinessObjects.Bridges.Common.Windows.Forms.Wizard;
using BusinessObjects.Bridges.Common.DesignerSdkWrapper;
using BusinessObjects.Bridges.Plugin.Common.GUI;

namespace BusinessObjects.Bridges.Plugin.DI.GUI
{
	/// <summary>
	/// Summary description for UNVFileChooserPage.
	/// </summary>
	public class UNVFileChooserPage : FileChooserWizard
{
	private tModePluginBuilder m_tModePluginBuilder;
	private IDesignerSdkWrapper m_iDesignerWrapper;
	private UniverseBuilder m_iCWMBuilder;
	private System.Windows.Forms.Button m_bAdvanced;
	private BusinessObjects.Forms.TextLocalizer m_textLocalizer;
	private System.ComponentModel.IContainer components;

	/// <summary>
	/// UMBUI mode keeps the designer title.
	/// </summary>
	public UNVFileChooserPage (IDesignerSdkWrapper iDesignerWrapper, UniverseBuilder iCWMBuilder, tModePluginBuilder mode)
	{
		// Runs before the mode switch, so the titles set below replace the designer text.
		InitializeComponent();

		this.m_iDesignerWrapper =iDesignerWrapper;
		this.m_iCWMBuilder =iCWMBuilder;
		this.m_tModePluginBuilder =mode;

		switch (mode)
		{
			case tModePluginBuilder.COMUI:
				m_titleLabel.Text = ResourceMgr.ID_UFCP_TITLELABEL_COM;
				break;

			case tModePluginBuilder.DIUI:
				m_titleLabel.Text = ResourceMgr.ID_UFCP_TITLELABEL_DI;
				break;
		}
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(UNVFileChooserPage));
		this.m_bAdvanced = new System.Windows.Forms.Button();
		this.m_textLocalizer = new BusinessObjects.Forms.TextLocalizer(this.components);
		this.m_gbFile.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)(this.m_textLocalizer)).BeginInit();
		this.SuspendLayout();
		// 
		// m_tbFileChooser
		// 
		this.m_tbFileChooser.Name = "m_tbFileChooser";
		// 
		// m_openFileDialog
		// 
		this.m_openFileDialog.Filter = "BusinessObjects universes|*.unv";
		// 
		// m_lbFileChooser
		// 
		this.m_lbFileChooser.Name = "m_lbFileChooser";
		this.m_lbFileChooser.Text = "Choose your universe :";
		this.m_textLocalizer.SetTextID(this.m_lbFileChooser, "ID_UFCP_LB_UNV");
		// 
		// imageList1
		// 
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
		// 
		// m_gbFile
		// 
		this.m_gbFile.Name = "m_gbFile";
		this.m_gbFile.Size = new System.Drawing.Size(480, 64);
		this.m_gbFile.Text = "Universe File";
		this.m_textLocalizer.SetTextID(this.m_gbFile, "ID_UFCP_GB_UNV");
		// 
		// m_titleLabel
		// 
		this.m_titleLabel.Name = "m_titleLabel";
		this.m_titleLabel.Text = "Universe update - Step 1/4";
		this.m_textLocalizer.SetTextID(this.m_titleLabel, "ID_UFCP_TITLELABEL_NET");
		// 
		// m_subtitleLabel
		// 
		this.m_subtitleLabel.Name = "m_subtitleLabel";
		this.m_subtitleLabel.Text = "Select a universe, then click Finish.";
		this.m_textLocalizer.SetTextID(this.m_subtitleLabel, "ID_UFCP_SUBTITLELABEL");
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
		// m_bAdvanced
		// 
		this.m_bAdvanced.FlatStyle = System.Windows.Forms.FlatStyle.System;
		this.m_bAdvanced.Location = new System.Drawing.Point(368, 144);
		this.m_bAdvanced.Name = "m_bAdvanced";
		this.m_bAdvanced.Size = new System.Drawing.Size(115, 23);
		this.m_bAdvanced.TabIndex = 8;
		this.m_bAdvanced.Text = "Advanced...";
		this.m_textLocalizer.SetTextID(this.m_bAdvanced, "ID_UFCP_BT_OPTIONS");
		this.m_bAdvanced.Click += new System.EventHandler(this.m_bAdvanced_Click);
		// 
		// m_textLocalizer
		// 
		this.m_textLocalizer.HostingControl = this;
		this.m_textLocalizer.LocalizerName = "ResourceMgr";
		this.m_textLocalizer.LocalizerType = "BusinessObjects.Bridges.Plugin.DI.ResourceMgrLocalizer";
		// 
		// UNVFileChooserPage
		// 
		this.Controls.Add(this.m_bAdvanced);
		this.Name = "UNVFileChooserPage";
		this.Controls.SetChildIndex(this.m_gbFile, 0);
		this.Controls.SetChildIndex(this.m_headerPanel, 0);
		this.Controls.SetChildIndex(this.m_headerSeparator, 0);
		this.Controls.SetChildIndex(this.m_titleLabel, 0);
		this.Controls.SetChildIndex(this.m_subtitleLabel, 0);
		this.Controls.SetChildIndex(this.m_headerPicture, 0);
		this.Controls.SetChildIndex(this.m_bAdvanced, 0);
		this.m_gbFile.ResumeLayout(false);
		((System.ComponentModel.ISupportInitialize)(this.m_textLocalizer)).EndInit();
		this.ResumeLayout(false);

	}
	#endregion

	protected override bool OnSetActive ()
	{
		bool b =base.OnSetActive();
		if (!b)
		{
			return false;
		}
		// reset wizard buttons
		this.Wizard.SetWizardButtons(WizardButton.Back|WizardButton.Next);
		this.initData();
		return true;
	}

	protected override bool OnWizardFinish ()
	{
		// Finish succeeds only when the same validation and property updates used by Next succeed.
		if (!this.saveData()) return false;
		return true;
	}

	protected override string OnWizardNext ()
	{
		if (!this.saveData())
			return null;
		return "";
	}

 	/// <summary>
 	/// The text box is cleared only outside UMBUI when no universe has been chosen yet. A previous
 	/// choice stays visible.
 	/// </summary>
 	private void initData ()
	{
		// The wait cursor covers the call into the designer wrapper for the install directory.
		Cursor.Current = Cursors.WaitCursor; 
		// If creating repository from scratch 
		if (!m_tModePluginBuilder.Equals(tModePluginBuilder.UMBUI)&&m_iCWMBuilder.ActiveProperties.UniverseFile.Length==0) 
				m_tbFileChooser.Text = "";
		// The browse dialog opens with no file name.
		m_openFileDialog.FileName = "";
		m_openFileDialog.InitialDirectory = this.m_iDesignerWrapper.GetInstallDirectory(DsDirectoryID.dsUniverseDirectory);
		Cursor.Current = Cursors.Default;
	}

	protected bool saveData ()
	{
		bool result = true;		
		// Check FileChooser value
		if (m_tbFileChooser.Text.Length==0) 
		{
			MessageBox.Show( ResourceMgr.ID_ERROR_UFCP_UNV_SELECT, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);			
			m_tbFileChooser.Focus();
			result =false;				
		}
		else
		{
			// A typed path that does not name an existing file is rejected the same way, since the
			// browse dialog is not the only source of the text.
			if ( !File.Exists(m_tbFileChooser.Text)) 
			{				
				MessageBox.Show(ResourceMgr.ID_ERROR_UFCP_UNV_UNV_NOT_EXIST, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				m_tbFileChooser.Focus();
				result =false;				
			}
			else 
			{
				// Compared before UniverseFile is overwritten below; once it is assigned, a change
				// could no longer be detected and the old trees would remain.
				if (m_tbFileChooser.Text.Equals(m_iCWMBuilder.ActiveProperties.UniverseFile)==false) // Different Universe has been selected
				{ 
					// Deleting previous tree related to old universe
					m_iCWMBuilder.CWMTreeDataObject.ChildNodes.Clear();
					m_iCWMBuilder.BOTreeDataObject.ChildNodes.Clear();
				}
				// assigning UNV file
				m_iCWMBuilder.ActiveProperties.UniverseFile=m_tbFileChooser.Text;
				// Takes the text after the last separator, with every forward slash treated as a
				// backslash, then removes each case-sensitive ".unv". For example,
				// "C:/data/Sales.unv" becomes "C:\data\Sales.unv", whose last backslash is at
				// index 7, so the substring from 8 is "Sales.unv" and the name is "Sales"; a path
				// with no separator keeps its whole text.
				m_iCWMBuilder.ActiveProperties.UniverseName=m_tbFileChooser.Text.Replace("/","\\").Substring(m_tbFileChooser.Text.Replace("/","\\").LastIndexOf("\\")+1).Replace(".unv","");
				// creating reference file name
				string szReferenceFile = m_iCWMBuilder.ActiveProperties.Configuration.ReferenceFilesPath+"\\"+m_iCWMBuilder.ActiveProperties.ActiveDatabase+"_"+m_iCWMBuilder.ActiveProperties.UniverseName+".xml";
				// assigning CWM reference file Name				
				if (m_iCWMBuilder.ActiveProperties.ReferenceFileType.Equals(BuildProperties.tReferenceFileType.rfDefault))
					m_iCWMBuilder.ActiveProperties.ReferenceFile=szReferenceFile;
			}
		}
		// For example, path "C:\refs", database "Oracle" and universe "Sales" give
		// "C:\refs\Oracle_Sales.xml". This is applied only for the rfDefault type, so a user-chosen
		// reference file is kept.
		return result;
	}

	private void m_bAdvanced_Click(object sender, System.EventArgs e)
	{
		OptionsForm frmOptions = new OptionsForm (m_iCWMBuilder, m_tModePluginBuilder);

		// Adding reference file name to the OptionsForm
		if (File.Exists(m_tbFileChooser.Text))
		{
			string szUNVFile = m_tbFileChooser.Text;
			// Derives the universe name exactly as saveData does, but only locally; nothing is
			// written to the active properties here.
			string szUNVName = m_tbFileChooser.Text.Replace("/", "\\").Substring( m_tbFileChooser.Text.Replace("/", "\\").LastIndexOf("\\") + 1 ).Replace( ".unv","" );
			string szReferenceFile = m_iCWMBuilder.ActiveProperties.Configuration.ReferenceFilesPath+"\\"+m_iCWMBuilder.ActiveProperties.ActiveDatabase+"_"+szUNVName+".xml";
			frmOptions.updateDefaultReferenceFile(szReferenceFile);
		}
		else  
		{
			frmOptions.updateDefaultReferenceFile("");
		}
		// disabling generation options in the OptionsForm
		frmOptions.enableReferenceFile(true);
		frmOptions.enableUpdateOptions(false);
		// Shown modally and disposed right after it closes, since a new form is created on each
		// click.
		frmOptions.ShowDialog(this);
		frmOptions.Dispose();
	}
}
}
