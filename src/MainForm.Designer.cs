using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace PixIt
{
	partial class MainForm
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.PictureBox mainImageBox;
		private System.Windows.Forms.GroupBox picEditGroup;
		private System.Windows.Forms.FlowLayoutPanel allImagesPanel;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox fileNameText;
		private System.Windows.Forms.TextBox captionText;
		private System.Windows.Forms.Button saveButton;
		private System.Windows.Forms.Button skipButton;
		private System.Windows.Forms.Button rotateRightButton;
		private System.Windows.Forms.Button rotateLeftButton;
		private System.Windows.Forms.Button launchColorPickerButton;
		private System.Windows.Forms.ColorDialog colorDialogMain;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button loadMorePixButton;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#region Windows Form Designer generated code
		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
			this.picEditGroup = new System.Windows.Forms.GroupBox();
			this.label1 = new System.Windows.Forms.Label();
			this.launchColorPickerButton = new System.Windows.Forms.Button();
			this.saveButton = new System.Windows.Forms.Button();
			this.skipButton = new System.Windows.Forms.Button();
			this.rotateRightButton = new System.Windows.Forms.Button();
			this.rotateLeftButton = new System.Windows.Forms.Button();
			this.label3 = new System.Windows.Forms.Label();
			this.fileNameText = new System.Windows.Forms.TextBox();
			this.captionText = new System.Windows.Forms.TextBox();
			this.allImagesPanel = new System.Windows.Forms.FlowLayoutPanel();
			this.colorDialogMain = new System.Windows.Forms.ColorDialog();
			this.loadMorePixButton = new System.Windows.Forms.Button();
			this.mainImageBox = new System.Windows.Forms.PictureBox();
			this.picEditGroup.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.mainImageBox)).BeginInit();
			this.SuspendLayout();
			// 
			// picEditGroup
			// 
			this.picEditGroup.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
						| System.Windows.Forms.AnchorStyles.Right)));
			this.picEditGroup.BackColor = System.Drawing.Color.LightYellow;
			this.picEditGroup.Controls.Add(this.label1);
			this.picEditGroup.Controls.Add(this.launchColorPickerButton);
			this.picEditGroup.Controls.Add(this.saveButton);
			this.picEditGroup.Controls.Add(this.skipButton);
			this.picEditGroup.Controls.Add(this.rotateRightButton);
			this.picEditGroup.Controls.Add(this.rotateLeftButton);
			this.picEditGroup.Controls.Add(this.label3);
			this.picEditGroup.Controls.Add(this.fileNameText);
			this.picEditGroup.Controls.Add(this.captionText);
			this.picEditGroup.Enabled = false;
			this.picEditGroup.Location = new System.Drawing.Point(2, 438);
			this.picEditGroup.Name = "picEditGroup";
			this.picEditGroup.Size = new System.Drawing.Size(578, 92);
			this.picEditGroup.TabIndex = 1;
			this.picEditGroup.TabStop = false;
			this.picEditGroup.Text = "Modify Selected Picture";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(21, 31);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(43, 13);
			this.label1.TabIndex = 15;
			this.label1.Text = "Caption";
			// 
			// launchColorPickerButton
			// 
			this.launchColorPickerButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.launchColorPickerButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.launchColorPickerButton.Image = global::PixIt.Properties.Resources.ColorText;
			this.launchColorPickerButton.Location = new System.Drawing.Point(390, 27);
			this.launchColorPickerButton.Name = "launchColorPickerButton";
			this.launchColorPickerButton.Size = new System.Drawing.Size(71, 23);
			this.launchColorPickerButton.TabIndex = 14;
			this.launchColorPickerButton.Text = "Color";
			this.launchColorPickerButton.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
			this.launchColorPickerButton.UseVisualStyleBackColor = true;
			this.launchColorPickerButton.Click += new System.EventHandler(this.launchColorPickerButton_Click);
			// 
			// saveButton
			// 
			this.saveButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.saveButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.saveButton.ForeColor = System.Drawing.Color.ForestGreen;
			this.saveButton.Image = global::PixIt.Properties.Resources.save;
			this.saveButton.Location = new System.Drawing.Point(483, 61);
			this.saveButton.Name = "saveButton";
			this.saveButton.Size = new System.Drawing.Size(75, 23);
			this.saveButton.TabIndex = 13;
			this.saveButton.Text = "Save";
			this.saveButton.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
			this.saveButton.UseVisualStyleBackColor = true;
			this.saveButton.Click += new System.EventHandler(this.saveButton_Click);
			// 
			// skipButton
			// 
			this.skipButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.skipButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.skipButton.ForeColor = System.Drawing.Color.Chocolate;
			this.skipButton.Image = global::PixIt.Properties.Resources.SkipNext;
			this.skipButton.Location = new System.Drawing.Point(390, 61);
			this.skipButton.Name = "skipButton";
			this.skipButton.Size = new System.Drawing.Size(71, 23);
			this.skipButton.TabIndex = 12;
			this.skipButton.Text = "Skip";
			this.skipButton.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
			this.skipButton.UseVisualStyleBackColor = true;
			this.skipButton.Click += new System.EventHandler(this.skipButton_Click);
			// 
			// rotateRightButton
			// 
			this.rotateRightButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.rotateRightButton.Image = global::PixIt.Properties.Resources.RotateRight;
			this.rotateRightButton.Location = new System.Drawing.Point(527, 25);
			this.rotateRightButton.Name = "rotateRightButton";
			this.rotateRightButton.Size = new System.Drawing.Size(31, 23);
			this.rotateRightButton.TabIndex = 11;
			this.rotateRightButton.UseVisualStyleBackColor = true;
			this.rotateRightButton.Click += new System.EventHandler(this.rotateRightButton_Click);
			// 
			// rotateLeftButton
			// 
			this.rotateLeftButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.rotateLeftButton.Image = global::PixIt.Properties.Resources.RotateLeft;
			this.rotateLeftButton.Location = new System.Drawing.Point(483, 25);
			this.rotateLeftButton.Name = "rotateLeftButton";
			this.rotateLeftButton.Size = new System.Drawing.Size(29, 23);
			this.rotateLeftButton.TabIndex = 10;
			this.rotateLeftButton.UseVisualStyleBackColor = true;
			this.rotateLeftButton.Click += new System.EventHandler(this.rotateLeftButton_Click);
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(21, 67);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(54, 13);
			this.label3.TabIndex = 6;
			this.label3.Text = "File Name";
			// 
			// fileNameText
			// 
			this.fileNameText.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
						| System.Windows.Forms.AnchorStyles.Right)));
			this.fileNameText.Location = new System.Drawing.Point(81, 64);
			this.fileNameText.Name = "fileNameText";
			this.fileNameText.Size = new System.Drawing.Size(303, 20);
			this.fileNameText.TabIndex = 2;
			this.fileNameText.TextChanged += new System.EventHandler(this.fileNameText_TextChanged);
			// 
			// captionText
			// 
			this.captionText.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
						| System.Windows.Forms.AnchorStyles.Right)));
			this.captionText.Location = new System.Drawing.Point(81, 28);
			this.captionText.Name = "captionText";
			this.captionText.Size = new System.Drawing.Size(303, 20);
			this.captionText.TabIndex = 1;
			this.captionText.Validated += new System.EventHandler(this.captionText_Validated);
			this.captionText.TextChanged += new System.EventHandler(this.captionText_TextChanged);
			// 
			// allImagesPanel
			// 
			this.allImagesPanel.AutoScroll = true;
			this.allImagesPanel.BackColor = System.Drawing.SystemColors.ControlLight;
			this.allImagesPanel.Dock = System.Windows.Forms.DockStyle.Right;
			this.allImagesPanel.Location = new System.Drawing.Point(582, 0);
			this.allImagesPanel.Margin = new System.Windows.Forms.Padding(0);
			this.allImagesPanel.Name = "allImagesPanel";
			this.allImagesPanel.Size = new System.Drawing.Size(174, 535);
			this.allImagesPanel.TabIndex = 2;
			// 
			// loadMorePixButton
			// 
			this.loadMorePixButton.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.loadMorePixButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.loadMorePixButton.Location = new System.Drawing.Point(278, 188);
			this.loadMorePixButton.Name = "loadMorePixButton";
			this.loadMorePixButton.Size = new System.Drawing.Size(97, 66);
			this.loadMorePixButton.TabIndex = 3;
			this.loadMorePixButton.Text = "Load More Pictures";
			this.loadMorePixButton.UseVisualStyleBackColor = true;
			this.loadMorePixButton.Visible = false;
			this.loadMorePixButton.Click += new System.EventHandler(this.loadMorePixButton_Click);
			// 
			// mainImageBox
			// 
			this.mainImageBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
						| System.Windows.Forms.AnchorStyles.Left) 
						| System.Windows.Forms.AnchorStyles.Right)));
			this.mainImageBox.BackColor = System.Drawing.Color.White;
			this.mainImageBox.Location = new System.Drawing.Point(2, 5);
			this.mainImageBox.Name = "mainImageBox";
			this.mainImageBox.Size = new System.Drawing.Size(578, 427);
			this.mainImageBox.TabIndex = 0;
			this.mainImageBox.TabStop = false;
			// 
			// MainForm
			// 
			this.AcceptButton = this.saveButton;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(756, 535);
			this.Controls.Add(this.loadMorePixButton);
			this.Controls.Add(this.allImagesPanel);
			this.Controls.Add(this.picEditGroup);
			this.Controls.Add(this.mainImageBox);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "MainForm";
			this.Text = "PixIt";
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MainForm_FormClosed);
			this.picEditGroup.ResumeLayout(false);
			this.picEditGroup.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.mainImageBox)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
