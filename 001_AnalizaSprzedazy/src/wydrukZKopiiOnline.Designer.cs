namespace AnalizaSprzedazy
{
    partial class wydrukZKopiiOnline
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
            this.rWydrukZDat = new System.Windows.Forms.RadioButton();
            this.rWydrukZNumerow = new System.Windows.Forms.RadioButton();
            this.rOstatniParagon = new System.Windows.Forms.RadioButton();
            this.rOstatniaFaktura = new System.Windows.Forms.RadioButton();
            this.lOd = new System.Windows.Forms.Label();
            this.lDo = new System.Windows.Forms.Label();
            this.nNumerOd = new System.Windows.Forms.NumericUpDown();
            this.nNumerDo = new System.Windows.Forms.NumericUpDown();
            this.dataOd = new System.Windows.Forms.DateTimePicker();
            this.dataDo = new System.Windows.Forms.DateTimePicker();
            this.gFiltrWydruku = new System.Windows.Forms.GroupBox();
            this.nZZakresuDo = new System.Windows.Forms.NumericUpDown();
            this.nZZakresuOd = new System.Windows.Forms.NumericUpDown();
            this.lDo2 = new System.Windows.Forms.Label();
            this.lOd2 = new System.Windows.Forms.Label();
            this.rWydrukiZZakresu = new System.Windows.Forms.RadioButton();
            this.rFakturyZZakresu = new System.Windows.Forms.RadioButton();
            this.rParagonyZZakresu = new System.Windows.Forms.RadioButton();
            this.rAnulowaneFaktury = new System.Windows.Forms.RadioButton();
            this.rAnulowaneParagony = new System.Windows.Forms.RadioButton();
            this.rWydrukiFiskalne = new System.Windows.Forms.RadioButton();
            this.rWydrukiNiefiskalne = new System.Windows.Forms.RadioButton();
            this.rRaportDobowy = new System.Windows.Forms.RadioButton();
            this.rWszystkieWydruki = new System.Windows.Forms.RadioButton();
            this.bDrukuj = new System.Windows.Forms.Button();
            this.bZamknij = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.nNumerOd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nNumerDo)).BeginInit();
            this.gFiltrWydruku.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nZZakresuDo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nZZakresuOd)).BeginInit();
            this.SuspendLayout();
            // 
            // rWydrukZDat
            // 
            this.rWydrukZDat.AutoSize = true;
            this.rWydrukZDat.Checked = true;
            this.rWydrukZDat.Location = new System.Drawing.Point(26, 17);
            this.rWydrukZDat.Name = "rWydrukZDat";
            this.rWydrukZDat.Size = new System.Drawing.Size(224, 17);
            this.rWydrukZDat.TabIndex = 0;
            this.rWydrukZDat.TabStop = true;
            this.rWydrukZDat.Text = "Wydruk z zakresu dat raportów dobowych";
            this.rWydrukZDat.UseVisualStyleBackColor = true;
            this.rWydrukZDat.CheckedChanged += new System.EventHandler(this.RWydrukZDat_CheckedChanged);
            // 
            // rWydrukZNumerow
            // 
            this.rWydrukZNumerow.AutoSize = true;
            this.rWydrukZNumerow.Location = new System.Drawing.Point(26, 40);
            this.rWydrukZNumerow.Name = "rWydrukZNumerow";
            this.rWydrukZNumerow.Size = new System.Drawing.Size(252, 17);
            this.rWydrukZNumerow.TabIndex = 1;
            this.rWydrukZNumerow.Text = "Wydruk z zakresu numerów raportów dobowych";
            this.rWydrukZNumerow.UseVisualStyleBackColor = true;
            this.rWydrukZNumerow.CheckedChanged += new System.EventHandler(this.RWydrukZNumerow_CheckedChanged);
            // 
            // rOstatniParagon
            // 
            this.rOstatniParagon.AutoSize = true;
            this.rOstatniParagon.Location = new System.Drawing.Point(26, 63);
            this.rOstatniParagon.Name = "rOstatniParagon";
            this.rOstatniParagon.Size = new System.Drawing.Size(162, 17);
            this.rOstatniParagon.TabIndex = 2;
            this.rOstatniParagon.Text = "Wydruk ostatniego paragonu";
            this.rOstatniParagon.UseVisualStyleBackColor = true;
            this.rOstatniParagon.CheckedChanged += new System.EventHandler(this.ROstatniParagon_CheckedChanged);
            // 
            // rOstatniaFaktura
            // 
            this.rOstatniaFaktura.AutoSize = true;
            this.rOstatniaFaktura.Location = new System.Drawing.Point(26, 86);
            this.rOstatniaFaktura.Name = "rOstatniaFaktura";
            this.rOstatniaFaktura.Size = new System.Drawing.Size(139, 17);
            this.rOstatniaFaktura.TabIndex = 3;
            this.rOstatniaFaktura.Text = "Wydruk ostatniej faktury";
            this.rOstatniaFaktura.UseVisualStyleBackColor = true;
            this.rOstatniaFaktura.CheckedChanged += new System.EventHandler(this.ROstatniaFaktura_CheckedChanged);
            // 
            // lOd
            // 
            this.lOd.AutoSize = true;
            this.lOd.Location = new System.Drawing.Point(35, 131);
            this.lOd.Name = "lOd";
            this.lOd.Size = new System.Drawing.Size(19, 13);
            this.lOd.TabIndex = 4;
            this.lOd.Text = "od";
            this.lOd.Visible = false;
            // 
            // lDo
            // 
            this.lDo.AutoSize = true;
            this.lDo.Location = new System.Drawing.Point(35, 159);
            this.lDo.Name = "lDo";
            this.lDo.Size = new System.Drawing.Size(19, 13);
            this.lDo.TabIndex = 5;
            this.lDo.Text = "do";
            this.lDo.Visible = false;
            // 
            // nNumerOd
            // 
            this.nNumerOd.Location = new System.Drawing.Point(74, 130);
            this.nNumerOd.Maximum = new decimal(new int[] {
            2100,
            0,
            0,
            0});
            this.nNumerOd.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nNumerOd.Name = "nNumerOd";
            this.nNumerOd.Size = new System.Drawing.Size(91, 20);
            this.nNumerOd.TabIndex = 6;
            this.nNumerOd.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nNumerOd.Visible = false;
            this.nNumerOd.ValueChanged += new System.EventHandler(this.NNumerOd_ValueChanged);
            // 
            // nNumerDo
            // 
            this.nNumerDo.Location = new System.Drawing.Point(74, 156);
            this.nNumerDo.Maximum = new decimal(new int[] {
            2100,
            0,
            0,
            0});
            this.nNumerDo.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nNumerDo.Name = "nNumerDo";
            this.nNumerDo.Size = new System.Drawing.Size(91, 20);
            this.nNumerDo.TabIndex = 7;
            this.nNumerDo.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nNumerDo.Visible = false;
            // 
            // dataOd
            // 
            this.dataOd.Location = new System.Drawing.Point(76, 130);
            this.dataOd.Name = "dataOd";
            this.dataOd.Size = new System.Drawing.Size(161, 20);
            this.dataOd.TabIndex = 8;
            this.dataOd.Visible = false;
            this.dataOd.ValueChanged += new System.EventHandler(this.DataOd_ValueChanged);
            // 
            // dataDo
            // 
            this.dataDo.Location = new System.Drawing.Point(76, 156);
            this.dataDo.Name = "dataDo";
            this.dataDo.Size = new System.Drawing.Size(161, 20);
            this.dataDo.TabIndex = 9;
            this.dataDo.Visible = false;
            // 
            // gFiltrWydruku
            // 
            this.gFiltrWydruku.Controls.Add(this.nZZakresuDo);
            this.gFiltrWydruku.Controls.Add(this.nZZakresuOd);
            this.gFiltrWydruku.Controls.Add(this.lDo2);
            this.gFiltrWydruku.Controls.Add(this.lOd2);
            this.gFiltrWydruku.Controls.Add(this.rWydrukiZZakresu);
            this.gFiltrWydruku.Controls.Add(this.rFakturyZZakresu);
            this.gFiltrWydruku.Controls.Add(this.rParagonyZZakresu);
            this.gFiltrWydruku.Controls.Add(this.rAnulowaneFaktury);
            this.gFiltrWydruku.Controls.Add(this.rAnulowaneParagony);
            this.gFiltrWydruku.Controls.Add(this.rWydrukiFiskalne);
            this.gFiltrWydruku.Controls.Add(this.rWydrukiNiefiskalne);
            this.gFiltrWydruku.Controls.Add(this.rRaportDobowy);
            this.gFiltrWydruku.Controls.Add(this.rWszystkieWydruki);
            this.gFiltrWydruku.Location = new System.Drawing.Point(277, 63);
            this.gFiltrWydruku.Name = "gFiltrWydruku";
            this.gFiltrWydruku.Size = new System.Drawing.Size(315, 230);
            this.gFiltrWydruku.TabIndex = 10;
            this.gFiltrWydruku.TabStop = false;
            this.gFiltrWydruku.Text = "Filtr wydruku";
            // 
            // nZZakresuDo
            // 
            this.nZZakresuDo.Location = new System.Drawing.Point(186, 159);
            this.nZZakresuDo.Maximum = new decimal(new int[] {
            1316134911,
            2328,
            0,
            0});
            this.nZZakresuDo.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nZZakresuDo.Name = "nZZakresuDo";
            this.nZZakresuDo.Size = new System.Drawing.Size(71, 20);
            this.nZZakresuDo.TabIndex = 13;
            this.nZZakresuDo.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nZZakresuDo.Visible = false;
            // 
            // nZZakresuOd
            // 
            this.nZZakresuOd.Location = new System.Drawing.Point(186, 136);
            this.nZZakresuOd.Maximum = new decimal(new int[] {
            1316134911,
            2328,
            0,
            0});
            this.nZZakresuOd.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nZZakresuOd.Name = "nZZakresuOd";
            this.nZZakresuOd.Size = new System.Drawing.Size(71, 20);
            this.nZZakresuOd.TabIndex = 12;
            this.nZZakresuOd.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nZZakresuOd.Visible = false;
            this.nZZakresuOd.ValueChanged += new System.EventHandler(this.NZZakresuOd_ValueChanged);
            // 
            // lDo2
            // 
            this.lDo2.AutoSize = true;
            this.lDo2.Location = new System.Drawing.Point(149, 163);
            this.lDo2.Name = "lDo2";
            this.lDo2.Size = new System.Drawing.Size(19, 13);
            this.lDo2.TabIndex = 11;
            this.lDo2.Text = "do";
            this.lDo2.Visible = false;
            // 
            // lOd2
            // 
            this.lOd2.AutoSize = true;
            this.lOd2.Location = new System.Drawing.Point(149, 142);
            this.lOd2.Name = "lOd2";
            this.lOd2.Size = new System.Drawing.Size(19, 13);
            this.lOd2.TabIndex = 10;
            this.lOd2.Text = "od";
            this.lOd2.Visible = false;
            // 
            // rWydrukiZZakresu
            // 
            this.rWydrukiZZakresu.AutoSize = true;
            this.rWydrukiZZakresu.Location = new System.Drawing.Point(7, 159);
            this.rWydrukiZZakresu.Name = "rWydrukiZZakresu";
            this.rWydrukiZZakresu.Size = new System.Drawing.Size(109, 17);
            this.rWydrukiZZakresu.TabIndex = 9;
            this.rWydrukiZZakresu.TabStop = true;
            this.rWydrukiZZakresu.Text = "wydruki z zakresu";
            this.rWydrukiZZakresu.UseVisualStyleBackColor = true;
            this.rWydrukiZZakresu.CheckedChanged += new System.EventHandler(this.RWydrukiZZakresu_CheckedChanged);
            // 
            // rFakturyZZakresu
            // 
            this.rFakturyZZakresu.AutoSize = true;
            this.rFakturyZZakresu.Location = new System.Drawing.Point(7, 136);
            this.rFakturyZZakresu.Name = "rFakturyZZakresu";
            this.rFakturyZZakresu.Size = new System.Drawing.Size(105, 17);
            this.rFakturyZZakresu.TabIndex = 8;
            this.rFakturyZZakresu.TabStop = true;
            this.rFakturyZZakresu.Text = "faktury z zakresu";
            this.rFakturyZZakresu.UseVisualStyleBackColor = true;
            this.rFakturyZZakresu.CheckedChanged += new System.EventHandler(this.RFakturyZZakresu_CheckedChanged);
            // 
            // rParagonyZZakresu
            // 
            this.rParagonyZZakresu.AutoSize = true;
            this.rParagonyZZakresu.Location = new System.Drawing.Point(7, 113);
            this.rParagonyZZakresu.Name = "rParagonyZZakresu";
            this.rParagonyZZakresu.Size = new System.Drawing.Size(117, 17);
            this.rParagonyZZakresu.TabIndex = 7;
            this.rParagonyZZakresu.TabStop = true;
            this.rParagonyZZakresu.Text = "paragony z zakresu";
            this.rParagonyZZakresu.UseVisualStyleBackColor = true;
            this.rParagonyZZakresu.CheckedChanged += new System.EventHandler(this.RParagonyZZakresu_CheckedChanged);
            // 
            // rAnulowaneFaktury
            // 
            this.rAnulowaneFaktury.AutoSize = true;
            this.rAnulowaneFaktury.Location = new System.Drawing.Point(157, 87);
            this.rAnulowaneFaktury.Name = "rAnulowaneFaktury";
            this.rAnulowaneFaktury.Size = new System.Drawing.Size(112, 17);
            this.rAnulowaneFaktury.TabIndex = 6;
            this.rAnulowaneFaktury.TabStop = true;
            this.rAnulowaneFaktury.Text = "anulowane faktury";
            this.rAnulowaneFaktury.UseVisualStyleBackColor = true;
            this.rAnulowaneFaktury.CheckedChanged += new System.EventHandler(this.RAnulowaneFaktury_CheckedChanged);
            // 
            // rAnulowaneParagony
            // 
            this.rAnulowaneParagony.AutoSize = true;
            this.rAnulowaneParagony.Location = new System.Drawing.Point(7, 90);
            this.rAnulowaneParagony.Name = "rAnulowaneParagony";
            this.rAnulowaneParagony.Size = new System.Drawing.Size(124, 17);
            this.rAnulowaneParagony.TabIndex = 5;
            this.rAnulowaneParagony.TabStop = true;
            this.rAnulowaneParagony.Text = "anulowane paragony";
            this.rAnulowaneParagony.UseVisualStyleBackColor = true;
            this.rAnulowaneParagony.CheckedChanged += new System.EventHandler(this.RAnulowaneParagony_CheckedChanged);
            // 
            // rWydrukiFiskalne
            // 
            this.rWydrukiFiskalne.AutoSize = true;
            this.rWydrukiFiskalne.Location = new System.Drawing.Point(157, 64);
            this.rWydrukiFiskalne.Name = "rWydrukiFiskalne";
            this.rWydrukiFiskalne.Size = new System.Drawing.Size(100, 17);
            this.rWydrukiFiskalne.TabIndex = 4;
            this.rWydrukiFiskalne.TabStop = true;
            this.rWydrukiFiskalne.Text = "wydruki fiskalne";
            this.rWydrukiFiskalne.UseVisualStyleBackColor = true;
            this.rWydrukiFiskalne.CheckedChanged += new System.EventHandler(this.RWydrukiFiskalne_CheckedChanged);
            // 
            // rWydrukiNiefiskalne
            // 
            this.rWydrukiNiefiskalne.AutoSize = true;
            this.rWydrukiNiefiskalne.Location = new System.Drawing.Point(7, 67);
            this.rWydrukiNiefiskalne.Name = "rWydrukiNiefiskalne";
            this.rWydrukiNiefiskalne.Size = new System.Drawing.Size(114, 17);
            this.rWydrukiNiefiskalne.TabIndex = 3;
            this.rWydrukiNiefiskalne.TabStop = true;
            this.rWydrukiNiefiskalne.Text = "wydruki niefiskalne";
            this.rWydrukiNiefiskalne.UseVisualStyleBackColor = true;
            this.rWydrukiNiefiskalne.CheckedChanged += new System.EventHandler(this.RWydrukiNiefiskalne_CheckedChanged);
            // 
            // rRaportDobowy
            // 
            this.rRaportDobowy.AutoSize = true;
            this.rRaportDobowy.Location = new System.Drawing.Point(7, 41);
            this.rRaportDobowy.Name = "rRaportDobowy";
            this.rRaportDobowy.Size = new System.Drawing.Size(98, 17);
            this.rRaportDobowy.TabIndex = 2;
            this.rRaportDobowy.TabStop = true;
            this.rRaportDobowy.Text = "raporty dobowe";
            this.rRaportDobowy.UseVisualStyleBackColor = true;
            this.rRaportDobowy.CheckedChanged += new System.EventHandler(this.RRaportDobowy_CheckedChanged);
            // 
            // rWszystkieWydruki
            // 
            this.rWszystkieWydruki.AutoSize = true;
            this.rWszystkieWydruki.Checked = true;
            this.rWszystkieWydruki.Location = new System.Drawing.Point(6, 19);
            this.rWszystkieWydruki.Name = "rWszystkieWydruki";
            this.rWszystkieWydruki.Size = new System.Drawing.Size(109, 17);
            this.rWszystkieWydruki.TabIndex = 1;
            this.rWszystkieWydruki.TabStop = true;
            this.rWszystkieWydruki.Text = "wszystkie wydruki";
            this.rWszystkieWydruki.UseVisualStyleBackColor = true;
            this.rWszystkieWydruki.CheckedChanged += new System.EventHandler(this.RWszystkieWydruki_CheckedChanged);
            // 
            // bDrukuj
            // 
            this.bDrukuj.Location = new System.Drawing.Point(83, 306);
            this.bDrukuj.Name = "bDrukuj";
            this.bDrukuj.Size = new System.Drawing.Size(75, 23);
            this.bDrukuj.TabIndex = 11;
            this.bDrukuj.Text = "&Drukuj";
            this.bDrukuj.UseVisualStyleBackColor = true;
            this.bDrukuj.Click += new System.EventHandler(this.BDrukuj_Click);
            // 
            // bZamknij
            // 
            this.bZamknij.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bZamknij.Location = new System.Drawing.Point(370, 306);
            this.bZamknij.Name = "bZamknij";
            this.bZamknij.Size = new System.Drawing.Size(75, 23);
            this.bZamknij.TabIndex = 12;
            this.bZamknij.Text = "Z&amknij";
            this.bZamknij.UseVisualStyleBackColor = true;
            // 
            // wydrukZKopiiOnline
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.bZamknij;
            this.ClientSize = new System.Drawing.Size(604, 356);
            this.Controls.Add(this.bZamknij);
            this.Controls.Add(this.bDrukuj);
            this.Controls.Add(this.gFiltrWydruku);
            this.Controls.Add(this.dataDo);
            this.Controls.Add(this.dataOd);
            this.Controls.Add(this.nNumerDo);
            this.Controls.Add(this.nNumerOd);
            this.Controls.Add(this.lDo);
            this.Controls.Add(this.lOd);
            this.Controls.Add(this.rOstatniaFaktura);
            this.Controls.Add(this.rOstatniParagon);
            this.Controls.Add(this.rWydrukZNumerow);
            this.Controls.Add(this.rWydrukZDat);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "wydrukZKopiiOnline";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Wydruk z kopii";
            this.Shown += new System.EventHandler(this.WydrukZKopiiOnline_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.nNumerOd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nNumerDo)).EndInit();
            this.gFiltrWydruku.ResumeLayout(false);
            this.gFiltrWydruku.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nZZakresuDo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nZZakresuOd)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.RadioButton rWydrukZDat;
        private System.Windows.Forms.RadioButton rWydrukZNumerow;
        private System.Windows.Forms.RadioButton rOstatniParagon;
        private System.Windows.Forms.RadioButton rOstatniaFaktura;
        private System.Windows.Forms.Label lOd;
        private System.Windows.Forms.Label lDo;
        private System.Windows.Forms.NumericUpDown nNumerOd;
        private System.Windows.Forms.NumericUpDown nNumerDo;
        private System.Windows.Forms.DateTimePicker dataOd;
        private System.Windows.Forms.DateTimePicker dataDo;
        private System.Windows.Forms.GroupBox gFiltrWydruku;
        private System.Windows.Forms.NumericUpDown nZZakresuDo;
        private System.Windows.Forms.NumericUpDown nZZakresuOd;
        private System.Windows.Forms.Label lDo2;
        private System.Windows.Forms.Label lOd2;
        private System.Windows.Forms.RadioButton rWydrukiZZakresu;
        private System.Windows.Forms.RadioButton rFakturyZZakresu;
        private System.Windows.Forms.RadioButton rParagonyZZakresu;
        private System.Windows.Forms.RadioButton rAnulowaneFaktury;
        private System.Windows.Forms.RadioButton rAnulowaneParagony;
        private System.Windows.Forms.RadioButton rWydrukiFiskalne;
        private System.Windows.Forms.RadioButton rWydrukiNiefiskalne;
        private System.Windows.Forms.RadioButton rRaportDobowy;
        private System.Windows.Forms.RadioButton rWszystkieWydruki;
        private System.Windows.Forms.Button bDrukuj;
        private System.Windows.Forms.Button bZamknij;
    }
}
