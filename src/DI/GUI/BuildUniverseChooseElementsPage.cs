/*
 * Implements the wizard page where the user picks elements for a universe by moving them from the
 * left CWM tree to the right BO tree. On activation the page has the UniverseBuilder parse the
 * configured CWM file behind a modal progress dialog. It then mirrors the resulting TreeDataObject
 * hierarchy into m_CWMTreeList, linking each data object and its node through their Tag fields in
 * both directions. The add and remove buttons set check states on CWM nodes, copy them down into
 * the data objects and recompute the ancestors, then rebuild the BO tree from the checked objects
 * and rebuild the CWM tree, in that order. The data objects are the only lasting state, since both
 * trees are regenerated from them, and Next is allowed only when the BO tree is not empty.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using GlacialComponents.Controls.GlacialTreeList;
using GlacialComponents.Controls.GTLCommon;
using BusinessObjects.Bridges.Common.Windows.Forms.Wizard;
using BusinessObjects.Bridges.PluginInterface;
using BusinessObjects.Bridges.Plugin.Common.Tools;
using BusinessObjects.Bridges.Plugin.Common.GUI;
using BusinessObjects.Bridges.Plugin.DI.UniverseBuilderInterface;
using BusinessObjects.Bridges.Common.Parser;

namespace BusinessObjects.Bridges.Plugin.DI.GUI
{
	/// <summary>
	/// Summary description for BuildUniverseChooseElementsPage.
	/// </summary>
	public class BuildUniverseChooseElementsPage : InteriorWizardPage
	{
        /// <summary>
        /// Tells parseBOTreeDataObject which button caused the BO rebuild, so it can choose which
        /// BO node ends up focused and selected afterwards.
        /// </summary>
        private enum ActionPerformed { Add, AddAll, Remove, RemoveAll };

        /// <summary>
        /// Mode given by the caller; the constructor reads it to choose the title text, and the
        /// page keeps it.
        /// </summary>
        private tModePluginBuilder              m_tModePluginBuilder;
        /// <summary>
        /// Builder that owns the parsed data: it supplies CWMTreeDataObject, ActiveProperties (CWM
        /// file and active database), the parse method and the parse progress event.
        /// </summary>
        private UniverseBuilder                 m_iCWMBuilder               = null;
        /// <summary>
        /// Root of the parsed hierarchy, read from the builder in InitData; FillBOTreeView treats
        /// its first child as the database object.
        /// </summary>
        private TreeDataObject                  m_iCWMTreeDataObject        = null; 
        /// <summary>
        /// Dialog shown during the parse; OnCompletedParseCWM forwards progress to it whenever this
        /// field is not null.
        /// </summary>
        private ProgressDialog                  myProgressDialog            = null;

        /// <summary>
        /// Toggle state of the properties button: true after it expanded the whole CWM tree, false
        /// after it collapsed it again.
        /// </summary>
        private bool                            m_bShowProperties           = false;
        /// <summary>
        /// Tooltip for the properties button, created by createButtonToolTips and owned by the
        /// page's component container.
        /// </summary>
        private ToolTip                         m_toolTipShowProperties     = null;

        /// <summary>
        /// Positions in m_treeImageList. The plain images for database, schema, table and column
        /// are 0-3 and their selected variants are 4 higher; the other types are 8-15, with
        /// selected variants 8 higher. The CWM tree shows the selected variant when the data object
        /// is checked, so a checked table shows 2 + 4 = 6 and a checked measure shows 13 + 8 = 21.
        /// </summary>
        private readonly int                    m_nDatabaseImgIdx               = 0;
        private readonly int                    m_nSchemaImgIdx                 = 1;
        private readonly int                    m_nTableImgIdx                  = 2;
        private readonly int                    m_nColumnImgIdx                 = 3;
        private readonly int                    m_nDatabaseSelectedImgIdx       = 4;
        private readonly int                    m_nSchemaSelectedImgIdx         = 5;
        private readonly int                    m_nTableSelectedImgIdx          = 6;
        private readonly int                    m_nColumnSelectedImgIdx         = 7;
        private readonly int                    m_nBusinessNameImgIdx           = 8;
        private readonly int                    m_nBusinessDescriptionImgIdx    = 9;
        private readonly int                    m_nTechnicalDescriptionImgIdx   = 10;
        private readonly int                    m_nFactImgIdx                   = 11;
        private readonly int                    m_nDetailImgIdx                 = 12;
        private readonly int                    m_nMeasureImgIdx                = 13;
        private readonly int                    m_nLineageImgIdx                = 14;
        private readonly int                    m_nMappingImgIdx                = 15;
        private readonly int                    m_nBusinessNameSelectedImgIdx           = 16;
        private readonly int                    m_nBusinessDescriptionSelectedImgIdx    = 17;
        private readonly int                    m_nTechnicalDescriptionSelectedImgIdx   = 18;
        private readonly int                    m_nFactSelectedImgIdx                   = 19;
        private readonly int                    m_nDetailSelectedImgIdx                 = 20;
        private readonly int                    m_nMeasureSelectedImgIdx                = 21;
        private readonly int                    m_nLineageSelectedImgIdx                = 22;
        private readonly int                    m_nMappingSelectedImgIdx                = 23;

        /// <summary>
        /// CWM tree node of the database, set by parseCWMTreeDataObject when it meets a database
        /// object. InitData compares its data object's name against the active database to decide
        /// whether everything must be parsed again.
        /// </summary>
        private GTLTreeNode                     m_CWMNodeDatabase       = null;
        /// <summary>
        /// BO tree node of the database, created anew by each FillBOTreeView when the database
        /// object is checked; the selection fallbacks point at it.
        /// </summary>
        private GTLTreeNode                     m_BONodeDatabase        = null;

        #region Controls

        /// <summary>
        /// Left tree: every parsed element, showing its derived check state and the plain or
        /// selected image.
        /// </summary>
        private GlacialTreeList                 m_CWMTreeList;
        /// <summary>
        /// Right tree: only the elements whose derived state is Checked or Indeterminate, always
        /// with plain images.
        /// </summary>
        private GlacialTreeList                 m_BOTreeList;
        private System.Windows.Forms.ImageList  m_treeImageList;
        private Button                          m_AddButton;
        private Button                          m_AddAllButton;
        private Button                          m_RemoveButton;
        private Button                          m_RemoveAllButton;
        private Button                          m_btShowProperties;
        private System.Windows.Forms.ImageList  m_buttonImagemageList1;
        /// <summary>
        /// Sets the header labels' text from resource ids, using the localizer type named in
        /// InitializeComponent.
        /// </summary>
        private BusinessObjects.Forms.TextLocalizer m_textLocalizer;
        private System.ComponentModel.IContainer components;

        #endregion Controls

        #region Constructor / Destructor
        /// <summary>
        /// The builder is stored first because InitData and all tree code read it. The title chosen
        /// by mode overwrites the designer and localizer text; any other mode keeps that text.
        /// </summary>
        public BuildUniverseChooseElementsPage(UniverseBuilder iCWMBuilder, BusinessObjects.Bridges.PluginInterface.tModePluginBuilder mode)
		{
            m_iCWMBuilder = iCWMBuilder;

			// Must run before the localization and tooltip calls, which use the tree columns and
			// the properties button it creates.
			InitializeComponent();

            initializeComponentLocalization();
            createButtonToolTips();
            m_tModePluginBuilder = mode;

            switch (mode)
            {
                case tModePluginBuilder.COMUI: m_titleLabel.Text = ResourceMgr.ID_BUCEP_TITLELABEL_COM; break;
                case tModePluginBuilder.DIUI: m_titleLabel.Text = ResourceMgr.ID_BUCEP_TITLELABEL_DI; break;
            }
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The container holds both image lists, the localizer and the tooltip, so disposing it
			// releases them with the page.
			if( disposing && (components != null) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

        #endregion Constructor / Destructor
        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            GlacialComponents.Controls.GlacialTreeList.GTLColumn gtlColumn1 = new GlacialComponents.Controls.GlacialTreeList.GTLColumn();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(BuildUniverseChooseElementsPage));
            GlacialComponents.Controls.GlacialTreeList.GTLColumn gtlColumn2 = new GlacialComponents.Controls.GlacialTreeList.GTLColumn();
            m_CWMTreeList = new GlacialComponents.Controls.GlacialTreeList.GlacialTreeList();
            m_treeImageList = new System.Windows.Forms.ImageList(this.components);
            m_BOTreeList = new GlacialComponents.Controls.GlacialTreeList.GlacialTreeList();
            m_AddButton = new System.Windows.Forms.Button();
            m_AddAllButton = new System.Windows.Forms.Button();
            m_RemoveButton = new System.Windows.Forms.Button();
            m_RemoveAllButton = new System.Windows.Forms.Button();
            m_btShowProperties = new System.Windows.Forms.Button();
            m_buttonImagemageList1 = new System.Windows.Forms.ImageList(this.components);
            this.m_textLocalizer = new BusinessObjects.Forms.TextLocalizer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.m_textLocalizer)).BeginInit();
            this.SuspendLayout();
            // 
            // m_titleLabel
            // 
            this.m_titleLabel.Name = "m_titleLabel";
            this.m_titleLabel.Text = "Universe creation - Step 1/3";
            this.m_textLocalizer.SetTextID(this.m_titleLabel, "ID_BUCEP_TITLELABEL_NET");
            // 
            // m_subtitleLabel
            // 
            this.m_subtitleLabel.Name = "m_subtitleLabel";
            this.m_subtitleLabel.Text = "Select elements to build universe and then click Next to continue."
            ;
            this.m_textLocalizer.SetTextID(this.m_subtitleLabel, "ID_BUCEP_SUBTITLELABEL");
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
            // m_CWMTreeList
            // 
            gtlColumn1.ImageIndex = -1;
            gtlColumn1.Name = "Column1";
            gtlColumn1.SortType = GlacialComponents.Controls.GTLCommon.SortTypes.STNone;
            gtlColumn1.Text = "Technical Name";
            gtlColumn1.Width = 400;
            this.m_CWMTreeList.Columns.AddRange(new GlacialComponents.Controls.GlacialTreeList.GTLColumn[] {
            gtlColumn1});
            this.m_CWMTreeList.GridLines = GlacialComponents.Controls.GTLCommon.GridLines.glNone;
            this.m_CWMTreeList.HotTrackingColor = System.Drawing.SystemColors.HotTrack;
            this.m_CWMTreeList.ImageList = this.m_treeImageList;
            this.m_CWMTreeList.Location = new System.Drawing.Point(8, 88);
            this.m_CWMTreeList.Name = "m_CWMTreeList";
            this.m_CWMTreeList.SelectedTextColor = System.Drawing.SystemColors.HighlightText;
            this.m_CWMTreeList.SelectionColor = System.Drawing.SystemColors.Highlight;
            this.m_CWMTreeList.ShowRootLines = false;
            this.m_CWMTreeList.Size = new System.Drawing.Size(216, 224);
            this.m_CWMTreeList.TabIndex = 2;
            this.m_CWMTreeList.Text = "glacialTreeList1";
            this.m_CWMTreeList.UnfocusedSelectionColor = System.Drawing.SystemColors.Highlight;
            this.m_CWMTreeList.AfterExpand += new GlacialComponents.Controls.GlacialTreeList.GTLEventHandler(this.m_CWMTreeList_AfterExpand);
            this.m_CWMTreeList.AfterCollapse += new GlacialComponents.Controls.GlacialTreeList.GTLEventHandler(this.m_CWMTreeList_AfterCollapse);
            // 
            // m_treeImageList
            // 
            this.m_treeImageList.ImageSize = new System.Drawing.Size(16, 16);
            this.m_treeImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("m_treeImageList.ImageStream")));
            this.m_treeImageList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // m_BOTreeList
            // 
            gtlColumn2.ImageIndex = -1;
            gtlColumn2.Name = "Column1";
            gtlColumn2.SortType = GlacialComponents.Controls.GTLCommon.SortTypes.STNone;
            gtlColumn2.Text = "Technical Name";
            gtlColumn2.Width = 400;
            this.m_BOTreeList.Columns.AddRange(new GlacialComponents.Controls.GlacialTreeList.GTLColumn[] {
            gtlColumn2});
            this.m_BOTreeList.GridLines = GlacialComponents.Controls.GTLCommon.GridLines.glNone;
            this.m_BOTreeList.HotTrackingColor = System.Drawing.SystemColors.HotTrack;
            this.m_BOTreeList.ImageList = this.m_treeImageList;
            this.m_BOTreeList.Location = new System.Drawing.Point(272, 88);
            this.m_BOTreeList.Name = "m_BOTreeList";
            this.m_BOTreeList.SelectedTextColor = System.Drawing.SystemColors.HighlightText;
            this.m_BOTreeList.SelectionColor = System.Drawing.SystemColors.Highlight;
            this.m_BOTreeList.ShowRootLines = false;
            this.m_BOTreeList.Size = new System.Drawing.Size(216, 224);
            this.m_BOTreeList.TabIndex = 7;
            this.m_BOTreeList.Text = "glacialTreeList1";
            this.m_BOTreeList.UnfocusedSelectionColor = System.Drawing.SystemColors.Highlight;
            // 
            // m_AddButton
            // 
            this.m_AddButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_AddButton.Location = new System.Drawing.Point(232, 144);
            this.m_AddButton.Name = "m_AddButton";
            this.m_AddButton.Size = new System.Drawing.Size(32, 23);
            this.m_AddButton.TabIndex = 3;
            this.m_AddButton.Text = ">";
            this.m_AddButton.Click += new System.EventHandler(this.m_AddButton_Click);
            // 
            // m_AddAllButton
            // 
            this.m_AddAllButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_AddAllButton.Location = new System.Drawing.Point(232, 176);
            this.m_AddAllButton.Name = "m_AddAllButton";
            this.m_AddAllButton.Size = new System.Drawing.Size(32, 23);
            this.m_AddAllButton.TabIndex = 4;
            this.m_AddAllButton.Text = ">>";
            this.m_AddAllButton.Click += new System.EventHandler(this.m_AddAllButton_Click);
            // 
            // m_RemoveButton
            // 
            this.m_RemoveButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_RemoveButton.Location = new System.Drawing.Point(232, 208);
            this.m_RemoveButton.Name = "m_RemoveButton";
            this.m_RemoveButton.Size = new System.Drawing.Size(32, 23);
            this.m_RemoveButton.TabIndex = 5;
            this.m_RemoveButton.Text = "<";
            this.m_RemoveButton.Click += new System.EventHandler(this.m_RemoveButton_Click);
            // 
            // m_RemoveAllButton
            // 
            this.m_RemoveAllButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_RemoveAllButton.Location = new System.Drawing.Point(232, 240);
            this.m_RemoveAllButton.Name = "m_RemoveAllButton";
            this.m_RemoveAllButton.Size = new System.Drawing.Size(32, 23);
            this.m_RemoveAllButton.TabIndex = 6;
            this.m_RemoveAllButton.Text = "<<";
            this.m_RemoveAllButton.Click += new System.EventHandler(this.m_RemoveAllButton_Click);
            // 
            // m_btShowProperties
            // 
            this.m_btShowProperties.Enabled = false;
            this.m_btShowProperties.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.m_btShowProperties.ImageIndex = 0;
            this.m_btShowProperties.ImageList = this.m_buttonImagemageList1;
            this.m_btShowProperties.Location = new System.Drawing.Point(8, 64);
            this.m_btShowProperties.Name = "m_btShowProperties";
            this.m_btShowProperties.Size = new System.Drawing.Size(26, 23);
            this.m_btShowProperties.TabIndex = 1;
            this.m_btShowProperties.Click += new System.EventHandler(this.m_btShowProperties_Click);
            // 
            // m_buttonImagemageList1
            // 
            this.m_buttonImagemageList1.ImageSize = new System.Drawing.Size(16, 16);
            this.m_buttonImagemageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("m_buttonImagemageList1.ImageStream")));
            this.m_buttonImagemageList1.TransparentColor = System.Drawing.Color.Magenta;
            // 
            // m_textLocalizer
            // 
            this.m_textLocalizer.HostingControl = this;
            this.m_textLocalizer.LocalizerName = "ResourceMgr";
            this.m_textLocalizer.LocalizerType = "BusinessObjects.Bridges.Plugin.DI.ResourceMgrLocalizer";
            // 
            // BuildUniverseChooseElementsPage
            // 
            this.Controls.Add(this.m_btShowProperties);
            this.Controls.Add(this.m_RemoveAllButton);
            this.Controls.Add(this.m_RemoveButton);
            this.Controls.Add(this.m_AddAllButton);
            this.Controls.Add(this.m_AddButton);
            this.Controls.Add(this.m_BOTreeList);
            this.Controls.Add(this.m_CWMTreeList);
            this.Name = "BuildUniverseChooseElementsPage";
            this.Controls.SetChildIndex(this.m_CWMTreeList, 0);
            this.Controls.SetChildIndex(this.m_BOTreeList, 0);
            this.Controls.SetChildIndex(this.m_AddButton, 0);
            this.Controls.SetChildIndex(this.m_AddAllButton, 0);
            this.Controls.SetChildIndex(this.m_RemoveButton, 0);
            this.Controls.SetChildIndex(this.m_RemoveAllButton, 0);
            this.Controls.SetChildIndex(this.m_headerPanel, 0);
            this.Controls.SetChildIndex(this.m_headerSeparator, 0);
            this.Controls.SetChildIndex(this.m_titleLabel, 0);
            this.Controls.SetChildIndex(this.m_subtitleLabel, 0);
            this.Controls.SetChildIndex(this.m_headerPicture, 0);
            this.Controls.SetChildIndex(this.m_btShowProperties, 0);
            ((System.ComponentModel.ISupportInitialize)(this.m_textLocalizer)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion Windows Form Designer generated code

        #region Wizard Actions
        /// /////////////////////////////////////////////////////////////////////
        /// <summary>
        /// Method will be called just before the page is displayed and gives
        /// you a chance to do any last minute initializations.  You can also 
        /// use <B>m_Referencer.SetWizardButtons()</B> to modify the state of 
        /// the buttons on the wizard.    
        /// </summary>
        protected override bool OnSetActive()
        {
            // When the base class refuses activation, nothing is loaded and the page reports
            // failure.
            if (!base.OnSetActive())
                return false;
            // Only Back and Next are offered; Finish is not available from this page.
            Wizard.SetWizardButtons(WizardButton.Back | WizardButton.Next);
            // InitData runs on every activation; it parses only when no data exists, so coming
            // back from a later page keeps the user's choices unless the active database changed.
            InitData();
            return true;
        }//fn OnSetActive

        /// /////////////////////////////////////////////////////////////////////
        /// <summary>
        /// Called when the user clicks Next to advance to the next page.
        /// Return False to hold up data transfer while keeping the wizard on the
        /// current page or return True to allow the wizard to advance you to
        /// the next page.  You can also return non-NULL text to pop up an error
        /// which you can use to explain to the user why you prevented them from
        /// moving forward.
        /// </summary>
        protected override string OnWizardNext()
        {
            // When SaveData rejects the page it has already shown its warning and null is
            // returned; otherwise an empty string is returned to the wizard.
            if (!SaveData())
            {
                return null;
            }
            else
            {
                return "";
            }
        }//fn OnWizardNext
        #endregion Wizard Actions

        #region Select Building Blocks
        /// /////////////////////////////////////////////////////////////////////
        /// <summary>
        /// Méthode permettant de charger dans le DataModelManger les ressources
        /// contenus dans le Repository.
        /// </summary>
        private void InitData()
        {
            // Repaints the page before the parse so it is drawn fully behind the modal progress
            // dialog.
            Refresh();
			Cursor.Current = Cursors.WaitCursor;
            try
            {
                //Copy current check state
                m_iCWMTreeDataObject = m_iCWMBuilder.CWMTreeDataObject;
                // A tree was built before. If its database name differs from the active database
                // (for example the user went back and chose another one), the parsed children and
                // both trees are cleared so the parse below runs again.
                if (m_CWMNodeDatabase != null)
                {
                    TreeDataObject obj = m_CWMNodeDatabase.Tag as TreeDataObject;
                    if(!obj.Name.Equals(m_iCWMBuilder.ActiveProperties.ActiveDatabase))
                    {
                        m_iCWMBuilder.CWMTreeDataObject.ChildNodes.Clear();
                        m_CWMTreeList.Nodes.Clear();
                        m_BOTreeList.Nodes.Clear();
                    }
                }
                
	            // Parse only when no data exists: on first activation or after the reset above.
	            if (m_iCWMTreeDataObject.ChildNodes.Count == 0)
                {
                    // The progress handler is attached only for the parse; it is removed after the
                    // dialog closes and again in the catch block.
                    m_iCWMBuilder.OnCompletedParseCWMFile += new UniverseBuilder.CompletedParseCWMFileHandler(this.OnCompletedParseCWM);

                    // The dialog is given parseCWMFile as its job; its modal result tells whether
                    // the parse ran to completion.
                    BusinessObjects.Bridges.Plugin.Common.Tools.Job.FunctionToThread function = new BusinessObjects.Bridges.Plugin.Common.Tools.Job.FunctionToThread(this.parseCWMFile);
                    myProgressDialog = new ProgressDialog(function, "Parse CWM file");

                    DialogResult result = myProgressDialog.ShowDialog(ParentForm);
                    myProgressDialog.Dispose();

                    m_iCWMBuilder.OnCompletedParseCWMFile -= new UniverseBuilder.CompletedParseCWMFileHandler(this.OnCompletedParseCWM); 
                    
                    // Cancel covers both a user cancel and a parse failure. A non-empty Error
                    // becomes an exception handled by the catch below; otherwise the whole wizard
                    // is closed with Cancel.
                    if (result == DialogResult.Cancel)
                    {
                        if (myProgressDialog.Error.Length != 0)
                            throw new Exception(myProgressDialog.Error);
                        
                        ParentForm.DialogResult = DialogResult.Cancel;
                        ParentForm.Close();
                        // The early return skips the cursor reset at the end of the method, so the
                        // cursor is restored here.
                        Cursor.Current = Cursors.Default;
                        return;
                    }

                    //Remplissage de l'arborescence CWM.
                    FillCWMTreeView();
                }                
                // Runs even when the existing trees were kept, so the buttons match the current
                // trees.
                enableButtons();
            }
            catch (Exception error)
            {
                // Removing the handler here covers exceptions thrown before the normal removal
                // after the dialog.
                m_iCWMBuilder.OnCompletedParseCWMFile -= new UniverseBuilder.CompletedParseCWMFileHandler(this.OnCompletedParseCWM); 

                // Any loading failure is shown to the user and ends the whole wizard with Cancel.
                MessageBox.Show(error.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                ParentForm.DialogResult = DialogResult.Cancel;
                ParentForm.Close();
            }
            
            Cursor.Current = Cursors.Default;
        }//fn InitData

        /// /////////////////////////////////////////////////////////////////////
        private void parseCWMFile()
        {
            // Job run by the progress dialog: it builds the builder's data objects from the
            // configured CWM file for the active database and touches no control of this page.
            m_iCWMBuilder.createCWMTreeDataObjectForCreation(m_iCWMBuilder.ActiveProperties.CWMFile, m_iCWMBuilder.ActiveProperties.ActiveDatabase);
        }

        /// /////////////////////////////////////////////////////////////////////
        private bool SaveData()
        {
            // The BO tree has nodes only when the database object is checked, so an empty tree
            // means nothing was chosen.
            if (m_BOTreeList.Nodes.Count == 0)
            {
				MessageBox.Show(ResourceMgr.ID_ERROR_BUCEP_SELECT, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false; 
            }
            return true;
        }//fn SaveData

        /// /////////////////////////////////////////////////////////////////////
        /// <summary>
        /// Raised when the element has been parsed
        /// </summary>
        /// <param name="nPercent">progress of the parsing, in percent</param>
        private void OnCompletedParseCWM(int nPercent)
        {
            // Progress is forwarded only while a dialog has been created; otherwise the event is
            // ignored.
            if (myProgressDialog != null)
                myProgressDialog.OnCompleted(nPercent);
        }//fn OnCompletedParseCWM
        #endregion Select Building Blocks
        #region Set up business view
        /// /////////////////////////////////////////////////////////////////////
        private void FillCWMTreeView()
        {
            // The whole rebuild happens between BeginUpdate and EndUpdate so the tree is redrawn
            // once. Expansion comes from each data object's Expanded flag, and then the root view
            // is opened.
            m_CWMTreeList.BeginUpdate();
            m_CWMTreeList.Nodes.Clear();
            
            // Besides creating nodes, this points every data object's Tag at its new node. Node
            // references taken before this call no longer belong to the tree, which is why callers
            // read Tag again afterwards.
            parseCWMTreeDataObject(m_iCWMTreeDataObject);

            expandCWMRootNode();

            m_CWMTreeList.EndUpdate();
            m_CWMTreeList.Focus();
        }//fn FillCWMTreeView

        /// /////////////////////////////////////////////////////////////////////
        private void expandCWMRootNode()
        {
            // Opens the database node and its first child and selects the database node, so the
            // user starts on the first level.
            if (m_CWMNodeDatabase != null)
            {
                m_CWMNodeDatabase.Expand();
                if (m_CWMNodeDatabase.Nodes.Count > 0)
                {
                    m_CWMNodeDatabase.Nodes[0].Expand();
                }
                m_CWMNodeDatabase.Selected = true;
            }
        }//fn expandCWMRootNode

        /// /////////////////////////////////////////////////////////////////////
        private void FillBOTreeView(ActionPerformed tAction)
        {
            // The BO tree keeps no state of its own: each call clears it and derives it again from
            // the check flags on the data objects.
            m_BOTreeList.BeginUpdate ();
            m_BOTreeList.Nodes.Clear();
			
            // Only the root's first child is used, as the database object; when it is not checked
            // the BO tree stays empty and SaveData will refuse Next.
            TreeDataObject iTreeDataObject = m_iCWMTreeDataObject.ChildNodes[0] as TreeDataObject;
            if(iTreeDataObject.Checked)
            {
                // Every node in the BO tree is included by definition, so it uses plain images
                // only, starting with the database image here.
                m_BONodeDatabase			= new GTLTreeNode();
                m_BONodeDatabase.Text		= iTreeDataObject.Name;
                m_BONodeDatabase.Tag		= iTreeDataObject;
                m_BONodeDatabase.ImageIndex = m_nDatabaseImgIdx;
                m_BONodeDatabase.SelectedImageIndex = m_nDatabaseImgIdx;

                m_BOTreeList.Nodes.Add(m_BONodeDatabase);

                parseBOTreeDataObject(iTreeDataObject, m_BONodeDatabase, tAction);
                // parseBOTreeDataObject may already have selected a node for the action. Only if
                // it did not is the database node selected, so the BO tree always has a selection
                // when it has content and enableRemoveButtons enables removing.
                if (m_BOTreeList.SelectedNodes.Count == 0)
                {
                    m_BOTreeList.FocusedNode = m_BONodeDatabase;
                    m_BONodeDatabase.Selected = true;
                }

                expandBORootNode();
            }

            m_BOTreeList.EndUpdate();
            m_BOTreeList.Focus();
        }//fn FillBOTreeView

        /// /////////////////////////////////////////////////////////////////////
        private void expandBORootNode()
        {
            if (m_BONodeDatabase != null)
            {
                m_BONodeDatabase.Expand();
                if (m_BONodeDatabase.Nodes.Count > 0)
                {
                    m_BONodeDatabase.Nodes[0].Expand();
                }
                // Fallback only: a selection made earlier by parseBOTreeDataObject or
                // FillBOTreeView is kept.
                if (m_BOTreeList.SelectedNodes.Count == 0)
                {
                    m_BONodeDatabase.Selected = true;
                }
            }
        }//fn expandBORootNode

        /// ////////////////////////////////////////////////////////////////////
        /// <summary>
        /// Remplissage de l'arboressence CWM
        /// </summary>
        private void parseCWMTreeDataObject(TreeDataObject iTreeDataObject)
        {
            // Recursive walk that creates one CWM node for each child. It links node and data
            // object through their Tag fields and attaches the node under its parent's node. It
            // descends into databases, schemas, tables, columns, facts, details and measures, and
            // treats the property types as leaves.
            GTLTreeNode iNode = null;
            GTLTreeNode iPNode = null;
            foreach (TreeDataObject iChildTreeDataObject in iTreeDataObject.ChildNodes)
            {
                // Parents are handled before their children, so when a child is attached,
                // Parent.Tag already holds the parent's node from this same rebuild.
                iChildTreeDataObject.Tag = null;
                iNode				    = new GTLTreeNode();
                iPNode                  = null;
                iNode.Text              = iChildTreeDataObject.Name;
                iNode.Tag               = iChildTreeDataObject;
                iChildTreeDataObject.Tag = iNode;

                switch (iChildTreeDataObject.Type)
                {
                    // The database is the only type added at the top level of the tree; every
                    // other type goes under the node in its parent's Tag.
                    case TreeDataObject.tTreeDataObjectType.tDATAOBJECTTYPE_DATABASE:
                        m_CWMNodeDatabase    = iNode;
                        m_CWMTreeList.Nodes.Add(m_CWMNodeDatabase);
                        if (iChildTreeDataObject.Checked)
                        {
                            iNode.ImageIndex = m_nDatabaseSelectedImgIdx;
                            iNode.SelectedImageIndex = m_nDatabaseSelectedImgIdx;
                        }
                        else
                        {
                            iNode.ImageIndex = m_nDatabaseImgIdx;
                            iNode.SelectedImageIndex = m_nDatabaseImgIdx;
                        }
                        parseCWMTreeDataObject(iChildTreeDataObject);
                        break;
                    case TreeDataObject.tTreeDataObjectType.tDATAOBJECTTYPE_SCHEMA:
                        if (iChildTreeDataObject.Checked)
                        {
                            iNode.ImageIndex = m_nSchemaSelectedImgIdx;
                            iNode.SelectedImageIndex = m_nSchemaSelectedImgIdx;
                        }
                        else
                        {
                            iNode.ImageIndex = m_nSchemaImgIdx;
                            iNode.SelectedImageIndex = m_nSchemaImgIdx;
                        }
                        iPNode  = iChildTreeDataObject.Parent.Tag as GTLTreeNode;
                        iPNode.Nodes.Add(iNode);
                        parseCWMTreeDataObject(iChildTreeDataObject);
                        break;
                    case TreeDataObject.tTreeDataObjectType.tDATAOBJECTTYPE_TABLE:
                        if (iChildTreeDataObject.Checked)
                        {
                            iNode.ImageIndex = m_nTableSelectedImgIdx;
                            iNode.SelectedImageIndex = m_nTableSelectedImgIdx;
                        }
                        else
                        {
                            iNode.ImageIndex = m_nTableImgIdx;
                            iNode.SelectedImageIndex = m_nTableImgIdx;
                        }
                        iPNode  = iChildTreeDataObject.Parent.Tag as GTLTreeNode;
                        iPNode.Nodes.Add(iNode);
                        parseCWMTreeDataObject(iChildTreeDataObject);
                        break;
                    case TreeDataObject.tTreeDataObjectType.tDATAOBJECTTYPE_COLUMN:
                        if (iChildTreeDataObject.Checked)
                        {
                            iNode.ImageIndex = m_nColumnSelectedImgIdx;
                            iNode.SelectedImageIndex = m_nColumnSelectedImgIdx;
                        }
                        else
                        {
                            iNode.ImageIndex = m_nColumnImgIdx;
                            iNode.SelectedImageIndex = m_nColumnImgIdx;
                        }
                        iPNode  = iChildTreeDataObject.Parent.Tag as GTLTreeNode;
                        iPNode.Nodes.Add(iNode);
                        parseCWMTreeDataObject(iChildTreeDataObject);
                        break;
                    // Property types are leaves: they are attached under their parent but not
                    // walked into.
                    case TreeDataObject.tTreeDataObjectType.tDATAOBJECTTYPE_PROPERTY_BUSINESSNAME:
                        if (iChildTreeDataObject.Checked)
                        {
                            iNode.ImageIndex = m_nBusinessNameSelectedImgIdx;
                            iNode.SelectedImageIndex = m_nBusinessNameSelectedImgIdx;
                        } 
                        else
                        {
                            iNode.ImageIndex = m_nBusinessNameImgIdx;
                            iNode.SelectedImageIndex = m_nBusinessNameImgIdx;
                        }
                        iPNode  = iChildTreeDataObject.Parent.Tag as GTLTreeNode;
                        iPNode.Nodes.Add(iNode);
                        break;
                    case TreeDataObject.tTreeDataObjectType.tDATAOBJECTTYPE_PROPERTY_BUSINESSDESCRIPTION:
                        if (iChildTreeDataObject.Checked)
                        {
                            iNode.ImageIndex = m_nBusinessDescriptionSelectedImgIdx;
                            iNode.SelectedImageIndex = m_nBusinessDescriptionSelectedImgIdx;
                        } 
                        else
                        {
                            iNode.ImageIndex = m_nBusinessDescriptionImgIdx;
                            iNode.SelectedImageIndex = m_nBusinessDescriptionImgIdx;
                        }
                        iPNode  = iChildTreeDataObject.Parent.Tag as GTLTreeNode;
                        iPNode.Nodes.Add(iNode);
                        break;
                    case TreeDataObject.tTreeDataObjectType.tDATAOBJECTTYPE_PROPERTY_TECHNICALDESCRIPTION:
                        if (iChildTreeDataObject.Checked)
                        {
                            iNode.ImageIndex = m_nTechnicalDescriptionSelectedImgIdx;
                            iNode.SelectedImageIndex = m_nTechnicalDescriptionSelectedImgIdx;
                        } 
                        else
                        {
                            iNode.ImageIndex = m_nTechnicalDescriptionImgIdx;
                            iNode.SelectedImageIndex = m_nTechnicalDescriptionImgIdx;
                        }
                        iPNode  = iChildTreeDataObject.Parent.Tag as GTLTreeNode;
                        iPNode.Nodes.Add(iNode);
                        break;
                    case TreeDataObject.tTreeDataObjectType.tDATAOBJECTTYPE_PROPERTY_LINEAGE:
                        if (iChildTreeDataObject.Checked)
                        {
                            iNode.ImageIndex = m_nLineageSelectedImgIdx;
                            iNode.SelectedImageIndex = m_nLineageSelectedImgIdx;
                        } 
                        else
                        {
                            iNode.ImageIndex = m_nLineageImgIdx;
                            iNode.SelectedImageIndex = m_nLineageImgIdx;
                        }
                        iPNode  = iChildTreeDataObject.Parent.Tag as GTLTreeNode;
                        iPNode.Nodes.Add(iNode);
                        break;
                    case TreeDataObject.tTreeDataObjectType.tDATAOBJECTTYPE_PROPERTY_MAPPING:
                        if (iChildTreeDataObject.Checked)
                        {
                            iNode.ImageIndex = m_nMappingSelectedImgIdx;
                            iNode.SelectedImageIndex = m_nMappingSelectedImgIdx;
                        }
                        else
                        {
                            iNode.ImageIndex = m_nMappingImgIdx;
                            iNode.SelectedImageIndex = m_nMappingImgIdx;
                        }
                        iPNode  = iChildTreeDataObject.Parent.Tag as GTLTreeNode;
                        iPNode.Nodes.Add(iNode);
                        break;
                    case TreeDataObject.tTreeDataObjectType.tDATAOBJECTTYPE_FACT:
                        if (iChildTreeDataObject.Checked)
                        {
                            iNode.ImageIndex = m_nFactSelectedImgIdx;
                            iNode.SelectedImageIndex = m_nFactSelectedImgIdx;
                        }
                        else
                        {
                            iNode.ImageIndex = m_nFactImgIdx;
                            iNode.SelectedImageIndex = m_nFactImgIdx;
                        }
                        iPNode  = iChildTreeDataObject.Parent.Tag as GTLTreeNode;
                        iPNode.Nodes.Add(iNode);
                        parseCWMTreeDataObject(iChildTreeDataObject);
                        break;
                    case TreeDataObject.tTreeDataObjectType.tDATAOBJECTTYPE_DETAIL:
                        if (iChildTreeDataObject.Checked)
                        {
                            iNode.ImageIndex = m_nDetailSelectedImgIdx;
                            iNode.SelectedImageIndex = m_nDetailSelectedImgIdx;
                        } 
                        else
                        {
                            iNode.ImageIndex = m_nDetailImgIdx;
                            iNode.SelectedImageIndex = m_nDetailImgIdx;
                        }
                        iPNode  = iChildTreeDataObject.Parent.Tag as GTLTreeNode;
                        iPNode.Nodes.Add(iNode);
                        parseCWMTreeDataObject(iChildTreeDataObject);
                        break;
                    case TreeDataObject.tTreeDataObjectType.tDATAOBJECTTYPE_MEASURE:
                        if (iChildTreeDataObject.Checked)
                        {
                            iNode.ImageIndex = m_nMeasureSelectedImgIdx;
                            iNode.SelectedImageIndex = m_nMeasureSelectedImgIdx;
                        } 
                        else
                        {
                            iNode.ImageIndex = m_nMeasureImgIdx;
                            iNode.SelectedImageIndex = m_nMeasureImgIdx;
                        }
                        iPNode  = iChildTreeDataObject.Parent.Tag as GTLTreeNode;
                        iPNode.Nodes.Add(iNode);
                        parseCWMTreeDataObject(iChildTreeDataObject);
                        break;
                    // An unknown type breaks into an attached debugger; its node still gets a
                    // check state but is never added to the tree.
                    default:
                        System.Diagnostics.Debugger.Break();
                        break;
                }

                // The shown state is derived from the children rather than taken from the object's
                // flag. For example, a table with 3 columns of which 1 is checked shows
                // Indeterminate.
                iNode.Checked = getNodeCheckState(iChildTreeDataObject);
                // Restores the expansion the user last chose, which the expand and collapse
                // handlers store in the data object.
                if (iChildTreeDataObject.Expanded)
                    iNode.Expand();
                else
                    iNode.Collapse();
            }
        }//fn parseCWMTreeDataObject

        /// ////////////////////////////////////////////////////////////////////
        /// <summary>
        /// Remplissage de l'arboressence Businessview
        /// </summary>
        private void parseBOTreeDataObject(TreeDataObject iTreeDataObject, GTLTreeNode parentNode, ActionPerformed tAction)
        {
            // Walks the same hierarchy as parseCWMTreeDataObject but builds BO nodes under
            // parentNode. After each child is added (and its subtree filled), a node is selected
            // according to tAction.
            GTLTreeNode iNode       = null;
			GTLTreeNode cwmNode = null;
            foreach (TreeDataObject iChildTreeDataObject in iTreeDataObject.ChildNodes)
            {
                // Skipping an Unchecked object skips its whole subtree. A container with some
                // checked children is Indeterminate, so it appears here holding just those
                // children.
                if (getNodeCheckState(iChildTreeDataObject) == CheckState.Unchecked)
                    continue;
                iNode               = new GTLTreeNode();
                iNode.Text			= iChildTreeDataObject.Name;
                iNode.Tag			= iChildTreeDataObject;
                switch (iChildTreeDataObject.Type)
                {
                    case TreeDataObject.tTreeDataObjectType.tDATAOBJECTTYPE_SCHEMA:
                        iNode.ImageIndex = m_nSchemaImgIdx;
                        iNode.SelectedImageIndex = m_nSchemaImgIdx;
                        parentNode.Nodes.Add(iNode);
                        parseBOTreeDataObject(iChildTreeDataObject, iNode, tAction);
                        break;
                    case TreeDataObject.tTreeDataObjectType.tDATAOBJECTTYPE_TABLE:
                        iNode.ImageIndex = m_nTableImgIdx;
                        iNode.SelectedImageIndex = m_nTableImgIdx;
                        parentNode.Nodes.Add(iNode);
                        parseBOTreeDataObject(iChildTreeDataObject, iNode, tAction);
                        break;
                    case TreeDataObject.tTreeDataObjectType.tDATAOBJECTTYPE_FACT:
                        iNode.ImageIndex = m_nFactImgIdx;
                        iNode.SelectedImageIndex = m_nFactImgIdx;
                        parentNode.Nodes.Add(iNode);
                        parseBOTreeDataObject(iChildTreeDataObject, iNode, tAction);
                        break;
                    case TreeDataObject.tTreeDataObjectType.tDATAOBJECTTYPE_COLUMN:
                        iNode.ImageIndex = m_nColumnImgIdx;
                        iNode.SelectedImageIndex = m_nColumnImgIdx;
                        parentNode.Nodes.Add(iNode);
                        parseBOTreeDataObject(iChildTreeDataObject, iNode, tAction);
                        break;
                    case TreeDataObject.tTreeDataObjectType.tDATAOBJECTTYPE_DETAIL:
                        iNode.ImageIndex = m_nDetailImgIdx;
                        iNode.SelectedImageIndex = m_nDetailImgIdx;
                        parentNode.Nodes.Add(iNode);
                        parseBOTreeDataObject(iChildTreeDataObject, iNode, tAction);
                        break;
                    case TreeDataObject.tTreeDataObjectType.tDATAOBJECTTYPE_MEASURE:
                        iNode.ImageIndex = m_nMeasureImgIdx;
                        iNode.SelectedImageIndex = m_nMeasureImgIdx;
                        parentNode.Nodes.Add(iNode);
                        parseBOTreeDataObject(iChildTreeDataObject, iNode, tAction);
                        break;
                    case TreeDataObject.tTreeDataObjectType.tDATAOBJECTTYPE_PROPERTY_BUSINESSNAME:
                        iNode.ImageIndex = m_nBusinessNameImgIdx;
                        iNode.SelectedImageIndex = m_nBusinessNameImgIdx;
                        parentNode.Nodes.Add(iNode);
                        break;
                    case TreeDataObject.tTreeDataObjectType.tDATAOBJECTTYPE_PROPERTY_BUSINESSDESCRIPTION:
                        iNode.ImageIndex = m_nBusinessDescriptionImgIdx;
                        iNode.SelectedImageIndex = m_nBusinessDescriptionImgIdx;
                        parentNode.Nodes.Add(iNode);
                        break;
                    case TreeDataObject.tTreeDataObjectType.tDATAOBJECTTYPE_PROPERTY_TECHNICALDESCRIPTION:
                        iNode.ImageIndex = m_nTechnicalDescriptionImgIdx;
                        iNode.SelectedImageIndex = m_nTechnicalDescriptionImgIdx;
                        parentNode.Nodes.Add(iNode);
                        break;
                    case TreeDataObject.tTreeDataObjectType.tDATAOBJECTTYPE_PROPERTY_MAPPING:
                        iNode.ImageIndex = m_nMappingImgIdx;
                        iNode.SelectedImageIndex = m_nMappingImgIdx;
                        parentNode.Nodes.Add(iNode);
                        break;
                    case TreeDataObject.tTreeDataObjectType.tDATAOBJECTTYPE_PROPERTY_LINEAGE:
                        iNode.ImageIndex = m_nLineageImgIdx;
                        iNode.SelectedImageIndex = m_nLineageImgIdx;
                        parentNode.Nodes.Add(iNode);
                        break;
                    default:
                        System.Diagnostics.Debugger.Break();
                        break;
                }

                // Runs once per added child, after that child's subtree has been filled; for Add
                // and Remove the choice depends on which CWM node is selected before the CWM tree
                // is refilled.
                switch (tAction)
                {
                    case ActionPerformed.Add:
                        // The data object's Tag still points at the CWM node from before
                        // FillCWMTreeView, because the click handlers fill the BO tree first. So
                        // the BO copy of the element the user added gets the selection.
                        cwmNode = iChildTreeDataObject.Tag as GTLTreeNode;
                        if (cwmNode != null && cwmNode.Selected)
                        {
                            m_BOTreeList.FocusedNode = iNode;
                            iNode.Selected = true;
                        }
                        break;
                    case ActionPerformed.AddAll:                        
                        m_BOTreeList.FocusedNode = m_BONodeDatabase;
                        m_BONodeDatabase.Selected = true;
                        break;
                    // The remove handler has just selected the removed node's CWM parent. When
                    // that parent is still shown here, its first remaining BO child is selected,
                    // or the parent itself when nothing remains under it.
                    case ActionPerformed.Remove:
                        cwmNode = iChildTreeDataObject.Tag as GTLTreeNode;
                        if (cwmNode.Selected)
                        {
                            if (iNode.Nodes.Count > 0)
                            {
                                m_BOTreeList.FocusedNode = iNode.Nodes[0];
                                iNode.Nodes[0].Selected = true;
                            }
                            else
                            {
                                m_BOTreeList.FocusedNode = iNode;
                                iNode.Selected = true;
                            }
                        }
                        break;
                    // RemoveAll, AddAll and any other value all select the BO database node.
                    case ActionPerformed.RemoveAll:
                        m_BOTreeList.FocusedNode = m_BONodeDatabase;
                        m_BONodeDatabase.Selected = true;
                        break;
                    default:
                        m_BOTreeList.FocusedNode = m_BONodeDatabase;
                        m_BONodeDatabase.Selected = true;
                        break;
                }
            }
        }//fn parseBOTreeDataObject
        #endregion Register Persistence Data Source
        #region Control Events
        /// /////////////////////////////////////////////////////////////////////
        private void updateExpandStateChilds(GTLTreeNode node)
        {
            // Copies the expanded flag of this node and of every node below it into the data
            // objects, so the next rebuild of the CWM tree restores the same layout.
            TreeDataObject iTreeDataObject = node.Tag as TreeDataObject;
			if(iTreeDataObject != null)
				iTreeDataObject.Expanded = node.IsExpanded;
            foreach (GTLTreeNode childNode in node.Nodes)
            {
                updateExpandStateChilds(childNode);
            }
        }//fn updateExpandStateChilds

        /// /////////////////////////////////////////////////////////////////////
        private void updateObjectAndChildsCheckState(TreeDataObject obj, GTLTreeNode node)
        {
            // Gives obj and all its descendants the state of the node the user acted on. Each
            // object's Checked becomes true for Checked or Indeterminate, and each object's own
            // CWM node receives the same CheckState.
            obj.Checked = getNodeState(node);
            // Every object reached must have its CWM node in Tag, which holds for any object that
            // parseCWMTreeDataObject has processed.
            GTLTreeNode objNode = (obj.Tag as GTLTreeNode);
            objNode.Checked = node.Checked;
            foreach (TreeDataObject iTreeDataObject in obj.ChildNodes)
            {
                updateObjectAndChildsCheckState(iTreeDataObject, node);
            }
        }//fn updateObjectAndChildsCheckState

        /// /////////////////////////////////////////////////////////////////////
        private void updateParentCheckState(TreeDataObject obj)
        {
            // Recomputes the ancestors bottom-up after a change. The walk stops at a node with no
            // parent node or an object with no parent.
            GTLTreeNode node = (obj.Tag as GTLTreeNode).Parent;
            if(node == null)
                return;
            TreeDataObject parent = obj.Parent;
            if(parent == null)
                return;
		    
			int count;
            // The count is compared with the number of children. For example, 2 of 5 checked gives
            // Indeterminate, and 5 of 5 gives Checked.
            count = parent.countCheckedChildObject();
            
			// When no child is checked, tables, facts, columns, details and measures still show
			// Checked, while schemas and the database become Unchecked.
			if (count == parent.ChildNodes.Count)
				node.Checked = CheckState.Checked;
			else if (count < parent.ChildNodes.Count && count != 0)
				node.Checked = CheckState.Indeterminate;
			else if (parent.Type == TreeDataObject.tTreeDataObjectType.tDATAOBJECTTYPE_TABLE || parent.Type == TreeDataObject.tTreeDataObjectType.tDATAOBJECTTYPE_FACT || parent.Type == TreeDataObject.tTreeDataObjectType.tDATAOBJECTTYPE_COLUMN || parent.Type == TreeDataObject.tTreeDataObjectType.tDATAOBJECTTYPE_DETAIL || parent.Type == TreeDataObject.tTreeDataObjectType.tDATAOBJECTTYPE_MEASURE)
                node.Checked = CheckState.Checked;
			else
                node.Checked = CheckState.Unchecked;
            // The parent's flag follows its node's new state, and then the walk moves one level
            // up.
            parent.Checked = getNodeState(node);
            updateParentCheckState(parent);
        }//fn updateParentCheckState

        /// /////////////////////////////////////////////////////////////////////
        private CheckState getNodeCheckState(TreeDataObject obj)
        {
            // With no checked child, the object's own flag decides; this is the rule for leaves
            // such as properties and for containers whose children are all unchecked. With all
            // children checked the result is Checked, and with some checked it is Indeterminate.
            int count = obj.countCheckedChildObject();
            if (count == 0)
            {
                if (!obj.Checked)
                    return CheckState.Unchecked;
                return CheckState.Checked;
            }
            else if (count == obj.ChildNodes.Count)
                return CheckState.Checked;
            else if (count < obj.ChildNodes.Count && count != 0)
                return CheckState.Indeterminate;
            return CheckState.Unchecked;
        }//fn getNodeCheckState

        /// /////////////////////////////////////////////////////////////////////
        private bool getNodeState(GTLTreeNode node)
        {
            // Indeterminate counts as chosen, so a partly chosen container stays included.
            if (node.Checked == CheckState.Checked || node.Checked == CheckState.Indeterminate)
                return true;
            return false;
        }//fn getNodeState
        #endregion Control Events
        #region Interface Events
        /// /////////////////////////////////////////////////////////////////////
        private void m_AddButton_Click(object sender, System.EventArgs e)
        {
            // Nothing happens without a CWM selection, and only the first selected node is used.
            if (m_CWMTreeList.SelectedNodes.Count == 0)
                return;

            GTLTreeNode node                = m_CWMTreeList.SelectedNodes[0] as GTLTreeNode;
            // The node is marked Checked first, because updateObjectAndChildsCheckState copies
            // this node's state onto the object and all its descendants.
            node.Checked                    = CheckState.Checked;
            TreeDataObject iTreeDataObject  = node.Tag as TreeDataObject;
            updateObjectAndChildsCheckState(iTreeDataObject, node);
            updateParentCheckState(iTreeDataObject);

            TreeDataObject associateObject = null;
            GTLTreeNode associateNode = null;
            // A detail with associated objects also checks the first of them; the same happens
            // when the added element's parent is such a detail. The associated object then goes
            // through the same down-and-up update.
            if (iTreeDataObject.Type.Equals(TreeDataObject.tTreeDataObjectType.tDATAOBJECTTYPE_DETAIL) && iTreeDataObject.AssociatedNodes.Count > 0)
            {
                associateObject = iTreeDataObject.AssociatedNodes[0] as TreeDataObject;
                associateNode = associateObject.Tag as GTLTreeNode;
                associateNode.Checked = CheckState.Checked;
                updateObjectAndChildsCheckState(associateObject, associateNode);
                updateParentCheckState(associateObject);
            }
            else if (iTreeDataObject.Parent != null && iTreeDataObject.Parent.Type.Equals(TreeDataObject.tTreeDataObjectType.tDATAOBJECTTYPE_DETAIL) && iTreeDataObject.Parent.AssociatedNodes.Count > 0)
            {
                associateObject = iTreeDataObject.Parent.AssociatedNodes[0] as TreeDataObject;
                associateNode = associateObject.Tag as GTLTreeNode;
                associateNode.Checked = CheckState.Checked;
                updateObjectAndChildsCheckState(associateObject, associateNode);
                updateParentCheckState(associateObject);
            }

            // The BO tree is refilled first, because its Add selection reads the Selected flag of
            // the old CWM node through the data object's Tag, and FillCWMTreeView replaces those
            // nodes.
            FillBOTreeView(ActionPerformed.Add);
            FillCWMTreeView();

            // Tag is read again because FillCWMTreeView created new nodes; the same element is
            // then focused and selected in the rebuilt tree.
            node = iTreeDataObject.Tag as GTLTreeNode;
            if (node != null)
            {
                m_CWMTreeList.FocusedNode = node;
                node.Selected = true;
            }
            enableButtons();
        }//fn m_AddButton_Click

        /// /////////////////////////////////////////////////////////////////////
        private void m_AddAllButton_Click(object sender, System.EventArgs e)
        {
			// Nothing can be added before the CWM tree has been built.
			if (m_CWMNodeDatabase == null)
			{
				return;
			}

            // Checking the database node checks every object below it through
            // updateObjectAndChildsCheckState.
            m_CWMNodeDatabase.Checked = CheckState.Checked;
            TreeDataObject iTreeDataObject = m_CWMNodeDatabase.Tag as TreeDataObject;
            updateObjectAndChildsCheckState(iTreeDataObject, m_CWMNodeDatabase);
            updateParentCheckState(iTreeDataObject);

            FillBOTreeView(ActionPerformed.AddAll);
            FillCWMTreeView();
            enableButtons();
       }//fn m_AddAllButton_Click

        /// /////////////////////////////////////////////////////////////////////
        private void m_RemoveButton_Click(object sender, System.EventArgs e)
        {
            // Removal starts from the BO selection; the selected node's data object leads back to
            // its CWM node through its Tag.
            if (m_BOTreeList.SelectedNodes.Count == 0)
                return;

            // The CWM tree may have no selection; its node is looked up again after the refill.
            GTLTreeNode cwmNode         = m_CWMTreeList.SelectedNodes.Count != 0 ? m_CWMTreeList.SelectedNodes[0] as GTLTreeNode : null;
            object tag                  = cwmNode != null ? cwmNode.Tag : null;
            
            GTLTreeNode boNode          = m_BOTreeList.SelectedNodes[0] as GTLTreeNode;
            TreeDataObject boObj        = boNode.Tag as TreeDataObject;
            // BO nodes carry the data object, and the data object carries the CWM node, so this is
            // the CWM node of the selected BO element.
            GTLTreeNode cwmChildNode    = boObj.Tag as GTLTreeNode;

            cwmChildNode.Checked        = CheckState.Unchecked; 
            // The CWM selection moves to the removed node's parent; the Remove case in
            // parseBOTreeDataObject reads that selection to pick the next BO node.
            m_CWMTreeList.ClearSelection(); 
            if (cwmChildNode.Parent != null)
				cwmChildNode.Parent.Selected  = true; 
            updateObjectAndChildsCheckState(boObj, cwmChildNode);
            updateParentCheckState(boObj);

            // modification spécifique au détail
            if (boObj.AssociatedNodes.Count > 0)
            {
                GTLTreeNode associateCWMNode = null;
                // Every associated object is unchecked here, each followed by the same down-and-up
                // update as the main element.
                foreach (TreeDataObject associateObj in boObj.AssociatedNodes)
                {
                    associateCWMNode = associateObj.Tag as GTLTreeNode;
                    associateCWMNode.Checked = CheckState.Unchecked;
                    updateObjectAndChildsCheckState(associateObj, associateCWMNode);
                    updateParentCheckState(associateObj);
                }
            }

            // Same order as in Add: the BO refill must read the CWM selection before
            // FillCWMTreeView replaces the nodes.
            FillBOTreeView(ActionPerformed.Remove);
            FillCWMTreeView();

            // After both refills the removed element's new CWM node is focused and selected.
            cwmNode = boObj.Tag as GTLTreeNode;
            if (cwmNode != null)
            {
                m_CWMTreeList.FocusedNode = cwmNode;
                cwmNode.Selected = true;
            }
            enableButtons();
        }//fn m_RemoveButton_Click

        /// /////////////////////////////////////////////////////////////////////
        private void m_RemoveAllButton_Click(object sender, System.EventArgs e)
        {
            if (m_CWMNodeDatabase == null)
            {
                return;
            }
            m_CWMNodeDatabase.Checked   = CheckState.Unchecked;
            TreeDataObject iTreeDataObject = m_CWMNodeDatabase.Tag as TreeDataObject;
            // The flag is cleared directly, and updateObjectAndChildsCheckState below also clears
            // it from the Unchecked node state.
            iTreeDataObject.Checked     = false;
            updateObjectAndChildsCheckState(iTreeDataObject, m_CWMNodeDatabase);
            updateParentCheckState(iTreeDataObject);
            
            FillBOTreeView(ActionPerformed.RemoveAll);
            FillCWMTreeView();
            enableButtons();
        }//fn m_RemoveAllButton_Click

        /// /////////////////////////////////////////////////////////////////////
        private void m_CWMTreeList_AfterCollapse(object source, GlacialComponents.Controls.GlacialTreeList.GTLEventArgs args)
        {
            // Both expand and collapse record the state of the whole affected subtree into the
            // data objects.
            updateExpandStateChilds(args.TreeNode);
        }

        /// /////////////////////////////////////////////////////////////////////
        private void m_CWMTreeList_AfterExpand(object source, GlacialComponents.Controls.GlacialTreeList.GTLEventArgs args)
        {
            updateExpandStateChilds(args.TreeNode);
        }
     
        /// /////////////////////////////////////////////////////////////////////
        private void m_btShowProperties_Click(object sender, System.EventArgs e)
        {
            // Expanding everything reveals the property leaves. The second press collapses the
            // tree and reopens only the database node and its first child.
            m_bShowProperties = !m_bShowProperties;
            if (m_bShowProperties)
            {
                m_btShowProperties.BackColor = SystemColors.InactiveCaptionText;
	            m_CWMTreeList.ExpandAll();
            }
            else
            {
                m_btShowProperties.BackColor = SystemColors.Control;
            	m_CWMTreeList.CollapseAll();
                expandCWMRootNode();
            }
            // The tooltip text is assigned again after each toggle.
            resetToolTips();
        }

        #endregion Interface Events
        #region Internal Use
        /// /////////////////////////////////////////////////////////////////////
        private void enableButtons()
        {
            enableRemoveButtons();
            enablePropertiesButton();
        }// fn enableButtons

        /// /////////////////////////////////////////////////////////////////////
        private void enableRemoveButtons()
        {
            // Both remove buttons follow the BO selection. FillBOTreeView selects a node whenever
            // it builds the database node, so they are enabled whenever the BO tree has content.
            if (m_BOTreeList.SelectedNodes.Count > 0)
            {
                m_RemoveButton.Enabled      = true;
                m_RemoveAllButton.Enabled   = true;
            }
            else
            {
                m_RemoveButton.Enabled      = false;
                m_RemoveAllButton.Enabled   = false;
            }
        }//fn enableRemoveButtons

        /// /////////////////////////////////////////////////////////////////////
        private void enablePropertiesButton()
        {
            // The properties button starts disabled in the designer and is enabled once the CWM
            // tree has nodes.
            if(m_CWMTreeList.Nodes.Count > 0)
            {
                m_btShowProperties.Enabled = true;
            }
            else
            {
                m_btShowProperties.Enabled = false;
            }
        }// fn enablePropertiesButton
        
        /// /////////////////////////////////////////////////////////////////////
        /// <summary>
        /// Création des tooltips de la page.
        /// </summary>
        private void createButtonToolTips()
        {
            // Created on the component container so Dispose releases it along with the other
            // components.
            m_toolTipShowProperties                 = new ToolTip(this.components);

            // Delays are in milliseconds: the tip appears after 1 s, stays for 5 s and reappears
            // after 0.5 s when moving between controls. ShowAlways shows it even when the form is
            // not active.
            m_toolTipShowProperties.AutoPopDelay    = 5000;
            m_toolTipShowProperties.InitialDelay    = 1000;
            m_toolTipShowProperties.ReshowDelay     = 500;
            m_toolTipShowProperties.ShowAlways      = true;
            m_toolTipShowProperties.SetToolTip(this.m_btShowProperties, ResourceMgr.ID_BUCEP_TOOLTIP_SHOW_PROPERTIES);
        }//fn createButtonToolTips

        /// /////////////////////////////////////////////////////////////////////
        private void resetToolTips()
        {
            m_toolTipShowProperties.SetToolTip(this.m_btShowProperties, ResourceMgr.ID_BUCEP_TOOLTIP_SHOW_PROPERTIES);
        }//fn resetToolTIps

        /// /////////////////////////////////////////////////////////////////////
        private void initializeComponentLocalization()
        {
            // Replaces the designer's column headers with the localized names; the columns exist
            // only after InitializeComponent has run.
            m_CWMTreeList.Columns[0].Text = ResourceMgr.ID_BUCEP_GTL_CWM_COLUMN_NAME;
            m_BOTreeList.Columns[0].Text = ResourceMgr.ID_BUCEP_GTL_BO_COLUMN_NAME;
        }//fn initializeComponentLocalization
        #endregion Internal Use
    }
}
