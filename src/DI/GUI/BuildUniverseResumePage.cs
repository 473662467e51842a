/*
 * Summary page that closes the build universe wizards. The constructor keeps the builder and picks
 * the title from the mode. Each time the page becomes active, OnSetActive offers Back and Finish
 * and InitData rebuilds a PropertyTable from the builder's ActiveProperties. The table is shown
 * read-only in a categorized PropertyGrid, so it reflects whatever the earlier pages had set when
 * this page was entered.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;


using BusinessObjects.Forms;
using BusinessObjects.Bridges.Common;
using BusinessObjects.Bridges.Common.Windows.Forms.Wizard;
using BusinessObjects.Bridges.Common.Windows.Forms.PropertyGrid;
using BusinessObjects.Bridges.Plugin.DI.UniverseBuilderInterface;

using BusinessObjects.Bridges.PluginInterface;

namespace BusinessObjects.Bridges.Plugin.DI.GUI
{
	/// <summary>
	/// BuildUniverseResumePage is the class for the last wizard page which 
	/// shows the resume of all parameter for the universe generation.
	/// </summary>
	public class BuildUniverseResumePage : InteriorWizardPage
	{
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.PropertyGrid pgBuildProperties;
		/// contains universe generation parameter
		private UniverseBuilder m_iCWMBuilder;
		/// <summary>
		/// Replaced on every activation; holds the specs and values the grid currently shows.
		/// </summary>
		private PropertyTable table;


		#region Constructors
            
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="iCWMBuilder">represents the inner data</param>
		/// <param name="mode">the mode the plugin runs in</param>
		public BuildUniverseResumePage(UniverseBuilder iCWMBuilder, tModePluginBuilder mode)
		{
			// Stored before any control exists; it is only read later, in InitData.
			m_iCWMBuilder = iCWMBuilder;

			InitializeComponent();
			// This runs after InitializeComponent so the mode title replaces the designer title.
			// UMBUI keeps the designer text bound to ID_BURP_TITLELABEL_NET.
			switch (mode)
			{
				case tModePluginBuilder.COMUI :
					m_titleLabel.Text = ResourceMgr.ID_BURP_TITLELABEL_COM;
					break;
				case tModePluginBuilder.DIUI :
					m_titleLabel.Text = ResourceMgr.ID_BURP_TITLELABEL_DI;
					break;
				// A mode not listed here also keeps the designer title, since the switch has no
				// default branch.
				case tModePluginBuilder.UMBUI :
					break;
			}
		}
		#endregion


		#region Component Designer generated code
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private IContainer components;
        /// <summary>
        /// Binds the designer texts to text IDs resolved through ResourceMgrLocalizer; it belongs
        /// to components, so Dispose releases it.
        /// </summary>
        BusinessObjects.Forms.TextLocalizer m_textLocalizer;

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
   

		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.pgBuildProperties = new System.Windows.Forms.PropertyGrid();
            this.m_textLocalizer = new BusinessObjects.Forms.TextLocalizer(this.components);
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_textLocalizer)).BeginInit();
            this.SuspendLayout();
            // 
            // m_titleLabel
            // 
            this.m_titleLabel.Name = "m_titleLabel";
            this.m_titleLabel.Text = "Universe creation - Step 3/3";
            this.m_textLocalizer.SetTextID(this.m_titleLabel, "ID_BURP_TITLELABEL_NET");
            // 
            // m_subtitleLabel
            // 
            this.m_subtitleLabel.Name = "m_subtitleLabel";
            this.m_subtitleLabel.Text = "Verify the information below and click Next to start universe generation.";
            this.m_textLocalizer.SetTextID(this.m_subtitleLabel, "ID_BURP_SUBTITLELABEL");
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
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.pgBuildProperties);
            this.groupBox1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox1.Location = new System.Drawing.Point(8, 72);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(480, 232);
            this.groupBox1.TabIndex = 5;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Universe generation Settings Resume :";
            this.m_textLocalizer.SetTextID(this.groupBox1, "ID_BURP_GB_RESUME");
            // 
            // pgBuildProperties
            // 
            this.pgBuildProperties.CommandsVisibleIfAvailable = true;
            this.pgBuildProperties.LargeButtons = false;
            this.pgBuildProperties.LineColor = System.Drawing.SystemColors.ScrollBar;
            this.pgBuildProperties.Location = new System.Drawing.Point(8, 24);
            this.pgBuildProperties.Name = "pgBuildProperties";
            this.pgBuildProperties.PropertySort = System.Windows.Forms.PropertySort.Categorized;
            this.pgBuildProperties.Size = new System.Drawing.Size(464, 200);
            this.pgBuildProperties.TabIndex = 0;
            this.pgBuildProperties.Text = "PropertyGrid";
            this.pgBuildProperties.ToolbarVisible = false;
            this.pgBuildProperties.ViewBackColor = System.Drawing.SystemColors.Window;
            this.pgBuildProperties.ViewForeColor = System.Drawing.SystemColors.WindowText;
            // 
            // m_textLocalizer
            // 
            this.m_textLocalizer.HostingControl = this;
            this.m_textLocalizer.LocalizerName = "ResourceMgr";
            this.m_textLocalizer.LocalizerType = "BusinessObjects.Bridges.Plugin.DI.ResourceMgrLocalizer";
            // 
            // BuildUniverseResumePage
            // 
            this.Controls.Add(this.groupBox1);
            this.Name = "BuildUniverseResumePage";
            this.Controls.SetChildIndex(this.groupBox1, 0);
            this.Controls.SetChildIndex(this.m_headerPanel, 0);
            this.Controls.SetChildIndex(this.m_headerSeparator, 0);
            this.Controls.SetChildIndex(this.m_titleLabel, 0);
            this.Controls.SetChildIndex(this.m_subtitleLabel, 0);
            this.Controls.SetChildIndex(this.m_headerPicture, 0);
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_textLocalizer)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion


		#region Overrides

		/// <see cref="BusinessObjects.Bridges.Common.Windows.Forms.Wizard.InteriorWizardPage.OnSetActive"/>
		protected override bool OnSetActive()
		{
			// If the base page refuses activation, the buttons and the grid are left untouched.
			if (!base.OnSetActive())
				return false;

			// Next is not offered because this is the last page; Finish starts the generation.
			base.Wizard.SetWizardButtons(WizardButton.Back | WizardButton.Finish);

			// Reloading on every activation means that going Back, changing a setting and
			// returning shows the new value.
			InitData();

			return true;
		}
		#endregion


		#region Private Methods

		/// Initializes the controls with the current parameters. 
		private void InitData()
		{
			ParentForm.Refresh();
			string branch;

			// A new table each time, so the specs are never added a second time to the previous
			// table.
			table = new PropertyTable();
			
			// branch is the category shown in the grid. Each localized name serves both as the
			// spec name and as the key of the table indexer, so the same resource string must be
			// used in both places.
			branch = ResourceMgr.ID_BURP_PG_CONNECTION_GRP;
			table.Properties.Add(new PropertySpec(ResourceMgr.ID_BURP_PG_CONNECTION_NAME, typeof(string), branch, ResourceMgr.ID_BURP_PG_CONNECTION_NAME_DESC));
			table.Properties.Add(new PropertySpec(ResourceMgr.ID_BURP_PG_CONNECTION_TYPE, typeof(string), branch, ResourceMgr.ID_BURP_PG_CONNECTION_TYPE_DESC));
			table[ResourceMgr.ID_BURP_PG_CONNECTION_NAME] = m_iCWMBuilder.ActiveProperties.ActiveConnection;
			// Converted with ToString to match the string type declared for this spec.
			table[ResourceMgr.ID_BURP_PG_CONNECTION_TYPE] = m_iCWMBuilder.ActiveProperties.ActiveConnectionType.ToString();

			branch = ResourceMgr.ID_BURP_PG_UNV_GRP;
			table.Properties.Add(new PropertySpec(ResourceMgr.ID_BURP_PG_UNV_NAME, typeof(string), branch, ResourceMgr.ID_BURP_PG_UNV_NAME_DESC));
			// The two flags are declared as bool, so the grid shows them as True or False.
			table.Properties.Add(new PropertySpec(ResourceMgr.ID_BURP_PG_SAVE_UNV, typeof(bool), branch, ResourceMgr.ID_BURP_PG_SAVE_UNV_DESC));
			table.Properties.Add(new PropertySpec(ResourceMgr.ID_BURP_PG_REPLACE_UNV, typeof(bool), branch, ResourceMgr.ID_BURP_PG_REPLACE_UNV_DESC));
			table[ResourceMgr.ID_BURP_PG_UNV_NAME] = m_iCWMBuilder.ActiveProperties.UniverseName;
			table[ResourceMgr.ID_BURP_PG_SAVE_UNV] = m_iCWMBuilder.ActiveProperties.SaveUniverseAutomatically;
			table[ResourceMgr.ID_BURP_PG_REPLACE_UNV] = m_iCWMBuilder.ActiveProperties.ReplaceExistingUniverse;

			branch = ResourceMgr.ID_BURP_PG_FILES_GRP;
			table.Properties.Add(new PropertySpec(ResourceMgr.ID_BURP_PG_UNV_SRC_FILE, typeof(string), branch, ResourceMgr.ID_BURP_PG_UNV_SRC_FILE_DESC));
			table.Properties.Add(new PropertySpec(ResourceMgr.ID_BURP_PG_PARAM_FILE, typeof(string), branch, ResourceMgr.ID_BURP_PG_PARAM_FILE_DESC));
			table[ResourceMgr.ID_BURP_PG_UNV_SRC_FILE] = m_iCWMBuilder.ActiveProperties.CWMFile;
			table[ResourceMgr.ID_BURP_PG_PARAM_FILE] = m_iCWMBuilder.ActiveProperties.ParameterFile;

			branch = ResourceMgr.ID_BURP_PG_TRACES_GRP;
			table.Properties.Add(new PropertySpec(ResourceMgr.ID_BURP_PG_TRACES, typeof(string), branch, ResourceMgr.ID_BURP_PG_TRACES_DESC));
			// The traces directory gets a group of its own, so the grid shows four categories.
			table[ResourceMgr.ID_BURP_PG_TRACES] = m_iCWMBuilder.ActiveProperties.TracesDirectory;

			// Set all properties to ReadOnly 
			foreach (PropertySpec prop in table.Properties.ToArray())
				prop.Attributes = new Attribute[]{ReadOnlyAttribute.Yes};
                  
			// set property grid to text properties
			ArrayList arrayList = new ArrayList();
			// The grid receives a one-element array holding the table and lists its specs through
			// it, grouped by category as PropertySort.Categorized asks.
			arrayList.Add(table);
			this.pgBuildProperties.SelectedObjects = arrayList.ToArray();
		}
		#endregion
	}
}
