/*
 * Provides a wizard page whose group box holds a label, a path text box and a browse button;
 * clicking the button shows an open-file dialog and copies the chosen path into the text box. The
 * text box, dialog, label, image list and group box are protected so derived pages can change the
 * filter, captions and layout in their own InitializeComponent.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using BusinessObjects.Bridges.Common.Windows.Forms.Wizard;

namespace BusinessObjects.Bridges.Plugin.Common.GUI {
	/// <summary>
	/// Summary description for FileChooserWizard.
	/// </summary>
	public class FileChooserWizard : InteriorWizardPage
	{
		private System.Windows.Forms.Button m_btFileChooser;
		protected System.Windows.Forms.TextBox m_tbFileChooser;
		protected System.Windows.Forms.OpenFileDialog m_openFileDialog;
		protected System.Windows.Forms.Label m_lbFileChooser;
		protected System.Windows.Forms.ImageList imageList1;
		protected System.Windows.Forms.GroupBox m_gbFile;
		/// <summary>
		/// Owns the image list, so the page's Dispose disposes it through this container.
		/// </summary>
		private System.ComponentModel.IContainer components;
	
		public FileChooserWizard ()
		{
			InitializeComponent();
		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#region Code généré par le Concepteur Windows Form
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FileChooserWizard));
			this.m_gbFile = new System.Windows.Forms.GroupBox();
			this.m_lbFileChooser = new System.Windows.Forms.Label();
			this.m_btFileChooser = new System.Windows.Forms.Button();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.m_tbFileChooser = new System.Windows.Forms.TextBox();
			this.m_openFileDialog = new System.Windows.Forms.OpenFileDialog();
			this.m_gbFile.SuspendLayout();
			this.SuspendLayout();
			// 
			// m_titleLabel
			// 
			this.m_titleLabel.Name = "m_titleLabel";
			// 
			// m_subtitleLabel
			// 
			this.m_subtitleLabel.Name = "m_subtitleLabel";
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
			// m_gbFile
			// 
			this.m_gbFile.Controls.Add(this.m_lbFileChooser);
			this.m_gbFile.Controls.Add(this.m_btFileChooser);
			this.m_gbFile.Controls.Add(this.m_tbFileChooser);
			this.m_gbFile.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_gbFile.Location = new System.Drawing.Point(8, 64);
			this.m_gbFile.Name = "m_gbFile";
			this.m_gbFile.Size = new System.Drawing.Size(480, 240);
			this.m_gbFile.TabIndex = 5;
			this.m_gbFile.TabStop = false;
			this.m_gbFile.Text = "File Label";
			// 
			// m_lbFileChooser
			// 
			this.m_lbFileChooser.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_lbFileChooser.Location = new System.Drawing.Point(8, 24);
			this.m_lbFileChooser.Name = "m_lbFileChooser";
			this.m_lbFileChooser.Size = new System.Drawing.Size(128, 23);
			this.m_lbFileChooser.TabIndex = 2;
			this.m_lbFileChooser.Text = "Choose your file :";
			this.m_lbFileChooser.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// m_btFileChooser
			// 
			this.m_btFileChooser.ImageIndex = 0;
			this.m_btFileChooser.ImageList = this.imageList1;
			this.m_btFileChooser.Location = new System.Drawing.Point(440, 24);
			this.m_btFileChooser.Name = "m_btFileChooser";
			this.m_btFileChooser.Size = new System.Drawing.Size(24, 24);
			this.m_btFileChooser.TabIndex = 1;
			this.m_btFileChooser.Click += new System.EventHandler(this.m_btFileChooser_Click);
			// 
			// imageList1
			// 
			this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Magenta;
			// 
			// m_tbFileChooser
			// 
			this.m_tbFileChooser.Location = new System.Drawing.Point(144, 24);
			this.m_tbFileChooser.Name = "m_tbFileChooser";
			this.m_tbFileChooser.Size = new System.Drawing.Size(288, 20);
			this.m_tbFileChooser.TabIndex = 0;
			this.m_tbFileChooser.Text = "";
			// 
			// m_openFileDialog
			// 
			this.m_openFileDialog.Filter = "*.*|*.*";
			this.m_openFileDialog.Title = "Choose File";
			// 
			// FileChooserWizard
			// 
			this.Controls.Add(this.m_gbFile);
			this.Name = "FileChooserWizard";
			this.Controls.SetChildIndex(this.m_gbFile, 0);
			this.Controls.SetChildIndex(this.m_headerPanel, 0);
			this.Controls.SetChildIndex(this.m_headerSeparator, 0);
			this.Controls.SetChildIndex(this.m_titleLabel, 0);
			this.Controls.SetChildIndex(this.m_subtitleLabel, 0);
			this.Controls.SetChildIndex(this.m_headerPicture, 0);
			this.m_gbFile.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
		/// <summary>
		/// The text box is overwritten only when a file is picked, so typed text survives a cancel.
		/// </summary>
		private void m_btFileChooser_Click(object sender, System.EventArgs e)
		{
			if(this.m_openFileDialog.ShowDialog(this)==DialogResult.OK)
				m_tbFileChooser.Text =this.m_openFileDialog.FileName;
		}
	}
}
