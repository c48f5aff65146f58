namespace sfvcoloredit
{
	partial class Form1
	{
		/// <summary>
		/// Designer variable used to keep track of non-visual components.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.TextBox tbFile;
		private System.Windows.Forms.Button btnFile;
		private System.Windows.Forms.ListBox lbItems;
		private System.Windows.Forms.ComboBox cbPalette;
		private System.Windows.Forms.Button btnSet;
		private System.Windows.Forms.Button btnSaveAs;
		private System.Windows.Forms.ComboBox cbCopyFrom;
		private System.Windows.Forms.Button btnCopy;
		private System.Windows.Forms.Button btnClose;
		private System.Windows.Forms.Button btnSwap;
		private System.Windows.Forms.ToolTip toolTip1;
		
		/// <summary>
		/// Disposes resources used by the form.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		
		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.tbFile = new System.Windows.Forms.TextBox();
			this.btnFile = new System.Windows.Forms.Button();
			this.lbItems = new System.Windows.Forms.ListBox();
			this.cbPalette = new System.Windows.Forms.ComboBox();
			this.btnSet = new System.Windows.Forms.Button();
			this.btnSaveAs = new System.Windows.Forms.Button();
			this.cbCopyFrom = new System.Windows.Forms.ComboBox();
			this.btnCopy = new System.Windows.Forms.Button();
			this.btnClose = new System.Windows.Forms.Button();
			this.btnSwap = new System.Windows.Forms.Button();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.SuspendLayout();
			// 
			// tbFile
			// 
			this.tbFile.Location = new System.Drawing.Point(13, 12);
			this.tbFile.Name = "tbFile";
			this.tbFile.Size = new System.Drawing.Size(248, 20);
			this.tbFile.TabIndex = 0;
			this.toolTip1.SetToolTip(this.tbFile, "Paste file path");
			// 
			// btnFile
			// 
			this.btnFile.Location = new System.Drawing.Point(267, 12);
			this.btnFile.Name = "btnFile";
			this.btnFile.Size = new System.Drawing.Size(29, 23);
			this.btnFile.TabIndex = 1;
			this.btnFile.Text = "...";
			this.toolTip1.SetToolTip(this.btnFile, "Open file dialog");
			this.btnFile.UseVisualStyleBackColor = true;
			this.btnFile.Click += new System.EventHandler(this.btnFile_Click);
			// 
			// lbItems
			// 
			this.lbItems.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.lbItems.FormattingEnabled = true;
			this.lbItems.Location = new System.Drawing.Point(12, 38);
			this.lbItems.Name = "lbItems";
			this.lbItems.Size = new System.Drawing.Size(120, 147);
			this.lbItems.TabIndex = 4;
			this.toolTip1.SetToolTip(this.lbItems, "Left click: color picker, Right click: fine grain edit");
            // 
			// cbPalette
			// 
			this.cbPalette.FormattingEnabled = true;
			this.cbPalette.Items.AddRange(new object[] {
									"1",
									"2",
									"3",
									"4",
									"5",
									"6",
									"7",
									"8",
									"9",
									"10"});
			this.cbPalette.Location = new System.Drawing.Point(12, 200);
			this.cbPalette.Name = "cbPalette";
			this.cbPalette.Size = new System.Drawing.Size(40, 21);
			this.cbPalette.TabIndex = 6;
			this.toolTip1.SetToolTip(this.cbPalette, "Select Palette to edit");
			this.cbPalette.SelectedIndexChanged += new System.EventHandler(this.cbPalette_SelectedIndexChanged);
			// 
			// btnSet
			// 
			this.btnSet.Location = new System.Drawing.Point(62, 198);
			this.btnSet.Name = "btnSet";
			this.btnSet.Size = new System.Drawing.Size(86, 23);
			this.btnSet.TabIndex = 7;
			this.btnSet.Text = "Swap to Pos 1";
			this.toolTip1.SetToolTip(this.btnSet, "Move to slot1/enable");
			this.btnSet.UseVisualStyleBackColor = true;
			this.btnSet.Click += new System.EventHandler(this.btnSet_Click);
			// 
			// btnSaveAs
			// 
			this.btnSaveAs.Location = new System.Drawing.Point(320, 198);
			this.btnSaveAs.Name = "btnSaveAs";
			this.btnSaveAs.Size = new System.Drawing.Size(84, 23);
			this.btnSaveAs.TabIndex = 8;
			this.btnSaveAs.Text = "Backup+Save";
			this.toolTip1.SetToolTip(this.btnSaveAs, "Create backup file and save");
			this.btnSaveAs.UseVisualStyleBackColor = true;
			this.btnSaveAs.Click += new System.EventHandler(this.btnSaveAs_Click);
			// 
			// cbCopyFrom
			// 
			this.cbCopyFrom.FormattingEnabled = true;
			this.cbCopyFrom.Items.AddRange(new object[] {
									"1",
									"2",
									"3",
									"4",
									"5",
									"6",
									"7",
									"8",
									"9",
									"10"});
			this.cbCopyFrom.Location = new System.Drawing.Point(154, 200);
			this.cbCopyFrom.Name = "cbCopyFrom";
			this.cbCopyFrom.Size = new System.Drawing.Size(40, 21);
			this.cbCopyFrom.TabIndex = 9;
			this.toolTip1.SetToolTip(this.cbCopyFrom, "Select palette to swap to or copy from");
			// 
			// btnCopy
			// 
			this.btnCopy.Location = new System.Drawing.Point(200, 198);
			this.btnCopy.Name = "btnCopy";
			this.btnCopy.Size = new System.Drawing.Size(66, 23);
			this.btnCopy.TabIndex = 10;
			this.btnCopy.Text = "Copy From";
			this.toolTip1.SetToolTip(this.btnCopy, "Copy from right selection slot to left");
			this.btnCopy.UseVisualStyleBackColor = true;
			this.btnCopy.Click += new System.EventHandler(this.btnCopy_Click);
			// 
			// btnClose
			// 
			this.btnClose.Location = new System.Drawing.Point(302, 12);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(30, 23);
			this.btnClose.TabIndex = 11;
			this.btnClose.Text = "X";
			this.toolTip1.SetToolTip(this.btnClose, "Close file");
			this.btnClose.UseVisualStyleBackColor = true;
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// btnSwap
			// 
			this.btnSwap.Location = new System.Drawing.Point(272, 198);
			this.btnSwap.Name = "btnSwap";
			this.btnSwap.Size = new System.Drawing.Size(42, 23);
			this.btnSwap.TabIndex = 12;
			this.btnSwap.Text = "Swap";
			this.toolTip1.SetToolTip(this.btnSwap, "Swap current selected slots");
			this.btnSwap.UseVisualStyleBackColor = true;
			this.btnSwap.Click += new System.EventHandler(this.btnSwap_Click);
			// 
			// Form1
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(423, 285);
			this.Controls.Add(this.btnSwap);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.btnCopy);
			this.Controls.Add(this.cbCopyFrom);
			this.Controls.Add(this.btnSaveAs);
			this.Controls.Add(this.btnSet);
			this.Controls.Add(this.cbPalette);
			this.Controls.Add(this.lbItems);
			this.Controls.Add(this.btnFile);
			this.Controls.Add(this.tbFile);
			this.DoubleBuffered = true;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
			this.Name = "Form1";
			this.Text = "ColorEdit";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
