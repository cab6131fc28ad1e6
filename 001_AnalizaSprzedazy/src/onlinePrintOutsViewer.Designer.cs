namespace AnalizaSprzedazy
{
	partial class onlinePrintOutsViewer
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.splitContainer1 = new System.Windows.Forms.SplitContainer();
			this.listaWydrukow = new System.Windows.Forms.DataGridView();
			this.poleText = new System.Windows.Forms.RichTextBox();
			this.grupaOkres = new System.Windows.Forms.GroupBox();
			this.numer2 = new System.Windows.Forms.NumericUpDown();
			this.numer1 = new System.Windows.Forms.NumericUpDown();
			this.rCalosc = new System.Windows.Forms.RadioButton();
			this.lDo = new System.Windows.Forms.Label();
			this.lOd = new System.Windows.Forms.Label();
			this.data2 = new System.Windows.Forms.DateTimePicker();
			this.data1 = new System.Windows.Forms.DateTimePicker();
			this.rNumery = new System.Windows.Forms.RadioButton();
			this.rDaty = new System.Windows.Forms.RadioButton();
			this.bOdczytDanych = new System.Windows.Forms.Button();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.listaWydrukow)).BeginInit();
			this.grupaOkres.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numer2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numer1)).BeginInit();
			this.SuspendLayout();
			// 
			// splitContainer1
			// 
			this.splitContainer1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
			| System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.splitContainer1.Location = new System.Drawing.Point(-3, 101);
			this.splitContainer1.Name = "splitContainer1";
			// 
			// splitContainer1.Panel1
			// 
			this.splitContainer1.Panel1.Controls.Add(this.listaWydrukow);
			// 
			// splitContainer1.Panel2
			// 
			this.splitContainer1.Panel2.Controls.Add(this.poleText);
			this.splitContainer1.Size = new System.Drawing.Size(992, 500);
			this.splitContainer1.SplitterDistance = 514;
			this.splitContainer1.TabIndex = 0;
			// 
			// listaWydrukow
			// 
			this.listaWydrukow.AllowUserToAddRows = false;
			this.listaWydrukow.AllowUserToDeleteRows = false;
			this.listaWydrukow.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
			this.listaWydrukow.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.listaWydrukow.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listaWydrukow.Location = new System.Drawing.Point(0, 0);
			this.listaWydrukow.Name = "listaWydrukow";
			this.listaWydrukow.ReadOnly = true;
			this.listaWydrukow.RowHeadersVisible = false;
			this.listaWydrukow.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.listaWydrukow.ShowEditingIcon = false;
			this.listaWydrukow.ShowRowErrors = false;
			this.listaWydrukow.Size = new System.Drawing.Size(514, 500);
			this.listaWydrukow.StandardTab = true;
			this.listaWydrukow.TabIndex = 1;
			this.listaWydrukow.SelectionChanged += new System.EventHandler(this.listaWydrukow_SelectionChanged);
			// 
			// poleText
			// 
			this.poleText.DetectUrls = false;
			this.poleText.Dock = System.Windows.Forms.DockStyle.Fill;
			this.poleText.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.poleText.Location = new System.Drawing.Point(0, 0);
			this.poleText.Name = "poleText";
			this.poleText.ReadOnly = true;
			this.poleText.Size = new System.Drawing.Size(474, 500);
			this.poleText.TabIndex = 2;
			this.poleText.Text = "";
			// 
			// grupaOkres
			// 
			this.grupaOkres.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.grupaOkres.Controls.Add(this.numer2);
			this.grupaOkres.Controls.Add(this.numer1);
			this.grupaOkres.Controls.Add(this.rCalosc);
			this.grupaOkres.Controls.Add(this.lDo);
			this.grupaOkres.Controls.Add(this.lOd);
			this.grupaOkres.Controls.Add(this.data2);
			this.grupaOkres.Controls.Add(this.data1);
			this.grupaOkres.Controls.Add(this.rNumery);
			this.grupaOkres.Controls.Add(this.rDaty);
			this.grupaOkres.Controls.Add(this.bOdczytDanych);
			this.grupaOkres.Location = new System.Drawing.Point(0, 0);
			this.grupaOkres.Name = "grupaOkres";
			this.grupaOkres.Size = new System.Drawing.Size(978, 95);
			this.grupaOkres.TabIndex = 1;
			this.grupaOkres.TabStop = false;
			this.grupaOkres.Text = "groupBox1";
			// 
			// numer2
			// 
			this.numer2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
			| System.Windows.Forms.AnchorStyles.Left)));
			this.numer2.Location = new System.Drawing.Point(405, 56);
			this.numer2.Maximum = new decimal(new int[] { 2100, 0, 0, 0 });
			this.numer2.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
			this.numer2.Name = "numer2";
			this.numer2.Size = new System.Drawing.Size(54, 20);
			this.numer2.TabIndex = 18;
			this.numer2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.numer2.ThousandsSeparator = true;
			this.numer2.Value = new decimal(new int[] { 1, 0, 0, 0 });
			this.numer2.Visible = false;
			// 
			// numer1
			// 
			this.numer1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
			| System.Windows.Forms.AnchorStyles.Left)));
			this.numer1.Location = new System.Drawing.Point(405, 32);
			this.numer1.Maximum = new decimal(new int[] { 2100, 0, 0, 0 });
			this.numer1.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
			this.numer1.Name = "numer1";
			this.numer1.Size = new System.Drawing.Size(54, 20);
			this.numer1.TabIndex = 17;
			this.numer1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.numer1.ThousandsSeparator = true;
			this.numer1.Value = new decimal(new int[] { 1, 0, 0, 0 });
			this.numer1.Visible = false;
			this.numer1.ValueChanged += new System.EventHandler(this.numer1_ValueChanged);
			// 
			// rCalosc
			// 
			this.rCalosc.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
			| System.Windows.Forms.AnchorStyles.Left)));
			this.rCalosc.AutoSize = true;
			this.rCalosc.Checked = true;
			this.rCalosc.Location = new System.Drawing.Point(287, 18);
			this.rCalosc.Name = "rCalosc";
			this.rCalosc.Size = new System.Drawing.Size(59, 17);
			this.rCalosc.TabIndex = 10;
			this.rCalosc.TabStop = true;
			this.rCalosc.Text = "&Całość";
			this.rCalosc.UseVisualStyleBackColor = true;
			this.rCalosc.CheckedChanged += new System.EventHandler(this.rCalosc_CheckedChanged);
			// 
			// lDo
			// 
			this.lDo.AutoSize = true;
			this.lDo.Location = new System.Drawing.Point(380, 63);
			this.lDo.Name = "lDo";
			this.lDo.Size = new System.Drawing.Size(19, 13);
			this.lDo.TabIndex = 13;
			this.lDo.Text = "do";
			this.lDo.Visible = false;
			// 
			// lOd
			// 
			this.lOd.AutoSize = true;
			this.lOd.Location = new System.Drawing.Point(380, 40);
			this.lOd.Name = "lOd";
			this.lOd.Size = new System.Drawing.Size(19, 13);
			this.lOd.TabIndex = 11;
			this.lOd.Text = "od";
			this.lOd.Visible = false;
			// 
			// data2
			// 
			this.data2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
			| System.Windows.Forms.AnchorStyles.Left)));
			this.data2.CustomFormat = "dd.MM.yyyy HH:mm:ss";
			this.data2.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.data2.Location = new System.Drawing.Point(405, 56);
			this.data2.MaxDate = new System.DateTime(2100, 12, 31, 0, 0, 0, 0);
			this.data2.MinDate = new System.DateTime(2010, 1, 1, 0, 0, 0, 0);
			this.data2.Name = "data2";
			this.data2.Size = new System.Drawing.Size(142, 20);
			this.data2.TabIndex = 15;
			this.data2.Visible = false;
			// 
			// data1
			// 
			this.data1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
			| System.Windows.Forms.AnchorStyles.Left)));
			this.data1.CustomFormat = "dd.MM.yyyy HH:mm:ss";
			this.data1.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.data1.Location = new System.Drawing.Point(405, 35);
			this.data1.MaxDate = new System.DateTime(2100, 12, 31, 0, 0, 0, 0);
			this.data1.MinDate = new System.DateTime(2010, 1, 1, 0, 0, 0, 0);
			this.data1.Name = "data1";
			this.data1.Size = new System.Drawing.Size(142, 20);
			this.data1.TabIndex = 14;
			this.data1.Visible = false;
			this.data1.ValueChanged += new System.EventHandler(this.data1_ValueChanged);
			// 
			// rNumery
			// 
			this.rNumery.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
			| System.Windows.Forms.AnchorStyles.Left)));
			this.rNumery.AutoSize = true;
			this.rNumery.Location = new System.Drawing.Point(287, 59);
			this.rNumery.Name = "rNumery";
			this.rNumery.Size = new System.Drawing.Size(61, 17);
			this.rNumery.TabIndex = 16;
			this.rNumery.Text = "N&umery";
			this.rNumery.UseVisualStyleBackColor = true;
			this.rNumery.CheckedChanged += new System.EventHandler(this.rNumery_CheckedChanged);
			// 
			// rDaty
			// 
			this.rDaty.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
			| System.Windows.Forms.AnchorStyles.Left)));
			this.rDaty.AutoSize = true;
			this.rDaty.Location = new System.Drawing.Point(287, 38);
			this.rDaty.Name = "rDaty";
			this.rDaty.Size = new System.Drawing.Size(47, 17);
			this.rDaty.TabIndex = 12;
			this.rDaty.Text = "&Daty";
			this.rDaty.UseVisualStyleBackColor = true;
			this.rDaty.CheckedChanged += new System.EventHandler(this.rDaty_CheckedChanged);
			// 
			// bOdczytDanych
			// 
			this.bOdczytDanych.Location = new System.Drawing.Point(658, 66);
			this.bOdczytDanych.Name = "bOdczytDanych";
			this.bOdczytDanych.Size = new System.Drawing.Size(103, 23);
			this.bOdczytDanych.TabIndex = 0;
			this.bOdczytDanych.Text = "Odczyt danych";
			this.bOdczytDanych.UseVisualStyleBackColor = true;
			this.bOdczytDanych.Click += new System.EventHandler(this.bOdczytDanych_Click);
			// 
			// onlinePrintOutsViewer
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoSize = true;
			this.ClientSize = new System.Drawing.Size(990, 601);
			this.Controls.Add(this.grupaOkres);
			this.Controls.Add(this.splitContainer1);
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(816, 500);
			this.Name = "onlinePrintOutsViewer";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "onlinePrintOutsViewer";
			this.Load += new System.EventHandler(this.onlinePrintOutsViewer_Load);
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel2.ResumeLayout(false);
			this.splitContainer1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.listaWydrukow)).EndInit();
			this.grupaOkres.ResumeLayout(false);
			this.grupaOkres.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numer2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numer1)).EndInit();
			this.ResumeLayout(false);

		}

		private System.Windows.Forms.SplitContainer splitContainer1;
		private System.Windows.Forms.GroupBox grupaOkres;
		private System.Windows.Forms.Button bOdczytDanych;
		private System.Windows.Forms.NumericUpDown numer2;
		private System.Windows.Forms.NumericUpDown numer1;
		private System.Windows.Forms.RadioButton rCalosc;
		private System.Windows.Forms.Label lDo;
		private System.Windows.Forms.Label lOd;
		private System.Windows.Forms.DateTimePicker data2;
		private System.Windows.Forms.DateTimePicker data1;
		private System.Windows.Forms.RadioButton rNumery;
		private System.Windows.Forms.RadioButton rDaty;
		private System.Windows.Forms.RichTextBox poleText;
		private System.Windows.Forms.DataGridView listaWydrukow;
	}
}
