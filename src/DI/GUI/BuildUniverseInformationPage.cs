/*
 * Lets the user pick a designer connection, name the universe and set the save and replace
 * options, then writes these choices into the builder's ActiveProperties. The constructor stores
 * the builder and designer wrapper and picks the title by mode. OnSetActive calls InitData, which
 * fills the connection list only while it is empty and loads the current properties into the
 * controls. OnWizardNext and OnWizardBack both call SaveData: Next validates and prompts, while
 * Back stores the input without prompting. Connection icons are swapped as the selection changes,
 * and the replace box is only enabled while automatic save is checked.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using BusinessObjects.Bridges.PluginInterface;
using BusinessObjects.Bridges.Plugin.DI.UniverseBuilderInterface;
using BusinessObjects.Bridges.Common.Windows.Forms.Wizard;
using BusinessObjects.Bridges.Common.DesignerSdkWrapper;

namespace BusinessObjects.Bridges.Plugin.DI.GUI
{
	public class BuildUniverseInformationPage : InteriorWizardPage
	{
		#region Private data

		/// <summary>
		/// Mode given to the constructor; it chooses the title text and is passed on to
		/// OptionsForm.
		/// </summary>
		private tModePluginBuilder	m_tModePluginBuilder;
		/// <summary>
		/// Builder whose ActiveProperties are read by InitData and written by SaveData and
		/// OptionsForm.
		/// </summary>
		private UniverseBuilder		m_iCWMBuilder;
		/// <summary>
		/// Supplies the connection list, the lookup of a connection by name, and the universe
		/// install directory.
		/// </summary>
		private IDesignerSdkWrapper	m_iDesignerWrapper;

		#endregion

		#region Constructor & destructor

		public BuildUniverseInformationPage(UniverseBuilder iCWMBuilder,IDesignerSdkWrapper iDesignerWrapper,tModePluginBuilder mode)
		{
			m_iCWMBuilder		= iCWMBuilder;
			m_iDesignerWrapper	= iDesignerWrapper;
			
			//
			// Requis pour la prise en charge du Concepteur Windows Form
			//
			InitializeComponent();
			// Must follow InitializeComponent, because it sets texts on column headers that
			// InitializeComponent creates.
			initializeComponentLocalization();

			m_tModePluginBuilder = mode;
			// UMBUI and any other mode keep the title set in InitializeComponent.
			switch (mode)
			{
				case tModePluginBuilder.COMUI:
					m_titleLabel.Text = ResourceMgr.ID_BUIP_TITLELABEL_COM;
					break;
				case tModePluginBuilder.DIUI:
                    m_titleLabel.Text = ResourceMgr.ID_BUIP_TITLELABEL_DI;
					break;
				case tModePluginBuilder.UMBUI:
				default:
					break;
			}
		}

		#endregion

		#region Clean up any resources being used

		protected override void Dispose( bool disposing )
		{
			if (disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#endregion

		#region Designer generated code

		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.PictureBox pictureBox2;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox m_tbUniverseName;
		private System.Windows.Forms.CheckBox m_cbReplaceUniverse;
		private System.Windows.Forms.ListView m_lvConnections;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.ColumnHeader columnHeader3;
		private System.Windows.Forms.ColumnHeader columnHeader4;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.Button m_bAdvanced;
		private System.Windows.Forms.CheckBox m_cbSaveUniverseAutomatically;
		private BusinessObjects.Forms.TextLocalizer m_textLocalizer;
		private System.ComponentModel.IContainer components;

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(BuildUniverseInformationPage));
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.m_cbSaveUniverseAutomatically = new System.Windows.Forms.CheckBox();
			this.m_bAdvanced = new System.Windows.Forms.Button();
			this.m_cbReplaceUniverse = new System.Windows.Forms.CheckBox();
			this.m_tbUniverseName = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.pictureBox2 = new System.Windows.Forms.PictureBox();
			this.m_lvConnections = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.label1 = new System.Windows.Forms.Label();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.m_textLocalizer = new BusinessObjects.Forms.TextLocalizer(this.components);
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_textLocalizer)).BeginInit();
			this.SuspendLayout();
			// 
			// m_titleLabel
			// 
			this.m_titleLabel.Name = "m_titleLabel";
			this.m_titleLabel.Text = "Universe creation - Step 2/3";
			this.m_textLocalizer.SetTextID(this.m_titleLabel, "ID_BUIP_TITLELABEL_NET");
			// 
			// m_subtitleLabel
			// 
			this.m_subtitleLabel.Name = "m_subtitleLabel";
			this.m_subtitleLabel.Text = "Choose settings to build universe and then click Next to continue.";
			this.m_textLocalizer.SetTextID(this.m_subtitleLabel, "ID_BUIP_SUBTITLELABEL");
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
			this.groupBox1.Controls.Add(this.m_cbSaveUniverseAutomatically);
			this.groupBox1.Controls.Add(this.m_bAdvanced);
			this.groupBox1.Controls.Add(this.m_cbReplaceUniverse);
			this.groupBox1.Controls.Add(this.m_tbUniverseName);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.pictureBox2);
			this.groupBox1.Controls.Add(this.m_lvConnections);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Controls.Add(this.pictureBox1);
			this.groupBox1.Location = new System.Drawing.Point(8, 64);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(480, 240);
			this.groupBox1.TabIndex = 5;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Build universe settings";
			this.m_textLocalizer.SetTextID(this.groupBox1, "ID_BUIP_GB_SETTINGS");
			// 
			// m_cbSaveUniverseAutomatically
			// 
			this.m_cbSaveUniverseAutomatically.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_cbSaveUniverseAutomatically.Location = new System.Drawing.Point(48, 184);
			this.m_cbSaveUniverseAutomatically.Name = "m_cbSaveUniverseAutomatically";
			this.m_cbSaveUniverseAutomatically.Size = new System.Drawing.Size(208, 24);
			this.m_cbSaveUniverseAutomatically.TabIndex = 6;
			this.m_cbSaveUniverseAutomatically.Text = "Save universe automatically";
			this.m_textLocalizer.SetTextID(this.m_cbSaveUniverseAutomatically, "ID_BUIP_LB_SAVE_UNV_AUTO");
			this.m_cbSaveUniverseAutomatically.CheckedChanged += new System.EventHandler(this.m_cbSaveUniverseAutomatically_CheckedChanged);
			// 
			// m_bAdvanced
			// 
			this.m_bAdvanced.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_bAdvanced.Location = new System.Drawing.Point(356, 208);
			this.m_bAdvanced.Name = "m_bAdvanced";
			this.m_bAdvanced.Size = new System.Drawing.Size(115, 23);
			this.m_bAdvanced.TabIndex = 8;
			this.m_bAdvanced.Text = "Advanced...";
			this.m_textLocalizer.SetTextID(this.m_bAdvanced, "ID_BUIP_BT_OPTIONS");
			this.m_bAdvanced.Click += new System.EventHandler(this.m_bAdvanced_Click);
			// 
			// m_cbReplaceUniverse
			// 
			this.m_cbReplaceUniverse.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_cbReplaceUniverse.Location = new System.Drawing.Point(48, 208);
			this.m_cbReplaceUniverse.Name = "m_cbReplaceUniverse";
			this.m_cbReplaceUniverse.Size = new System.Drawing.Size(208, 24);
			this.m_cbReplaceUniverse.TabIndex = 7;
			this.m_cbReplaceUniverse.Text = "Replace existing universe";
			this.m_textLocalizer.SetTextID(this.m_cbReplaceUniverse, "ID_BUIP_LB_REPLACE_UNV");
			// 
			// m_tbUniverseName
			// 
			this.m_tbUniverseName.Location = new System.Drawing.Point(184, 152);
			this.m_tbUniverseName.Name = "m_tbUniverseName";
			this.m_tbUniverseName.Size = new System.Drawing.Size(288, 20);
			this.m_tbUniverseName.TabIndex = 5;
			this.m_tbUniverseName.Text = "";
			// 
			// label2
			// 
			this.label2.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label2.Location = new System.Drawing.Point(48, 152);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(136, 24);
			this.label2.TabIndex = 4;
			this.label2.Text = "Universe &name :";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.m_textLocalizer.SetTextID(this.label2, "ID_BUIP_LB_UNV_NAME");
			// 
			// pictureBox2
			// 
			this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
			this.pictureBox2.Location = new System.Drawing.Point(8, 144);
			this.pictureBox2.Name = "pictureBox2";
			this.pictureBox2.Size = new System.Drawing.Size(32, 32);
			this.pictureBox2.TabIndex = 3;
			this.pictureBox2.TabStop = false;
			// 
			// m_lvConnections
			// 
			this.m_lvConnections.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																							  this.columnHeader1,
																							  this.columnHeader2,
																							  this.columnHeader3,
																							  this.columnHeader4});
			this.m_lvConnections.FullRowSelect = true;
			this.m_lvConnections.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.m_lvConnections.HideSelection = false;
			this.m_lvConnections.Location = new System.Drawing.Point(184, 16);
			this.m_lvConnections.MultiSelect = false;
			this.m_lvConnections.Name = "m_lvConnections";
			this.m_lvConnections.Size = new System.Drawing.Size(288, 128);
			this.m_lvConnections.SmallImageList = this.imageList1;
			this.m_lvConnections.TabIndex = 2;
			this.m_lvConnections.View = System.Windows.Forms.View.Details;
			this.m_lvConnections.SelectedIndexChanged += new System.EventHandler(this.m_lvConnections_SelectedIndexChanged);
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "Name";
			this.columnHeader1.Width = 100;
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = "Type";
			this.columnHeader2.Width = 100;
			// 
			// columnHeader3
			// 
			this.columnHeader3.Text = "Network Layer";
			this.columnHeader3.Width = 100;
			// 
			// columnHeader4
			// 
			this.columnHeader4.Text = "Database Engine";
			this.columnHeader4.Width = 100;
			// 
			// imageList1
			// 
			this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// label1
			// 
			this.label1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label1.Location = new System.Drawing.Point(48, 24);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(136, 24);
			this.label1.TabIndex = 1;
			this.label1.Text = "Choose your &connection :";
			this.m_textLocalizer.SetTextID(this.label1, "ID_BUIP_LB_CONNECTION");
			// 
			// pictureBox1
			// 
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.Location = new System.Drawing.Point(8, 16);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(32, 32);
			this.pictureBox1.TabIndex = 0;
			this.pictureBox1.TabStop = false;
			// 
			// m_textLocalizer
			// 
			this.m_textLocalizer.HostingControl = this;
			this.m_textLocalizer.LocalizerName = "ResourceMgr";
			this.m_textLocalizer.LocalizerType = "BusinessObjects.Bridges.Plugin.DI.ResourceMgrLocalizer";
			// 
			// BuildUniverseInformationPage
			// 
			this.Controls.Add(this.groupBox1);
			this.Name = "BuildUniverseInformationPage";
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

		#region Private attributes

		/// <summary>
		/// Image indexes into imageList1, one per connection type, plus one for the selected row.
		/// </summary>
		private readonly int m_nPersonnalConection = 1;
		private readonly int m_nSharedConection    = 0;
		private readonly int m_nSecuredConection   = 2;
		private readonly int m_nSelectedConection  = 3;

		#endregion

		#region Wizard interaction

		// Page validation when it gets activated

		/// <summary>
		/// OnSetActive override to initialize page's content
		/// </summary>
		protected override bool OnSetActive()
		{
			// If the base refuses activation, the page is left uninitialized.
			if (!base.OnSetActive())
			{
				return false;
			}

            // Set wizard buttons
            Wizard.SetWizardButtons(WizardButton.Back | WizardButton.Next);
			
			// Initialize page's controls
			InitData();
        
			return true;
		}

		/// <summary>
		/// OnWizardBack override to save input data
		/// </summary>
		protected override string OnWizardBack()
		{
			// With backAction true, every branch that returns false in SaveData is skipped, so
			// going back stores whatever was entered and shows no prompt.
			if (!SaveData(true))
			{
				return null;
			}

			// Indicates that it's save for wizard to back up.
			return "";
		}

		/// <summary>
		/// Override OnWizardNext to perform validation.
		/// </summary>
		protected override string OnWizardNext()
		{
			// Returns null when SaveData rejects the input, as opposed to the empty string used
			// for success.
			if (!SaveData(false))
			{
				return null;
			}

			// Indicates that it's save for wizard to move forward.
			return "";
		}

		#endregion

		#region Toolbox from and data

		private void InitData()
		{
			this.Refresh();

			// Initialize and display the correct cursor
			Cursor.Current = Cursors.WaitCursor;

			try
			{															
				// The list is built only on the first activation, so returning to this page keeps
				// the user's selection.
				if (this.m_lvConnections.Items.Count == 0)
				{
					initConnections();
				}

				// An empty universe name falls back to the active database name, e.g. on the first
				// visit.
				if (m_iCWMBuilder.ActiveProperties.UniverseName.Length == 0)
					this.m_tbUniverseName.Text = m_iCWMBuilder.ActiveProperties.ActiveDatabase;
				else
					this.m_tbUniverseName.Text = m_iCWMBuilder.ActiveProperties.UniverseName;

				this.m_cbSaveUniverseAutomatically.Checked = m_iCWMBuilder.ActiveProperties.SaveUniverseAutomatically;
				// Replace only applies with automatic save; this matches the CheckedChanged
				// handler.
				if (this.m_cbSaveUniverseAutomatically.Checked)
				{
					this.m_cbReplaceUniverse.Checked = m_iCWMBuilder.ActiveProperties.ReplaceExistingUniverse;
				}
				else
				{
					this.m_cbReplaceUniverse.Checked = false;
					this.m_cbReplaceUniverse.Enabled = false;
				}

			}
			catch (Exception ex)
			{
				// Any failure while loading cancels and closes the whole wizard form.
				MessageBox.Show(ex.Message,Application.ProductName,MessageBoxButtons.OK,MessageBoxIcon.Error);
				this.ParentForm.DialogResult = DialogResult.Cancel;
				this.ParentForm.Close();
			}

			// Restore the default cursor
			Cursor.Current = Cursors.Default;
		}

		private bool SaveData(bool backAction)
		{
			// These two flags are stored before validation, so they are kept even if Next is
			// refused.
			m_iCWMBuilder.ActiveProperties.SaveUniverseAutomatically = this.m_cbSaveUniverseAutomatically.Checked;
			m_iCWMBuilder.ActiveProperties.ReplaceExistingUniverse = this.m_cbReplaceUniverse.Checked;

			// Set active conection
			if (this.m_lvConnections.SelectedItems.Count == 0)
			{
				// On Back a missing selection is accepted and the earlier ActiveConnection is left
				// as it was.
				if (!backAction)
				{
					MessageBox.Show(ResourceMgr.ID_ERROR_BUIP_CONNNECTION_SELECT,Application.ProductName,MessageBoxButtons.OK,MessageBoxIcon.Warning);
					this.m_lvConnections.Focus();
					return false;
				}
			}
			else
			{
				string strConnection = this.m_lvConnections.SelectedItems[0].Text;
				this.m_iCWMBuilder.ActiveProperties.ActiveConnection = strConnection;

				// The connection is looked up by its displayed name, which must therefore be a key
				// into Connections.
				Connection connection = m_iDesignerWrapper.Connections[strConnection];
				this.m_iCWMBuilder.ActiveProperties.ActiveConnectionType = connection.Type;
			}

			// Check for the new universe name
			if (this.m_tbUniverseName.Text.Length == 0)
			{
				if (!backAction)
				{
					MessageBox.Show(ResourceMgr.ID_ERROR_BUIP_UNV_NAME,Application.ProductName,MessageBoxButtons.OK,MessageBoxIcon.Warning);
					return false;
				}
			}
			else 
			{
				if (!backAction)
				{
					// After confirmation, names longer than eight characters are cut, e.g.
					// "SALESDATA2" becomes "SALESDAT". On Back the full text is stored uncut.
					if (this.m_tbUniverseName.Text.Length > 8)
					{
						DialogResult result = MessageBox.Show(ResourceMgr.ID_ERROR_BUIP_UNV_TRUNC,Application.ProductName,MessageBoxButtons.OKCancel,MessageBoxIcon.Warning);
						if (result.Equals(DialogResult.Cancel))
						{
							return false;
						}
						m_iCWMBuilder.ActiveProperties.UniverseName = this.m_tbUniverseName.Text.Substring(0,8);
					}
					else
					{
						m_iCWMBuilder.ActiveProperties.UniverseName = this.m_tbUniverseName.Text;
					}
				}
				else
				{
					m_iCWMBuilder.ActiveProperties.UniverseName = this.m_tbUniverseName.Text;
				}
			}

			// The existence check runs only when replace was not requested. Confirming with OK
			// turns ReplaceExistingUniverse on, so the build goes ahead over the existing file.
			if ((!m_iCWMBuilder.ActiveProperties.ReplaceExistingUniverse) && (!backAction))
			{
				// Check for the universe file exist in the install directory
                if (System.IO.File.Exists(m_iDesignerWrapper.GetInstallDirectory(DsDirectoryID.dsUniverseDirectory) + "\\" + m_iCWMBuilder.ActiveProperties.UniverseName + ".unv"))
				{
					DialogResult result = MessageBox.Show(m_iCWMBuilder.ActiveProperties.UniverseName + ".unv " + ResourceMgr.ID_ERROR_BUIP_FILE_EXISTS,Application.ProductName,MessageBoxButtons.OKCancel,MessageBoxIcon.Warning);
					if (result.Equals(DialogResult.Cancel))
					{
						return false;
					}
					m_iCWMBuilder.ActiveProperties.ReplaceExistingUniverse = true;
				}
			}

			// Rebuilt on every save, Back included, e.g. ReferenceFilesPath\Sales_SALESDAT.xml for
			// database Sales and universe SALESDAT.
			m_iCWMBuilder.ActiveProperties.ReferenceFile =		m_iCWMBuilder.ActiveProperties.Configuration.ReferenceFilesPath +
																"\\" +
																m_iCWMBuilder.ActiveProperties.ActiveDatabase +
																"_" +
																m_iCWMBuilder.ActiveProperties.UniverseName +
																".xml";

			return true;
		}

		private void initConnections()
		{			
			Connections connections = m_iDesignerWrapper.Connections;
			Connection connection = null;
			ListViewItem item = null;

			m_lvConnections.Items.Clear();
 
			// Connections is indexed from 1 to Count inclusive.
			for (int n = 1; n <= connections.Count; n++)
			{
				connection = connections[n];
				item = new ListViewItem(connection.Name,0);
				item.SubItems.Add(connection.Type.ToString());
				item.SubItems.Add(connection.NetworkLayer);
				item.SubItems.Add(connection.DatabaseEngine);
				item.Tag = connection;
				// Types outside these three keep image index 0 from the ListViewItem constructor.
				switch (connection.Type)
				{
					case DsConnectionType.dsPersonalConnection:
						item.ImageIndex = m_nPersonnalConection;
						break;
					case DsConnectionType.dsSharedConnection:
						item.ImageIndex = m_nSharedConection;
						break;
					case DsConnectionType.dsSecured:
						item.ImageIndex = m_nSecuredConection;
						break;
				}
				m_lvConnections.Items.Add(item);
			}

			// Selecting the first row raises SelectedIndexChanged, which gives that row the
			// selected icon.
			if (m_lvConnections.Items.Count != 0)
			{
				m_lvConnections.Items[0].Selected = true;
				m_lvConnections.Focus();
			}
		}

		#endregion

		#region Private controls callback

		private void m_lvConnections_SelectedIndexChanged(object sender, System.EventArgs e)
		{				  
			if (this.m_lvConnections.SelectedItems.Count == 0)
			{
				return;
			}

			Connection connection = null;

			// Every row is reset because the previously selected row must lose its selected icon.
			// Unselected rows get their type icon from a fresh lookup by name.
			foreach (ListViewItem item in this.m_lvConnections.Items)
			{
				if (item.Selected)
				{
					item.ImageIndex = m_nSelectedConection;
				}
				else
				{
					connection = m_iDesignerWrapper.Connections[item.Text];

					switch (connection.Type)
					{
						case DsConnectionType.dsPersonalConnection:
							item.ImageIndex = m_nPersonnalConection;
							break;
						case DsConnectionType.dsSharedConnection:
							item.ImageIndex = m_nSharedConection;
							break;
						case DsConnectionType.dsSecured:
							item.ImageIndex = m_nSecuredConection;
							break;
					}
				}
			}
		}

		private void m_bAdvanced_Click(object sender, System.EventArgs e)
		{
			// The options form works on the same builder, so its changes land in the same
			// ActiveProperties; it is disposed once the modal dialog closes.
			OptionsForm optionsForm = new OptionsForm(m_iCWMBuilder,m_tModePluginBuilder);
			optionsForm.ShowDialog(this);
			optionsForm.Dispose();
		}

		private void m_cbSaveUniverseAutomatically_CheckedChanged(object sender, System.EventArgs e)
		{
			if (this.m_cbSaveUniverseAutomatically.Checked)
			{
				this.m_cbReplaceUniverse.Enabled = true;
			}
			else
			{
				// Unchecking automatic save also clears replace, so a disabled but checked box is
				// never saved.
				this.m_cbReplaceUniverse.Checked = false;
				this.m_cbReplaceUniverse.Enabled = false;
			}
		}

		#endregion

		#region Internals

		private void initializeComponentLocalization()
		{
			// Header texts come from ResourceMgr and replace the designer's English defaults.
			this.columnHeader1.Text = ResourceMgr.ID_BUIP_LV_CONNECTION_COLUMN_1;
			this.columnHeader2.Text = ResourceMgr.ID_BUIP_LV_CONNECTION_COLUMN_2;
			this.columnHeader3.Text = ResourceMgr.ID_BUIP_LV_CONNECTION_COLUMN_3;
			this.columnHeader4.Text = ResourceMgr.ID_BUIP_LV_CONNECTION_COLUMN_4;
		}
		#endregion
	}
}
