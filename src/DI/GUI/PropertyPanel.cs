/*
 * Shows the builder's active settings in a tabbed property pane, lets the user edit and browse for
 * folders and files, and writes the values back when the host applies them. The constructor builds
 * the controls, adapts the layout to the plugin mode and action type, then loads the current
 * values through InitData. OnApply runs apply, which checks each path in turn and stops at the
 * first bad one with a message and returns false. Update options and the reference file are only
 * written back for the synchronize action, matching the constructor's choice to show those tabs
 * only then. Public helpers let the host enable groups, supply the default reference path and read
 * the chosen reference file.
 */
#region Using Directives
using System;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using System.IO;

using BusinessObjects.Forms;
using BusinessObjects.Bridges.Common.Windows.Forms.PropertyPane;
using BusinessObjects.Bridges.Common.Parser;

using BusinessObjects.Bridges.Plugin.DI.UniverseBuilderInterface;
using BusinessObjects.Bridges.PluginInterface;

#endregion

namespace BusinessObjects.Bridges.Plugin.DI.GUI
{
	public class PropertyPanel : PropertyPane
	{
		#region Member Variables

		/// <summary>
		/// Builder whose ActiveProperties are read by InitData and written by apply; its
		/// Configuration paths also seed the file dialogs.
		/// </summary>
		UniverseBuilder m_iCWMBuilder;

		private TabControl m_tabControl;
		private TabPage m_tabPageFileLocation;
		private TextBox m_tbDefaultSourceFolder;
		private Button m_bDefaultSourceFolder;
		private TextBox m_tbParameterFile;
		private Button m_bParameterFile;

		private TabPage m_tabPageGeneral;
		private GroupBox groupBox5;
		private ImageList imageList1;

		private OpenFileDialog m_openFileDialog;
		private FolderBrowserDialog m_folderBrowserDialog;
		private Button m_bTracesDir;
		private TextBox m_tbTracesDir;
		private TabPage m_tabPageUpdate;
		private GroupBox m_gbReferenceFile;
		private Button m_bCustomReferenceFile;
		private TextBox m_tbCustomReferenceFile;
		private RadioButton m_rbDefaultReferenceFile;
		private RadioButton m_rbCustomReferenceFile;
		private TextBox m_tbDefaultReferenceFile;
		private TabPage m_tabPageUpdateOptions1;
		private RadioButton m_rbBusinessNameKeep;
		private RadioButton m_rbBusinessNameReplace;
		private RadioButton m_rbMappingReplace;
		private RadioButton m_rbMappingKeep;
		private RadioButton m_rbObjectTypeReplace;
		private RadioButton m_rbObjectTypeKeep;
		private RadioButton m_rbLineageReplace;
		private RadioButton m_rbLineageKeep;
		private TabPage m_tabPageUpdateOptions2;
		private RadioButton m_rbBusinessDescriptionKeep;
		private RadioButton m_rbBusinessDescriptionConcat;
		private RadioButton m_rbBusinessDescriptionReplace;
		private RadioButton m_rbTechnicalDescriptionReplace;
		private RadioButton m_rbTechnicalDescriptionConcat;
		private RadioButton m_rbTechnicalDescriptionKeep;
		private GroupBox m_gbLineage;
		private GroupBox m_gbObjectType;
		private GroupBox m_gbMapping;
		private GroupBox m_gbBusinessName;
		private GroupBox m_gbTechnicalDescription;
		private GroupBox m_gbBusinessDescription;
		private GroupBox m_gbDefaultSourceFolder;
		private GroupBox m_gbParameterFile;
		private BusinessObjects.Forms.TextLocalizer m_textLocalizer;
		private System.ComponentModel.IContainer components;

		#endregion

		#region Constructors

		/// <summary>
		/// InitializeComponent must run first because the layout changes below and InitData touch
		/// the controls it creates; the builder is stored before InitData reads it.
		/// </summary>
		public PropertyPanel( UniverseBuilder iCWMBuilder, tModePluginBuilder mode )
		{
			InitializeComponent();
			m_iCWMBuilder = iCWMBuilder;

			switch ( mode )
			{
				// In DIUI mode the CWM file comes from the caller, so the source-folder group is
				// removed and the parameter group moves into its place at the top of the page.
				case tModePluginBuilder.DIUI:
					m_tabPageFileLocation.Controls.Remove( m_gbDefaultSourceFolder );
					m_gbParameterFile.Location = new Point( 8, 8 );
					break;
				default:
					break;
			}

			// update tab
			if ( iCWMBuilder.ActiveProperties.ActionType != BuildProperties.tActionType.atSYNCHRONIZE )
			{
				// Outside synchronize the three update tabs are taken out of the tab control and
				// General is shown; apply skips the update options in that case, so nothing on
				// these tabs is written back.
				m_tabControl.Controls.Remove( m_tabPageUpdate );
				m_tabControl.Controls.Remove( m_tabPageUpdateOptions1 );
				m_tabControl.Controls.Remove( m_tabPageUpdateOptions2 );

				m_tabControl.SelectedTab = m_tabPageGeneral;
			}
			else
			{
				// For synchronize the pane opens on the reference-file tab.
				m_tabControl.SelectedTab = m_tabPageUpdate;
			}

			// Runs after the tabs are arranged; it also fills controls on removed tabs, which
			// still exist as objects, so their values are set but unseen.
			InitData();
		}

		#endregion

