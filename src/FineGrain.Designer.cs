namespace sfvcoloredit
{
	partial class FineGrain
	{
		/// <summary>
		/// Designer variable used to keep track of non-visual components.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Label lblR;
		private System.Windows.Forms.Label lblG;
		private System.Windows.Forms.Label lblB;
		private System.Windows.Forms.Label lblA;
		private System.Windows.Forms.NumericUpDown nudR;
		private System.Windows.Forms.NumericUpDown nudG;
		private System.Windows.Forms.NumericUpDown nudB;
		private System.Windows.Forms.NumericUpDown nudA;
		private System.Windows.Forms.Button btnClose;
		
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
			this.lblR = new System.Windows.Forms.Label();
			this.lblG = new System.Windows.Forms.Label();
			this.lblB = new System.Windows.Forms.Label();
			this.lblA = new System.Windows.Forms.Label();
			this.nudR = new System.Windows.Forms.NumericUpDown();
			this.nudG = new System.Windows.Forms.NumericUpDown();
			this.nudB = new System.Windows.Forms.NumericUpDown();
			this.nudA = new System.Windows.Forms.NumericUpDown();
			this.btnClose = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.nudR)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nudG)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nudB)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nudA)).BeginInit();
			this.SuspendLayout();
			// 
			// lblR
			// 
			this.lblR.Location = new System.Drawing.Point(12, 14);
			this.lblR.Name = "lblR";
			this.lblR.Size = new System.Drawing.Size(20, 20);
			this.lblR.Text = "R";
			// 
			// lblG
			// 
			this.lblG.Location = new System.Drawing.Point(12, 40);
			this.lblG.Name = "lblG";
			this.lblG.Size = new System.Drawing.Size(20, 20);
			this.lblG.Text = "G";
			// 
			// lblB
			// 
			this.lblB.Location = new System.Drawing.Point(12, 66);
			this.lblB.Name = "lblB";
			this.lblB.Size = new System.Drawing.Size(20, 20);
			this.lblB.Text = "B";
			// 
			// lblA
			// 
			this.lblA.Location = new System.Drawing.Point(12, 92);
			this.lblA.Name = "lblA";
			this.lblA.Size = new System.Drawing.Size(20, 20);
			this.lblA.Text = "A";
			// 
			// nudR
			// 
			this.nudR.DecimalPlaces = 4;
			this.nudR.Increment = new decimal(new int[] {1, 0, 0, 196608});
			this.nudR.Location = new System.Drawing.Point(38, 12);
			this.nudR.Maximum = new decimal(new int[] {1, 0, 0, 0});
			this.nudR.Name = "nudR";
			this.nudR.Size = new System.Drawing.Size(80, 20);
			this.nudR.TabIndex = 0;
			this.nudR.ValueChanged += new System.EventHandler(this.nud_ValueChanged);
			// 
			// nudG
			// 
			this.nudG.DecimalPlaces = 4;
			this.nudG.Increment = new decimal(new int[] {1, 0, 0, 196608});
			this.nudG.Location = new System.Drawing.Point(38, 38);
			this.nudG.Maximum = new decimal(new int[] {1, 0, 0, 0});
			this.nudG.Name = "nudG";
			this.nudG.Size = new System.Drawing.Size(80, 20);
			this.nudG.TabIndex = 1;
			this.nudG.ValueChanged += new System.EventHandler(this.nud_ValueChanged);
			// 
			// nudB
			// 
			this.nudB.DecimalPlaces = 4;
			this.nudB.Increment = new decimal(new int[] {1, 0, 0, 196608});
			this.nudB.Location = new System.Drawing.Point(38, 64);
			this.nudB.Maximum = new decimal(new int[] {1, 0, 0, 0});
			this.nudB.Name = "nudB";
			this.nudB.Size = new System.Drawing.Size(80, 20);
			this.nudB.TabIndex = 2;
			this.nudB.ValueChanged += new System.EventHandler(this.nud_ValueChanged);
			// 
			// nudA
			// 
			this.nudA.DecimalPlaces = 4;
			this.nudA.Increment = new decimal(new int[] {1, 0, 0, 196608});
			this.nudA.Location = new System.Drawing.Point(38, 90);
			this.nudA.Maximum = new decimal(new int[] {1, 0, 0, 0});
			this.nudA.Name = "nudA";
			this.nudA.Size = new System.Drawing.Size(80, 20);
			this.nudA.TabIndex = 3;
			this.nudA.ValueChanged += new System.EventHandler(this.nud_ValueChanged);
			// 
			// btnClose
			// 
			this.btnClose.Location = new System.Drawing.Point(38, 118);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(80, 23);
			this.btnClose.TabIndex = 4;
			this.btnClose.Text = "Close";
			this.btnClose.UseVisualStyleBackColor = true;
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// FineGrain
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(132, 153);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.nudA);
			this.Controls.Add(this.nudB);
			this.Controls.Add(this.nudG);
			this.Controls.Add(this.nudR);
			this.Controls.Add(this.lblA);
			this.Controls.Add(this.lblB);
			this.Controls.Add(this.lblG);
			this.Controls.Add(this.lblR);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "FineGrain";
			this.Text = "Fine grain edit";
			((System.ComponentModel.ISupportInitialize)(this.nudR)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudG)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudB)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudA)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
