using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

using BusinessObjects.Forms;
using BusinessObjects.Bridges.Plugin.DI.UniverseBuilderInterface;
using BusinessObjects.Bridges.PluginInterface;

namespace BusinessObjects.Bridges.Plugin.DI.GUI
{
	/// <summary>
	/// Dialog that shows the plugin options panel. OK applies the panel to the builder's active
	/// properties; Cancel closes without touching them.
	/// </summary>
	public class OptionsForm : System.Windows.Forms.Form
	{
		private PropertyPanel m_propertyPanel;
		private System.Windows.Forms.Button m_btOK;
		private System.Windows.Forms.Button m_btCancel;
		private BusinessObjects.Forms.TextLocalizer m_textLocalizer;
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Constructor of the options dialog.
		/// </summary>
		/// <param name="iCWMBuilder">the universe builder whose active properties are edited.</param>
		/// <param name="mode">the plugin mode, handed on to the panel.</param>
		public OptionsForm(UniverseBuilder iCWMBuilder, tModePluginBuilder mode)
		{
			m_propertyPanel = new PropertyPanel(iCWMBuilder, mode);

			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(OptionsForm));
			this.m_btOK = new System.Windows.Forms.Button();
			this.m_btCancel = new System.Windows.Forms.Button();
			this.m_textLocalizer = new BusinessObjects.Forms.TextLocalizer(this.components);
			((System.ComponentModel.ISupportInitialize)(this.m_textLocalizer)).BeginInit();
			this.SuspendLayout();
			// 
			// m_propertyPanel
			// 
			this.m_propertyPanel.Location = new System.Drawing.Point(0, 0);
			this.m_propertyPanel.Name = "m_propertyPanel";
			this.m_propertyPanel.TabIndex = 0;
			// 
			// m_btOK
			// 
			this.m_btOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.m_btOK.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_btOK.Location = new System.Drawing.Point(this.m_propertyPanel.Width - 168, this.m_propertyPanel.Height + 8);
			this.m_btOK.Name = "m_btOK";
			this.m_btOK.TabIndex = 1;
			this.m_btOK.Text = "OK";
			this.m_textLocalizer.SetTextID(this.m_btOK, "ID_OF_BT_OK");
			this.m_btOK.Click += new System.EventHandler(this.m_btOK_Click);
			// 
			// m_btCancel
			// 
			this.m_btCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.m_btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.m_btCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_btCancel.Location = new System.Drawing.Point(this.m_propertyPanel.Width - 84, this.m_propertyPanel.Height + 8);
			this.m_btCancel.Name = "m_btCancel";
			this.m_btCancel.TabIndex = 2;
			this.m_btCancel.Text = "Cancel";
			this.m_textLocalizer.SetTextID(this.m_btCancel, "ID_OF_BT_CANCEL");
			// 
			// m_textLocalizer
			// 
			this.m_textLocalizer.HostingControl = this;
			this.m_textLocalizer.LocalizerName = "ResourceMgr";
			this.m_textLocalizer.LocalizerType = "BusinessObjects.Bridges.Plugin.DI.ResourceMgrLocalizer";
			// 
			// OptionsForm
			// 
			this.AcceptButton = this.m_btOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.m_btCancel;
			this.ClientSize = new System.Drawing.Size(this.m_propertyPanel.Width, this.m_propertyPanel.Height + 40);
			this.Controls.Add(this.m_btCancel);
			this.Controls.Add(this.m_btOK);
			this.Controls.Add(this.m_propertyPanel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "OptionsForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Options";
			this.m_textLocalizer.SetTextID(this, "ID_OF_TITLE");
			((System.ComponentModel.ISupportInitialize)(this.m_textLocalizer)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		#region Methods
		/// <see cref="PropertyPanel.updateDefaultReferenceFile"/>
		public void updateDefaultReferenceFile( string sz_DefaultReferenceFile )
		{
			m_propertyPanel.updateDefaultReferenceFile( sz_DefaultReferenceFile );
		}

		/// <see cref="PropertyPanel.enableReferenceFile"/>
		public void enableReferenceFile( bool bEnabled )
		{
			m_propertyPanel.enableReferenceFile( bEnabled );
		}

		/// <see cref="PropertyPanel.enableUpdateOptions"/>
		public void enableUpdateOptions( bool bEnabled )
		{
			m_propertyPanel.enableUpdateOptions( bEnabled );
		}
		#endregion

		#region Event handlers
		/// <summary>
		/// The dialog closes only when the panel accepts its values; otherwise the panel has shown
		/// its message and the dialog stays open.
		/// </summary>
		private void m_btOK_Click(object sender, System.EventArgs e)
		{
			if ( m_propertyPanel.OnApply() )
			{
				this.DialogResult = DialogResult.OK;
				this.Close();
			}
		}
		#endregion
	}
}
