/*
 * Runs the wizard step where the user picks which elements of a parsed CWM tree go into a universe
 * update, shown beside the BO tree that receives them. On activation it parses both sources once
 * through a progress dialog. It then builds two GlacialTreeList views from the TreeDataObject
 * trees held by the UniverseBuilder, linking each data object and its tree node through their Tag
 * properties. The four arrow buttons change the data trees through TreeDataObjectTools and rebuild
 * both views from scratch, restoring selection and expansion from the data objects. Moving on
 * requires at least one added element, after which the whole BO tree is marked checked.
 */
using System;
using System.Drawing;
using System.Drawing.Design;
using System.Collections.Generic;

using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;

using BusinessObjects.Forms;

using GlacialComponents.Controls.GTLCommon;
using GlacialComponents.Controls.GlacialTreeList;


using BusinessObjects.Bridges.PluginInterface;
using BusinessObjects.Bridges.Plugin.Common.GUI;
using BusinessObjects.Bridges.Plugin.Common.Tools;
using static BusinessObjects.Bridges.Plugin.Common.Tools.Job;
using BusinessObjects.Bridges.Plugin.DI;
using BusinessObjects.Bridges.Plugin.DI.GUI;
using BusinessObjects.Bridges.Plugin.DI.UniverseBuilderInterface;

using BusinessObjects.Bridges.Common;
using BusinessObjects.Bridges.Common.Parser;
using BusinessObjects.Bridges.Common.Windows.Forms.Wizard;
using BusinessObjects.Bridges.Common.DesignerSdkWrapper;

namespace BusinessObjects.Bridges.Plugin.DI.GUI
{
	/// <summary>
	/// Wizard page; m_titleLabel, the header controls, Wizard and the OnSetActive and OnWizardNext
	/// hooks come from InteriorWizardPage, since they are used here without being declared.
	/// </summary>
	public class UpdateUniverseChooseElementsPage : InteriorWizardPage
	{
		// Attributes
		private readonly int m_nDatabaseImgIdx = 0;
		/// <summary>
		/// Indices into m_treeImageList, which both tree lists use; each value must match the
		/// position of its image in the image stream loaded from resources. Indices 0 to 3 are the
		/// plain database, schema, table and column images.
		/// </summary>
		private readonly int m_nSchemaImgIdx = 1;
		private readonly int m_nTableImgIdx = 2;
		private readonly int m_nColumnImgIdx = 3;
		/// <summary>
		/// Indices 4 to 11 give each of the four structural types two "new" images, a CWM one and
		/// then a BO one, in database, schema, table, column order.
		/// </summary>
		private readonly int m_nDatabaseCWMNewImgIdx = 4;
		private readonly int m_nDatabaseBONewImgIdx = 5;
		private readonly int m_nSchemaCWMNewImgIdx = 6;
		private readonly int m_nSchemaBONewImgIdx = 7;
		private readonly int m_nTableCWMNewImgIdx = 8;
		private readonly int m_nTableBONewImgIdx = 9;
		private readonly int m_nColumnCWMNewImgIdx = 10;
		private readonly int m_nColumnBONewImgIdx = 11;
		/// <summary>
		/// Indices 12 to 15 are the "selected" images of the same four types, in the same order.
		/// </summary>
		private readonly int m_nDatabaseSelectedImgIdx = 12;
		private readonly int m_nSchemaSelectedImgIdx = 13;
		private readonly int m_nTableSelectedImgIdx = 14;
		private readonly int m_nColumnSelectedImgIdx = 15;
		/// <summary>
		/// From 16 on, the remaining eight types follow the same scheme in blocks of eight: plain
		/// 16 to 23, CWM-new 24 to 31, BO-new 32 to 39 and selected 40 to 47. Each block uses the
		/// order business name, business description, technical description, fact, detail, measure,
		/// lineage, mapping.
		/// </summary>
		private readonly int m_nBusinessNameImgIdx = 16;
		private readonly int m_nBusinessDescriptionImgIdx = 17;
		private readonly int m_nTechnicalDescriptionImgIdx = 18;
		private readonly int m_nFactImgIdx = 19;
		private readonly int m_nDetailImgIdx = 20;
		private readonly int m_nMeasureImgIdx = 21;
		private readonly int m_nLineageImgIdx = 22;
		private readonly int m_nMappingImgIdx = 23;
        private readonly int m_nBusinessNameCWMNewImgIdx = 24;
        private readonly int m_nBusinessDescriptionCWMNewImgIdx = 25;
        private readonly int m_nTechnicalDescriptionCWMNewImgIdx = 26;
        private readonly int m_nFactCWMNewImgIdx = 27;
        private readonly int m_nDetailCWMNewImgIdx = 28;
        private readonly int m_nMeasureCWMNewImgIdx = 29;
        private readonly int m_nLineageCWMNewImgIdx = 30;
        private readonly int m_nMappingCWMNewImgIdx = 31;
        private readonly int m_nBusinessNameBONewImgIdx = 32;
        private readonly int m_nBusinessDescriptionBONewImgIdx = 33;
        private readonly int m_nTechnicalDescriptionBONewImgIdx = 34;
        private readonly int m_nFactBONewImgIdx = 35;
        private readonly int m_nDetailBONewImgIdx = 36;
        private readonly int m_nMeasureBONewImgIdx = 37;
        private readonly int m_nLineageBONewImgIdx = 38;
        private readonly int m_nMappingBONewImgIdx = 39;
		private readonly int m_nBusinessNameSelectedImgIdx = 40;
		private readonly int m_nBusinessDescriptionSelectedImgIdx = 41;
		private readonly int m_nTechnicalDescriptionSelectedImgIdx = 42;
        private readonly int m_nFactSelectedImgIdx = 43;
        private readonly int m_nDetailSelectedImgIdx = 44;
        private readonly int m_nMeasureSelectedImgIdx = 45;
        private readonly int m_nLineageSelectedImgIdx = 46;
        private readonly int m_nMappingSelectedImgIdx = 47;

        enum ActionPerformed
        {
            Add,
            AddAll,
            Remove,
            RemoveAll
        }

		/// <summary>
		/// Passed to the BO tree creation during the parse.
		/// </summary>
		private IDesignerSdkWrapper m_iDesignerWrapper;
		/// <summary>
		/// Holds both data trees and the active properties (files, universe name, database,
		/// configuration) used by the parse; the page reads its trees from here rather than
		/// creating its own.
		/// </summary>
		private UniverseBuilder m_iCWMBuilder;

		/// <summary>
		/// Re-read from the builder on every activation, so they point at the same objects the
		/// builder fills.
		/// </summary>
		private TreeDataObject m_iCWMTreeDataObject;
		private TreeDataObject m_iBOTreeDataObject;

		/// <summary>
		/// Kept in a field so OnCompletedParseForUpdate can forward progress to the dialog while
		/// the parse job runs.
		/// </summary>
		private ProgressDialog myProgressDialog;

		/// <summary>
		/// When true, parseCWMTreeDataObject leaves out every CWM object whose status is NONE,
		/// together with its whole subtree.
		/// </summary>
		private bool m_bShowDifferences;
		/// <summary>
		/// Toggle state of the properties button; true means the CWM view is fully expanded.
		/// </summary>
		private bool m_bShowProperties;
		private ToolTip m_toolTipShowProperties;
		private ToolTip m_toolTipShowDifferences;

		/// <summary>
		/// Root nodes of the two views, reassigned on every rebuild; the button handlers, SaveData
		/// and OnWizardNext reach the root data objects through their Tag.
		/// </summary>
		private GTLTreeNode m_CWMNodeDatabase;
		private GTLTreeNode m_BONodeDatabase;

		private System.Windows.Forms.Button m_RemoveAllButton;
		private System.Windows.Forms.Button m_RemoveButton;
		private System.Windows.Forms.Button m_AddAllButton;
		private System.Windows.Forms.Button m_AddButton;
		private GlacialComponents.Controls.GlacialTreeList.GlacialTreeList m_BOTreeList;
		private GlacialComponents.Controls.GlacialTreeList.GlacialTreeList m_CWMTreeList;
		private System.Windows.Forms.ImageList m_treeImageList;
		private System.Windows.Forms.ImageList m_buttonImageList1;
		private System.Windows.Forms.Button m_btShowProperties;
		private System.Windows.Forms.Button m_btShowDifferences;
		private TextLocalizer m_textLocalizer;
		private System.ComponentModel.IContainer components;

		// Methods
		public UpdateUniverseChooseElementsPage(IDesignerSdkWrapper iDesignerWrapper, UniverseBuilder iCWMBuilder, tModePluginBuilder mode)
		{
			m_iDesignerWrapper = iDesignerWrapper;
			m_iCWMBuilder = iCWMBuilder;

            // InitializeComponent must run first: the localization and tooltip helpers below use
            // the columns and buttons it creates.
            InitializeComponent();

			initializeComponentLocalization();
			createButtonToolTips();

            // DIUI and COMUI modes each get their own title; any other mode keeps the title set by
            // the designer and the text localizer.
            switch (mode)
            {
                case tModePluginBuilder.DIUI :
                    m_titleLabel.Text = ResourceMgr.ID_UUCEP_TITLELABEL_DI;
                    break;

                case tModePluginBuilder.COMUI :
                    m_titleLabel.Text = ResourceMgr.ID_UUCEP_TITLELABEL_COM;
                    break;

                default :
                    break;
            }
		}

