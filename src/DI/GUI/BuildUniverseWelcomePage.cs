/*
 * First page of the build universe wizard. It reuses the WelcomePagePlugin layout, sets the title,
 * description and click-next texts together with their text IDs, and loads the watermark image
 * from the page's resources. On activation it offers only the Next button.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using BusinessObjects.Bridges.Common;

using BusinessObjects.Forms;
using BusinessObjects.Bridges.Common.Windows.Forms;
using BusinessObjects.Bridges.Common.Windows.Forms.Wizard;
using BusinessObjects.Bridges.Common.Windows.Forms.PropertyGrid;

using BusinessObjects.Bridges.Plugin.Common;
using BusinessObjects.Bridges.Plugin.Common.GUI;
using BusinessObjects.Bridges.Plugin.DI.UniverseBuilderInterface;

using BusinessObjects.Bridges.PluginInterface;


namespace BusinessObjects.Bridges.Plugin.DI.GUI
{
	/// <summary>
	/// This page is the first page of the build universe wizard.
	/// </summary>
	public class BuildUniverseWelcomePage : WelcomePagePlugin
	{
        /// <summary>
        /// Created in this page's own components container, so this page's Dispose releases it.
        /// </summary>
        BusinessObjects.Forms.TextLocalizer m_textLocalizer;
		private System.ComponentModel.IContainer components;

		public BuildUniverseWelcomePage()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Releases only what this page created; the controls it inherits are released by
			// base.Dispose.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
            base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BuildUniverseWelcomePage));
            this.m_textLocalizer = new BusinessObjects.Forms.TextLocalizer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.m_watermarkPicture)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_textLocalizer)).BeginInit();
            this.SuspendLayout();
            // 
            // m_titleDescription
            // 
            this.m_titleDescription.Text = "This wizard will help you to build universe.";
            this.m_textLocalizer.SetTextID(this.m_titleDescription, "ID_BUWP_TITLE_DESC");
            // 
            // m_labelClickNext
            // 
            this.m_labelClickNext.Text = "Click Next to continue.";
            this.m_textLocalizer.SetTextID(this.m_labelClickNext, "ID_BUWP_LB_NEXT");
            // 
            // m_titleLabel
            // 
            this.m_titleLabel.Text = "Welcome to the Data Integrator Build Universe Wizard";
            this.m_textLocalizer.SetTextID(this.m_titleLabel, "ID_BUWP_TITLE");
            // 
            // m_watermarkPicture
            // 
            this.m_watermarkPicture.Image = ((System.Drawing.Image)(resources.GetObject("m_watermarkPicture.Image")));
            this.m_watermarkPicture.Location = new System.Drawing.Point(0, 241);
            this.m_watermarkPicture.Size = new System.Drawing.Size(164, 51);
            this.m_watermarkPicture.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.m_watermarkPicture.Click += new System.EventHandler(this.m_watermarkPicture_Click);
            // 
            // m_textLocalizer
            // 
            this.m_textLocalizer.HostingControl = this;
            this.m_textLocalizer.LocalizerName = "ResourceMgr";
            this.m_textLocalizer.LocalizerType = "BusinessObjects.Bridges.Plugin.DI.ResourceMgrLocalizer";
            // 
            // BuildUniverseWelcomePage
            // 
            this.Name = "BuildUniverseWelcomePage";
            ((System.ComponentModel.ISupportInitialize)(this.m_watermarkPicture)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_textLocalizer)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion

		/// <see cref="BusinessObjects.Bridges.Common.Windows.Forms.Wizard.ExteriorWizardPage.OnSetActive"/>
		protected override bool OnSetActive()
		{
			// If the base page refuses activation, the wizard buttons are left as they were.
			if (!base.OnSetActive())
				return false;


			// No Back on the first page, and no Finish before the settings are gathered.
			base.Wizard.SetWizardButtons(WizardButton.Next);

			return true;
		}

        private void m_watermarkPicture_Click(object sender, System.EventArgs e)
        {
        }
   }
}
