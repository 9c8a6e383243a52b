/*
 * Shows a fixed-size about dialog with text, two images, a link and two buttons, all built by
 * InitializeComponent when the form is constructed. The link and the small logo both pass the same
 * web address to Process.Start. Card shows a message box with a postal address. Close sets
 * DialogResult to OK and hides the form instead of disposing it, so a caller can show the same
 * instance again.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;

namespace alrador.veeXChange
{
	public class AboutPane : System.Windows.Forms.Form
	{
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.PictureBox cyratecLogo;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Button cmdClose;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Button cmdCard;
		private System.Windows.Forms.LinkLabel linkSupport;
		/// <summary>
		/// InitializeComponent never assigns this, so it stays null and Dispose skips it.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public AboutPane()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if ( components != null )
					components.Dispose();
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(AboutPane));
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.linkSupport = new System.Windows.Forms.LinkLabel();
			this.cyratecLogo = new System.Windows.Forms.PictureBox();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.cmdClose = new System.Windows.Forms.Button();
			this.label4 = new System.Windows.Forms.Label();
			this.cmdCard = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// pictureBox1
			// 
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.Location = new System.Drawing.Point(8, 8);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(234, 60);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.pictureBox1.TabIndex = 0;
			this.pictureBox1.TabStop = false;
			// 
			// linkSupport
			// 
			this.linkSupport.BackColor = System.Drawing.Color.Transparent;
			this.linkSupport.LinkArea = new System.Windows.Forms.LinkArea(45, 12);
			this.linkSupport.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
			this.linkSupport.LinkColor = System.Drawing.Color.Navy;
			this.linkSupport.Location = new System.Drawing.Point(48, 160);
			this.linkSupport.Name = "linkSupport";
			this.linkSupport.Size = new System.Drawing.Size(192, 32);
			this.linkSupport.TabIndex = 1;
			this.linkSupport.TabStop = true;
			this.linkSupport.Text = "Support forum and latest updates available @ apps.example";
			this.linkSupport.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.linkSupport.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkSupport_LinkClicked);
			// 
			// cyratecLogo
			// 
			this.cyratecLogo.Cursor = System.Windows.Forms.Cursors.Hand;
			this.cyratecLogo.Image = ((System.Drawing.Image)(resources.GetObject("cyratecLogo.Image")));
			this.cyratecLogo.Location = new System.Drawing.Point(8, 158);
			this.cyratecLogo.Name = "cyratecLogo";
			this.cyratecLogo.Size = new System.Drawing.Size(32, 32);
			this.cyratecLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.cyratecLogo.TabIndex = 9;
			this.cyratecLogo.TabStop = false;
			this.cyratecLogo.Click += new System.EventHandler(this.cyratecLogo_Click);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(8, 80);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(232, 32);
			this.label2.TabIndex = 4;
			this.label2.Text = "Copyright (C) 2003, Example Author. All rights reserved.";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(8, 120);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(232, 32);
			this.label3.TabIndex = 5;
			this.label3.Text = "This is a freeware application. It can not be distributed for profit (but shippin" +
				"g cost etc).";
			// 
			// cmdClose
			// 
			this.cmdClose.Image = ((System.Drawing.Image)(resources.GetObject("cmdClose.Image")));
			this.cmdClose.ImageAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.cmdClose.Location = new System.Drawing.Point(176, 264);
			this.cmdClose.Name = "cmdClose";
			this.cmdClose.Size = new System.Drawing.Size(64, 23);
			this.cmdClose.TabIndex = 6;
			this.cmdClose.Text = "Close";
			this.cmdClose.TextAlign = System.Drawing.ContentAlignment.BottomRight;
			this.cmdClose.Click += new System.EventHandler(this.cmdClose_Click);
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(8, 200);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(232, 56);
			this.label4.TabIndex = 7;
			this.label4.Text = "Should you feel to donate me for providing this stuff for free, I\'m regret to sa" +
				"y, you cannot do. What you can do is to send a local postcard to me. I\'ll highly" +
				" appreciate it. :-)";
			// 
			// cmdCard
			// 
			this.cmdCard.Image = ((System.Drawing.Image)(resources.GetObject("cmdCard.Image")));
			this.cmdCard.ImageAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.cmdCard.Location = new System.Drawing.Point(8, 264);
			this.cmdCard.Name = "cmdCard";
			this.cmdCard.Size = new System.Drawing.Size(64, 23);
			this.cmdCard.TabIndex = 8;
			this.cmdCard.Text = "Card";
			this.cmdCard.TextAlign = System.Drawing.ContentAlignment.BottomRight;
			this.cmdCard.Click += new System.EventHandler(this.cmdCard_Click);
			// 
			// AboutPane
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(248, 297);
			this.ControlBox = false;
			this.Controls.Add(this.cmdCard);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.cmdClose);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.linkSupport);
			this.Controls.Add(this.cyratecLogo);
			this.Controls.Add(this.pictureBox1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AboutPane";
			this.ShowInTaskbar = false;
			this.Text = "About veeXChange";
			this.Activated += new System.EventHandler(this.AboutPane_Activated);
			this.ResumeLayout(false);

		}
		#endregion

		private void cmdClose_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.OK;
			// Hiding keeps the form and its controls alive for reuse; under ShowDialog, setting
			// DialogResult already ends the modal loop.
			this.Hide();
		}

		private void cmdCard_Click(object sender, System.EventArgs e)
		{
			MessageBox.Show("Thanks for considering sending a postcard to me. Please write the following address on the card:\n\nExample Author\n1 Sample Street\nSample City\n00000\nEXAMPLELAND\n\nPlease do not forget to mention at least the town or city and the country of your location\nor I won't know what the card pictures. :)", "Thanks");
		}

		private void AboutPane_Activated(object sender, System.EventArgs e)
		{
			// Focus moves to Close on every activation, so pressing Enter dismisses the dialog.
			cmdClose.Focus();
		}

		private void linkSupport_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			System.Diagnostics.Process.Start("http://apps.example/");
		}

		private void cyratecLogo_Click(object sender, System.EventArgs e)
		{
			System.Diagnostics.Process.Start("http://apps.example/");		
		}
	}
}
