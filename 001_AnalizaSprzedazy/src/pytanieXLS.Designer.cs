namespace AnalizaSprzedazy
{
    partial class pytanieXLS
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(pytanieXLS));
            this.pOK = new System.Windows.Forms.Button();
            this.pAnuluj = new System.Windows.Forms.Button();
            this.labelZapisDanych = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.rPozycjeAnulowaneWWybranymDniu = new System.Windows.Forms.RadioButton();
            this.rPozycjeAnulowaneDzienPoDniu = new System.Windows.Forms.RadioButton();
            this.rPozycjeAnulowaneLacznie = new System.Windows.Forms.RadioButton();
            this.rLinieZaliczek = new System.Windows.Forms.RadioButton();
            this.rLiniePlatnosci = new System.Windows.Forms.RadioButton();
            this.rBuforPozycjiOnlineDzienPoDniu = new System.Windows.Forms.RadioButton();
            this.rBuforPozycjiParagonowychLacznie = new System.Windows.Forms.RadioButton();
            this.rBuforPozycjiOnlineWybranyDzien = new System.Windows.Forms.RadioButton();
            this.rUslugiCzasoweLacznie = new System.Windows.Forms.RadioButton();
            this.rUslugiCzasoweDzienPoDniu = new System.Windows.Forms.RadioButton();
            this.rUslugiCzasoweWWybanymDniu = new System.Windows.Forms.RadioButton();
            this.rLinieParagonoweLacznie = new System.Windows.Forms.RadioButton();
            this.rLinieParagonoweDzienPoDniu = new System.Windows.Forms.RadioButton();
            this.rLinieParagonoweWWybranymDniu = new System.Windows.Forms.RadioButton();
            this.rOpakowania = new System.Windows.Forms.RadioButton();
            this.rLaczna = new System.Windows.Forms.RadioButton();
            this.rZwrot = new System.Windows.Forms.RadioButton();
            this.rWszystkie = new System.Windows.Forms.RadioButton();
            this.rWybrany = new System.Windows.Forms.RadioButton();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.cKomentarz = new System.Windows.Forms.CheckBox();
            this.cPodzielnaMiesiace = new System.Windows.Forms.CheckBox();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pOK
            // 
            this.pOK.Location = new System.Drawing.Point(212, 396);
            this.pOK.Name = "pOK";
            this.pOK.Size = new System.Drawing.Size(75, 23);
            this.pOK.TabIndex = 10;
            this.pOK.Text = "&OK";
            this.pOK.UseVisualStyleBackColor = true;
            this.pOK.Click += new System.EventHandler(this.pOK_Click);
            // 
            // pAnuluj
            // 
            this.pAnuluj.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.pAnuluj.Location = new System.Drawing.Point(364, 396);
            this.pAnuluj.Name = "pAnuluj";
            this.pAnuluj.Size = new System.Drawing.Size(75, 23);
            this.pAnuluj.TabIndex = 11;
            this.pAnuluj.Text = "&Anuluj";
            this.pAnuluj.UseVisualStyleBackColor = true;
            this.pAnuluj.Click += new System.EventHandler(this.pAnuluj_Click);
            // 
            // labelZapisDanych
            // 
            this.labelZapisDanych.AutoSize = true;
            this.labelZapisDanych.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelZapisDanych.Location = new System.Drawing.Point(20, 9);
            this.labelZapisDanych.Name = "labelZapisDanych";
            this.labelZapisDanych.Size = new System.Drawing.Size(136, 18);
            this.labelZapisDanych.TabIndex = 2;
            this.labelZapisDanych.Text = "Zapis danych do ";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.cPodzielnaMiesiace);
            this.panel1.Controls.Add(this.rPozycjeAnulowaneWWybranymDniu);
            this.panel1.Controls.Add(this.rPozycjeAnulowaneDzienPoDniu);
            this.panel1.Controls.Add(this.rPozycjeAnulowaneLacznie);
            this.panel1.Controls.Add(this.rLinieZaliczek);
            this.panel1.Controls.Add(this.rLiniePlatnosci);
            this.panel1.Controls.Add(this.rBuforPozycjiOnlineDzienPoDniu);
            this.panel1.Controls.Add(this.rBuforPozycjiParagonowychLacznie);
            this.panel1.Controls.Add(this.rBuforPozycjiOnlineWybranyDzien);
            this.panel1.Controls.Add(this.rUslugiCzasoweLacznie);
            this.panel1.Controls.Add(this.rUslugiCzasoweDzienPoDniu);
            this.panel1.Controls.Add(this.rUslugiCzasoweWWybanymDniu);
            this.panel1.Controls.Add(this.rLinieParagonoweLacznie);
            this.panel1.Controls.Add(this.rLinieParagonoweDzienPoDniu);
            this.panel1.Controls.Add(this.rLinieParagonoweWWybranymDniu);
            this.panel1.Controls.Add(this.rOpakowania);
            this.panel1.Controls.Add(this.rLaczna);
            this.panel1.Controls.Add(this.rZwrot);
            this.panel1.Controls.Add(this.rWszystkie);
            this.panel1.Controls.Add(this.rWybrany);
            this.panel1.Location = new System.Drawing.Point(12, 30);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(691, 322);
            this.panel1.TabIndex = 3;
            // 
            // rPozycjeAnulowaneWWybranymDniu
            // 
            this.rPozycjeAnulowaneWWybranymDniu.AutoSize = true;
            this.rPozycjeAnulowaneWWybranymDniu.Location = new System.Drawing.Point(394, 56);
            this.rPozycjeAnulowaneWWybranymDniu.Name = "rPozycjeAnulowaneWWybranymDniu";
            this.rPozycjeAnulowaneWWybranymDniu.Size = new System.Drawing.Size(201, 17);
            this.rPozycjeAnulowaneWWybranymDniu.TabIndex = 18;
            this.rPozycjeAnulowaneWWybranymDniu.Text = "Pozycje anulowane w wybranym dniu";
            this.rPozycjeAnulowaneWWybranymDniu.UseVisualStyleBackColor = true;
            this.rPozycjeAnulowaneWWybranymDniu.CheckedChanged += new System.EventHandler(this.rWybrany_CheckedChanged);
            this.rPozycjeAnulowaneWWybranymDniu.MouseHover += new System.EventHandler(this.rPozycjeAnulowaneWWybranymDniu_MouseHover);
            // 
            // rPozycjeAnulowaneDzienPoDniu
            // 
            this.rPozycjeAnulowaneDzienPoDniu.AutoSize = true;
            this.rPozycjeAnulowaneDzienPoDniu.Location = new System.Drawing.Point(394, 33);
            this.rPozycjeAnulowaneDzienPoDniu.Name = "rPozycjeAnulowaneDzienPoDniu";
            this.rPozycjeAnulowaneDzienPoDniu.Size = new System.Drawing.Size(183, 17);
            this.rPozycjeAnulowaneDzienPoDniu.TabIndex = 17;
            this.rPozycjeAnulowaneDzienPoDniu.Text = "Pozycje anulowane dzień po dniu";
            this.rPozycjeAnulowaneDzienPoDniu.UseVisualStyleBackColor = true;
            this.rPozycjeAnulowaneDzienPoDniu.CheckedChanged += new System.EventHandler(this.rWybrany_CheckedChanged);
            this.rPozycjeAnulowaneDzienPoDniu.MouseHover += new System.EventHandler(this.rPozycjeAnulowaneDzienPoDniu_MouseHover);
            // 
            // rPozycjeAnulowaneLacznie
            // 
            this.rPozycjeAnulowaneLacznie.AutoSize = true;
            this.rPozycjeAnulowaneLacznie.Location = new System.Drawing.Point(394, 10);
            this.rPozycjeAnulowaneLacznie.Name = "rPozycjeAnulowaneLacznie";
            this.rPozycjeAnulowaneLacznie.Size = new System.Drawing.Size(155, 17);
            this.rPozycjeAnulowaneLacznie.TabIndex = 16;
            this.rPozycjeAnulowaneLacznie.Text = "Pozycje anulowane łącznie";
            this.rPozycjeAnulowaneLacznie.UseVisualStyleBackColor = true;
            this.rPozycjeAnulowaneLacznie.CheckedChanged += new System.EventHandler(this.rWybrany_CheckedChanged);
            this.rPozycjeAnulowaneLacznie.MouseHover += new System.EventHandler(this.rPozycjeAnulowaneLacznie_MouseHover);
            // 
            // rLinieZaliczek
            // 
            this.rLinieZaliczek.AutoSize = true;
            this.rLinieZaliczek.Location = new System.Drawing.Point(25, 286);
            this.rLinieZaliczek.Name = "rLinieZaliczek";
            this.rLinieZaliczek.Size = new System.Drawing.Size(88, 17);
            this.rLinieZaliczek.TabIndex = 15;
            this.rLinieZaliczek.Text = "Linie zaliczek";
            this.rLinieZaliczek.UseVisualStyleBackColor = true;
            this.rLinieZaliczek.CheckedChanged += new System.EventHandler(this.rWybrany_CheckedChanged);
            this.rLinieZaliczek.MouseHover += new System.EventHandler(this.rLinieZaliczek_MouseHover);
            // 
            // rLiniePlatnosci
            // 
            this.rLiniePlatnosci.AutoSize = true;
            this.rLiniePlatnosci.Location = new System.Drawing.Point(25, 263);
            this.rLiniePlatnosci.Name = "rLiniePlatnosci";
            this.rLiniePlatnosci.Size = new System.Drawing.Size(94, 17);
            this.rLiniePlatnosci.TabIndex = 14;
            this.rLiniePlatnosci.Text = "Linie pła&tności";
            this.rLiniePlatnosci.UseVisualStyleBackColor = true;
            this.rLiniePlatnosci.CheckedChanged += new System.EventHandler(this.rWybrany_CheckedChanged);
            this.rLiniePlatnosci.MouseHover += new System.EventHandler(this.rLiniePlatnosci_MouseHover);
            // 
            // rBuforPozycjiOnlineDzienPoDniu
            // 
            this.rBuforPozycjiOnlineDzienPoDniu.AutoSize = true;
            this.rBuforPozycjiOnlineDzienPoDniu.Location = new System.Drawing.Point(394, 125);
            this.rBuforPozycjiOnlineDzienPoDniu.Name = "rBuforPozycjiOnlineDzienPoDniu";
            this.rBuforPozycjiOnlineDzienPoDniu.Size = new System.Drawing.Size(224, 17);
            this.rBuforPozycjiOnlineDzienPoDniu.TabIndex = 21;
            this.rBuforPozycjiOnlineDzienPoDniu.Text = "&Bufor pozycji paragonowych dzień po dniu";
            this.rBuforPozycjiOnlineDzienPoDniu.UseVisualStyleBackColor = true;
            this.rBuforPozycjiOnlineDzienPoDniu.CheckedChanged += new System.EventHandler(this.rWybrany_CheckedChanged);
            this.rBuforPozycjiOnlineDzienPoDniu.MouseHover += new System.EventHandler(this.rBuforPozycjiOnlineDzienPoDniu_MouseHover);
            // 
            // rBuforPozycjiParagonowychLacznie
            // 
            this.rBuforPozycjiParagonowychLacznie.AutoSize = true;
            this.rBuforPozycjiParagonowychLacznie.Location = new System.Drawing.Point(394, 102);
            this.rBuforPozycjiParagonowychLacznie.Name = "rBuforPozycjiParagonowychLacznie";
            this.rBuforPozycjiParagonowychLacznie.Size = new System.Drawing.Size(227, 17);
            this.rBuforPozycjiParagonowychLacznie.TabIndex = 20;
            this.rBuforPozycjiParagonowychLacznie.Text = "&Bufor pozycji paragonowych online łącznie";
            this.rBuforPozycjiParagonowychLacznie.UseVisualStyleBackColor = true;
            this.rBuforPozycjiParagonowychLacznie.CheckedChanged += new System.EventHandler(this.rWybrany_CheckedChanged);
            this.rBuforPozycjiParagonowychLacznie.MouseHover += new System.EventHandler(this.rBuforPozycjiParagonowychLacznie_MouseHover);
            // 
            // rBuforPozycjiOnlineWybranyDzien
            // 
            this.rBuforPozycjiOnlineWybranyDzien.AutoSize = true;
            this.rBuforPozycjiOnlineWybranyDzien.Location = new System.Drawing.Point(394, 79);
            this.rBuforPozycjiOnlineWybranyDzien.Name = "rBuforPozycjiOnlineWybranyDzien";
            this.rBuforPozycjiOnlineWybranyDzien.Size = new System.Drawing.Size(189, 17);
            this.rBuforPozycjiOnlineWybranyDzien.TabIndex = 19;
            this.rBuforPozycjiOnlineWybranyDzien.Text = "&Bufor pozycji paragonowych online";
            this.rBuforPozycjiOnlineWybranyDzien.UseVisualStyleBackColor = true;
            this.rBuforPozycjiOnlineWybranyDzien.CheckedChanged += new System.EventHandler(this.rWybrany_CheckedChanged);
            this.rBuforPozycjiOnlineWybranyDzien.MouseHover += new System.EventHandler(this.rBuforPozycjiOnline_MouseHover);
            // 
            // rUslugiCzasoweLacznie
            // 
            this.rUslugiCzasoweLacznie.AutoSize = true;
            this.rUslugiCzasoweLacznie.Location = new System.Drawing.Point(25, 240);
            this.rUslugiCzasoweLacznie.Name = "rUslugiCzasoweLacznie";
            this.rUslugiCzasoweLacznie.Size = new System.Drawing.Size(139, 17);
            this.rUslugiCzasoweLacznie.TabIndex = 10;
            this.rUslugiCzasoweLacznie.Text = "Usłu&gi czasowe łącznie";
            this.rUslugiCzasoweLacznie.UseVisualStyleBackColor = true;
            this.rUslugiCzasoweLacznie.CheckedChanged += new System.EventHandler(this.rWybrany_CheckedChanged);
            this.rUslugiCzasoweLacznie.MouseHover += new System.EventHandler(this.rUslugiCzasoweLacznie_MouseHover);
            // 
            // rUslugiCzasoweDzienPoDniu
            // 
            this.rUslugiCzasoweDzienPoDniu.AutoSize = true;
            this.rUslugiCzasoweDzienPoDniu.Location = new System.Drawing.Point(25, 217);
            this.rUslugiCzasoweDzienPoDniu.Name = "rUslugiCzasoweDzienPoDniu";
            this.rUslugiCzasoweDzienPoDniu.Size = new System.Drawing.Size(167, 17);
            this.rUslugiCzasoweDzienPoDniu.TabIndex = 9;
            this.rUslugiCzasoweDzienPoDniu.Text = "Usługi czaso&we dzień po dniu";
            this.rUslugiCzasoweDzienPoDniu.UseVisualStyleBackColor = true;
            this.rUslugiCzasoweDzienPoDniu.CheckedChanged += new System.EventHandler(this.rWybrany_CheckedChanged);
            this.rUslugiCzasoweDzienPoDniu.MouseHover += new System.EventHandler(this.rUslugiCzasoweDzienPoDniu_MouseHover);
            // 
            // rUslugiCzasoweWWybanymDniu
            // 
            this.rUslugiCzasoweWWybanymDniu.AutoSize = true;
            this.rUslugiCzasoweWWybanymDniu.Location = new System.Drawing.Point(25, 194);
            this.rUslugiCzasoweWWybanymDniu.Name = "rUslugiCzasoweWWybanymDniu";
            this.rUslugiCzasoweWWybanymDniu.Size = new System.Drawing.Size(185, 17);
            this.rUslugiCzasoweWWybanymDniu.TabIndex = 8;
            this.rUslugiCzasoweWWybanymDniu.Text = "&Usługi czasowe w wybranym dniu";
            this.rUslugiCzasoweWWybanymDniu.UseVisualStyleBackColor = true;
            this.rUslugiCzasoweWWybanymDniu.CheckedChanged += new System.EventHandler(this.rWybrany_CheckedChanged);
            this.rUslugiCzasoweWWybanymDniu.MouseHover += new System.EventHandler(this.rUslugiCzasoweWWybanymDniu_MouseHover);
            // 
            // rLinieParagonoweLacznie
            // 
            this.rLinieParagonoweLacznie.AutoSize = true;
            this.rLinieParagonoweLacznie.Location = new System.Drawing.Point(25, 171);
            this.rLinieParagonoweLacznie.Name = "rLinieParagonoweLacznie";
            this.rLinieParagonoweLacznie.Size = new System.Drawing.Size(191, 17);
            this.rLinieParagonoweLacznie.TabIndex = 7;
            this.rLinieParagonoweLacznie.Text = "Li&nie paragonowe/zwrotów łącznie";
            this.rLinieParagonoweLacznie.UseVisualStyleBackColor = true;
            this.rLinieParagonoweLacznie.CheckedChanged += new System.EventHandler(this.rWybrany_CheckedChanged);
            this.rLinieParagonoweLacznie.MouseHover += new System.EventHandler(this.rLinieParagonoweLacznie_MouseHover);
            // 
            // rLinieParagonoweDzienPoDniu
            // 
            this.rLinieParagonoweDzienPoDniu.AutoSize = true;
            this.rLinieParagonoweDzienPoDniu.Location = new System.Drawing.Point(25, 148);
            this.rLinieParagonoweDzienPoDniu.Name = "rLinieParagonoweDzienPoDniu";
            this.rLinieParagonoweDzienPoDniu.Size = new System.Drawing.Size(219, 17);
            this.rLinieParagonoweDzienPoDniu.TabIndex = 6;
            this.rLinieParagonoweDzienPoDniu.Text = "L&inie paragonowe/zwrotów dzień po dniu";
            this.rLinieParagonoweDzienPoDniu.UseVisualStyleBackColor = true;
            this.rLinieParagonoweDzienPoDniu.CheckedChanged += new System.EventHandler(this.rWybrany_CheckedChanged);
            this.rLinieParagonoweDzienPoDniu.MouseHover += new System.EventHandler(this.rLinieParagonoweDzienPoDniu_MouseHover);
            // 
            // rLinieParagonoweWWybranymDniu
            // 
            this.rLinieParagonoweWWybranymDniu.AutoSize = true;
            this.rLinieParagonoweWWybranymDniu.Location = new System.Drawing.Point(25, 125);
            this.rLinieParagonoweWWybranymDniu.Name = "rLinieParagonoweWWybranymDniu";
            this.rLinieParagonoweWWybranymDniu.Size = new System.Drawing.Size(237, 17);
            this.rLinieParagonoweWWybranymDniu.TabIndex = 5;
            this.rLinieParagonoweWWybranymDniu.Text = "&Linie paragonowe/zwrotów w wybranym dniu";
            this.rLinieParagonoweWWybranymDniu.UseVisualStyleBackColor = true;
            this.rLinieParagonoweWWybranymDniu.CheckedChanged += new System.EventHandler(this.rWybrany_CheckedChanged);
            this.rLinieParagonoweWWybranymDniu.MouseHover += new System.EventHandler(this.rLinieParagonoweWWybranymDniu_MouseHover);
            // 
            // rOpakowania
            // 
            this.rOpakowania.AutoSize = true;
            this.rOpakowania.Location = new System.Drawing.Point(25, 102);
            this.rOpakowania.Name = "rOpakowania";
            this.rOpakowania.Size = new System.Drawing.Size(163, 17);
            this.rOpakowania.TabIndex = 4;
            this.rOpakowania.Text = "Opa&kowania zwrotne łącznie";
            this.rOpakowania.UseVisualStyleBackColor = true;
            this.rOpakowania.CheckedChanged += new System.EventHandler(this.rWybrany_CheckedChanged);
            this.rOpakowania.MouseHover += new System.EventHandler(this.rOpakowania_MouseHover);
            // 
            // rLaczna
            // 
            this.rLaczna.AutoSize = true;
            this.rLaczna.Location = new System.Drawing.Point(25, 56);
            this.rLaczna.Name = "rLaczna";
            this.rLaczna.Size = new System.Drawing.Size(119, 17);
            this.rLaczna.TabIndex = 2;
            this.rLaczna.Text = "Sp&rzedaż całkowita";
            this.rLaczna.UseVisualStyleBackColor = true;
            this.rLaczna.CheckedChanged += new System.EventHandler(this.rWybrany_CheckedChanged);
            this.rLaczna.MouseHover += new System.EventHandler(this.rLaczna_MouseHover);
            // 
            // rZwrot
            // 
            this.rZwrot.AutoSize = true;
            this.rZwrot.Location = new System.Drawing.Point(25, 79);
            this.rZwrot.Name = "rZwrot";
            this.rZwrot.Size = new System.Drawing.Size(191, 17);
            this.rZwrot.TabIndex = 3;
            this.rZwrot.Text = "Opakowania &zwrotne dzień po dniu";
            this.rZwrot.UseVisualStyleBackColor = true;
            this.rZwrot.CheckedChanged += new System.EventHandler(this.rWybrany_CheckedChanged);
            this.rZwrot.MouseHover += new System.EventHandler(this.rZwrot_MouseHover);
            // 
            // rWszystkie
            // 
            this.rWszystkie.AutoSize = true;
            this.rWszystkie.Location = new System.Drawing.Point(25, 33);
            this.rWszystkie.Name = "rWszystkie";
            this.rWszystkie.Size = new System.Drawing.Size(135, 17);
            this.rWszystkie.TabIndex = 1;
            this.rWszystkie.Text = "&Sprzedaż dzień po dniu";
            this.rWszystkie.UseVisualStyleBackColor = true;
            this.rWszystkie.CheckedChanged += new System.EventHandler(this.rWybrany_CheckedChanged);
            this.rWszystkie.MouseHover += new System.EventHandler(this.rWszystkie_MouseHover);
            // 
            // rWybrany
            // 
            this.rWybrany.AutoSize = true;
            this.rWybrany.Checked = true;
            this.rWybrany.Location = new System.Drawing.Point(25, 10);
            this.rWybrany.Name = "rWybrany";
            this.rWybrany.Size = new System.Drawing.Size(95, 17);
            this.rWybrany.TabIndex = 0;
            this.rWybrany.TabStop = true;
            this.rWybrany.Text = "Wybrany &dzień";
            this.rWybrany.UseVisualStyleBackColor = true;
            this.rWybrany.CheckedChanged += new System.EventHandler(this.rWybrany_CheckedChanged);
            this.rWybrany.MouseHover += new System.EventHandler(this.rWybrany_MouseHover);
            // 
            // toolTip
            // 
            this.toolTip.IsBalloon = true;
            this.toolTip.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            this.toolTip.ToolTipTitle = "Informacja";
            // 
            // cKomentarz
            // 
            this.cKomentarz.AutoSize = true;
            this.cKomentarz.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cKomentarz.Location = new System.Drawing.Point(248, 372);
            this.cKomentarz.Name = "cKomentarz";
            this.cKomentarz.Size = new System.Drawing.Size(171, 18);
            this.cKomentarz.TabIndex = 5;
            this.cKomentarz.Text = "Doda&j komentarz do eksportu";
            this.cKomentarz.UseVisualStyleBackColor = true;
            this.cKomentarz.CheckedChanged += new System.EventHandler(this.cKomentarz_CheckedChanged);
            // 
            // cPodzielnaMiesiace
            // 
            this.cPodzielnaMiesiace.AutoSize = true;
            this.cPodzielnaMiesiace.Enabled = false;
            this.cPodzielnaMiesiace.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cPodzielnaMiesiace.Location = new System.Drawing.Point(394, 285);
            this.cPodzielnaMiesiace.Name = "cPodzielnaMiesiace";
            this.cPodzielnaMiesiace.Size = new System.Drawing.Size(125, 18);
            this.cPodzielnaMiesiace.TabIndex = 12;
            this.cPodzielnaMiesiace.Text = "Podziel na miesiące";
            this.cPodzielnaMiesiace.UseVisualStyleBackColor = true;
            // 
            // pytanieXLS
            // 
            this.AcceptButton = this.pOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.CancelButton = this.pAnuluj;
            this.ClientSize = new System.Drawing.Size(715, 435);
            this.Controls.Add(this.cKomentarz);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.labelZapisDanych);
            this.Controls.Add(this.pAnuluj);
            this.Controls.Add(this.pOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "pytanieXLS";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Zapis do pliku ";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.pytanieXLS_FormClosing);
            this.Load += new System.EventHandler(this.pytanieXLS_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button pOK;
        private System.Windows.Forms.Button pAnuluj;
        private System.Windows.Forms.Label labelZapisDanych;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.RadioButton rWszystkie;
        private System.Windows.Forms.RadioButton rWybrany;
        private System.Windows.Forms.RadioButton rZwrot;
        private System.Windows.Forms.RadioButton rLaczna;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.RadioButton rOpakowania;
        private System.Windows.Forms.CheckBox cKomentarz;
        private System.Windows.Forms.RadioButton rUslugiCzasoweLacznie;
        private System.Windows.Forms.RadioButton rUslugiCzasoweDzienPoDniu;
        private System.Windows.Forms.RadioButton rUslugiCzasoweWWybanymDniu;
        private System.Windows.Forms.RadioButton rLinieParagonoweLacznie;
        private System.Windows.Forms.RadioButton rLinieParagonoweDzienPoDniu;
        private System.Windows.Forms.RadioButton rLinieParagonoweWWybranymDniu;
        private System.Windows.Forms.RadioButton rBuforPozycjiOnlineWybranyDzien;
        private System.Windows.Forms.RadioButton rBuforPozycjiOnlineDzienPoDniu;
        private System.Windows.Forms.RadioButton rBuforPozycjiParagonowychLacznie;
        private System.Windows.Forms.RadioButton rLiniePlatnosci;
        private System.Windows.Forms.RadioButton rLinieZaliczek;
        private System.Windows.Forms.RadioButton rPozycjeAnulowaneWWybranymDniu;
        private System.Windows.Forms.RadioButton rPozycjeAnulowaneDzienPoDniu;
        private System.Windows.Forms.RadioButton rPozycjeAnulowaneLacznie;
        private System.Windows.Forms.CheckBox cPodzielnaMiesiace;
    }
}
