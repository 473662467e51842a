/*
 * Wizard page for universe settings: it shows the active universe name and lets the user choose
 * automatic saving, with both values kept in the builder's ActiveProperties. Each time the page
 * becomes active, the page enables Back and Next and reloads the values through InitData.
 * OnWizardBack and OnWizardNext both run SaveData, so the checkbox state is stored whichever way
 * the user leaves the page. The Advanced button opens an OptionsForm on the same builder and mode.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using BusinessObjects.Bridges.Common.Windows.Forms.PropertyGrid;
using BusinessObjects.Bridges.PluginInterface;
using BusinessObjects.Bridges.Common.Windows.Forms.Wizard;
using BusinessObjects.Bridges.Common;
using BusinessObjects.Bridges.Plugin.DI.UniverseBuilderInterface;

namespace BusinessObjects.Bridges.Plugin.DI.GUI
{
	public class UpdateUniverseInformationPage : InteriorWizardPage
	{
		/// <summary>
		/// Kept only so the Advanced dialog is opened with the same mode the constructor received.
		/// </summary>
		private BusinessObjects.Bridges.PluginInterface.tModePluginBuilder m_tModePluginBuilder = 0;
		private BusinessObjects.Bridges.Plugin.DI.UniverseBuilderInterface.UniverseBuilder m_iCWMBuilder = null;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.TextBox m_tbUniverseName;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.PictureBox pictureBox2;
		private System.Windows.Forms.CheckBox m_cbSaveUniverseAutomatically;
		private System.Windows.Forms.Button m_bAdvanced;
		private BusinessObjects.Forms.TextLocalizer m_textLocalizer;
		private System.ComponentModel.IContainer components;

		public UpdateUniverseInformationPage(BusinessObjects.Bridges.Plugin.DI.UniverseBuilderInterface.UniverseBuilder iCWMBuilder, BusinessObjects.Bridges.PluginInterface.tModePluginBuilder mode)
		{
			m_iCWMBuilder = iCWMBuilder;
			InitializeComponent();
			m_tModePluginBuilder = mode;
			// This must run after InitializeComponent, which sets the designer title. Only
			// COMUI and DIUI replace it; any other mode, including UMBUI, keeps
			// the designer title.
			switch (mode) 
			{
				case BusinessObjects.Bridges.PluginInterface.tModePluginBuilder.COMUI : 
					this.m_titleLabel.Text = ResourceMgr.ID_UUIP_TITLELABEL_COM;
					break;
				case BusinessObjects.Bridges.PluginInterface.tModePluginBuilder.DIUI : 
					this.m_titleLabel.Text = ResourceMgr.ID_UUIP_TITLELABEL_DI;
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(UpdateUniverseInformationPage));
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.m_cbSaveUniverseAutomatically = new System.Windows.Forms.CheckBox();
			this.m_bAdvanced = new System.Windows.Forms.Button();
			this.m_tbUniverseName = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.pictureBox2 = new System.Windows.Forms.PictureBox();
			this.m_textLocalizer = new BusinessObjects.Forms.TextLocalizer(this.components);
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_textLocalizer)).BeginInit();
			this.SuspendLayout();
			// 
			// m_titleLabel
			// 
			this.m_titleLabel.Name = "m_titleLabel";
			this.m_titleLabel.Text = "Universe update - Step 3/4";
			this.m_textLocalizer.SetTextID(this.m_titleLabel, "ID_UUIP_TITLELABEL_NET");
			// 
			// m_subtitleLabel
			// 
			this.m_subtitleLabel.Name = "m_subtitleLabel";
			this.m_subtitleLabel.Text = "Choose settings to update universe and then click Next to continue.";
			this.m_textLocalizer.SetTextID(this.m_subtitleLabel, "ID_UUIP_SUBTITLELABEL");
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
																					this.m_cbSaveUniverseAutomatically,
																					this.m_bAdvanced,
																					this.m_tbUniverseName,
																					this.label2,
																					this.pictureBox2});
			this.groupBox1.Location = new System.Drawing.Point(8, 64);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(480, 240);
			this.groupBox1.TabIndex = 6;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Build universe settings";
			this.m_textLocalizer.SetTextID(this.groupBox1, "ID_UUIP_GB_SETTINGS");
			// 
			// m_cbSaveUniverseAutomatically
			// 
			this.m_cbSaveUniverseAutomatically.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_cbSaveUniverseAutomatically.Location = new System.Drawing.Point(48, 72);
			this.m_cbSaveUniverseAutomatically.Name = "m_cbSaveUniverseAutomatically";
			this.m_cbSaveUniverseAutomatically.Size = new System.Drawing.Size(208, 24);
			this.m_cbSaveUniverseAutomatically.TabIndex = 6;
			this.m_cbSaveUniverseAutomatically.Text = "Save universe automatically";
			this.m_textLocalizer.SetTextID(this.m_cbSaveUniverseAutomatically, "ID_UUIP_CB_SAVE_UNV_AUTO");
			// 
			// m_bAdvanced
			// 
			this.m_bAdvanced.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_bAdvanced.Location = new System.Drawing.Point(356, 73);
			this.m_bAdvanced.Name = "m_bAdvanced";
			this.m_bAdvanced.Size = new System.Drawing.Size(115, 23);
			this.m_bAdvanced.TabIndex = 7;
			this.m_bAdvanced.Text = "Advanced...";
			this.m_textLocalizer.SetTextID(this.m_bAdvanced, "ID_UUIP_BT_OPTIONS");
			this.m_bAdvanced.Click += new System.EventHandler(this.m_bAdvanced_Click);
			// 
			// m_tbUniverseName
			// 
			this.m_tbUniverseName.Location = new System.Drawing.Point(184, 32);
			this.m_tbUniverseName.Name = "m_tbUniverseName";
			this.m_tbUniverseName.ReadOnly = true;
			this.m_tbUniverseName.Size = new System.Drawing.Size(288, 20);
			this.m_tbUniverseName.TabIndex = 5;
			this.m_tbUniverseName.Text = "";
			// 
			// label2
			// 
			this.label2.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label2.Location = new System.Drawing.Point(48, 32);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(128, 24);
			this.label2.TabIndex = 4;
			this.label2.Text = "Universe &name :";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.m_textLocalizer.SetTextID(this.label2, "ID_UUIP_LB_UNV");
			// 
			// pictureBox2
			// 
			this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
			this.pictureBox2.Location = new System.Drawing.Point(8, 24);
			this.pictureBox2.Name = "pictureBox2";
			this.pictureBox2.Size = new System.Drawing.Size(32, 32);
			this.pictureBox2.TabIndex = 3;
			this.pictureBox2.TabStop = false;
			// 
			// m_textLocalizer
			// 
			this.m_textLocalizer.HostingControl = this;
			this.m_textLocalizer.LocalizerName = "ResourceMgr";
			this.m_textLocalizer.LocalizerType = "BusinessObjects.Bridges.Plugin.DI.ResourceMgrLocalizer";
			// 
			// UpdateUniverseInformationPage
			// 
			this.Controls.Add(this.groupBox1);
			this.Name = "UpdateUniverseInformationPage";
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
			// If the base page refuses activation, the buttons and fields are left as they were.
			if (base.OnSetActive() == false)
				return false;
			
			Wizard.SetWizardButtons(WizardButton.Back | WizardButton.Next);
			
			InitData();
			return true;
		}
		
		protected override string OnWizardBack() 
		{
			// SaveData returns true on every path, so this method always returns the empty string.
			if (!SaveData())
				return null;
			return "";
		}

		protected override string OnWizardNext() 
		{
			// Same save step as going back, so the choice is kept in either direction.
			if (!SaveData())
				return null;
			return "";
		}

		private void InitData() 
		{
			// Values are read again on every activation, so changes made by earlier pages or by
			// the Advanced dialog show up here.
			this.Refresh();
			m_tbUniverseName.Text = m_iCWMBuilder.ActiveProperties.UniverseName;
			m_cbSaveUniverseAutomatically.Checked = m_iCWMBuilder.ActiveProperties.SaveUniverseAutomatically;
		}

		private bool SaveData() 
		{
			// Only the checkbox is written back, because the universe name box is read-only.
			m_iCWMBuilder.ActiveProperties.SaveUniverseAutomatically = m_cbSaveUniverseAutomatically.Checked;
			// Always replace the current universe.
			m_iCWMBuilder.ActiveProperties.ReplaceExistingUniverse = true;
			return true;
		}

		private void m_bAdvanced_Click(object sender, System.EventArgs e)
		{
			// A new dialog is made on each click and is shown modally on the same builder, so its
			// edits reach ActiveProperties before InitData next reads them.
			OptionsForm form = new OptionsForm(m_iCWMBuilder, m_tModePluginBuilder);

			// In this flow the reference file cannot be changed, and the update options can.
			form.enableReferenceFile(false);
			form.enableUpdateOptions(true);
			form.ShowDialog(this);
			// ShowDialog does not dispose a form when it closes, so the form is disposed here.
			form.Dispose();

		}

	}
}
