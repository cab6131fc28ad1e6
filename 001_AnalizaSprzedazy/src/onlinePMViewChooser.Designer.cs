namespace AnalizaSprzedazy
{
  partial class onlinePMViewChooser
  {
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;
    private System.Windows.Forms.Button bZPliku;
    private System.Windows.Forms.Button bZKarty;
    private System.Windows.Forms.CheckBox cPodgladWydrukow;
    private System.Windows.Forms.CheckBox cFiltrDanych;
    private System.Windows.Forms.CheckBox cDaneZKasyWirtualnej;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose( bool disposing )
    {
      if ( disposing && ( components != null ) )
      {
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
      this.bZPliku = new System.Windows.Forms.Button();
      this.bZKarty = new System.Windows.Forms.Button();
      this.cPodgladWydrukow = new System.Windows.Forms.CheckBox();
      this.cFiltrDanych = new System.Windows.Forms.CheckBox();
      this.cDaneZKasyWirtualnej = new System.Windows.Forms.CheckBox();
      this.SuspendLayout();
      // 
      // bZPliku
      // 
      this.bZPliku.Location = new System.Drawing.Point(47, 21);
      this.bZPliku.Name = "bZPliku";
      this.bZPliku.Size = new System.Drawing.Size(101, 23);
      this.bZPliku.TabIndex = 0;
      this.bZPliku.Text = "Z pliku";
      this.bZPliku.UseVisualStyleBackColor = true;
      this.bZPliku.Click += new System.EventHandler(this.bZPliku_Click);
      // 
      // bZKarty
      // 
      this.bZKarty.Location = new System.Drawing.Point(216, 21);
      this.bZKarty.Name = "bZKarty";
      this.bZKarty.Size = new System.Drawing.Size(106, 23);
      this.bZKarty.TabIndex = 1;
      this.bZKarty.Text = "Z karty";
      this.bZKarty.UseVisualStyleBackColor = true;
      this.bZKarty.Click += new System.EventHandler(this.bZKarty_Click);
      // 
      // cPodgladWydrukow
      // 
      this.cPodgladWydrukow.AutoSize = true;
      this.cPodgladWydrukow.Location = new System.Drawing.Point(193, 66);
      this.cPodgladWydrukow.Name = "cPodgladWydrukow";
      this.cPodgladWydrukow.Size = new System.Drawing.Size(116, 17);
      this.cPodgladWydrukow.TabIndex = 2;
      this.cPodgladWydrukow.Text = "Podgląd wydruków";
      this.cPodgladWydrukow.UseVisualStyleBackColor = true;
      this.cPodgladWydrukow.CheckedChanged += new System.EventHandler(this.cPodgladWydrukow_CheckedChanged);
      // 
      // cFiltrDanych
      // 
      this.cFiltrDanych.AutoSize = true;
      this.cFiltrDanych.Location = new System.Drawing.Point(47, 66);
      this.cFiltrDanych.Name = "cFiltrDanych";
      this.cFiltrDanych.Size = new System.Drawing.Size(80, 17);
      this.cFiltrDanych.TabIndex = 3;
      this.cFiltrDanych.Text = "Filtr danych";
      this.cFiltrDanych.UseVisualStyleBackColor = true;
      this.cFiltrDanych.CheckedChanged += new System.EventHandler(this.cFiltrDanych_CheckedChanged);
      // 
      // cDaneZKasyWirtualnej
      // 
      this.cDaneZKasyWirtualnej.AutoSize = true;
      this.cDaneZKasyWirtualnej.Location = new System.Drawing.Point(47, 89);
      this.cDaneZKasyWirtualnej.Name = "cDaneZKasyWirtualnej";
      this.cDaneZKasyWirtualnej.Size = new System.Drawing.Size(132, 17);
      this.cDaneZKasyWirtualnej.TabIndex = 4;
      this.cDaneZKasyWirtualnej.Text = "Dane z kasy wirtualnej";
      this.cDaneZKasyWirtualnej.UseVisualStyleBackColor = true;
      // 
      // onlinePMViewChooser
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.AutoSize = true;
      this.ClientSize = new System.Drawing.Size(366, 110);
      this.Controls.Add(this.cDaneZKasyWirtualnej);
      this.Controls.Add(this.cFiltrDanych);
      this.Controls.Add(this.cPodgladWydrukow);
      this.Controls.Add(this.bZKarty);
      this.Controls.Add(this.bZPliku);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "onlinePMViewChooser";
      this.ShowIcon = false;
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.ResumeLayout(false);
      this.PerformLayout();

    }
    #endregion
  }
}