		protected override void Dispose( bool disposing )
		{
			// Disposing components also releases the two image lists, the text localizer and both
			// tooltips, since all of them were created with it as their container.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Code généré par le Concepteur de composants

		/// <summary>
		/// Designer layout: the CWM tree sits on the left at x 8, the four arrow buttons are
		/// stacked at x 232 and the BO tree is on the right at x 272. The single-step add and
		/// remove buttons and both toggle buttons start disabled until enableButtons runs after the
		/// first fill. The column captions set here are replaced by
		/// initializeComponentLocalization.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			GlacialComponents.Controls.GlacialTreeList.GTLColumn gtlColumn1 = new GlacialComponents.Controls.GlacialTreeList.GTLColumn();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(UpdateUniverseChooseElementsPage));
			GlacialComponents.Controls.GlacialTreeList.GTLColumn gtlColumn2 = new GlacialComponents.Controls.GlacialTreeList.GTLColumn();
			this.m_RemoveAllButton = new System.Windows.Forms.Button();
			this.m_RemoveButton = new System.Windows.Forms.Button();
			this.m_AddAllButton = new System.Windows.Forms.Button();
			this.m_AddButton = new System.Windows.Forms.Button();
			this.m_BOTreeList = new GlacialComponents.Controls.GlacialTreeList.GlacialTreeList();
			this.m_treeImageList = new System.Windows.Forms.ImageList(this.components);
			this.m_CWMTreeList = new GlacialComponents.Controls.GlacialTreeList.GlacialTreeList();
			this.m_btShowProperties = new System.Windows.Forms.Button();
			this.m_buttonImageList1 = new System.Windows.Forms.ImageList(this.components);
			this.m_btShowDifferences = new System.Windows.Forms.Button();
			this.m_textLocalizer = new BusinessObjects.Forms.TextLocalizer(this.components);
			((System.ComponentModel.ISupportInitialize)(this.m_textLocalizer)).BeginInit();
			this.SuspendLayout();
			// 
			// m_titleLabel
			// 
			this.m_titleLabel.Name = "m_titleLabel";
			this.m_titleLabel.Text = "Universe update - Step 2/4";
			this.m_textLocalizer.SetTextID(this.m_titleLabel, "ID_UUCEP_TITLELABEL_NET");
			// 
			// m_subtitleLabel
			// 
			this.m_subtitleLabel.Name = "m_subtitleLabel";
			this.m_subtitleLabel.Text = "Select elements to update universe and then click Next to continue.";
			this.m_textLocalizer.SetTextID(this.m_subtitleLabel, "ID_UUCEP_SUBTITLELABEL");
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
			// m_RemoveAllButton
			// 
			this.m_RemoveAllButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_RemoveAllButton.Location = new System.Drawing.Point(232, 240);
			this.m_RemoveAllButton.Name = "m_RemoveAllButton";
			this.m_RemoveAllButton.Size = new System.Drawing.Size(32, 23);
			this.m_RemoveAllButton.TabIndex = 7;
			this.m_RemoveAllButton.Text = "<<";
			this.m_RemoveAllButton.Click += new System.EventHandler(this.m_RemoveAllButton_Click);
			// 
			// m_RemoveButton
			// 
			this.m_RemoveButton.Enabled = false;
			this.m_RemoveButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_RemoveButton.Location = new System.Drawing.Point(232, 208);
			this.m_RemoveButton.Name = "m_RemoveButton";
			this.m_RemoveButton.Size = new System.Drawing.Size(32, 23);
			this.m_RemoveButton.TabIndex = 6;
			this.m_RemoveButton.Text = "<";
			this.m_RemoveButton.Click += new System.EventHandler(this.m_RemoveButton_Click);
			// 
			// m_AddAllButton
			// 
			this.m_AddAllButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_AddAllButton.Location = new System.Drawing.Point(232, 176);
			this.m_AddAllButton.Name = "m_AddAllButton";
			this.m_AddAllButton.Size = new System.Drawing.Size(32, 23);
			this.m_AddAllButton.TabIndex = 5;
			this.m_AddAllButton.Text = ">>";
			this.m_AddAllButton.Click += new System.EventHandler(this.m_AddAllButton_Click);
			// 
			// m_AddButton
			// 
			this.m_AddButton.Enabled = false;
			this.m_AddButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_AddButton.Location = new System.Drawing.Point(232, 144);
			this.m_AddButton.Name = "m_AddButton";
			this.m_AddButton.Size = new System.Drawing.Size(32, 23);
			this.m_AddButton.TabIndex = 4;
			this.m_AddButton.Text = ">";
			this.m_AddButton.Click += new System.EventHandler(this.m_AddButton_Click);
			// 
			// m_BOTreeList
			// 
			gtlColumn1.ImageIndex = -1;
			gtlColumn1.Name = "Column2";
			gtlColumn1.Text = "Technical descrition";
			gtlColumn1.Width = 400;
			this.m_BOTreeList.Columns.AddRange(new GlacialComponents.Controls.GlacialTreeList.GTLColumn[] {
                                                                                                             gtlColumn1});
			this.m_BOTreeList.GridLines = GlacialComponents.Controls.GTLCommon.GridLines.glNone;
			this.m_BOTreeList.HotTrackingColor = System.Drawing.SystemColors.HotTrack;
			this.m_BOTreeList.ImageList = this.m_treeImageList;
			this.m_BOTreeList.Location = new System.Drawing.Point(272, 88);
			this.m_BOTreeList.Name = "m_BOTreeList";
			this.m_BOTreeList.SelectedTextColor = System.Drawing.SystemColors.HighlightText;
			this.m_BOTreeList.SelectionColor = System.Drawing.SystemColors.Highlight;
			this.m_BOTreeList.ShowRootLines = false;
			this.m_BOTreeList.Size = new System.Drawing.Size(216, 224);
			this.m_BOTreeList.TabIndex = 8;
			this.m_BOTreeList.Text = "glacialTreeList1";
			this.m_BOTreeList.UnfocusedSelectionColor = System.Drawing.SystemColors.Highlight;
			this.m_BOTreeList.AfterExpand += new GlacialComponents.Controls.GlacialTreeList.GTLEventHandler(this.m_BOTreeList_AfterExpand);
			this.m_BOTreeList.AfterCollapse += new GlacialComponents.Controls.GlacialTreeList.GTLEventHandler(this.m_BOTreeList_AfterCollapse);
			this.m_BOTreeList.AfterSelect += new GlacialComponents.Controls.GlacialTreeList.GTLEventHandler(this.m_BOTreeList_AfterSelect);
			// 
			// m_treeImageList
			// 
			this.m_treeImageList.ImageSize = new System.Drawing.Size(16, 16);
			this.m_treeImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("m_treeImageList.ImageStream")));
			this.m_treeImageList.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// m_CWMTreeList
			// 
			gtlColumn2.ImageIndex = -1;
			gtlColumn2.Name = "Column1";
			gtlColumn2.Text = "Technical description";
			gtlColumn2.Width = 400;
			this.m_CWMTreeList.Columns.AddRange(new GlacialComponents.Controls.GlacialTreeList.GTLColumn[] {
                                                                                                               gtlColumn2});
			this.m_CWMTreeList.GridLines = GlacialComponents.Controls.GTLCommon.GridLines.glNone;
			this.m_CWMTreeList.HotTrackingColor = System.Drawing.SystemColors.HotTrack;
			this.m_CWMTreeList.ImageList = this.m_treeImageList;
			this.m_CWMTreeList.Location = new System.Drawing.Point(8, 88);
			this.m_CWMTreeList.Name = "m_CWMTreeList";
			this.m_CWMTreeList.SelectedTextColor = System.Drawing.SystemColors.HighlightText;
			this.m_CWMTreeList.SelectionColor = System.Drawing.SystemColors.Highlight;
			this.m_CWMTreeList.ShowRootLines = false;
			this.m_CWMTreeList.Size = new System.Drawing.Size(216, 224);
			this.m_CWMTreeList.TabIndex = 3;
			this.m_CWMTreeList.Text = "glacialTreeList1";
			this.m_CWMTreeList.UnfocusedSelectionColor = System.Drawing.SystemColors.Highlight;
			this.m_CWMTreeList.AfterExpand += new GlacialComponents.Controls.GlacialTreeList.GTLEventHandler(this.m_CWMTreeList_AfterExpand);
			this.m_CWMTreeList.AfterCollapse += new GlacialComponents.Controls.GlacialTreeList.GTLEventHandler(this.m_CWMTreeList_AfterCollapse);
			this.m_CWMTreeList.AfterSelect += new GlacialComponents.Controls.GlacialTreeList.GTLEventHandler(this.m_CWMTreeList_AfterSelect);
			// 
			// m_btShowProperties
			// 
			this.m_btShowProperties.Enabled = false;
			this.m_btShowProperties.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.m_btShowProperties.ImageIndex = 0;
			this.m_btShowProperties.ImageList = this.m_buttonImageList1;
			this.m_btShowProperties.Location = new System.Drawing.Point(8, 64);
			this.m_btShowProperties.Name = "m_btShowProperties";
			this.m_btShowProperties.Size = new System.Drawing.Size(26, 23);
			this.m_btShowProperties.TabIndex = 1;
			this.m_btShowProperties.Click += new System.EventHandler(this.m_btShowProperties_Click);
			// 
			// m_buttonImageList1
			// 
			this.m_buttonImageList1.ImageSize = new System.Drawing.Size(16, 16);
			this.m_buttonImageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("m_buttonImageList1.ImageStream")));
			this.m_buttonImageList1.TransparentColor = System.Drawing.Color.Magenta;
			// 
			// m_btShowDifferences
			// 
			this.m_btShowDifferences.BackColor = System.Drawing.SystemColors.Control;
			this.m_btShowDifferences.Enabled = false;
			this.m_btShowDifferences.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.m_btShowDifferences.ImageIndex = 1;
			this.m_btShowDifferences.ImageList = this.m_buttonImageList1;
			this.m_btShowDifferences.Location = new System.Drawing.Point(40, 64);
			this.m_btShowDifferences.Name = "m_btShowDifferences";
			this.m_btShowDifferences.Size = new System.Drawing.Size(26, 23);
			this.m_btShowDifferences.TabIndex = 2;
			this.m_btShowDifferences.Click += new System.EventHandler(this.m_btShowDifferences_Click);
			// 
			// m_textLocalizer
			// 
			this.m_textLocalizer.HostingControl = this;
			this.m_textLocalizer.LocalizerName = "ResourceMgr";
			this.m_textLocalizer.LocalizerType = "BusinessObjects.Bridges.Plugin.DI.ResourceMgrLocalizer";
			// 
			// UpdateUniverseChooseElementsPage
			// 
			this.Controls.Add(this.m_btShowDifferences);
			this.Controls.Add(this.m_btShowProperties);
			this.Controls.Add(this.m_RemoveAllButton);
			this.Controls.Add(this.m_RemoveButton);
			this.Controls.Add(this.m_AddAllButton);
			this.Controls.Add(this.m_AddButton);
			this.Controls.Add(this.m_BOTreeList);
			this.Controls.Add(this.m_CWMTreeList);
			this.Name = "UpdateUniverseChooseElementsPage";
			this.Controls.SetChildIndex(this.m_headerPanel, 0);
			this.Controls.SetChildIndex(this.m_headerSeparator, 0);
			this.Controls.SetChildIndex(this.m_titleLabel, 0);
			this.Controls.SetChildIndex(this.m_subtitleLabel, 0);
			this.Controls.SetChildIndex(this.m_headerPicture, 0);
			this.Controls.SetChildIndex(this.m_CWMTreeList, 0);
			this.Controls.SetChildIndex(this.m_BOTreeList, 0);
			this.Controls.SetChildIndex(this.m_AddButton, 0);
			this.Controls.SetChildIndex(this.m_AddAllButton, 0);
			this.Controls.SetChildIndex(this.m_RemoveButton, 0);
			this.Controls.SetChildIndex(this.m_RemoveAllButton, 0);
			this.Controls.SetChildIndex(this.m_btShowProperties, 0);
			this.Controls.SetChildIndex(this.m_btShowDifferences, 0);
			((System.ComponentModel.ISupportInitialize)(this.m_textLocalizer)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		protected override bool OnSetActive()
		{
			// A false result from the base class means the page is not activated, so no data is
			// loaded.
			if (!base.OnSetActive())
			{
				return false;
			}

			// Only Back and Next are offered; whether Next may proceed is decided later by
			// SaveData.
			Wizard.SetWizardButtons(WizardButton.Back | WizardButton.Next);

			// InitData parses only while the CWM tree is still empty, so returning to this page
			// keeps the earlier choices.
			InitData();

			return true;
		}

		protected override string OnWizardNext()
		{
			// SaveData shows its own warning; on refusal null is returned instead of the empty
			// string returned on success.
			if (!SaveData())
				return null;

			// Force checked state for Database node
			m_BONodeDatabase.Checked = System.Windows.Forms.CheckState.Checked;
			// Pushes the root's Checked state down to every BO object: each object's Checked flag
			// is set and its own tree node gets the same state. The ancestors are then
			// re-evaluated.
			TreeDataObject obj = m_BONodeDatabase.Tag as TreeDataObject;
			updateObjectAndChildsCheckState(obj, m_BONodeDatabase);
			updateParentCheckState(obj);

			return "";
		}

		private void InitData()
		{
            // Repaints the page before the possibly long parse starts; the wait cursor is reset on
            // every exit path below.
            Refresh();
			Cursor.Current = Cursors.WaitCursor;

			try
			{
				// Both trees are read back from the builder on each activation; the parse below
				// fills them in place.
				m_iCWMTreeDataObject = m_iCWMBuilder.CWMTreeDataObject;
				m_iBOTreeDataObject = m_iCWMBuilder.BOTreeDataObject;

				// first check if not already done
				if (m_iCWMTreeDataObject.ChildNodes.Count == 0)
				{
					// Parse CWM and Universe files
					m_iCWMBuilder.OnCompletedParseCWMFile += new UniverseBuilder.CompletedParseCWMFileHandler(OnCompletedParseForUpdate);
					// parseForUpdate is the dialog's job. The progress handler is attached only
					// while the dialog is shown, and it is detached again in the catch block if
					// anything throws.
					FunctionToThread newJob = new FunctionToThread(parseForUpdate);
					myProgressDialog = new ProgressDialog(newJob, "Processing parse of CWM and universe files");
					DialogResult res = myProgressDialog.ShowDialog(this.ParentForm);
					myProgressDialog.Dispose();
					m_iCWMBuilder.OnCompletedParseCWMFile -= new UniverseBuilder.CompletedParseCWMFileHandler(OnCompletedParseForUpdate);

					// Check error and return if cancel
					if (res == DialogResult.Cancel)
					{
						// A Cancel result with a non-empty Error text means the parse failed; it
						// is rethrown so the catch block reports it. Without error text the user
						// cancelled, and the whole wizard form is closed with Cancel.
						if (myProgressDialog.Error.Length != 0)
						{
							// Error
							throw new Exception(myProgressDialog.Error);
						}

						// Cancel
						this.ParentForm.DialogResult = DialogResult.Cancel;
						this.ParentForm.Close();
						Cursor.Current = Cursors.Default;
						return;
					}

					// Fill CWM and BO tree lists
					FillCWMTreeView();
					FillBOTreeView();
					enableButtons();
				}
			}
			catch(Exception e)
			{
				// Exception
				m_iCWMBuilder.OnCompletedParseCWMFile -= new UniverseBuilder.CompletedParseCWMFileHandler(OnCompletedParseForUpdate);
                // Any failure, including the rethrown parse error, ends the wizard: the message is
                // shown and the parent form closes with Cancel.
                MessageBox.Show(e.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
				this.ParentForm.DialogResult = DialogResult.Cancel;
				this.ParentForm.Close();
			}

			Cursor.Current = Cursors.Default;
		}

		private bool SaveData()
		{
			// No BO root node means the BO view was never filled, so there is nothing to save.
			if( m_BONodeDatabase == null )
			{
                MessageBox.Show(ResourceMgr.ID_ERROR_UUCEP_UNV_SELECT, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return false;
			}

			// isAddedData on the root decides whether anything at all was chosen; with nothing
			// added the user gets a warning and false is returned.
			TreeDataObject m_ivBO = m_BONodeDatabase.Tag as TreeDataObject;
			if( !m_ivBO.isAddedData() )
			{
                MessageBox.Show(ResourceMgr.ID_ERROR_UUCEP_SELECT, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return false;
			}

			return true;
		}

		/// <summary>
		/// Receives the builder's percentage through OnCompletedParseCWMFile and forwards it to the
		/// progress dialog when one exists.
		/// </summary>
		private void OnCompletedParseForUpdate(int nPercent)
		{
			if( myProgressDialog != null )
			{
				myProgressDialog.OnCompleted(nPercent);
			}
		}

		private void parseForUpdate()
		{
			// The CWM tree is built first, then the BO tree from the universe; the two are
			// compared only if the BO tree could be created.
			m_iCWMBuilder.createCWMTreeDataObjectForCreation(m_iCWMBuilder.ActiveProperties.CWMFile, m_iCWMBuilder.ActiveProperties.ActiveDatabase);
			
			bool bRes = m_iCWMBuilder.createBOTreeDataObjectForUpdate(m_iCWMBuilder.ActiveProperties.CWMFile, m_iCWMBuilder.ActiveProperties.UniverseFile, m_iCWMBuilder.ActiveProperties.UniverseName, m_iCWMBuilder.ActiveProperties.ReferenceFile, m_iCWMBuilder.ActiveProperties.ReferenceFile, m_iCWMBuilder.ActiveProperties.ActionType, m_iDesignerWrapper, m_iCWMBuilder.ActiveProperties.Configuration.ReferenceFilesPath);
			if( bRes )
			{
				m_iCWMBuilder.compareCWM_To_Universe();
			}
			else
			{
				// On failure the CWM tree is emptied, so the empty-tree check in InitData starts a
				// new parse on the next activation; the error box is shown from inside the job.
				m_iCWMBuilder.CWMTreeDataObject.ChildNodes.Clear();
				MessageBox.Show(m_iCWMBuilder.ActiveProperties.UniverseName + ResourceMgr.ID_ERROR_UUCEP_UNV_OPEN, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void FillCWMTreeView()
		{
			// BeginUpdate and EndUpdate bracket the rebuild. Every old node is discarded, so any
			// GTLTreeNode held from before is stale; callers find the new nodes through the data
			// objects' Tag.
			m_CWMTreeList.BeginUpdate();

			// clear data
			m_CWMTreeList.Nodes.Clear();

			// add data
			parseCWMTreeDataObject(m_iCWMBuilder.CWMTreeDataObject);

			// Expansion is applied before EndUpdate so it is part of the same redraw.
			expandCWMRootNode();

			m_CWMTreeList.EndUpdate();

			// redraw
			m_CWMTreeList.Focus();
		}

		/// <summary>
		/// Opens the root and only its first child, whatever their stored state, then selects the
		/// root; used after every CWM rebuild and when the properties view is switched off.
		/// </summary>
		private void expandCWMRootNode()
		{
			if( m_CWMNodeDatabase != null )
			{
				m_CWMNodeDatabase.Expand();

				// expand first level only
				if( m_CWMNodeDatabase.Nodes.Count > 0 )
				{
					m_CWMNodeDatabase.Nodes[0].Expand();
				}

				m_CWMNodeDatabase.Selected = true;
			}
		}

		private void FillBOTreeView()
		{
			m_BOTreeList.BeginUpdate();

			// clear data
			m_BOTreeList.Nodes.Clear();

			// add data
			parseBOTreeDataObject(m_iCWMBuilder.BOTreeDataObject);

			// Runs inside the update bracket, like its CWM counterpart.
			expandBORootNode();

			m_BOTreeList.EndUpdate();

			// redraw
			m_BOTreeList.Focus();
		}

		/// <summary>
		/// Opens the BO root and its first child only.
		/// </summary>
		private void expandBORootNode()
		{
			if( m_BONodeDatabase != null )
			{
				m_BONodeDatabase.Expand();

				// expand first level only
				if( m_BONodeDatabase.Nodes.Count > 0 )
				{
					m_BONodeDatabase.Nodes[0].Expand();
				}

				// The root is selected only when nothing in the BO view is selected.
				if( m_BOTreeList.SelectedNodes.Count == 0 )
				{
					m_BONodeDatabase.Selected = true;
				}		
			}
		}

		#region Display CWM and Universe Tree
		/// <summary>
		/// Walks the data tree depth first, creating one GTLTreeNode per object and linking the two
		/// through their Tag properties. A parent is handled before its children, so obj.Parent.Tag
		/// already holds the parent's new node when a child is attached.
		/// </summary>
		private void parseCWMTreeDataObject(TreeDataObject iTreeDataObject)
		{
			foreach(TreeDataObject obj in iTreeDataObject.ChildNodes)
			{
				// In differences mode an unchanged object is skipped together with its subtree,
				// because the recursion happens inside the switch below.
				if( m_bShowDifferences && obj.Status.Equals(TreeDataObject.tTreeDataObjectStatus.tDATAOBJECTSTATUS_NONE))
				{
					continue;
				}

				// Clearing first drops the link to the node built by the previous rebuild.
				obj.Tag = null;

				GTLTreeNode newChildNode = new GTLTreeNode();
				GTLTreeNode newParentNode = null;
                
				newChildNode.Text = obj.Name;
				newChildNode.Tag = obj;
				obj.Tag = newChildNode;
				
				switch(obj.Type)
				{
					// A database object becomes a root of the view; m_CWMNodeDatabase keeps the
					// last one seen.
					case TreeDataObject.tTreeDataObjectType.tDATAOBJECTTYPE_DATABASE:
						m_CWMNodeDatabase = newChildNode;
                        m_CWMTreeList.Nodes.Add(m_CWMNodeDatabase);

						// This icon rule repeats for every type below. NONE gives the plain image.
						// LINKED gives the CWM-new image while containsDataNotAdded is true and
						// the selected image otherwise. Any other status gives the CWM-new image
						// without a LinkedNode and the selected image with one. Example: a LINKED
						// table still holding unadded data gets index 8.
						if( obj.Status.Equals(TreeDataObject.tTreeDataObjectStatus.tDATAOBJECTSTATUS_NONE))
						{
							newChildNode.ImageIndex = m_nDatabaseImgIdx;
							newChildNode.SelectedImageIndex = m_nDatabaseImgIdx;
						}
						else if( obj.Status.Equals(TreeDataObject.tTreeDataObjectStatus.tDATAOBJECTSTATUS_LINKED))
						{
							if( obj.containsDataNotAdded() == true )
							{
								newChildNode.ImageIndex = m_nDatabaseCWMNewImgIdx;
								newChildNode.SelectedImageIndex = m_nDatabaseCWMNewImgIdx;
							}
							else
							{
								newChildNode.ImageIndex = m_nDatabaseSelectedImgIdx;
								newChildNode.SelectedImageIndex = m_nDatabaseSelectedImgIdx;
							}
						}
						else if( obj.LinkedNode == null )
						{
								newChildNode.ImageIndex = m_nDatabaseCWMNewImgIdx;
								newChildNode.SelectedImageIndex = m_nDatabaseCWMNewImgIdx;
						}
						else
						{
							newChildNode.ImageIndex = m_nDatabaseSelectedImgIdx;
							newChildNode.SelectedImageIndex = m_nDatabaseSelectedImgIdx;
						}

						// The recursion sits inside each structural case, so children appear only
						// under visited parents.
						parseCWMTreeDataObject(obj);
						break;
					case TreeDataObject.tTreeDataObjectType.tDATAOBJECTTYPE_SCHEMA:
						if( obj.Status.Equals(TreeDataObject.tTreeDataObjectStatus.tDATAOBJECTSTATUS_NONE))
						{
							newChildNode.ImageIndex = m_nSchemaImgIdx;
							newChildNode.SelectedImageIndex = m_nSchemaImgIdx;
						}
						else if( obj.Status.Equals(TreeDataObject.tTreeDataObjectStatus.tDATAOBJECTSTATUS_LINKED))
						{
							if( obj.containsDataNotAdded() == true )
							{
								newChildNode.ImageIndex = m_nSchemaCWMNewImgIdx;
								newChildNode.SelectedImageIndex = m_nSchemaCWMNewImgIdx;
							}
							else
							{
								newChildNode.ImageIndex = m_nSchemaSelectedImgIdx;
								newChildNode.SelectedImageIndex = m_nSchemaSelectedImgIdx;
							}
						}
						else if( obj.LinkedNode == null )
						{
							newChildNode.ImageIndex = m_nSchemaCWMNewImgIdx;
							newChildNode.SelectedImageIndex = m_nSchemaCWMNewImgIdx;
						}
						else
						{
							newChildNode.ImageIndex = m_nSchemaSelectedImgIdx;
							newChildNode.SelectedImageIndex = m_nSchemaSelectedImgIdx;
						}

						// Non-root objects are attached under the node created for their parent.
						newParentNode = obj.Parent.Tag as GTLTreeNode;
						newParentNode.Nodes.Add(newChildNode);

						parseCWMTreeDataObject(obj);
						break;
					case TreeDataObject.tTreeDataObjectType.tDATAOBJECTTYPE_TABLE:
						if( obj.Status.Equals(TreeDataObject.tTreeDataObjectStatus.tDATAOBJECTSTATUS_NONE))
						{
							newChildNode.ImageIndex = m_nTableImgIdx;
							newChildNode.SelectedImageIndex = m_nTableImgIdx;
						}
						else if( obj.Status.Equals(TreeDataObject.tTreeDataObjectStatus.tDATAOBJECTSTATUS_LINKED))
						{
							if( obj.containsDataNotAdded() == true )
							{
								newChildNode.ImageIndex = m_nTableCWMNewImgIdx;
								newChildNode.SelectedImageIndex = m_nTableCWMNewImgIdx;
							}
							else
							{
								newChildNode.ImageIndex = m_nTableSelectedImgIdx;
								newChildNode.SelectedImageIndex = m_nTableSelectedImgIdx;
							}
						}
						else if( obj.LinkedNode == null )
						{
							newChildNode.ImageIndex = m_nTableCWMNewImgIdx;
							newChildNode.SelectedImageIndex = m_nTableCWMNewImgIdx;
						}
						else
						{
							newChildNode.ImageIndex = m_nTableSelectedImgIdx;
							newChildNode.SelectedImageIndex = m_nTableSelectedImgIdx;
						}

						newParentNode = obj.Parent.Tag as GTLTreeNode;
						newParentNode.Nodes.Add(newChildNode);

						parseCWMTreeDataObject(obj);
						break;
                    case TreeDataObject.tTreeDataObjectType.tDATAOBJECTTYPE_FACT:
						if( obj.Status.Equals(TreeDataObject.tTreeDataObjectStatus.tDATAOBJECTSTATUS_NONE))
						{
							newChildNode.ImageIndex = m_nFactImgIdx;
							newChildNode.SelectedImageIndex = m_nFactImgIdx;
						}
						else if( obj.Status.Equals(TreeDataObject.tTreeDataObjectStatus.tDATAOBJECTSTATUS_LINKED))
						{
							if( obj.containsDataNotAdded() == true )
							{
								newChildNode.ImageIndex = m_nFactCWMNewImgIdx;
								newChildNode.SelectedImageIndex = m_nFactCWMNewImgIdx;
							}
							else
							{
								newChildNode.ImageIndex = m_nFactSelectedImgIdx;
								newChildNode.SelectedImageIndex = m_nFactSelectedImgIdx;
							}
						}
						else if( obj.LinkedNode == null )
						{
							newChildNode.ImageIndex = m_nFactCWMNewImgIdx;
							newChildNode.SelectedImageIndex = m_nFactCWMNewImgIdx;
						}
						else
						{
							newChildNode.ImageIndex = m_nFactSelectedImgIdx;
							newChildNode.SelectedImageIndex = m_nFactSelectedImgIdx;
						}

						newParentNode = obj.Parent.Tag as GTLTreeNode;
						newParentNode.Nodes.Add(newChildNode);

						parseCWMTreeDataObject(obj);
						break;

					case TreeDataObject.tTreeDataObjectType.tDATAOBJECTTYPE_COLUMN:
						if( obj.Status.Equals(TreeDataObject.tTreeDataObjectStatus.tDATAOBJECTSTATUS_NONE))
						{
							newChildNode.ImageIndex = m_nColumnImgIdx;
							newChildNode.SelectedImageIndex = m_nColumnImgIdx;
						}
						else if( obj.Status.Equals(TreeDataObject.tTreeDataObjectStatus.tDATAOBJECTSTATUS_LINKED))
						{
							if( obj.containsDataNotAdded() == true )
							{
								newChildNode.ImageIndex = m_nColumnCWMNewImgIdx;
								newChildNode.SelectedImageIndex = m_nColumnCWMNewImgIdx;
							}
							else
							{
								newChildNode.ImageIndex = m_nColumnSelectedImgIdx;
								newChildNode.SelectedImageIndex = m_nColumnSelectedImgIdx;
							}
						}
						else if( obj.LinkedNode == null )
						{
							newChildNode.ImageIndex = m_nColumnCWMNewImgIdx;
							newChildNode.SelectedImageIndex = m_nColumnCWMNewImgIdx;
						}
						else
						{
							newChildNode.ImageIndex = m_nColumnSelectedImgIdx;
							newChildNode.SelectedImageIndex = m_nColumnSelectedImgIdx;
						}

						newParentNode = obj.Parent.Tag as GTLTreeNode;
						newParentNode.Nodes.Add(newChildNode);

						parseCWMTreeDataObject(obj);
						break;

					case TreeDataObject.tTreeDataObjectType.tDATAOBJECTTYPE_DETAIL:
						if( obj.Status.Equals(TreeDataObject.tTreeDataObjectStatus.tDATAOBJECTSTATUS_NONE))
						{
							newChildNode.ImageIndex = m_nDetailImgIdx;
							newChildNode.SelectedImageIndex = m_nDetailImgIdx;
						}
						else if( obj.Status.Equals(TreeDataObject.tTreeDataObjectStatus.tDATAOBJECTSTATUS_LINKED))
						{
							if( obj.containsDataNotAdded() == true )
							{
								newChildNode.ImageIndex = m_nDetailCWMNewImgIdx;
								newChildNode.SelectedImageIndex = m_nDetailCWMNewImgIdx;
							}
							else
							{
								newChildNode.ImageIndex = m_nDetailSelectedImgIdx;
								newChildNode.SelectedImageIndex = m_nDetailSelectedImgIdx;
							}
						}
						else if( obj.LinkedNode == null )
						{
							newChildNode.ImageIndex = m_nDetailCWMNewImgIdx;
							newChildNode.SelectedImageIndex = m_nDetailCWMNewImgIdx;
						}
						else
						{
							newChildNode.ImageIndex = m_nDetailSelectedImgIdx;
							newChildNode.SelectedImageIndex = m_nDetailSelectedImgIdx;
						}

						newParentNode = obj.Parent.Tag as GTLTreeNode;
						newParentNode.Nodes.Add(newChildNode);

						parseCWMTreeDataObject(obj);
						break;

					case TreeDataObject.tTreeDataObjectType.tDATAOBJECTTYPE_MEASURE:
						if( obj.Status.Equals(TreeDataObject.tTreeDataObjectStatus.tDATAOBJECTSTATUS_NONE))
						{
							newChildNode.ImageIndex = m_nMeasureImgIdx;
							newChildNode.SelectedImageIndex = m_nMeasureImgIdx;
						}
						else if( obj.Status.Equals(TreeDataObject.tTreeDataObjectStatus.tDATAOBJECTSTATUS_LINKED))
						{
							if( obj.containsDataNotAdded() == true )
							{
								newChildNode.ImageIndex = m_nMeasureCWMNewImgIdx;
								newChildNode.SelectedImageIndex = m_nMeasureCWMNewImgIdx;
							}
							else
							{
								newChildNode.ImageIndex = m_nMeasureSelectedImgIdx;
								newChildNode.SelectedImageIndex = m_nMeasureSelectedImgIdx;
							}
						}
						else if( obj.LinkedNode == null )
						{
							newChildNode.ImageIndex = m_nMeasureCWMNewImgIdx;
							newChildNode.SelectedImageIndex = m_nMeasureCWMNewImgIdx;
						}
						else
						{
							newChildNode.ImageIndex = m_nMeasureSelectedImgIdx;
							newChildNode.SelectedImageIndex = m_nMeasureSelectedImgIdx;
						}

						newParentNode = obj.Parent.Tag as GTLTreeNode;
						newParentNode.Nodes.Add(newChildNode);

						parseCWMTreeDataObject(obj);
						break;

					// Property entries are leaves in this view: no recursion follows, so any
					// children they hold are not shown.
					case TreeDataObject.tTreeDataObjectType.tDATAOBJECTTYPE_PROPERTY_BUSINESSNAME:
						if( obj.Status.Equals(TreeDataObject.tTreeDataObjectStatus.tDATAOBJECTSTATUS_NONE))
						{
							newChildNode.ImageIndex = m_nBusinessNameImgIdx;
							newChildNode.SelectedImageIndex = m_nBusinessNameImgIdx;
						}
						else if( obj.Status.Equals(TreeDataObject.tTreeDataObjectStatus.tDATAOBJECTSTATUS_LINKED))
						{
							if( obj.containsDataNotAdded() == true )
							{
								newChildNode.ImageIndex = m_nBusinessNameCWMNewImgIdx;
								newChildNode.SelectedImageIndex = m_nBusinessNameCWMNewImgIdx;
							}
							else
							{
								newChildNode.ImageIndex = m_nBusinessNameSelectedImgIdx;
								newChildNode.SelectedImageIndex = m_nBusinessNameSelectedImgIdx;
							}
						}
						else if( obj.LinkedNode == null )
						{
							newChildNode.ImageIndex = m_nBusinessNameCWMNewImgIdx;
							newChildNode.SelectedImageIndex = m_nBusinessNameCWMNewImgIdx;
						}
						else
						{
							newChildNode.ImageIndex = m_nBusinessNameSelectedImgIdx;
							newChildNode.SelectedImageIndex = m_nBusinessNameSelectedImgIdx;
						}

						newParentNode = obj.Parent.Tag as GTLTreeNode;
						newParentNode.Nodes.Add(newChildNode);

						break;

					case TreeDataObject.tTreeDataObjectType.tDATAOBJECTTYPE_PROPERTY_BUSINESSDESCRIPTION:
						if( obj.Status.Equals(TreeDataObject.tTreeDataObjectStatus.tDATAOBJECTSTATUS_NONE))
						{
							newChildNode.ImageIndex = m_nBusinessDescriptionImgIdx;
							newChildNode.SelectedImageIndex = m_nBusinessDescriptionImgIdx;
						}
						else if( obj.Status.Equals(TreeDataObject.tTreeDataObjectStatus.tDATAOBJECTSTATUS_LINKED))
						{
							if( obj.containsDataNotAdded() == true )
							{
								newChildNode.ImageIndex = m_nBusinessDescriptionCWMNewImgIdx;
								newChildNode.SelectedImageIndex = m_nBusinessDescriptionCWMNewImgIdx;
							}
							else
							{
								newChildNode.ImageIndex = m_nBusinessDescriptionSelectedImgIdx;
								newChildNode.SelectedImageIndex = m_nBusinessDescriptionSelectedImgIdx;
							}
						}
						else if( obj.LinkedNode == null )
						{
							newChildNode.ImageIndex = m_nBusinessDescriptionCWMNewImgIdx;
							newChildNode.SelectedImageIndex = m_nBusinessDescriptionCWMNewImgIdx;
						}
						else
						{
							newChildNode.ImageIndex = m_nBusinessDescriptionSelectedImgIdx;
							newChildNode.SelectedImageIndex = m_nBusinessDescriptionSelectedImgIdx;
						}


						newParentNode = obj.Parent.Tag as GTLTreeNode;
						newParentNode.Nodes.Add(newChildNode);

						break;

					case TreeDataObject.tTreeDataObjectType.tDATAOBJECTTYPE_PROPERTY_TECHNICALDESCRIPTION:
						if( obj.Status.Equals(TreeDataObject.tTreeDataObjectStatus.tDATAOBJECTSTATUS_NONE))
						{
							newChildNode.ImageIndex = m_nTechnicalDescriptionImgIdx;
							newChildNode.SelectedImageIndex = m_nTechnicalDescriptionImgIdx;
						}
						else if( obj.Status.Equals(TreeDataObject.tTreeDataObjectStatus.tDATAOBJECTSTATUS_LINKED))
						{
							if( obj.containsDataNotAdded() == true )
							{
								newChildNode.ImageIndex = m_nTechnicalDescriptionCWMNewImgIdx;
								newChildNode.SelectedImageIndex = m_nTechnicalDescriptionCWMNewImgIdx;
							}
							else
							{
								newChildNode.ImageIndex = m_nTechnicalDescriptionSelectedImgIdx;
								newChildNode.SelectedImageIndex = m_nTechnicalDescriptionSelectedImgIdx;
							}
						}
						else if( obj.LinkedNode == null )
						{
							newChildNode.ImageIndex = m_nTechnicalDescriptionCWMNewImgIdx;
							newChildNode.SelectedImageIndex = m_nTechnicalDescriptionCWMNewImgIdx;
						}
						else
						{
							newChildNode.ImageIndex = m_nTechnicalDescriptionSelectedImgIdx;
							newChildNode.SelectedImageIndex = m_nTechnicalDescriptionSelectedImgIdx;
						}

						newParentNode = obj.Parent.Tag as GTLTreeNode;
						newParentNode.Nodes.Add(newChildNode);

						break;

					case TreeDataObject.tTreeDataObjectType.tDATAOBJECTTYPE_PROPERTY_LINEAGE:
						if( obj.Status.Equals(TreeDataObject.tTreeDataObjectStatus.tDATAOBJECTSTATUS_NONE))
						{
							newChildNode.ImageIndex = m_nLineageImgIdx;
							newChildNode.SelectedImageIndex = m_nLineageImgIdx;
						}
						else if( obj.Status.Equals(TreeDataObject.tTreeDataObjectStatus.tDATAOBJECTSTATUS_LINKED))
						{
							if( obj.containsDataNotAdded() == true )
							{
								newChildNode.ImageIndex = m_nLineageCWMNewImgIdx;
								newChildNode.SelectedImageIndex = m_nLineageCWMNewImgIdx;
							}
							else
							{
								newChildNode.ImageIndex = m_nLineageSelectedImgIdx;
								newChildNode.SelectedImageIndex = m_nLineageSelectedImgIdx;
							}
						}
						else if( obj.LinkedNode == null )
						{
							newChildNode.ImageIndex = m_nLineageCWMNewImgIdx;
							newChildNode.SelectedImageIndex = m_nLineageCWMNewImgIdx;
						}
						else
						{
							newChildNode.ImageIndex = m_nLineageSelectedImgIdx;
							newChildNode.SelectedImageIndex = m_nLineageSelectedImgIdx;
						}

						newParentNode = obj.Parent.Tag as GTLTreeNode;
						newParentNode.Nodes.Add(newChildNode);

						break;

					case TreeDataObject.tTreeDataObjectType.tDATAOBJECTTYPE_PROPERTY_MAPPING:
						if( obj.Status.Equals(TreeDataObject.tTreeDataObjectStatus.tDATAOBJECTSTATUS_NONE))
						{
							newChildNode.ImageIndex = m_nMappingImgIdx;
							newChildNode.SelectedImageIndex = m_nMappingImgIdx;
						}
						else if( obj.Status.Equals(TreeDataObject.tTreeDataObjectStatus.tDATAOBJECTSTATUS_LINKED))
						{
							if( obj.containsDataNotAdded() == true )
							{
								newChildNode.ImageIndex = m_nMappingCWMNewImgIdx;
								newChildNode.SelectedImageIndex = m_nMappingCWMNewImgIdx;
							}
							else
							{
								newChildNode.ImageIndex = m_nMappingSelectedImgIdx;
								newChildNode.SelectedImageIndex = m_nMappingSelectedImgIdx;
							}
						}
						else if( obj.LinkedNode == null )
						{
							newChildNode.ImageIndex = m_nMappingCWMNewImgIdx;
							newChildNode.SelectedImageIndex = m_nMappingCWMNewImgIdx;
						}
						else
						{
							newChildNode.ImageIndex = m_nMappingSelectedImgIdx;
							newChildNode.SelectedImageIndex = m_nMappingSelectedImgIdx;
						}

						newParentNode = obj.Parent.Tag as GTLTreeNode;
						newParentNode.Nodes.Add(newChildNode);

						break;
					// An unexpected type calls Debugger.Break; its node is never attached to the
					// view, although obj.Tag still points to it.
					default:
						System.Diagnostics.Debugger.Break();
						break;
				}

				// The stored Expanded flag, kept current by updateExpandStateChilds, restores each
				// node's expansion after a rebuild.
				if( obj.Expanded )
				{
					newChildNode.Expand();
				}
				else
				{
					newChildNode.Collapse();
				}
			}
		}

		/// <summary>
		/// Same walk for the BO tree, but without the differences filter, so every BO object is
		/// shown.
		/// </summary>
		private void parseBOTreeDataObject(TreeDataObject iTreeDataObject)
		{
			foreach(TreeDataObject obj in iTreeDataObject.ChildNodes)
			{
				obj.Tag = null;

				GTLTreeNode newChildNode = new GTLTreeNode();
				GTLTreeNode newParentNode = null;

				newChildNode.Text = obj.Name;
				newChildNode.Tag = obj;
				obj.Tag = newChildNode;

				switch(obj.Type)
				{
					case TreeDataObject.tTreeDataObjectType.tDATAOBJECTTYPE_DATABASE:
						// m_BONodeDatabase, which SaveData, OnWizardNext and the remove handlers
						// rely on, is set here.
						m_BONodeDatabase = newChildNode;
                        m_BOTreeList.Nodes.Add(m_BONodeDatabase);

						// This icon rule repeats for every type below. isAddedData is tested
						// before the status and gives the selected image. Otherwise NONE gives the
						// plain image and ADDED the BO-new image. Example: an ADDED column without
						// added data gets index 11.
						if( obj.isAddedData() == true )
						{
							newChildNode.ImageIndex = m_nDatabaseSelectedImgIdx;
							newChildNode.SelectedImageIndex = m_nDatabaseSelectedImgIdx;
						}
						else if( obj.Status.Equals(TreeDataObject.tTreeDataObjectStatus.tDATAOBJECTSTATUS_NONE))
						{
							newChildNode.ImageIndex = m_nDatabaseImgIdx;
							newChildNode.SelectedImageIndex = m_nDatabaseImgIdx;
						}
						else if( obj.Status.Equals(TreeDataObject.tTreeDataObjectStatus.tDATAOBJECTSTATUS_ADDED))
						{
							newChildNode.ImageIndex = m_nDatabaseBONewImgIdx;
							newChildNode.SelectedImageIndex = m_nDatabaseBONewImgIdx;
						}

						parseBOTreeDataObject(obj);
						
						break;
					case TreeDataObject.tTreeDataObjectType.tDATAOBJECTTYPE_SCHEMA:
						if( obj.isAddedData() == true )
						{
							newChildNode.ImageIndex = m_nSchemaSelectedImgIdx;
							newChildNode.SelectedImageIndex = m_nSchemaSelectedImgIdx;
						}
						else if( obj.Status.Equals(TreeDataObject.tTreeDataObjectStatus.tDATAOBJECTSTATUS_NONE))
						{
							newChildNode.ImageIndex = m_nSchemaImgIdx;
							newChildNode.SelectedImageIndex = m_nSchemaImgIdx;
						}
						else if( obj.Status.Equals(TreeDataObject.tTreeDataObjectStatus.tDATAOBJECTSTATUS_ADDED))
						{
							newChildNode.ImageIndex = m_nSchemaBONewImgIdx;
							newChildNode.SelectedImageIndex = m_nSchemaBONewImgIdx;
						}

						// Attached under the parent's node, which the depth-first order has
						// already created.
						newParentNode = obj.Parent.Tag as GTLTreeNode;
						newParentNode.Nodes.Add(newChildNode);

						parseBOTreeDataObject(obj);

						break;
					case TreeDataObject.tTreeDataObjectType.tDATAOBJECTTYPE_TABLE :
						if( obj.isAddedData() == true )
						{
								newChildNode.ImageIndex = m_nTableSelectedImgIdx;
								newChildNode.SelectedImageIndex = m_nTableSelectedImgIdx;
						}
						else if( obj.Status.Equals(TreeDataObject.tTreeDataObjectStatus.tDATAOBJECTSTATUS_NONE))
						{
							newChildNode.ImageIndex = m_nTableImgIdx;
							newChildNode.SelectedImageIndex = m_nTableImgIdx;
						}
						else if( obj.Status.Equals(TreeDataObject.tTreeDataObjectStatus.tDATAOBJECTSTATUS_ADDED))
						{
							newChildNode.ImageIndex = m_nTableBONewImgIdx;
							newChildNode.SelectedImageIndex = m_nTableBONewImgIdx;
						}

						newParentNode = obj.Parent.Tag as GTLTreeNode;
						newParentNode.Nodes.Add(newChildNode);

						parseBOTreeDataObject(obj);

						break;
                    case TreeDataObject.tTreeDataObjectType.tDATAOBJECTTYPE_FACT :
						if( obj.isAddedData() == true )
						{
								newChildNode.ImageIndex = m_nFactSelectedImgIdx;
								newChildNode.SelectedImageIndex = m_nFactSelectedImgIdx;
						}
						else if( obj.Status.Equals(TreeDataObject.tTreeDataObjectStatus.tDATAOBJECTSTATUS_NONE))
						{
							newChildNode.ImageIndex = m_nFactImgIdx;
							newChildNode.SelectedImageIndex = m_nFactImgIdx;
						}
						else if( obj.Status.Equals(TreeDataObject.tTreeDataObjectStatus.tDATAOBJECTSTATUS_ADDED))
						{
							newChildNode.ImageIndex = m_nFactBONewImgIdx;
							newChildNode.SelectedImageIndex = m_nFactBONewImgIdx;
						}

						newParentNode = obj.Parent.Tag as GTLTreeNode;
						newParentNode.Nodes.Add(newChildNode);

						parseBOTreeDataObject(obj);

						break;
					case TreeDataObject.tTreeDataObjectType.tDATAOBJECTTYPE_COLUMN:
						if( obj.isAddedData() == true )
						{
							newChildNode.ImageIndex = m_nColumnSelectedImgIdx;
							newChildNode.SelectedImageIndex = m_nColumnSelectedImgIdx;
						}
						else if( obj.Status.Equals(TreeDataObject.tTreeDataObjectStatus.tDATAOBJECTSTATUS_NONE))
						{
							newChildNode.ImageIndex = m_nColumnImgIdx;
							newChildNode.SelectedImageIndex = m_nColumnImgIdx;
						}
						else if( obj.Status.Equals(TreeDataObject.tTreeDataObjectStatus.tDATAOBJECTSTATUS_ADDED))
						{
							newChildNode.ImageIndex = m_nColumnBONewImgIdx;
							newChildNode.SelectedImageIndex = m_nColumnBONewImgIdx;
						}

						newParentNode = obj.Parent.Tag as GTLTreeNode;
						newParentNode.Nodes.Add(newChildNode);

						parseBOTreeDataObject(obj);

						break;

					case TreeDataObject.tTreeDataObjectType.tDATAOBJECTTYPE_DETAIL:
						if( obj.isAddedData() == true )
						{
								newChildNode.ImageIndex = m_nDetailSelectedImgIdx;
								newChildNode.SelectedImageIndex = m_nDetailSelectedImgIdx;
						}
						else if( obj.Status.Equals(TreeDataObject.tTreeDataObjectStatus.tDATAOBJECTSTATUS_NONE))
						{
							newChildNode.ImageIndex = m_nDetailImgIdx;
							newChildNode.SelectedImageIndex = m_nDetailImgIdx;
						}
						else if( obj.Status.Equals(TreeDataObject.tTreeDataObjectStatus.tDATAOBJECTSTATUS_ADDED))
						{
							newChildNode.ImageIndex = m_nDetailBONewImgIdx;
							newChildNode.SelectedImageIndex = m_nDetailBONewImgIdx;
						}

						newParentNode = obj.Parent.Tag as GTLTreeNode;
						newParentNode.Nodes.Add(newChildNode);

						parseBOTreeDataObject(obj);
						break;

					case TreeDataObject.tTreeDataObjectType.tDATAOBJECTTYPE_MEASURE:
						if( obj.isAddedData() == true )
						{
							newChildNode.ImageIndex = m_nMeasureSelectedImgIdx;
							newChildNode.SelectedImageIndex = m_nMeasureSelectedImgIdx;
						}
						else if( obj.Status.Equals(TreeDataObject.tTreeDataObjectStatus.tDATAOBJECTSTATUS_NONE))
						{
							newChildNode.ImageIndex = m_nMeasureImgIdx;
							newChildNode.SelectedImageIndex = m_nMeasureImgIdx;
						}
						else if( obj.Status.Equals(TreeDataObject.tTreeDataObjectStatus.tDATAOBJECTSTATUS_ADDED))
						{
							newChildNode.ImageIndex = m_nMeasureBONewImgIdx;
							newChildNode.SelectedImageIndex = m_nMeasureBONewImgIdx;
						}

						newParentNode = obj.Parent.Tag as GTLTreeNode;
						newParentNode.Nodes.Add(newChildNode);

						parseBOTreeDataObject(obj);
						break;

					// Property entries are leaves here too; no recursion follows.
					case TreeDataObject.tTreeDataObjectType.tDATAOBJECTTYPE_PROPERTY_BUSINESSNAME:
						if( obj.isAddedData() == true )
						{
							newChildNode.ImageIndex = m_nBusinessNameSelectedImgIdx;
							newChildNode.SelectedImageIndex = m_nBusinessNameSelectedImgIdx;
						}
						else if( obj.Status.Equals(TreeDataObject.tTreeDataObjectStatus.tDATAOBJECTSTATUS_NONE))
						{
							newChildNode.ImageIndex = m_nBusinessNameImgIdx;
							newChildNode.SelectedImageIndex = m_nBusinessNameImgIdx;
						}
						else if( obj.Status.Equals(TreeDataObject.tTreeDataObjectStatus.tDATAOBJECTSTATUS_ADDED))
						{
							newChildNode.ImageIndex = m_nBusinessNameBONewImgIdx;
							newChildNode.SelectedImageIndex = m_nBusinessNameBONewImgIdx;
						}

						newParentNode = obj.Parent.Tag as GTLTreeNode;
						newParentNode.Nodes.Add(newChildNode);


						break;

					case TreeDataObject.tTreeDataObjectType.tDATAOBJECTTYPE_PROPERTY_BUSINESSDESCRIPTION:
						if( obj.isAddedData() == true )
						{
							newChildNode.ImageIndex = m_nBusinessDescriptionSelectedImgIdx;
							newChildNode.SelectedImageIndex = m_nBusinessDescriptionSelectedImgIdx;
						}
						else if( obj.Status.Equals(TreeDataObject.tTreeDataObjectStatus.tDATAOBJECTSTATUS_NONE))
						{
							newChildNode.ImageIndex = m_nBusinessDescriptionImgIdx;
							newChildNode.SelectedImageIndex = m_nBusinessDescriptionImgIdx;
						}
						else if( obj.Status.Equals(TreeDataObject.tTreeDataObjectStatus.tDATAOBJECTSTATUS_ADDED))
						{
							newChildNode.ImageIndex = m_nBusinessDescriptionBONewImgIdx;
							newChildNode.SelectedImageIndex = m_nBusinessDescriptionBONewImgIdx;
						}


						newParentNode = obj.Parent.Tag as GTLTreeNode;
						newParentNode.Nodes.Add(newChildNode);
						
						break;

					case TreeDataObject.tTreeDataObjectType.tDATAOBJECTTYPE_PROPERTY_TECHNICALDESCRIPTION:
						if( obj.isAddedData() == true )
						{
							newChildNode.ImageIndex = m_nTechnicalDescriptionSelectedImgIdx;
							newChildNode.SelectedImageIndex = m_nTechnicalDescriptionSelectedImgIdx;
						}
						else if( obj.Status.Equals(TreeDataObject.tTreeDataObjectStatus.tDATAOBJECTSTATUS_NONE))
						{
							newChildNode.ImageIndex = m_nTechnicalDescriptionImgIdx;
							newChildNode.SelectedImageIndex = m_nTechnicalDescriptionImgIdx;
						}
						else if( obj.Status.Equals(TreeDataObject.tTreeDataObjectStatus.tDATAOBJECTSTATUS_ADDED))
						{
							newChildNode.ImageIndex = m_nTechnicalDescriptionBONewImgIdx;
							newChildNode.SelectedImageIndex = m_nTechnicalDescriptionBONewImgIdx;
						}

						newParentNode = obj.Parent.Tag as GTLTreeNode;
						newParentNode.Nodes.Add(newChildNode);

						break;

					case TreeDataObject.tTreeDataObjectType.tDATAOBJECTTYPE_PROPERTY_LINEAGE:
						if( obj.isAddedData() == true )
						{
							newChildNode.ImageIndex = m_nLineageSelectedImgIdx;
							newChildNode.SelectedImageIndex = m_nLineageSelectedImgIdx;
						}
						else if( obj.Status.Equals(TreeDataObject.tTreeDataObjectStatus.tDATAOBJECTSTATUS_NONE))
						{
							newChildNode.ImageIndex = m_nLineageImgIdx;
							newChildNode.SelectedImageIndex = m_nLineageImgIdx;
						}
						else if( obj.Status.Equals(TreeDataObject.tTreeDataObjectStatus.tDATAOBJECTSTATUS_ADDED))
						{
							newChildNode.ImageIndex = m_nLineageBONewImgIdx;
							newChildNode.SelectedImageIndex = m_nLineageBONewImgIdx;
						}

						newParentNode = obj.Parent.Tag as GTLTreeNode;
						newParentNode.Nodes.Add(newChildNode);

						break;

					case TreeDataObject.tTreeDataObjectType.tDATAOBJECTTYPE_PROPERTY_MAPPING:
						if( obj.isAddedData() == true )
						{
							newChildNode.ImageIndex = m_nMappingSelectedImgIdx;
							newChildNode.SelectedImageIndex = m_nMappingSelectedImgIdx;
						}
						else if( obj.Status.Equals(TreeDataObject.tTreeDataObjectStatus.tDATAOBJECTSTATUS_NONE))
						{
							newChildNode.ImageIndex = m_nMappingImgIdx;
							newChildNode.SelectedImageIndex = m_nMappingImgIdx;
						}
						else if( obj.Status.Equals(TreeDataObject.tTreeDataObjectStatus.tDATAOBJECTSTATUS_ADDED))
						{
							newChildNode.ImageIndex = m_nMappingBONewImgIdx;
							newChildNode.SelectedImageIndex = m_nMappingBONewImgIdx;
						}

						newParentNode = obj.Parent.Tag as GTLTreeNode;
						newParentNode.Nodes.Add(newChildNode);

						break;
					default :
						System.Diagnostics.Debugger.Break();
						break;
				}

				// Expansion is restored from the data object, as in the CWM walk.
				if( obj.Expanded )
				{
					newChildNode.Expand();
				}
				else
				{
					newChildNode.Collapse();
				}
			}
		}
		#endregion

		/// <summary>
		/// Recomputes the tri-state check of obj's parent node from its child count, writes it back
		/// to the parent object and repeats upward. It stops at an object without a tree parent or
		/// data parent. Example: 2 of 3 children checked gives Indeterminate. With 0 checked, a
		/// table, fact, column, detail or measure parent becomes Checked and any other type
		/// Unchecked. A childless parent matches the first test (0 == 0) and becomes Checked.
		/// </summary>
		private void updateParentCheckState(TreeDataObject obj)
		{
			// get the node parent
			GTLTreeNode parentNode = (obj.Tag as GTLTreeNode).Parent;
			if( parentNode == null )
			{
				return;
			}
			TreeDataObject objParent = obj.Parent;
			if( objParent == null )
			{
				return;
			}
			
			int nCheckCountParent = objParent.countCheckedChildObject();
			if( nCheckCountParent == objParent.ChildNodes.Count )
			{
				parentNode.Checked = System.Windows.Forms.CheckState.Checked;
			}
			else if ((nCheckCountParent < objParent.ChildNodes.Count) && (nCheckCountParent > 0))
			{
				parentNode.Checked = System.Windows.Forms.CheckState.Indeterminate;
			}
			else
			{
				if( objParent.Type == TreeDataObject.tTreeDataObjectType.tDATAOBJECTTYPE_TABLE ||
					objParent.Type == TreeDataObject.tTreeDataObjectType.tDATAOBJECTTYPE_FACT ||
					objParent.Type == TreeDataObject.tTreeDataObjectType.tDATAOBJECTTYPE_COLUMN ||
					objParent.Type == TreeDataObject.tTreeDataObjectType.tDATAOBJECTTYPE_DETAIL ||
					objParent.Type == TreeDataObject.tTreeDataObjectType.tDATAOBJECTTYPE_MEASURE)
				{
					parentNode.Checked = System.Windows.Forms.CheckState.Checked;
				}
				else
				{
					parentNode.Checked = System.Windows.Forms.CheckState.Unchecked;
				}
			}

			// Update parent state
			objParent.Checked = getNodeState(parentNode);
			// Each ancestor is re-evaluated in turn from the updated parent object.
			updateParentCheckState(objParent);
		}

		/// <summary>
		/// Maps the tri-state check to a boolean: Checked and Indeterminate give true, Unchecked
		/// false, so a partly checked parent keeps its object checked.
		/// </summary>
		private bool getNodeState(GTLTreeNode node)
		{
			return ((node.Checked == System.Windows.Forms.CheckState.Checked) || (node.Checked == System.Windows.Forms.CheckState.Indeterminate));
		}

		/// <summary>
		/// Applies one node's check state to obj and every descendant. The same source node is
		/// passed down unchanged, so the whole subtree gets its state. The state is written onto
		/// each object's own node found through obj.Tag, so the view must already be built.
		/// </summary>
		private void updateObjectAndChildsCheckState(TreeDataObject obj, GTLTreeNode node)
		{
			// First : update the current object
			obj.Checked = getNodeState(node);
			GTLTreeNode tag = obj.Tag as GTLTreeNode;
			tag.Checked = node.Checked;

			// Second : update the childs (with different GTLTreeNode)
			foreach(TreeDataObject o in obj.ChildNodes)
			{
				updateObjectAndChildsCheckState(o, node);
			}
		}

		/// <summary>
		/// Copies IsExpanded from node and all its descendants into their data objects. The tree
		/// rebuilds read these flags back, so an expand or collapse survives the next fill.
		/// </summary>
		private void updateExpandStateChilds(GTLTreeNode node)
		{
			TreeDataObject obj = node.Tag as TreeDataObject;
			if( obj != null )
			{
				obj.Expanded = node.IsExpanded;
			}

			foreach(GTLTreeNode childNode in node.Nodes)
			{
				updateExpandStateChilds(childNode);
			}
		}

		#region Events
		private void m_AddButton_Click(object sender, EventArgs e)
		{
			// Check
			if( m_CWMTreeList.SelectedNodes.Count == 0 )
			{
				return;
			}
			// Only the first selected node is used.
			GTLTreeNode cwmSelNode = m_CWMTreeList.SelectedNodes[0] as GTLTreeNode;
			TreeDataObject obj = cwmSelNode.Tag as TreeDataObject;
			// Only objects reported as new may be added, which is the same test enableAddButton
			// uses.
			if( obj.isNewData() == false )
			{
				return;
			}
			// add
			bool bRes = TreeDataObjectTools.addTreeData(obj, true);
			// refresh
			FillCWMTreeView();
			// Both views are rebuilt: an add changes the CWM icons and the BO content, and the
			// previously selected node is discarded in the process.
			FillBOTreeView();
			// restore selection
			if( bRes )
			{
				// Selection is restored in each view through the new nodes now held in the Tag of
				// the object and of its LinkedNode.
				cwmSelNode = obj.Tag as GTLTreeNode;
				if( cwmSelNode != null )
				{
					m_CWMTreeList.FocusedNode = cwmSelNode;
					cwmSelNode.Selected = true;
				}

				cwmSelNode = obj.LinkedNode.Tag as GTLTreeNode;
				if( cwmSelNode != null )
				{
					m_BOTreeList.FocusedNode = cwmSelNode;
					cwmSelNode.Selected = true;
				}
			}

			// Button states are re-evaluated against the restored selection.
			enableButtons();
		}

		private void m_AddAllButton_Click(object sender, EventArgs e)
		{
			// Check
			if( m_CWMNodeDatabase == null)
			{
				return;
			}
			// Passing the CWM root object hands its whole tree to addTreeData; selection then goes
			// to the rebuilt BO root.
			TreeDataObject obj = m_CWMNodeDatabase.Tag as TreeDataObject;

			// add
			TreeDataObjectTools.addTreeData(obj, true);
			// refresh
			FillCWMTreeView();
			FillBOTreeView();
			// restore
			m_BOTreeList.FocusedNode = m_BONodeDatabase;
			m_BONodeDatabase.Selected = true;

			enableButtons();
		}

		private void m_RemoveButton_Click(object sender, EventArgs e)
		{
			// Check
			if( m_BOTreeList.SelectedNodes.Count == 0 )
			{
				return;
			}
			GTLTreeNode selNode = m_BOTreeList.SelectedNodes[0] as GTLTreeNode;
			TreeDataObject obj = selNode.Tag as TreeDataObject;
			// The parent is captured before removal, because the removed object's node does not
			// survive the rebuild.
			TreeDataObject parent = obj.Parent;
			// remove
			TreeDataObjectTools.removeTreeData(obj);
			// refresh
			FillCWMTreeView();
			FillBOTreeView();
			// restore selection
			GTLTreeNode nextSelNode = parent.Tag as GTLTreeNode;
			if( nextSelNode != null )
			{
				if( nextSelNode.Nodes.Count > 0 )
				{
					m_BOTreeList.FocusedNode = nextSelNode.Nodes[0];
					nextSelNode.Nodes[0].Selected = true;
				}
				else
				{
					m_BOTreeList.FocusedNode = nextSelNode;
					nextSelNode.Selected = true;
				}
			}
			else
			{
				selNode = obj.Tag as GTLTreeNode;
				if( selNode != null )
				{
					m_BOTreeList.FocusedNode = selNode;
					selNode.Selected = true;
				}
			}

			enableButtons();
		}

		private void m_RemoveAllButton_Click(object sender, EventArgs e)
		{
			// Check
			if( m_BONodeDatabase == null)
			{
				return;
			}
			// Passing the BO root object hands its whole tree to removeTreeData; the rebuilt root
			// is then selected.
			TreeDataObject obj = m_BONodeDatabase.Tag as TreeDataObject;

			// remove
			TreeDataObjectTools.removeTreeData(obj);
			// refresh
			FillCWMTreeView();
			FillBOTreeView();
			// restore selection
			m_BOTreeList.FocusedNode = m_BONodeDatabase;
			m_BONodeDatabase.Selected = true;

			enableButtons();
		}

		private void m_CWMTreeList_AfterSelect(object source, GlacialComponents.Controls.GlacialTreeList.GTLEventArgs args)
		{
			// Only the add button depends on the CWM selection.
			enableAddButton();
		}

		private void m_BOTreeList_AfterSelect(object source, GlacialComponents.Controls.GlacialTreeList.GTLEventArgs args)
		{
			// The remove buttons depend on the BO selection.
			enableRemoveButton();
		}

		private void m_CWMTreeList_AfterExpand(object source, GlacialComponents.Controls.GlacialTreeList.GTLEventArgs args)
		{
			// Every expand and collapse in both views is recorded the same way, so rebuilds can
			// restore it.
			updateExpandStateChilds(args.TreeNode);
		}

		private void m_CWMTreeList_AfterCollapse(object source, GlacialComponents.Controls.GlacialTreeList.GTLEventArgs args)
		{
			updateExpandStateChilds(args.TreeNode);
		}

		private void m_BOTreeList_AfterExpand(object source, GlacialComponents.Controls.GlacialTreeList.GTLEventArgs args)
		{
			updateExpandStateChilds(args.TreeNode);
		}

		private void m_BOTreeList_AfterCollapse(object source, GlacialComponents.Controls.GlacialTreeList.GTLEventArgs args)
		{
			updateExpandStateChilds(args.TreeNode);
		}

		private void m_btShowProperties_Click(object sender, EventArgs e)
		{
			// The back colour marks the on state. On expands the whole CWM view; off collapses it
			// and reopens only the root and its first child.
			m_bShowProperties = !m_bShowProperties;

			if( m_bShowProperties )
			{
				m_btShowProperties.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
				m_CWMTreeList.ExpandAll();
			}
			else
			{
				m_btShowProperties.BackColor = System.Drawing.SystemColors.Control;
				m_CWMTreeList.CollapseAll();
				expandCWMRootNode();
			}

			// The tooltip texts are assigned again after each toggle.
			resetToolTips();
		}

		private void m_btShowDifferences_Click(object sender, EventArgs e)
		{
			m_bShowDifferences = !m_bShowDifferences;

			if( m_bShowDifferences )
			{
				m_btShowDifferences.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
			}
			else
			{
				m_btShowDifferences.BackColor = System.Drawing.SystemColors.Control;
			}

			// Only the CWM view depends on the filter, so only it is rebuilt. The rebuild restores
			// stored expansion, so ExpandAll is reapplied while the properties mode is on.
			FillCWMTreeView();

			if( m_bShowProperties )
			{
				m_CWMTreeList.ExpandAll();
			}

			resetToolTips();
		}
		#endregion

		#region Buttons State
		/// <summary>
		/// Called after the first fill and after every add or remove.
		/// </summary>
		private void enableButtons()
		{
			enableAddButton();
			enableRemoveButton();
			enablePropertiesButton();
			enableDifferencesButton();
		}

		private void enableAddButton()
		{
			// With no CWM selection the add button keeps its current state.
			if( m_CWMTreeList.SelectedNodes.Count == 0 )
			{
				return;
			}
			GTLTreeNode selCWMNode = m_CWMTreeList.SelectedNodes[0] as GTLTreeNode;
			if( selCWMNode == null )
			{
				m_AddButton.Enabled = false;
				return;
			}
			TreeDataObject objCWM = selCWMNode.Tag as TreeDataObject;
			if( objCWM == null )
			{
				m_AddButton.Enabled = false;
				return;
			}
			// Add is possible only for objects isNewData reports as new, matching the check in
			// m_AddButton_Click.
			if( objCWM.isNewData() == true )
			{
				m_AddButton.Enabled = true;
			}
			else
			{
				m_AddButton.Enabled = false;
			}
		}

		private void enableRemoveButton()
		{
			// With no BO selection both remove buttons keep their current state.
			if( m_BOTreeList.SelectedNodes.Count == 0 )
			{
				return;
			}
			GTLTreeNode selBONode = m_BOTreeList.SelectedNodes[0] as GTLTreeNode;
			if( selBONode == null )
			{
				m_RemoveButton.Enabled = false;
				return;
			}
			TreeDataObject objBO = selBONode.Tag as TreeDataObject;
			if( objBO == null )
			{
				m_RemoveButton.Enabled = false;
				return;
			}
			// Remove requires isAddedData on the selected BO object.
			if( objBO.isAddedData() == true )
			{
				m_RemoveButton.Enabled = true;
			}
			else
			{
				m_RemoveButton.Enabled = false;
			}

			// Remove all follows isAddedData on the BO root; it is reached only after the
			// selection checks above pass.
			objBO = m_BONodeDatabase.Tag as TreeDataObject;
			if( objBO == null )
			{
				m_RemoveAllButton.Enabled = false;
				return;
			}
			if( objBO.isAddedData() == true)
			{
				m_RemoveAllButton.Enabled = true;
			}
			else
			{
				m_RemoveAllButton.Enabled = false;
			}
		}

		private void enablePropertiesButton()
		{
			// Both toggle buttons are enabled as soon as the CWM view has a root node.
			if( m_CWMTreeList.Nodes.Count > 0 )
			{
				m_btShowProperties.Enabled = true;
			}
			else
			{
				m_btShowProperties.Enabled = false;
			}
		}

		private void enableDifferencesButton()
		{
			if( m_CWMTreeList.Nodes.Count > 0 )
			{
				m_btShowDifferences.Enabled = true;
			}
			else
			{
				m_btShowDifferences.Enabled = false;
			}
		}
		#endregion

		private void createButtonToolTips()
		{
			// Created with this.components so Dispose releases them. Delays are in milliseconds:
			// the tip appears after 1 s, hides after 5 s and takes 0.5 s to reappear; ShowAlways
			// shows it even when the form is inactive.
			m_toolTipShowProperties = new ToolTip(this.components);
			m_toolTipShowProperties.AutoPopDelay = 5000;
			m_toolTipShowProperties.InitialDelay = 1000;
			m_toolTipShowProperties.ReshowDelay = 500;
			m_toolTipShowProperties.ShowAlways = true;
			m_toolTipShowProperties.SetToolTip(m_btShowProperties, ResourceMgr.ID_UUCEP_TOOLTIP_SHOW_PROPERTIES);

			m_toolTipShowDifferences = new ToolTip(this.components);
			m_toolTipShowDifferences.AutoPopDelay = 5000;
			m_toolTipShowDifferences.InitialDelay = 1000;
			m_toolTipShowDifferences.ReshowDelay = 500;
			m_toolTipShowDifferences.ShowAlways = true;
			m_toolTipShowDifferences.SetToolTip(m_btShowDifferences, ResourceMgr.ID_UUCEP_TOOLTIP_SHOW_DIFF);
		}

		private void resetToolTips()
		{
			m_toolTipShowProperties.SetToolTip(m_btShowProperties, ResourceMgr.ID_UUCEP_TOOLTIP_SHOW_PROPERTIES);
			m_toolTipShowDifferences.SetToolTip(m_btShowDifferences, ResourceMgr.ID_UUCEP_TOOLTIP_SHOW_DIFF);
		}

		#region localize
		private void initializeComponentLocalization()
		{
			// Replaces the designer's column captions with resource strings; this needs the
			// columns created in InitializeComponent.
			m_CWMTreeList.Columns[0].Text = ResourceMgr.ID_UUCEP_GTL_CWM_COLUMN_NAME;
			m_BOTreeList.Columns[0].Text = ResourceMgr.ID_UUCEP_GTL_BO_COLUMN_NAME;
		}
		#endregion
	}
}
