namespace AnalizaSprzedazy
{
	partial class onlineRcptBufQuestion
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.rMetodaPodstawowa = new System.Windows.Forms.RadioButton();
			this.rMetoda1 = new System.Windows.Forms.RadioButton();
			this.rMetoda2 = new System.Windows.Forms.RadioButton();
			this.rMetoda3 = new System.Windows.Forms.RadioButton();
			this.rMetoda4 = new System.Windows.Forms.RadioButton();
			this.rMetoda5 = new System.Windows.Forms.RadioButton();
			this.rMetoda6 = new System.Windows.Forms.RadioButton();
			this.bOK = new System.Windows.Forms.Button();
			this.bAnuluj = new System.Windows.Forms.Button();
			this.SuspendLayout();

			this.rMetodaPodstawowa.AutoSize = true;
			this.rMetodaPodstawowa.Checked = true;
			this.rMetodaPodstawowa.Location = new System.Drawing.Point(63, 23);
			this.rMetodaPodstawowa.Name = "rMetodaPodstawowa";
			this.rMetodaPodstawowa.Size = new System.Drawing.Size(137, 17);
			this.rMetodaPodstawowa.TabIndex = 0;
			this.rMetodaPodstawowa.TabStop = true;
			this.rMetodaPodstawowa.Tag = "0";
			this.rMetodaPodstawowa.Text = "podstawowa (opsprzed)";
			this.rMetodaPodstawowa.UseVisualStyleBackColor = true;

			this.rMetoda1.AutoSize = true;
			this.rMetoda1.Location = new System.Drawing.Point(63, 46);
			this.rMetoda1.Name = "rMetoda1";
			this.rMetoda1.Size = new System.Drawing.Size(115, 17);
			this.rMetoda1.TabIndex = 1;
			this.rMetoda1.Tag = "1";
			this.rMetoda1.Text = "metoda 1 (opsproz)";
			this.rMetoda1.UseVisualStyleBackColor = true;

			this.rMetoda2.AutoSize = true;
			this.rMetoda2.Location = new System.Drawing.Point(63, 69);
			this.rMetoda2.Name = "rMetoda2";
			this.rMetoda2.Size = new System.Drawing.Size(121, 17);
			this.rMetoda2.TabIndex = 2;
			this.rMetoda2.Tag = "2";
			this.rMetoda2.Text = "metoda 2 (opsprozn)";
			this.rMetoda2.UseVisualStyleBackColor = true;

			this.rMetoda3.AutoSize = true;
			this.rMetoda3.Location = new System.Drawing.Point(63, 92);
			this.rMetoda3.Name = "rMetoda3";
			this.rMetoda3.Size = new System.Drawing.Size(120, 17);
			this.rMetoda3.TabIndex = 3;
			this.rMetoda3.Tag = "3";
			this.rMetoda3.Text = "metoda 3 (opsprozx)";
			this.rMetoda3.UseVisualStyleBackColor = true;

			this.rMetoda4.AutoSize = true;
			this.rMetoda4.Location = new System.Drawing.Point(63, 115);
			this.rMetoda4.Name = "rMetoda4";
			this.rMetoda4.Size = new System.Drawing.Size(121, 17);
			this.rMetoda4.TabIndex = 4;
			this.rMetoda4.Tag = "4";
			this.rMetoda4.Text = "metoda 4 (opsproz4)";
			this.rMetoda4.UseVisualStyleBackColor = true;

			this.rMetoda5.AutoSize = true;
			this.rMetoda5.Location = new System.Drawing.Point(63, 138);
			this.rMetoda5.Name = "rMetoda5";
			this.rMetoda5.Size = new System.Drawing.Size(121, 17);
			this.rMetoda5.TabIndex = 5;
			this.rMetoda5.Tag = "5";
			this.rMetoda5.Text = "metoda 5 (opsproz5)";
			this.rMetoda5.UseVisualStyleBackColor = true;

			this.rMetoda6.AutoSize = true;
			this.rMetoda6.Location = new System.Drawing.Point(63, 161);
			this.rMetoda6.Name = "rMetoda6";
			this.rMetoda6.Size = new System.Drawing.Size(117, 17);
			this.rMetoda6.TabIndex = 6;
			this.rMetoda6.Tag = "6";
			this.rMetoda6.Text = "dane z parametrami";
			this.rMetoda6.UseVisualStyleBackColor = true;

			this.bOK.Location = new System.Drawing.Point(27, 218);
			this.bOK.Name = "bOK";
			this.bOK.Size = new System.Drawing.Size(75, 23);
			this.bOK.TabIndex = 7;
			this.bOK.Text = "&OK";
			this.bOK.UseVisualStyleBackColor = true;
			this.bOK.Click += new System.EventHandler(this.bOK_Click);

			this.bAnuluj.Location = new System.Drawing.Point(140, 218);
			this.bAnuluj.Name = "bAnuluj";
			this.bAnuluj.Size = new System.Drawing.Size(75, 23);
			this.bAnuluj.TabIndex = 8;
			this.bAnuluj.Text = "&Anuluj";
			this.bAnuluj.UseVisualStyleBackColor = true;
			this.bAnuluj.Click += new System.EventHandler(this.bAnuluj_Click);

			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(251, 272);
			this.ControlBox = false;
			this.Controls.Add(this.bAnuluj);
			this.Controls.Add(this.bOK);
			this.Controls.Add(this.rMetoda6);
			this.Controls.Add(this.rMetoda5);
			this.Controls.Add(this.rMetoda4);
			this.Controls.Add(this.rMetoda3);
			this.Controls.Add(this.rMetoda2);
			this.Controls.Add(this.rMetoda1);
			this.Controls.Add(this.rMetodaPodstawowa);
			this.Name = "onlineRcptBufQuestion";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "onlineRcptBufQuestion";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private System.Windows.Forms.RadioButton rMetodaPodstawowa;
		private System.Windows.Forms.RadioButton rMetoda1;
		private System.Windows.Forms.RadioButton rMetoda2;
		private System.Windows.Forms.RadioButton rMetoda3;
		private System.Windows.Forms.RadioButton rMetoda4;
		private System.Windows.Forms.RadioButton rMetoda5;
		private System.Windows.Forms.RadioButton rMetoda6;
		private System.Windows.Forms.Button bOK;
		private System.Windows.Forms.Button bAnuluj;
	}
}
