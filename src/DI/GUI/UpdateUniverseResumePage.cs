/*
 * Read-only summary page that ends the update wizard. Each activation rebuilds a PropertyTable
 * from the builder's ActiveProperties and puts it in a PropertyGrid. The table has four
 * categories: universe, files, traces and options. Every property is made read-only and nothing is
 * written back, so the page only reflects what earlier pages stored. The page enables Back and
 * Finish.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using BusinessObjects.Bridges.Common.Windows.Forms.PropertyGrid;
using BusinessObjects.Bridges.PluginInterface;
using BusinessObjects.Bridges.Common.Windows.Forms.Wizard;
using BusinessObjects.Bridges.Plugin.DI.UniverseBuilderInterface;

namespace BusinessObjects.Bridges.Plugin.DI.GUI
{

	public class UpdateUniverseResumePage : InteriorWizardPage
	{
		private BusinessObjects.Bridges.Plugin.DI.UniverseBuilderInterface.UniverseBuilder m_iCWMBuilder = null;
		/// <summary>
		/// Replaced on every InitData; the grid shows whichever table was built last.
		/// </summary>
		private BusinessObjects.Bridges.Common.Windows.Forms.PropertyGrid.PropertyTable table;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.PropertyGrid pgBuildProperties;
		private BusinessObjects.Forms.TextLocalizer m_textLocalizer;
		private System.ComponentModel.IContainer components;

		public UpdateUniverseResumePage(BusinessObjects.Bridges.Plugin.DI.UniverseBuilderInterface.UniverseBuilder iCWMBuilder, BusinessObjects.Bridges.PluginInterface.tModePluginBuilder mode)
		{
			m_iCWMBuilder = iCWMBuilder;
			// The mode is used only to pick the title here and is not stored.
			InitializeComponent();
			// Only COMUI and DIUI replace the designer title; any other mode keeps
			// it.
			switch (mode) 
			{
				case BusinessObjects.Bridges.PluginInterface.tModePluginBuilder.COMUI : 
					this.m_titleLabel.Text = ResourceMgr.ID_UURP_TITLELABEL_COM;
					break;
				case BusinessObjects.Bridges.PluginInterface.tModePluginBuilder.DIUI : 
					this.m_titleLabel.Text = ResourceMgr.ID_UURP_TITLELABEL_DI;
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
			this.m_titleLabel.Text = "Universe update - Step 4/4";
			this.m_textLocalizer.SetTextID(this.m_titleLabel, "ID_UURP_TITLELABEL_NET");
			// 
			// m_subtitleLabel
			// 
			this.m_subtitleLabel.Name = "m_subtitleLabel";
			this.m_subtitleLabel.Text = "Verify the information below and click Next to start universe update.";
			this.m_textLocalizer.SetTextID(this.m_subtitleLabel, "ID_UURP_SUBTITLELABEL");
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
			this.groupBox1.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.pgBuildProperties});
			this.groupBox1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBox1.Location = new System.Drawing.Point(8, 72);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(480, 232);
			this.groupBox1.TabIndex = 6;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Universe update Settings Resume :";
			this.m_textLocalizer.SetTextID(this.groupBox1, "ID_UURP_GB_RESUME");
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
			// UpdateUniverseResumePage
			// 
			this.Controls.Add(this.groupBox1);
			this.Name = "UpdateUniverseResumePage";
			this.Controls.SetChildIndex(this.m_headerPanel, 0);
			this.Controls.SetChildIndex(this.m_headerSeparator, 0);
			this.Controls.SetChildIndex(this.m_titleLabel, 0);
			this.Controls.SetChildIndex(this.m_subtitleLabel, 0);
			this.Controls.SetChildIndex(this.m_headerPicture, 0);
			this.Controls.SetChildIndex(this.groupBox1, 0);
			this.groupBox1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.m_textLocalizer)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
		
		protected override bool OnSetActive()
		{
			if (base.OnSetActive() == false)
				return false;
			
			// Finish is offered in place of Next because this is the last page.
			Wizard.SetWizardButtons(WizardButton.Back | WizardButton.Finish);
			
			InitData();
			return true;
		}
		
		private void InitData() 
		{
			// The whole hosting form is repainted before the grid contents are rebuilt.
			this.ParentForm.Refresh();
			// A fresh table on each activation means the specs below are added once per table and
			// do not pile up when the user goes back and returns.
			table = new BusinessObjects.Bridges.Common.Windows.Forms.PropertyGrid.PropertyTable();
		
			// Category text for the specs that follow; it is reassigned before each new group, so
			// each spec falls under the group set just above it.
			string grp= ResourceMgr.ID_UURP_PG_UNV_GRP;

			// Arguments are name, type, category and description; the same resource string used as
			// the name is the key for the indexer assignments below.
			table.Properties.Add(new BusinessObjects.Bridges.Common.Windows.Forms.PropertyGrid.PropertySpec(ResourceMgr.ID_UURP_PG_UNV_NAME, typeof(string), grp, ResourceMgr.ID_UURP_PG_UNV_NAME_DESC));
			table.Properties.Add(new BusinessObjects.Bridges.Common.Windows.Forms.PropertyGrid.PropertySpec(ResourceMgr.ID_UURP_PG_UNV_SAVE_AUTO, typeof(bool), grp, ResourceMgr.ID_UURP_PG_UNV_SAVE_AUTO_DESC));

			// The name row is filled from UniverseFile, and the save-automatically row keeps its
			// bool value.
			table[ResourceMgr.ID_UURP_PG_UNV_NAME] = m_iCWMBuilder.ActiveProperties.UniverseFile;
			table[ResourceMgr.ID_UURP_PG_UNV_SAVE_AUTO] = m_iCWMBuilder.ActiveProperties.SaveUniverseAutomatically;

			grp = ResourceMgr.ID_UURP_PG_FILES_GRP;
			table.Properties.Add(new BusinessObjects.Bridges.Common.Windows.Forms.PropertyGrid.PropertySpec(ResourceMgr.ID_UURP_PG_UNV_FILE, typeof(string), grp, ResourceMgr.ID_UURP_PG_UNV_FILE_DESC));
			table.Properties.Add(new BusinessObjects.Bridges.Common.Windows.Forms.PropertyGrid.PropertySpec(ResourceMgr.ID_UURP_PG_PARAM_FILE, typeof(string), grp, ResourceMgr.ID_UURP_PG_PARAM_FILE_DESC));
			table.Properties.Add(new BusinessObjects.Bridges.Common.Windows.Forms.PropertyGrid.PropertySpec(ResourceMgr.ID_UURP_PG_REF_FILE, typeof(string), grp, ResourceMgr.ID_UURP_PG_REF_FILE_DESC));

			// The file rows take CWMFile, ParameterFile and ReferenceFile, in the order of the
			// three specs above.
			table[ResourceMgr.ID_UURP_PG_UNV_FILE] = m_iCWMBuilder.ActiveProperties.CWMFile;
			table[ResourceMgr.ID_UURP_PG_PARAM_FILE] = m_iCWMBuilder.ActiveProperties.ParameterFile;
			table[ResourceMgr.ID_UURP_PG_REF_FILE] = m_iCWMBuilder.ActiveProperties.ReferenceFile;

			grp = ResourceMgr.ID_UURP_PG_TRACES_GRP;
			table.Properties.Add(new BusinessObjects.Bridges.Common.Windows.Forms.PropertyGrid.PropertySpec(ResourceMgr.ID_UURP_PG_TRACES_DIR, typeof(string), grp, ResourceMgr.ID_UURP_PG_TRACES_DIR_DESC));
			// The traces group holds a single row, the traces directory.
			table[ResourceMgr.ID_UURP_PG_TRACES_DIR] = m_iCWMBuilder.ActiveProperties.TracesDirectory;

			grp = ResourceMgr.ID_UURP_PG_OPTIONS_GRP;
			table.Properties.Add(new BusinessObjects.Bridges.Common.Windows.Forms.PropertyGrid.PropertySpec(ResourceMgr.ID_UURP_PG_OPTIONS_BUSINESS_NAME, typeof(string), grp, ResourceMgr.ID_UURP_PG_OPTIONS_BUSINESS_NAME_DESC));
			table.Properties.Add(new BusinessObjects.Bridges.Common.Windows.Forms.PropertyGrid.PropertySpec(ResourceMgr.ID_UURP_PG_OPTIONS_BUSINESSDESC, typeof(string), grp, ResourceMgr.ID_UURP_PG_OPTIONS_BUSINESSDESC_DESC));
			table.Properties.Add(new BusinessObjects.Bridges.Common.Windows.Forms.PropertyGrid.PropertySpec(ResourceMgr.ID_UURP_PG_OPTIONS_OBJ_TYPE, typeof(string), grp, ResourceMgr.ID_UURP_PG_OPTIONS_OBJ_TYPE_DESC));
			table.Properties.Add(new BusinessObjects.Bridges.Common.Windows.Forms.PropertyGrid.PropertySpec(ResourceMgr.ID_UURP_PG_OPTIONS_TECHDESC, typeof(string), grp, ResourceMgr.ID_UURP_PG_OPTIONS_TECHDESC_DESC));
			table.Properties.Add(new BusinessObjects.Bridges.Common.Windows.Forms.PropertyGrid.PropertySpec(ResourceMgr.ID_UURP_PG_OPTIONS_MAPPING_EXP, typeof(string), grp, ResourceMgr.ID_UURP_PG_OPTIONS_MAPPING_EXP_DESC));
			table.Properties.Add(new BusinessObjects.Bridges.Common.Windows.Forms.PropertyGrid.PropertySpec(ResourceMgr.ID_UURP_PG_OPTIONS_LINEAGE, typeof(string), grp, ResourceMgr.ID_UURP_PG_OPTIONS_LINEAGE_DESC));


			// Each option value is turned into text with ToString to match the string type
			// declared for these specs.
			table[ResourceMgr.ID_UURP_PG_OPTIONS_BUSINESS_NAME] = m_iCWMBuilder.ActiveProperties.OptionBusinessName.ToString();
			table[ResourceMgr.ID_UURP_PG_OPTIONS_BUSINESSDESC] = m_iCWMBuilder.ActiveProperties.OptionDescription.ToString();
			table[ResourceMgr.ID_UURP_PG_OPTIONS_OBJ_TYPE] = m_iCWMBuilder.ActiveProperties.OptionColumnType.ToString();
			table[ResourceMgr.ID_UURP_PG_OPTIONS_TECHDESC] = m_iCWMBuilder.ActiveProperties.OptionTechnicalDescription.ToString();
			table[ResourceMgr.ID_UURP_PG_OPTIONS_MAPPING_EXP] = m_iCWMBuilder.ActiveProperties.OptionMappingExpression.ToString();
			table[ResourceMgr.ID_UURP_PG_OPTIONS_LINEAGE] = m_iCWMBuilder.ActiveProperties.OptionLineage.ToString();


			// Iterates over an array copy of the specs; each spec's attributes are replaced by a
			// single ReadOnly.Yes, so any attributes it had before are dropped.
			foreach (PropertySpec ps in this.table.Properties.ToArray()) 
			{
				ps.Attributes = new Attribute[] { ReadOnlyAttribute.Yes };
			}

			// SelectedObjects needs an object array, so the single table is wrapped in a list and
			// converted.
			ArrayList l = new ArrayList();
			l.Add(this.table);
			this.pgBuildProperties.SelectedObjects = l.ToArray();
		}
	}
}