		#region Dispose

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#endregion

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(BusinessObjects.Bridges.Plugin.DI.GUI.PropertyPanel));
			this.m_tabControl = new System.Windows.Forms.TabControl();
			this.m_tabPageGeneral = new System.Windows.Forms.TabPage();
			this.groupBox5 = new System.Windows.Forms.GroupBox();
			this.m_tbTracesDir = new System.Windows.Forms.TextBox();
			this.m_bTracesDir = new System.Windows.Forms.Button();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.m_tabPageFileLocation = new System.Windows.Forms.TabPage();
			this.m_gbParameterFile = new System.Windows.Forms.GroupBox();
			this.m_bParameterFile = new System.Windows.Forms.Button();
			this.m_tbParameterFile = new System.Windows.Forms.TextBox();
			this.m_gbDefaultSourceFolder = new System.Windows.Forms.GroupBox();
			this.m_bDefaultSourceFolder = new System.Windows.Forms.Button();
			this.m_tbDefaultSourceFolder = new System.Windows.Forms.TextBox();
			this.m_tabPageUpdate = new System.Windows.Forms.TabPage();
			this.m_gbReferenceFile = new System.Windows.Forms.GroupBox();
			this.m_tbDefaultReferenceFile = new System.Windows.Forms.TextBox();
			this.m_rbDefaultReferenceFile = new System.Windows.Forms.RadioButton();
			this.m_bCustomReferenceFile = new System.Windows.Forms.Button();
			this.m_tbCustomReferenceFile = new System.Windows.Forms.TextBox();
			this.m_rbCustomReferenceFile = new System.Windows.Forms.RadioButton();
			this.m_tabPageUpdateOptions1 = new System.Windows.Forms.TabPage();
			this.m_gbLineage = new System.Windows.Forms.GroupBox();
			this.m_rbLineageReplace = new System.Windows.Forms.RadioButton();
			this.m_rbLineageKeep = new System.Windows.Forms.RadioButton();
			this.m_gbObjectType = new System.Windows.Forms.GroupBox();
			this.m_rbObjectTypeReplace = new System.Windows.Forms.RadioButton();
			this.m_rbObjectTypeKeep = new System.Windows.Forms.RadioButton();
			this.m_gbMapping = new System.Windows.Forms.GroupBox();
			this.m_rbMappingReplace = new System.Windows.Forms.RadioButton();
			this.m_rbMappingKeep = new System.Windows.Forms.RadioButton();
			this.m_gbBusinessName = new System.Windows.Forms.GroupBox();
			this.m_rbBusinessNameReplace = new System.Windows.Forms.RadioButton();
			this.m_rbBusinessNameKeep = new System.Windows.Forms.RadioButton();
			this.m_tabPageUpdateOptions2 = new System.Windows.Forms.TabPage();
			this.m_gbTechnicalDescription = new System.Windows.Forms.GroupBox();
			this.m_rbTechnicalDescriptionReplace = new System.Windows.Forms.RadioButton();
			this.m_rbTechnicalDescriptionConcat = new System.Windows.Forms.RadioButton();
			this.m_rbTechnicalDescriptionKeep = new System.Windows.Forms.RadioButton();
			this.m_gbBusinessDescription = new System.Windows.Forms.GroupBox();
			this.m_rbBusinessDescriptionReplace = new System.Windows.Forms.RadioButton();
			this.m_rbBusinessDescriptionConcat = new System.Windows.Forms.RadioButton();
			this.m_rbBusinessDescriptionKeep = new System.Windows.Forms.RadioButton();
			this.m_openFileDialog = new System.Windows.Forms.OpenFileDialog();
			this.m_folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
			this.m_textLocalizer = new BusinessObjects.Forms.TextLocalizer(this.components);
			this.m_tabControl.SuspendLayout();
			this.m_tabPageGeneral.SuspendLayout();
			this.groupBox5.SuspendLayout();
			this.m_tabPageFileLocation.SuspendLayout();
			this.m_gbParameterFile.SuspendLayout();
			this.m_gbDefaultSourceFolder.SuspendLayout();
			this.m_tabPageUpdate.SuspendLayout();
			this.m_gbReferenceFile.SuspendLayout();
			this.m_tabPageUpdateOptions1.SuspendLayout();
			this.m_gbLineage.SuspendLayout();
			this.m_gbObjectType.SuspendLayout();
			this.m_gbMapping.SuspendLayout();
			this.m_gbBusinessName.SuspendLayout();
			this.m_tabPageUpdateOptions2.SuspendLayout();
			this.m_gbTechnicalDescription.SuspendLayout();
			this.m_gbBusinessDescription.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_textLocalizer)).BeginInit();
			this.SuspendLayout();
			// 
			// paneHeader
			// 
			this.paneHeader.Name = "paneHeader";
			this.paneHeader.Text = "Properties";
			this.m_textLocalizer.SetTextID(this.paneHeader, "ID_PP_PH_PROPERTIES");
			// 
			// m_tabControl
			// 
			this.m_tabControl.Controls.Add(this.m_tabPageGeneral);
			this.m_tabControl.Controls.Add(this.m_tabPageFileLocation);
			this.m_tabControl.Controls.Add(this.m_tabPageUpdate);
			this.m_tabControl.Controls.Add(this.m_tabPageUpdateOptions1);
			this.m_tabControl.Controls.Add(this.m_tabPageUpdateOptions2);
			this.m_tabControl.Location = new System.Drawing.Point(8, 24);
			this.m_tabControl.Name = "m_tabControl";
			this.m_tabControl.SelectedIndex = 0;
			this.m_tabControl.Size = new System.Drawing.Size(416, 218);
			this.m_tabControl.TabIndex = 1;
			// 
			// m_tabPageGeneral
			// 
			this.m_tabPageGeneral.Controls.Add(this.groupBox5);
			this.m_tabPageGeneral.Location = new System.Drawing.Point(4, 22);
			this.m_tabPageGeneral.Name = "m_tabPageGeneral";
			this.m_tabPageGeneral.Size = new System.Drawing.Size(408, 192);
			this.m_tabPageGeneral.TabIndex = 1;
			this.m_tabPageGeneral.Text = "General";
			this.m_textLocalizer.SetTextID(this.m_tabPageGeneral, "ID_PP_TP_GENERAL");
			// 
			// groupBox5
			// 
			this.groupBox5.Controls.Add(this.m_tbTracesDir);
			this.groupBox5.Controls.Add(this.m_bTracesDir);
			this.groupBox5.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBox5.Location = new System.Drawing.Point(8, 8);
			this.groupBox5.Name = "groupBox5";
			this.groupBox5.Size = new System.Drawing.Size(392, 56);
			this.groupBox5.TabIndex = 6;
			this.groupBox5.TabStop = false;
			this.groupBox5.Text = "Traces directory :";
			this.m_textLocalizer.SetTextID(this.groupBox5, "ID_PP_GB_TRACES_DIR");
			// 
			// m_tbTracesDir
			// 
			this.m_tbTracesDir.Location = new System.Drawing.Point(16, 24);
			this.m_tbTracesDir.Name = "m_tbTracesDir";
			this.m_tbTracesDir.Size = new System.Drawing.Size(320, 20);
			this.m_tbTracesDir.TabIndex = 2;
			this.m_tbTracesDir.Text = "";
			// 
			// m_bTracesDir
			// 
			this.m_bTracesDir.ImageIndex = 0;
			this.m_bTracesDir.ImageList = this.imageList1;
			this.m_bTracesDir.Location = new System.Drawing.Point(352, 24);
			this.m_bTracesDir.Name = "m_bTracesDir";
			this.m_bTracesDir.Size = new System.Drawing.Size(24, 24);
			this.m_bTracesDir.TabIndex = 3;
			this.m_bTracesDir.Click += new System.EventHandler(this.m_bTracesDir_Click);
			// 
			// imageList1
			// 
			this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Magenta;
			// 
			// m_tabPageFileLocation
			// 
			this.m_tabPageFileLocation.Controls.Add(this.m_gbParameterFile);
			this.m_tabPageFileLocation.Controls.Add(this.m_gbDefaultSourceFolder);
			this.m_tabPageFileLocation.Location = new System.Drawing.Point(4, 22);
			this.m_tabPageFileLocation.Name = "m_tabPageFileLocation";
			this.m_tabPageFileLocation.Size = new System.Drawing.Size(408, 192);
			this.m_tabPageFileLocation.TabIndex = 0;
			this.m_tabPageFileLocation.Text = "File Locations";
			this.m_textLocalizer.SetTextID(this.m_tabPageFileLocation, "ID_PP_TP_FILES");
			// 
			// m_gbParameterFile
			// 
			this.m_gbParameterFile.Controls.Add(this.m_bParameterFile);
			this.m_gbParameterFile.Controls.Add(this.m_tbParameterFile);
			this.m_gbParameterFile.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_gbParameterFile.Location = new System.Drawing.Point(8, 72);
			this.m_gbParameterFile.Name = "m_gbParameterFile";
			this.m_gbParameterFile.Size = new System.Drawing.Size(392, 56);
			this.m_gbParameterFile.TabIndex = 2;
			this.m_gbParameterFile.TabStop = false;
			this.m_gbParameterFile.Text = "Parameter File :";
			this.m_textLocalizer.SetTextID(this.m_gbParameterFile, "IP_PP_PARAM_FILE");
			// 
			// m_bParameterFile
			// 
			this.m_bParameterFile.ImageIndex = 0;
			this.m_bParameterFile.ImageList = this.imageList1;
			this.m_bParameterFile.Location = new System.Drawing.Point(352, 24);
			this.m_bParameterFile.Name = "m_bParameterFile";
			this.m_bParameterFile.Size = new System.Drawing.Size(24, 24);
			this.m_bParameterFile.TabIndex = 4;
			this.m_bParameterFile.Click += new System.EventHandler(this.m_bParameterFile_Click);
			// 
			// m_tbParameterFile
			// 
			this.m_tbParameterFile.Location = new System.Drawing.Point(16, 24);
			this.m_tbParameterFile.Name = "m_tbParameterFile";
			this.m_tbParameterFile.Size = new System.Drawing.Size(320, 20);
			this.m_tbParameterFile.TabIndex = 3;
			this.m_tbParameterFile.Text = "";
			// 
			// m_gbDefaultSourceFolder
			// 
			this.m_gbDefaultSourceFolder.Controls.Add(this.m_bDefaultSourceFolder);
			this.m_gbDefaultSourceFolder.Controls.Add(this.m_tbDefaultSourceFolder);
			this.m_gbDefaultSourceFolder.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_gbDefaultSourceFolder.Location = new System.Drawing.Point(8, 8);
			this.m_gbDefaultSourceFolder.Name = "m_gbDefaultSourceFolder";
			this.m_gbDefaultSourceFolder.Size = new System.Drawing.Size(392, 56);
			this.m_gbDefaultSourceFolder.TabIndex = 0;
			this.m_gbDefaultSourceFolder.TabStop = false;
			this.m_gbDefaultSourceFolder.Text = "Default Source XML File Folder :";
			this.m_textLocalizer.SetTextID(this.m_gbDefaultSourceFolder, "ID_PP_GB_XML_FOLDER");
			// 
			// m_bDefaultSourceFolder
			// 
			this.m_bDefaultSourceFolder.ImageIndex = 0;
			this.m_bDefaultSourceFolder.ImageList = this.imageList1;
			this.m_bDefaultSourceFolder.Location = new System.Drawing.Point(352, 24);
			this.m_bDefaultSourceFolder.Name = "m_bDefaultSourceFolder";
			this.m_bDefaultSourceFolder.Size = new System.Drawing.Size(24, 24);
			this.m_bDefaultSourceFolder.TabIndex = 2;
			this.m_bDefaultSourceFolder.Click += new System.EventHandler(this.m_bDefaultSourceFolder_Click);
			// 
			// m_tbDefaultSourceFolder
			// 
			this.m_tbDefaultSourceFolder.Location = new System.Drawing.Point(16, 24);
			this.m_tbDefaultSourceFolder.Name = "m_tbDefaultSourceFolder";
			this.m_tbDefaultSourceFolder.Size = new System.Drawing.Size(320, 20);
			this.m_tbDefaultSourceFolder.TabIndex = 1;
			this.m_tbDefaultSourceFolder.Text = "";
			// 
			// m_tabPageUpdate
			// 
			this.m_tabPageUpdate.Controls.Add(this.m_gbReferenceFile);
			this.m_tabPageUpdate.Location = new System.Drawing.Point(4, 22);
			this.m_tabPageUpdate.Name = "m_tabPageUpdate";
			this.m_tabPageUpdate.Size = new System.Drawing.Size(408, 192);
			this.m_tabPageUpdate.TabIndex = 2;
			this.m_tabPageUpdate.Text = "Update";
			this.m_textLocalizer.SetTextID(this.m_tabPageUpdate, "ID_PP_TP_UPDATE");
			// 
			// m_gbReferenceFile
			// 
			this.m_gbReferenceFile.Controls.Add(this.m_tbDefaultReferenceFile);
			this.m_gbReferenceFile.Controls.Add(this.m_rbDefaultReferenceFile);
			this.m_gbReferenceFile.Controls.Add(this.m_bCustomReferenceFile);
			this.m_gbReferenceFile.Controls.Add(this.m_tbCustomReferenceFile);
			this.m_gbReferenceFile.Controls.Add(this.m_rbCustomReferenceFile);
			this.m_gbReferenceFile.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_gbReferenceFile.Location = new System.Drawing.Point(8, 8);
			this.m_gbReferenceFile.Name = "m_gbReferenceFile";
			this.m_gbReferenceFile.Size = new System.Drawing.Size(392, 96);
			this.m_gbReferenceFile.TabIndex = 2;
			this.m_gbReferenceFile.TabStop = false;
			this.m_gbReferenceFile.Text = "Reference File :";
			this.m_textLocalizer.SetTextID(this.m_gbReferenceFile, "ID_PP_GB_REF_FILE");
			// 
			// m_tbDefaultReferenceFile
			// 
			this.m_tbDefaultReferenceFile.Location = new System.Drawing.Point(80, 24);
			this.m_tbDefaultReferenceFile.Name = "m_tbDefaultReferenceFile";
			this.m_tbDefaultReferenceFile.ReadOnly = true;
			this.m_tbDefaultReferenceFile.Size = new System.Drawing.Size(256, 20);
			this.m_tbDefaultReferenceFile.TabIndex = 4;
			this.m_tbDefaultReferenceFile.Text = "";
			// 
			// m_rbDefaultReferenceFile
			// 
			this.m_rbDefaultReferenceFile.Checked = true;
			this.m_rbDefaultReferenceFile.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_rbDefaultReferenceFile.Location = new System.Drawing.Point(8, 24);
			this.m_rbDefaultReferenceFile.Name = "m_rbDefaultReferenceFile";
			this.m_rbDefaultReferenceFile.Size = new System.Drawing.Size(64, 24);
			this.m_rbDefaultReferenceFile.TabIndex = 3;
			this.m_rbDefaultReferenceFile.TabStop = true;
			this.m_rbDefaultReferenceFile.Text = "Default";
			this.m_textLocalizer.SetTextID(this.m_rbDefaultReferenceFile, "ID_PP_RB_DEFAULT");
			// 
			// m_bCustomReferenceFile
			// 
			this.m_bCustomReferenceFile.Enabled = false;
			this.m_bCustomReferenceFile.ImageIndex = 0;
			this.m_bCustomReferenceFile.ImageList = this.imageList1;
			this.m_bCustomReferenceFile.Location = new System.Drawing.Point(352, 64);
			this.m_bCustomReferenceFile.Name = "m_bCustomReferenceFile";
			this.m_bCustomReferenceFile.Size = new System.Drawing.Size(24, 24);
			this.m_bCustomReferenceFile.TabIndex = 7;
			this.m_bCustomReferenceFile.Click += new System.EventHandler(this.m_bCustomReferenceFile_Click);
			// 
			// m_tbCustomReferenceFile
			// 
			this.m_tbCustomReferenceFile.Location = new System.Drawing.Point(80, 66);
			this.m_tbCustomReferenceFile.Name = "m_tbCustomReferenceFile";
			this.m_tbCustomReferenceFile.Size = new System.Drawing.Size(256, 20);
			this.m_tbCustomReferenceFile.TabIndex = 6;
			this.m_tbCustomReferenceFile.Text = "";
			// 
			// m_rbCustomReferenceFile
			// 
			this.m_rbCustomReferenceFile.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_rbCustomReferenceFile.Location = new System.Drawing.Point(8, 64);
			this.m_rbCustomReferenceFile.Name = "m_rbCustomReferenceFile";
			this.m_rbCustomReferenceFile.Size = new System.Drawing.Size(64, 24);
			this.m_rbCustomReferenceFile.TabIndex = 5;
			this.m_rbCustomReferenceFile.Text = "Custom";
			this.m_textLocalizer.SetTextID(this.m_rbCustomReferenceFile, "ID_PP_RB_CUSTOM");
			this.m_rbCustomReferenceFile.CheckedChanged += new System.EventHandler(this.m_rbCustomReferenceFile_CheckedChanged);
			// 
			// m_tabPageUpdateOptions1
			// 
			this.m_tabPageUpdateOptions1.Controls.Add(this.m_gbLineage);
			this.m_tabPageUpdateOptions1.Controls.Add(this.m_gbObjectType);
			this.m_tabPageUpdateOptions1.Controls.Add(this.m_gbMapping);
			this.m_tabPageUpdateOptions1.Controls.Add(this.m_gbBusinessName);
			this.m_tabPageUpdateOptions1.Location = new System.Drawing.Point(4, 22);
			this.m_tabPageUpdateOptions1.Name = "m_tabPageUpdateOptions1";
			this.m_tabPageUpdateOptions1.Size = new System.Drawing.Size(408, 192);
			this.m_tabPageUpdateOptions1.TabIndex = 3;
			this.m_tabPageUpdateOptions1.Text = "Properties";
			this.m_textLocalizer.SetTextID(this.m_tabPageUpdateOptions1, "ID_PP_TP_PROPS");
			// 
			// m_gbLineage
			// 
			this.m_gbLineage.Controls.Add(this.m_rbLineageReplace);
			this.m_gbLineage.Controls.Add(this.m_rbLineageKeep);
			this.m_gbLineage.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_gbLineage.Location = new System.Drawing.Point(208, 96);
			this.m_gbLineage.Name = "m_gbLineage";
			this.m_gbLineage.Size = new System.Drawing.Size(192, 80);
			this.m_gbLineage.TabIndex = 3;
			this.m_gbLineage.TabStop = false;
			this.m_gbLineage.Text = "Lineage";
			this.m_textLocalizer.SetTextID(this.m_gbLineage, "ID_PP_GB_LINEAGE");
			// 
			// m_rbLineageReplace
			// 
			this.m_rbLineageReplace.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_rbLineageReplace.Location = new System.Drawing.Point(8, 48);
			this.m_rbLineageReplace.Name = "m_rbLineageReplace";
			this.m_rbLineageReplace.TabIndex = 9;
			this.m_rbLineageReplace.Text = "Replace";
			this.m_textLocalizer.SetTextID(this.m_rbLineageReplace, "ID_PP_RB_REPLACE");
			// 
			// m_rbLineageKeep
			// 
			this.m_rbLineageKeep.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_rbLineageKeep.Location = new System.Drawing.Point(8, 16);
			this.m_rbLineageKeep.Name = "m_rbLineageKeep";
			this.m_rbLineageKeep.TabIndex = 8;
			this.m_rbLineageKeep.Text = "Keep";
			this.m_textLocalizer.SetTextID(this.m_rbLineageKeep, "ID_PP_RB_KEEP");
			// 
			// m_gbObjectType
			// 
			this.m_gbObjectType.Controls.Add(this.m_rbObjectTypeReplace);
			this.m_gbObjectType.Controls.Add(this.m_rbObjectTypeKeep);
			this.m_gbObjectType.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_gbObjectType.Location = new System.Drawing.Point(208, 8);
			this.m_gbObjectType.Name = "m_gbObjectType";
			this.m_gbObjectType.Size = new System.Drawing.Size(192, 80);
			this.m_gbObjectType.TabIndex = 2;
			this.m_gbObjectType.TabStop = false;
			this.m_gbObjectType.Text = "Object Type";
			this.m_textLocalizer.SetTextID(this.m_gbObjectType, "ID_PP_GB_OBJ_TYPE");
			// 
			// m_rbObjectTypeReplace
			// 
			this.m_rbObjectTypeReplace.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_rbObjectTypeReplace.Location = new System.Drawing.Point(8, 48);
			this.m_rbObjectTypeReplace.Name = "m_rbObjectTypeReplace";
			this.m_rbObjectTypeReplace.TabIndex = 5;
			this.m_rbObjectTypeReplace.Text = "Replace";
			this.m_textLocalizer.SetTextID(this.m_rbObjectTypeReplace, "ID_PP_RB_REPLACE");
			// 
			// m_rbObjectTypeKeep
			// 
			this.m_rbObjectTypeKeep.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_rbObjectTypeKeep.Location = new System.Drawing.Point(8, 16);
			this.m_rbObjectTypeKeep.Name = "m_rbObjectTypeKeep";
			this.m_rbObjectTypeKeep.TabIndex = 4;
			this.m_rbObjectTypeKeep.Text = "Keep";
			this.m_textLocalizer.SetTextID(this.m_rbObjectTypeKeep, "ID_PP_RB_KEEP");
			// 
			// m_gbMapping
			// 
			this.m_gbMapping.Controls.Add(this.m_rbMappingReplace);
			this.m_gbMapping.Controls.Add(this.m_rbMappingKeep);
			this.m_gbMapping.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_gbMapping.Location = new System.Drawing.Point(8, 96);
			this.m_gbMapping.Name = "m_gbMapping";
			this.m_gbMapping.Size = new System.Drawing.Size(192, 80);
			this.m_gbMapping.TabIndex = 1;
			this.m_gbMapping.TabStop = false;
			this.m_gbMapping.Text = "Mapping Expression";
			this.m_textLocalizer.SetTextID(this.m_gbMapping, "ID_PP_GB_MAPPING_EXP");
			// 
			// m_rbMappingReplace
			// 
			this.m_rbMappingReplace.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_rbMappingReplace.Location = new System.Drawing.Point(8, 48);
			this.m_rbMappingReplace.Name = "m_rbMappingReplace";
			this.m_rbMappingReplace.TabIndex = 7;
			this.m_rbMappingReplace.Text = "Replace";
			this.m_textLocalizer.SetTextID(this.m_rbMappingReplace, "ID_PP_RB_REPLACE");
			// 
			// m_rbMappingKeep
			// 
			this.m_rbMappingKeep.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_rbMappingKeep.Location = new System.Drawing.Point(8, 16);
			this.m_rbMappingKeep.Name = "m_rbMappingKeep";
			this.m_rbMappingKeep.TabIndex = 6;
			this.m_rbMappingKeep.Text = "Keep";
			this.m_textLocalizer.SetTextID(this.m_rbMappingKeep, "ID_PP_RB_KEEP");
			// 
			// m_gbBusinessName
			// 
			this.m_gbBusinessName.Controls.Add(this.m_rbBusinessNameReplace);
			this.m_gbBusinessName.Controls.Add(this.m_rbBusinessNameKeep);
			this.m_gbBusinessName.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_gbBusinessName.Location = new System.Drawing.Point(8, 8);
			this.m_gbBusinessName.Name = "m_gbBusinessName";
			this.m_gbBusinessName.Size = new System.Drawing.Size(192, 80);
			this.m_gbBusinessName.TabIndex = 0;
			this.m_gbBusinessName.TabStop = false;
			this.m_gbBusinessName.Text = "Business Name";
			this.m_textLocalizer.SetTextID(this.m_gbBusinessName, "ID_PP_GB_BUSINESS_NAME");
			// 
			// m_rbBusinessNameReplace
			// 
			this.m_rbBusinessNameReplace.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_rbBusinessNameReplace.Location = new System.Drawing.Point(8, 48);
			this.m_rbBusinessNameReplace.Name = "m_rbBusinessNameReplace";
			this.m_rbBusinessNameReplace.TabIndex = 3;
			this.m_rbBusinessNameReplace.Text = "Replace";
			this.m_textLocalizer.SetTextID(this.m_rbBusinessNameReplace, "ID_PP_RB_REPLACE");
			// 
			// m_rbBusinessNameKeep
			// 
			this.m_rbBusinessNameKeep.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_rbBusinessNameKeep.Location = new System.Drawing.Point(8, 16);
			this.m_rbBusinessNameKeep.Name = "m_rbBusinessNameKeep";
			this.m_rbBusinessNameKeep.TabIndex = 2;
			this.m_rbBusinessNameKeep.Text = "Keep";
			this.m_textLocalizer.SetTextID(this.m_rbBusinessNameKeep, "ID_PP_RB_KEEP");
			// 
			// m_tabPageUpdateOptions2
			// 
			this.m_tabPageUpdateOptions2.Controls.Add(this.m_gbTechnicalDescription);
			this.m_tabPageUpdateOptions2.Controls.Add(this.m_gbBusinessDescription);
			this.m_tabPageUpdateOptions2.Location = new System.Drawing.Point(4, 22);
			this.m_tabPageUpdateOptions2.Name = "m_tabPageUpdateOptions2";
			this.m_tabPageUpdateOptions2.Size = new System.Drawing.Size(408, 192);
			this.m_tabPageUpdateOptions2.TabIndex = 4;
			this.m_tabPageUpdateOptions2.Text = "Descriptions";
			this.m_textLocalizer.SetTextID(this.m_tabPageUpdateOptions2, "ID_PP_TP_DESC");
			// 
			// m_gbTechnicalDescription
			// 
			this.m_gbTechnicalDescription.Controls.Add(this.m_rbTechnicalDescriptionReplace);
			this.m_gbTechnicalDescription.Controls.Add(this.m_rbTechnicalDescriptionConcat);
			this.m_gbTechnicalDescription.Controls.Add(this.m_rbTechnicalDescriptionKeep);
			this.m_gbTechnicalDescription.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_gbTechnicalDescription.Location = new System.Drawing.Point(208, 8);
			this.m_gbTechnicalDescription.Name = "m_gbTechnicalDescription";
			this.m_gbTechnicalDescription.Size = new System.Drawing.Size(192, 144);
			this.m_gbTechnicalDescription.TabIndex = 1;
			this.m_gbTechnicalDescription.TabStop = false;
			this.m_gbTechnicalDescription.Text = "Technical Description";
			this.m_textLocalizer.SetTextID(this.m_gbTechnicalDescription, "ID_PP_GB_TECH_DESC");
			// 
			// m_rbTechnicalDescriptionReplace
			// 
			this.m_rbTechnicalDescriptionReplace.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_rbTechnicalDescriptionReplace.Location = new System.Drawing.Point(16, 104);
			this.m_rbTechnicalDescriptionReplace.Name = "m_rbTechnicalDescriptionReplace";
			this.m_rbTechnicalDescriptionReplace.TabIndex = 7;
			this.m_rbTechnicalDescriptionReplace.Text = "Replace";
			this.m_textLocalizer.SetTextID(this.m_rbTechnicalDescriptionReplace, "ID_PP_RB_REPLACE");
			// 
			// m_rbTechnicalDescriptionConcat
			// 
			this.m_rbTechnicalDescriptionConcat.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_rbTechnicalDescriptionConcat.Location = new System.Drawing.Point(16, 64);
			this.m_rbTechnicalDescriptionConcat.Name = "m_rbTechnicalDescriptionConcat";
			this.m_rbTechnicalDescriptionConcat.TabIndex = 6;
			this.m_rbTechnicalDescriptionConcat.Text = "Concat";
			this.m_textLocalizer.SetTextID(this.m_rbTechnicalDescriptionConcat, "ID_PP_RB_CONCAT");
			// 
			// m_rbTechnicalDescriptionKeep
			// 
			this.m_rbTechnicalDescriptionKeep.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_rbTechnicalDescriptionKeep.Location = new System.Drawing.Point(16, 24);
			this.m_rbTechnicalDescriptionKeep.Name = "m_rbTechnicalDescriptionKeep";
			this.m_rbTechnicalDescriptionKeep.TabIndex = 5;
			this.m_rbTechnicalDescriptionKeep.Text = "Keep";
			this.m_textLocalizer.SetTextID(this.m_rbTechnicalDescriptionKeep, "ID_PP_RB_KEEP");
			// 
			// m_gbBusinessDescription
			// 
			this.m_gbBusinessDescription.Controls.Add(this.m_rbBusinessDescriptionReplace);
			this.m_gbBusinessDescription.Controls.Add(this.m_rbBusinessDescriptionConcat);
			this.m_gbBusinessDescription.Controls.Add(this.m_rbBusinessDescriptionKeep);
			this.m_gbBusinessDescription.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_gbBusinessDescription.Location = new System.Drawing.Point(8, 8);
			this.m_gbBusinessDescription.Name = "m_gbBusinessDescription";
			this.m_gbBusinessDescription.Size = new System.Drawing.Size(192, 144);
			this.m_gbBusinessDescription.TabIndex = 0;
			this.m_gbBusinessDescription.TabStop = false;
			this.m_gbBusinessDescription.Text = "Business Description";
			this.m_textLocalizer.SetTextID(this.m_gbBusinessDescription, "ID_PP_GB_BUSINESS_DESC");
			// 
			// m_rbBusinessDescriptionReplace
			// 
			this.m_rbBusinessDescriptionReplace.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_rbBusinessDescriptionReplace.Location = new System.Drawing.Point(16, 104);
			this.m_rbBusinessDescriptionReplace.Name = "m_rbBusinessDescriptionReplace";
			this.m_rbBusinessDescriptionReplace.TabIndex = 4;
			this.m_rbBusinessDescriptionReplace.Text = "Replace";
			this.m_textLocalizer.SetTextID(this.m_rbBusinessDescriptionReplace, "ID_PP_RB_REPLACE");
			// 
			// m_rbBusinessDescriptionConcat
			// 
			this.m_rbBusinessDescriptionConcat.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_rbBusinessDescriptionConcat.Location = new System.Drawing.Point(16, 64);
			this.m_rbBusinessDescriptionConcat.Name = "m_rbBusinessDescriptionConcat";
			this.m_rbBusinessDescriptionConcat.TabIndex = 3;
			this.m_rbBusinessDescriptionConcat.Text = "Concat";
			this.m_textLocalizer.SetTextID(this.m_rbBusinessDescriptionConcat, "ID_PP_RB_CONCAT");
			// 
			// m_rbBusinessDescriptionKeep
			// 
			this.m_rbBusinessDescriptionKeep.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_rbBusinessDescriptionKeep.Location = new System.Drawing.Point(16, 24);
			this.m_rbBusinessDescriptionKeep.Name = "m_rbBusinessDescriptionKeep";
			this.m_rbBusinessDescriptionKeep.TabIndex = 2;
			this.m_rbBusinessDescriptionKeep.Text = "Keep";
			this.m_textLocalizer.SetTextID(this.m_rbBusinessDescriptionKeep, "ID_PP_RB_KEEP");
			// 
			// m_openFileDialog
			// 
			this.m_openFileDialog.CheckFileExists = false;
			this.m_openFileDialog.Filter = "*.xml|*.xml";
			// 
			// m_folderBrowserDialog
			// 
			this.m_folderBrowserDialog.Description = "Choose a folder :";
			this.m_folderBrowserDialog.ShowNewFolderButton = false;
			// 
			// m_textLocalizer
			// 
			this.m_textLocalizer.HostingControl = this;
			this.m_textLocalizer.LocalizerName = "ResourceMgr";
			this.m_textLocalizer.LocalizerType = "BusinessObjects.Bridges.Plugin.DI.ResourceMgrLocalizer";
			// 
			// PropertyPanel
			// 
			this.Controls.Add(this.m_tabControl);
			this.Name = "PropertyPanel";
			this.Controls.SetChildIndex(this.paneHeader, 0);
			this.Controls.SetChildIndex(this.m_tabControl, 0);
			this.m_tabControl.ResumeLayout(false);
			this.m_tabPageGeneral.ResumeLayout(false);
			this.groupBox5.ResumeLayout(false);
			this.m_tabPageFileLocation.ResumeLayout(false);
			this.m_gbParameterFile.ResumeLayout(false);
			this.m_gbDefaultSourceFolder.ResumeLayout(false);
			this.m_tabPageUpdate.ResumeLayout(false);
			this.m_gbReferenceFile.ResumeLayout(false);
			this.m_tabPageUpdateOptions1.ResumeLayout(false);
			this.m_gbLineage.ResumeLayout(false);
			this.m_gbObjectType.ResumeLayout(false);
			this.m_gbMapping.ResumeLayout(false);
			this.m_gbBusinessName.ResumeLayout(false);
			this.m_tabPageUpdateOptions2.ResumeLayout(false);
			this.m_gbTechnicalDescription.ResumeLayout(false);
			this.m_gbBusinessDescription.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.m_textLocalizer)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		#region Methods
		/// <summary>
		/// Copies ActiveProperties into the controls; each enum switch falls back to a default
		/// choice for any value it does not list.
		/// </summary>
		private void InitData()
		{
			m_tbTracesDir.Text = m_iCWMBuilder.ActiveProperties.TracesDirectory;
			m_tbDefaultSourceFolder.Text = m_iCWMBuilder.ActiveProperties.Configuration.SourceFilesPath;
			m_tbParameterFile.Text = m_iCWMBuilder.ActiveProperties.ParameterFile;

			// With a default reference file the stored path goes in the read-only box. With a
			// custom one the default box is rebuilt from configuration, e.g. ReferenceFilesPath
			// "C:\ref", database "db1", universe "u1" gives "C:\ref\db1_u1.xml", and the stored
			// path goes in the custom box.
			if ( m_iCWMBuilder.ActiveProperties.ReferenceFileType == BuildProperties.tReferenceFileType.rfDefault )
			{
				this.m_rbDefaultReferenceFile.Checked = true;
				this.m_rbCustomReferenceFile.Checked = false;

				this.m_tbDefaultReferenceFile.Text = m_iCWMBuilder.ActiveProperties.ReferenceFile;
				this.m_tbCustomReferenceFile.Text = "";
			}
			else
			{
				this.m_rbDefaultReferenceFile.Checked = false;
				// The designer starts with Default checked, so checking Custom here raises
				// CheckedChanged, which makes the custom box editable and enables its browse
				// button.
				this.m_rbCustomReferenceFile.Checked = true;

				this.m_tbDefaultReferenceFile.Text = m_iCWMBuilder.ActiveProperties.Configuration.ReferenceFilesPath + @"\" + m_iCWMBuilder.ActiveProperties.ActiveDatabase + "_" + m_iCWMBuilder.ActiveProperties.UniverseName + ".xml";
				this.m_tbCustomReferenceFile.Text = m_iCWMBuilder.ActiveProperties.ReferenceFile;
			}

			// Unknown values select Replace here and for object type, mapping and lineage, but
			// Concat for both descriptions. Radio buttons sharing a group box uncheck each other.
			switch ( this.m_iCWMBuilder.ActiveProperties.OptionBusinessName )
			{
				case CWMDocument.eOptionBusinessName.obKeep:
					this.m_rbBusinessNameKeep.Checked = true;
					break;
				case CWMDocument.eOptionBusinessName.obReplace:
					this.m_rbBusinessNameReplace.Checked = true;
					break;
				default:
					this.m_rbBusinessNameReplace.Checked = true;
					break;
			}

			switch ( this.m_iCWMBuilder.ActiveProperties.OptionDescription )
			{
				case CWMDocument.eOptionDescription.odKeep:
					this.m_rbBusinessDescriptionKeep.Checked = true;
					break;
				case CWMDocument.eOptionDescription.odConcat:
					this.m_rbBusinessDescriptionConcat.Checked = true;
					break;
				case CWMDocument.eOptionDescription.odReplace:
					this.m_rbBusinessDescriptionReplace.Checked = true;
					break;
				default:
					this.m_rbBusinessDescriptionConcat.Checked = true;
					break;
			}

			switch ( this.m_iCWMBuilder.ActiveProperties.OptionTechnicalDescription )
			{
				case CWMDocument.eOptionTechnicalDescription.otKeep:
					this.m_rbTechnicalDescriptionKeep.Checked = true;
					break;
				case CWMDocument.eOptionTechnicalDescription.otConcat:
					this.m_rbTechnicalDescriptionConcat.Checked = true;
					break;
				case CWMDocument.eOptionTechnicalDescription.otReplace:
					this.m_rbTechnicalDescriptionReplace.Checked = true;
					break;
				default:
					this.m_rbTechnicalDescriptionConcat.Checked = true;
					break;
			}

			switch ( this.m_iCWMBuilder.ActiveProperties.OptionColumnType )
			{
				case CWMDocument.eOptionColumnType.ctKeep:
					this.m_rbObjectTypeKeep.Checked = true;
					break;
				case CWMDocument.eOptionColumnType.ctReplace:
					this.m_rbObjectTypeReplace.Checked = true;
					break;
				default:
					this.m_rbObjectTypeReplace.Checked = true;
					break;
			}

			switch ( this.m_iCWMBuilder.ActiveProperties.OptionMappingExpression )
			{
				case CWMDocument.eOptionMappingExpression.otKeep:
					this.m_rbMappingKeep.Checked = true;
					break;
				case CWMDocument.eOptionMappingExpression.otReplace:
					this.m_rbMappingReplace.Checked = true;
					break;
				default:
					this.m_rbMappingReplace.Checked = true;
					break;
			}

			switch ( this.m_iCWMBuilder.ActiveProperties.OptionLineage )
			{
				case CWMDocument.eOptionLineage.otKeep:
					this.m_rbLineageKeep.Checked = true;
					break;
				case CWMDocument.eOptionLineage.otReplace:
					this.m_rbLineageReplace.Checked = true;
					break;
				default:
					this.m_rbLineageReplace.Checked = true;
					break;
			}
		}
		/// <summary>
		/// Returns false when a value fails validation, leaving the pane open for correction.
		/// </summary>
		public override bool OnApply( )
		{
			return this.apply();
		}
		/// <summary>
		/// Moves the tab control from its designer position of (8, 24), below the pane header.
		/// </summary>
		public void setLocationTabControl( int x, int y )
		{
			this.m_tabControl.Location = new Point( x, y );
		}
		/// <summary>
		/// Checks run in tab order and each one stores its value before the next check. A later
		/// failure therefore leaves earlier values already written to ActiveProperties.
		/// </summary>
		private bool apply()
		{
			// general tab
			if( !Directory.Exists( m_tbTracesDir.Text ) )
			{
				MessageBox.Show( ResourceMgr.ID_ERROR_PP_TRACES_DIR, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation );
				m_tbTracesDir.Focus();
				return false;
			}
			m_iCWMBuilder.ActiveProperties.TracesDirectory = this.m_tbTracesDir.Text;

			// file locations tab
			if( !Directory.Exists( m_tbDefaultSourceFolder.Text ) )
			{
				MessageBox.Show( ResourceMgr.ID_ERROR_PP_XML_SRC_DIR, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation );
				m_tbDefaultSourceFolder.Focus();
				return false;
			}
			m_iCWMBuilder.ActiveProperties.Configuration.SourceFilesPath = m_tbDefaultSourceFolder.Text;

			// The parameter file itself need not exist, only its parent folder: "C:\params\p.xml"
			// passes if "C:\params" exists. An empty box or a root path with no parent gives null
			// and fails.
			DirectoryInfo parameterFileParent = m_tbParameterFile.Text.Length != 0 ? System.IO.Directory.GetParent( m_tbParameterFile.Text ) : null;
			if( parameterFileParent == null || !parameterFileParent.Exists )
			{
				MessageBox.Show( ResourceMgr.ID_ERROR_PP_XML_PARAM_PARENT_DIR, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation );
				m_tbParameterFile.Focus();
				return false;
			}
			m_iCWMBuilder.ActiveProperties.ParameterFile = m_tbParameterFile.Text;

			// apply update options
			if ( m_iCWMBuilder.ActiveProperties.ActionType == BuildProperties.tActionType.atSYNCHRONIZE )
			{
				// When enableReferenceFile has disabled this group, the stored reference file and
				// its type are left unchanged.
				if( m_gbReferenceFile.Enabled )
				{
					if( this.m_rbCustomReferenceFile.Checked )
					{
						// Unlike the parameter file, a custom reference file must already exist.
						if( !File.Exists( m_tbCustomReferenceFile.Text ) )
						{
							MessageBox.Show( ResourceMgr.ID_ERROR_PP_REF_FILE, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation );
							m_tbCustomReferenceFile.Focus();
							return false;
						}
						m_iCWMBuilder.ActiveProperties.ReferenceFile = m_tbCustomReferenceFile.Text;
						m_iCWMBuilder.ActiveProperties.ReferenceFileType = BuildProperties.tReferenceFileType.rfCustom;
					}
					else
					{
						// The default path is stored as shown, from InitData or
						// updateDefaultReferenceFile, without checking that it exists.
						m_iCWMBuilder.ActiveProperties.ReferenceFile = m_tbDefaultReferenceFile.Text;
						m_iCWMBuilder.ActiveProperties.ReferenceFileType = BuildProperties.tReferenceFileType.rfDefault;
					}
				}

				// Each two-way group stores Keep when its Keep button is checked and Replace
				// otherwise. The description groups fall back to Replace when neither Keep nor
				// Concat is checked. These are written even when enableUpdateOptions has disabled
				// the groups.
				if ( this.m_rbBusinessNameKeep.Checked == true )
				{
					this.m_iCWMBuilder.ActiveProperties.OptionBusinessName = CWMDocument.eOptionBusinessName.obKeep;
				}
				else
				{
					this.m_iCWMBuilder.ActiveProperties.OptionBusinessName = CWMDocument.eOptionBusinessName.obReplace;
				}

				if ( this.m_rbBusinessDescriptionKeep.Checked == true )
				{
					this.m_iCWMBuilder.ActiveProperties.OptionDescription = CWMDocument.eOptionDescription.odKeep;
				}
				else if ( this.m_rbBusinessDescriptionConcat.Checked == true )
				{
					this.m_iCWMBuilder.ActiveProperties.OptionDescription = CWMDocument.eOptionDescription.odConcat;
				}
				else
				{
					this.m_iCWMBuilder.ActiveProperties.OptionDescription = CWMDocument.eOptionDescription.odReplace;
				}

				if ( this.m_rbTechnicalDescriptionKeep.Checked == true )
				{
					this.m_iCWMBuilder.ActiveProperties.OptionTechnicalDescription = CWMDocument.eOptionTechnicalDescription.otKeep;
				}
				else if ( this.m_rbTechnicalDescriptionConcat.Checked == true )
				{
					this.m_iCWMBuilder.ActiveProperties.OptionTechnicalDescription = CWMDocument.eOptionTechnicalDescription.otConcat;
				}
				else
				{
					this.m_iCWMBuilder.ActiveProperties.OptionTechnicalDescription = CWMDocument.eOptionTechnicalDescription.otReplace;
				}

				if ( this.m_rbObjectTypeKeep.Checked == true )
				{
					this.m_iCWMBuilder.ActiveProperties.OptionColumnType = CWMDocument.eOptionColumnType.ctKeep;
				}
				else
				{
					this.m_iCWMBuilder.ActiveProperties.OptionColumnType = CWMDocument.eOptionColumnType.ctReplace;
				}

				if ( this.m_rbMappingKeep.Checked == true )
				{
					this.m_iCWMBuilder.ActiveProperties.OptionMappingExpression = CWMDocument.eOptionMappingExpression.otKeep;
				}
				else
				{
					this.m_iCWMBuilder.ActiveProperties.OptionMappingExpression = CWMDocument.eOptionMappingExpression.otReplace;
				}

				if ( this.m_rbLineageKeep.Checked == true )
				{
					this.m_iCWMBuilder.ActiveProperties.OptionLineage = CWMDocument.eOptionLineage.otKeep;
				}
				else
				{
					this.m_iCWMBuilder.ActiveProperties.OptionLineage = CWMDocument.eOptionLineage.otReplace;
				}
			}

			return true;
		}
		/// <summary>
		/// Lets the host replace the default path. apply stores it, and getReferenceFile returns
		/// it, while Default is selected.
		/// </summary>
		public void updateDefaultReferenceFile( string sz_DefaultReferenceFile )
		{
			this.m_tbDefaultReferenceFile.Text = sz_DefaultReferenceFile;
		}
		/// <summary>
		/// Reads whichever box the radio selection points to, without validating it or storing it
		/// in ActiveProperties.
		/// </summary>
		public string getReferenceFile()
		{
			if( m_rbCustomReferenceFile.Checked )
			{
				return m_tbCustomReferenceFile.Text;
			}
			else
			{
				return m_tbDefaultReferenceFile.Text;
			}
		}
		/// <summary>
		/// When enabled, the custom box is editable only while Custom is checked. When disabled, it
		/// is read-only. The browse button follows bEnabled alone until the next CheckedChanged
		/// ties it to the Custom radio again.
		/// </summary>
		public void enableReferenceFile( bool bEnabled )
		{
			this.m_gbReferenceFile.Enabled = bEnabled;
			this.m_rbDefaultReferenceFile.Enabled = bEnabled;
			this.m_rbCustomReferenceFile.Enabled = bEnabled;
			this.m_bCustomReferenceFile.Enabled = bEnabled;

			if( bEnabled )
			{
				if( m_rbDefaultReferenceFile.Checked )
				{
					this.m_tbCustomReferenceFile.ReadOnly = true;
				}
				else
				{
					this.m_tbCustomReferenceFile.ReadOnly = false;
				}
			}
			else
			{
				this.m_tbCustomReferenceFile.ReadOnly = true;
			}
		}
		/// <summary>
		/// Only toggles the six option groups; their checked buttons are kept, and apply still
		/// reads them.
		/// </summary>
		public void enableUpdateOptions( bool bEnabled )
		{
			m_gbBusinessName.Enabled = bEnabled;
			m_gbBusinessDescription.Enabled = bEnabled;
			m_gbTechnicalDescription.Enabled = bEnabled;
			m_gbObjectType.Enabled = bEnabled;
			m_gbMapping.Enabled = bEnabled;
			m_gbLineage.Enabled = bEnabled;
		}
		#endregion

		#region Event handlers

		/// <summary>
		/// The folder dialog is shared with the traces handler, so SelectedPath is reset each time
		/// to the current folder, or cleared if it does not exist. The dialog result is not
		/// checked: after a cancel, a non-empty preset path is simply written back unchanged.
		/// </summary>
		private void m_bDefaultSourceFolder_Click(object sender, System.EventArgs e)
		{
			if ( Directory.Exists( m_tbDefaultSourceFolder.Text ) )
			{
				this.m_folderBrowserDialog.SelectedPath = m_tbDefaultSourceFolder.Text;
			}
			else
			{
				this.m_folderBrowserDialog.SelectedPath = "";
			}

			this.m_folderBrowserDialog.ShowDialog( this );
			if( this.m_folderBrowserDialog.SelectedPath.Length != 0 )
			{
				m_tbDefaultSourceFolder.Text = m_folderBrowserDialog.SelectedPath;
			}
		}

		/// <summary>
		/// Shares one open-file dialog with the reference-file handler and starts in the configured
		/// parameter folder. CheckFileExists is off, so a new file name can be entered.
		/// </summary>
		private void m_bParameterFile_Click(object sender, System.EventArgs e)
		{
			this.m_openFileDialog.InitialDirectory = this.m_iCWMBuilder.ActiveProperties.Configuration.ParamFilesPath;
			if( this.m_openFileDialog.ShowDialog( this ) == DialogResult.OK )
			{
				this.m_tbParameterFile.Text = m_openFileDialog.FileName;
			}
		}

		/// <summary>
		/// Starts in the configured reference folder. The button is enabled only while Custom is
		/// checked, through CheckedChanged or enableReferenceFile.
		/// </summary>
		private void m_bCustomReferenceFile_Click(object sender, System.EventArgs e)
		{
			this.m_openFileDialog.InitialDirectory = this.m_iCWMBuilder.ActiveProperties.Configuration.ReferenceFilesPath;
			if( this.m_openFileDialog.ShowDialog( this ) == DialogResult.OK )
			{
				this.m_tbCustomReferenceFile.Text = m_openFileDialog.FileName;
			}
		}

		/// <summary>
		/// Same flow as the source-folder handler, applied to the traces box.
		/// </summary>
		private void m_bTracesDir_Click(object sender, System.EventArgs e)
		{
			if ( Directory.Exists( m_tbTracesDir.Text ) )
			{
				this.m_folderBrowserDialog.SelectedPath = m_tbTracesDir.Text;
			}
			else
			{
				this.m_folderBrowserDialog.SelectedPath = "";
			}

			this.m_folderBrowserDialog.ShowDialog( this );
			if( this.m_folderBrowserDialog.SelectedPath.Length != 0 )
			{
				m_tbTracesDir.Text = m_folderBrowserDialog.SelectedPath;
			}
		}

		/// <summary>
		/// Wired only to the Custom radio. Selecting Default unchecks Custom and also raises this
		/// event, so both directions are handled here.
		/// </summary>
		private void m_rbCustomReferenceFile_CheckedChanged(object sender, System.EventArgs e)
		{
			if( this.m_rbCustomReferenceFile.Checked )
			{
				this.m_tbCustomReferenceFile.ReadOnly = false;
				this.m_bCustomReferenceFile.Enabled = true;
			}
			else
			{
				this.m_tbCustomReferenceFile.ReadOnly = true;
				this.m_bCustomReferenceFile.Enabled = false;
			}
		}
		#endregion
	}
}
