/*
 * Base welcome page for the plugin wizards. It places a description label and a click-next label
 * beside the title label and watermark picture it inherits, and fills them with placeholder texts.
 * Derived welcome pages replace those texts in their own InitializeComponent.
 */
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;


using BusinessObjects.Forms;

using BusinessObjects.Bridges.Common;
using BusinessObjects.Bridges.Plugin.Common;

using BusinessObjects.Bridges.Common.Windows.Forms;
using BusinessObjects.Bridges.Common.Windows.Forms.Wizard;

using BusinessObjects.Bridges.PluginInterface;

namespace BusinessObjects.Bridges.Plugin.Common.GUI
{
	/// <summary>
	/// Base page for the first page of the plugin wizards.
	/// </summary>
	public class WelcomePagePlugin : ExteriorWizardPage
	{
		#region Attributes
		/// <summary>
		/// Protected so derived pages can set its text; it sits at (176, 72) and is 304 by 176
		/// pixels.
		/// </summary>
		protected System.Windows.Forms.Label m_titleDescription;
		/// <summary>
		/// Placed at (176, 272) below the description, 304 by 20 pixels.
		/// </summary>
		protected System.Windows.Forms.Label m_labelClickNext;
		#endregion


		#region Constructors
		public WelcomePagePlugin()
		{
			InitializeComponent();
		}
		#endregion


		#region Windows Form Designer generated code
		private System.ComponentModel.IContainer components;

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
            // Runs whether or not disposing is true, so the inherited page always releases its own
            // controls.
            base.Dispose(disposing);
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			// 
			// m_titleDescription
			// 
			this.m_titleDescription = new System.Windows.Forms.Label();
			// 
			// m_labelClickNext
			// 

			this.m_labelClickNext = new System.Windows.Forms.Label();
            this.SuspendLayout();
			// 
			// m_titleLabel
			// 
			this.m_titleLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_titleLabel.Name = "m_titleLabel";
			// 
			// m_watermarkPicture
			// 
			this.m_watermarkPicture.Name = "m_watermarkPicture";
			// 
			// m_titleDescription
			// 
			this.m_titleDescription.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_titleDescription.Location = new System.Drawing.Point(176, 72);
			this.m_titleDescription.Name = "m_titleDescription";
			this.m_titleDescription.Size = new System.Drawing.Size(304, 176);
			this.m_titleDescription.TabIndex = 2;
			this.m_titleDescription.Text = "label title description text";
			// 
			// m_labelClickNext
			// 
			this.m_labelClickNext.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_labelClickNext.Location = new System.Drawing.Point(176, 272);
			this.m_labelClickNext.Name = "m_labelClickNext";
			this.m_labelClickNext.Size = new System.Drawing.Size(304, 20);
			this.m_labelClickNext.TabIndex = 3;
			this.m_labelClickNext.Text = "label click next text";
			// 
			// WelcomePagePlugin
			// 
			this.Controls.Add(this.m_labelClickNext);
			this.Controls.Add(this.m_titleDescription);
			this.Name = "WelcomePagePlugin";
			this.Controls.SetChildIndex(this.m_titleDescription, 0);
			this.Controls.SetChildIndex(this.m_labelClickNext, 0);
			this.Controls.SetChildIndex(this.m_titleLabel, 0);
			this.Controls.SetChildIndex(this.m_watermarkPicture, 0);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
