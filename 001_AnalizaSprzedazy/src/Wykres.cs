/*
 * Draws one series of labelled numbers as a chart in a window, with GDI+ only. The constructor
 * copies and sanitizes the data and sets the shown range widokOd..widokDo to every point. Each
 * paint goes from pole_Paint to rysuj, which draws the title and then hands the rest to
 * rysujOsiowy or rysujKolowy. rysujOsiowy records the plot area in obszarDanych, and the mouse
 * handlers rely on it through punktPod to turn pointer positions into point indices, so zooming
 * works only after an axis chart has been painted at least once. A drag stores a selection in
 * zaznaczenieOd/zaznaczenieDo and on release narrows the shown range; a double-click restores it.
 * Saving runs the same rysuj on a bitmap.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace AnalizaSprzedazy
{
    /// <summary>
    /// A chart of one series: etykiety[i] labels wartosci[i]. The user picks the chart type, can
    /// show the values, zoom by dragging over a range (double-click shows all again) and save the
    /// picture. It is drawn with GDI+, because Mono's System.Windows.Forms.DataVisualization
    /// throws NotImplementedException (ChartAreas.Add, BeginInit, SaveImage) and draws nothing.
    /// </summary>
    public class Wykres : Form
    {
        /// <summary>
        /// Chart types in the order of the cTyp items.
        /// </summary>
        private enum TypWykresu { Kolumnowy, Slupkowy, Liniowy, Liniowy2, Punktowy, Wypelniony, Wypelniony2, Ciastko, Paczek }

        /// <summary>
        /// A double-buffered panel, so the chart does not flicker while being redrawn.
        /// </summary>
        private class PoleWykresu : Panel
        {
            public PoleWykresu()
            {
                // ResizeRedraw repaints the whole panel on a resize, so the chart is rescaled
                // instead of only the newly exposed strip being drawn; with UserPaint and
                // AllPaintingInWmPaint the background is not erased separately, since rysuj clears
                // to white itself.
                SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
            }
        }

        /// <summary>
        /// Axis charts use only the first colour; pie slices take the colours in turn, so a
        /// thirteenth slice repeats the first colour.
        /// </summary>
        private static readonly Color[] paleta = {
            Color.SteelBlue, Color.Orange, Color.SeaGreen, Color.IndianRed, Color.MediumPurple, Color.Goldenrod,
            Color.LightSeaGreen, Color.HotPink, Color.OliveDrab, Color.SlateGray, Color.Chocolate, Color.CornflowerBlue };

        /// <summary>
        /// etykiety and wartosci always have the same length, set in the constructor, and are the
        /// form's own copies of the caller's arrays.
        /// </summary>
        private readonly string[] etykiety;
        private readonly double[] wartosci;
        private readonly string tytul;
        private TypWykresu typ = TypWykresu.Kolumnowy;
        /// <summary>
        /// The shown range of points, from widokOd to widokDo inclusive.
        /// </summary>
        private int widokOd, widokDo;
        /// <summary>
        /// The plot area of the last drawing, used to map the mouse to points; empty for a pie.
        /// </summary>
        private Rectangle obszarDanych;
        /// <summary>
        /// Absolute point indices from punktPod while a left-button drag is in progress; both are
        /// -1 when no drag is active.
        /// </summary>
        private int zaznaczenieOd = -1, zaznaczenieDo = -1;

        private PoleWykresu pole;
        private Panel panelGorny;
        private Label lTyp;
        private ComboBox cTyp;
        private CheckBox cEtykiety;
        private Label lPowieksz;
        private Button bZapisz;
        private Button bZamknij;

        public Wykres(string[] etykiety, double[] wartosci, string tytul)
        {
            // A label without a value, or a value without a label, is left out.
            int n = Math.Min(etykiety == null ? 0 : etykiety.Length, wartosci == null ? 0 : wartosci.Length);
            // Only the first n entries of each array are kept, so {"a","b","c"} with {1,2} gives
            // two points.
            this.etykiety = new string[n];
            this.wartosci = new double[n];
            for (int i = 0; i < n; i++)
            {
                this.etykiety[i] = etykiety[i] ?? "";
                // NaN and infinities become 0 so the scale and the pixel mapping stay finite, e.g.
                // {3, NaN} is stored as {3, 0}.
                this.wartosci[i] = double.IsNaN(wartosci[i]) || double.IsInfinity(wartosci[i]) ? 0 : wartosci[i];
            }
            this.tytul = tytul ?? "";
            widokOd = 0;
            // With no points widokDo is -1, an empty range; rysuj returns before any range loop
            // runs because etykiety is empty.
            widokDo = n - 1;

            InitializeComponent();

            Text = Lang.Analiza_sprzedazy;
            lTyp.Text = Lang.Typ;
            cEtykiety.Text = Lang.Etykiety;
            lPowieksz.Text = Lang._Zaznacz_obszar_aby_powiekszyc;
            bZapisz.Text = Lang.Zapisz_do_pliku;
            bZamknij.Text = Lang.__Zamknij;
            cTyp.Items.AddRange(new object[] { Lang.Kolumnowy, Lang.Slupkowy, Lang.Liniowy, Lang.Liniowy_II,
                Lang.Punktowy, Lang.Liniowy_wypelniony, Lang.Liniowy_wypelniony_II, Lang.Ciastko, Lang.Paczek });
            // cTyp_SelectedIndexChanged is already wired by InitializeComponent, so this
            // assignment sets typ and the zoom hint through the handler.
            cTyp.SelectedIndex = 0;
        }

        /// <summary>
        /// Pie and donut charts draw the current range widokOd..widokDo too, but leave obszarDanych
        /// empty, so a drag cannot start while one is shown.
        /// </summary>
        private bool kolowy
        {
            get { return typ == TypWykresu.Ciastko || typ == TypWykresu.Paczek; }
        }

        private void cTyp_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cTyp.SelectedIndex < 0)
                return;
            // The cast depends on the items added in the constructor being in the same order as
            // TypWykresu.
            typ = (TypWykresu)cTyp.SelectedIndex;
            lPowieksz.Visible = !kolowy;
            pole.Invalidate();
        }

        private void cEtykiety_CheckedChanged(object sender, EventArgs e)
        {
            pole.Invalidate();
        }

        private void pole_Paint(object sender, PaintEventArgs e)
        {
            rysuj(e.Graphics, pole.ClientRectangle);
        }

        #region Rysowanie

        /// <summary>
        /// Draws the whole chart (title, axes or pie, values) into obszar.
        /// </summary>
        private void rysuj(Graphics g, Rectangle obszar)
        {
            g.Clear(Color.White);
            g.SmoothingMode = SmoothingMode.AntiAlias;
            using (Font fTytul = new Font(Font.FontFamily, 11F, FontStyle.Bold))
            {
                // The title wraps within the width less 20 px, and the plot area below shrinks by
                // its measured height plus 12 px, so a long title takes several lines.
                SizeF st = g.MeasureString(tytul, fTytul, obszar.Width - 20);
                g.DrawString(tytul, fTytul, Brushes.Black, new RectangleF(obszar.Left + 10, obszar.Top + 6, obszar.Width - 20, st.Height),
                    new StringFormat { Alignment = StringAlignment.Center });
                obszar = Rectangle.FromLTRB(obszar.Left, obszar.Top + 12 + (int)st.Height, obszar.Right, obszar.Bottom);
            }
            // Cleared before the early returns so an area from an earlier, larger drawing cannot
            // keep mapping the mouse; only rysujOsiowy sets it again.
            obszarDanych = Rectangle.Empty;
            // With no points or an area under 60 px in either direction only the title is drawn.
            if (etykiety.Length == 0 || obszar.Width < 60 || obszar.Height < 60)
                return;
            if (kolowy)
                rysujKolowy(g, obszar);
            else
                rysujOsiowy(g, obszar);
        }

        private void rysujOsiowy(Graphics g, Rectangle obszar)
        {
            Font f = Font;
            int n = widokDo - widokOd + 1;
            // min and max start at 0, so the value axis always contains zero: values 40 to 90 give
            // 0 to 90, which skala widens to 0 to 100 in steps of 20.
            double min = 0, max = 0;
            for (int i = widokOd; i <= widokDo; i++)
            {
                min = Math.Min(min, wartosci[i]);
                max = Math.Max(max, wartosci[i]);
            }
            double krok;
            skala(ref min, ref max, out krok);

            bool poziomy = typ == TypWykresu.Slupkowy;
            // Width of the value labels and of the category labels decide the margins.
            float szerWartosci = 0, szerEtykiet = 0;
            // The bound max + krok / 2 lets accumulated floating error in v += krok still reach
            // the top grid line at max.
            for (double v = min; v <= max + krok / 2; v += krok)
                szerWartosci = Math.Max(szerWartosci, g.MeasureString(tekst(v), f).Width);
            for (int i = widokOd; i <= widokDo; i++)
                szerEtykiet = Math.Max(szerEtykiet, g.MeasureString(etykiety[i], f).Width);
            float wysTekstu = f.GetHeight(g);
            // Horizontal bars need the category labels on the left, capped at 40% of the width;
            // other types put the value labels there. 14 px is left as a gap.
            int lewy = (int)(poziomy ? Math.Min(szerEtykiet, obszar.Width * 0.4f) : szerWartosci) + 14;
            int dolny = (int)wysTekstu + 14;
            Rectangle d = Rectangle.FromLTRB(obszar.Left + lewy, obszar.Top + 8, obszar.Right - 24, obszar.Bottom - dolny);
            // When the plot area would be tiny nothing more is drawn and obszarDanych stays empty,
            // which also turns zooming off.
            if (d.Width < 20 || d.Height < 20)
                return;
            obszarDanych = d;

            // Value axis: grid lines and labels.
            using (Pen siatka = new Pen(Color.Gainsboro))
            {
                for (double v = min; v <= max + krok / 2; v += krok)
                {
                    string t = tekst(v);
                    SizeF s = g.MeasureString(t, f);
                    if (poziomy)
                    {
                        // After skala max is always above min, so the division cannot be by zero.
                        float x = d.Left + (float)((v - min) / (max - min) * d.Width);
                        g.DrawLine(siatka, x, d.Top, x, d.Bottom);
                        g.DrawString(t, f, Brushes.Black, x - s.Width / 2, d.Bottom + 4);
                    }
                    else
                    {
                        float y = d.Bottom - (float)((v - min) / (max - min) * d.Height);
                        g.DrawLine(siatka, d.Left, y, d.Right, y);
                        g.DrawString(t, f, Brushes.Black, d.Left - s.Width - 4, y - s.Height / 2);
                    }
                }
            }
            g.DrawRectangle(Pens.Gray, d);

            // Category axis: one slot per point; labels are thinned out so they do not overlap.
            float slot = (poziomy ? d.Height : d.Width) / (float)n;
            float potrzebne = poziomy ? wysTekstu : szerEtykiet + 6;
            // co is how many slots one label needs: with 10 px slots and 36 px wide labels co is
            // 4, so points 0, 4, 8 and so on are labelled; the value labels below reuse the same
            // spacing.
            int co = Math.Max(1, (int)Math.Ceiling(potrzebne / Math.Max(slot, 0.001f)));
            for (int i = 0; i < n; i += co)
            {
                string t = etykiety[widokOd + i];
                SizeF s = g.MeasureString(t, f);
                if (poziomy)
                {
                    float y = d.Top + slot * (i + 0.5f);
                    // Horizontal chart labels are right-aligned in the left margin and cut with an
                    // ellipsis rather than wrapped.
                    g.DrawString(t, f, Brushes.Black, new RectangleF(obszar.Left + 4, y - s.Height / 2, lewy - 10, s.Height),
                        new StringFormat { Alignment = StringAlignment.Far, Trimming = StringTrimming.EllipsisCharacter, FormatFlags = StringFormatFlags.NoWrap });
                }
                else
                {
                    float x = d.Left + slot * (i + 0.5f);
                    g.DrawString(t, f, Brushes.Black, x - s.Width / 2, d.Bottom + 4);
                }
            }

            // The zero line, when zero lies inside the range.
            float zero = poziomy ? d.Left + (float)((0 - min) / (max - min) * d.Width) : d.Bottom - (float)((0 - min) / (max - min) * d.Height);
            // zero is the baseline that bars and filled areas grow from; min is never above 0 and
            // max never below it, so it lies inside d. Each point sits in the middle of its slot,
            // and punkty[i] belongs to point widokOd + i.
            List<PointF> punkty = new List<PointF>();
            for (int i = 0; i < n; i++)
            {
                double v = wartosci[widokOd + i];
                if (poziomy)
                    punkty.Add(new PointF(d.Left + (float)((v - min) / (max - min) * d.Width), d.Top + slot * (i + 0.5f)));
                else
                    punkty.Add(new PointF(d.Left + slot * (i + 0.5f), d.Bottom - (float)((v - min) / (max - min) * d.Height)));
            }

            Color kolor = paleta[0];
            using (SolidBrush pedzel = new SolidBrush(kolor))
            using (SolidBrush polprzezroczysty = new SolidBrush(Color.FromArgb(140, kolor)))
            using (Pen pioro = new Pen(kolor, 2F))
            {
                switch (typ)
                {
                    case TypWykresu.Kolumnowy:
                    case TypWykresu.Slupkowy:
                        // Bars take 70% of their slot, at least 1 px, so some gap stays between
                        // neighbours.
                        float szer = Math.Max(1F, slot * 0.7F);
                        foreach (PointF p in punkty)
                        {
                            // A bar spans from the zero line to the point, so a negative value
                            // grows the other way.
                            RectangleF r = poziomy
                                ? RectangleF.FromLTRB(Math.Min(zero, p.X), p.Y - szer / 2, Math.Max(zero, p.X), p.Y + szer / 2)
                                : RectangleF.FromLTRB(p.X - szer / 2, Math.Min(zero, p.Y), p.X + szer / 2, Math.Max(zero, p.Y));
                            g.FillRectangle(pedzel, r);
                        }
                        break;
                    case TypWykresu.Liniowy:
                    case TypWykresu.Liniowy2:
                        // DrawLines and DrawCurve need at least two points; a single point is
                        // drawn only as its dot.
                        if (punkty.Count > 1)
                        {
                            // Liniowy joins points with straight segments, Liniowy2 with a
                            // cardinal spline of tension 0.5.
                            if (typ == TypWykresu.Liniowy)
                                g.DrawLines(pioro, punkty.ToArray());
                            else
                                g.DrawCurve(pioro, punkty.ToArray(), 0.5F);
                        }
                        foreach (PointF p in punkty)
                            g.FillEllipse(pedzel, p.X - 3, p.Y - 3, 6, 6);
                        break;
                    case TypWykresu.Punktowy:
                        foreach (PointF p in punkty)
                            g.FillEllipse(pedzel, p.X - 4, p.Y - 4, 8, 8);
                        break;
                    case TypWykresu.Wypelniony:
                    case TypWykresu.Wypelniony2:
                        if (punkty.Count > 1)
                        {
                            using (GraphicsPath sciezka = new GraphicsPath())
                            {
                                // The outline rises from the baseline at the first point, follows
                                // the points, drops to the baseline at the last point and closes,
                                // so the filled area lies between the line and zero.
                                sciezka.AddLine(punkty[0].X, zero, punkty[0].X, punkty[0].Y);
                                if (typ == TypWykresu.Wypelniony)
                                    sciezka.AddLines(punkty.ToArray());
                                else
                                    sciezka.AddCurve(punkty.ToArray(), 0.5F);
                                sciezka.AddLine(punkty[punkty.Count - 1].X, punkty[punkty.Count - 1].Y, punkty[punkty.Count - 1].X, zero);
                                sciezka.CloseFigure();
                                g.FillPath(polprzezroczysty, sciezka);
                            }
                        }
                        else
                        {
                            // One point encloses no area, so it is shown as a dot instead.
                            foreach (PointF p in punkty)
                                g.FillEllipse(pedzel, p.X - 4, p.Y - 4, 8, 8);
                        }
                        break;
                }
            }

            // Value labels go beyond the end of each bar: to the right of the larger of zero and
            // the point for horizontal bars, above the higher of the two otherwise, so a negative
            // column's label sits above the zero line.
            if (cEtykiety.Checked)
            {
                for (int i = 0; i < n; i += co)
                {
                    string t = tekst(wartosci[widokOd + i]);
                    SizeF s = g.MeasureString(t, f);
                    PointF p = punkty[i];
                    if (poziomy)
                        g.DrawString(t, f, Brushes.Black, Math.Max(zero, p.X) + 3, p.Y - s.Height / 2);
                    else
                        g.DrawString(t, f, Brushes.Black, p.X - s.Width / 2, Math.Min(zero, p.Y) - s.Height - 2);
                }
            }

            // The range being selected for zoom.
            if (zaznaczenieOd >= 0 && zaznaczenieDo >= 0)
            {
                // punktPod clamps into the shown range, so a and b are slot numbers with 0 <= a <=
                // b < n; the shading covers whole slots a to b inclusive, hence b + 1.
                int a = Math.Min(zaznaczenieOd, zaznaczenieDo) - widokOd, b = Math.Max(zaznaczenieOd, zaznaczenieDo) - widokOd;
                RectangleF r = poziomy
                    ? RectangleF.FromLTRB(d.Left, d.Top + slot * a, d.Right, d.Top + slot * (b + 1))
                    : RectangleF.FromLTRB(d.Left + slot * a, d.Top, d.Left + slot * (b + 1), d.Bottom);
                using (SolidBrush z = new SolidBrush(Color.FromArgb(60, Color.Gray)))
                    g.FillRectangle(z, r);
            }
        }

        private void rysujKolowy(Graphics g, Rectangle obszar)
        {
            Font f = Font;
            // Only positive values make slices.
            double suma = 0;
            for (int i = widokOd; i <= widokDo; i++)
                if (wartosci[i] > 0)
                    suma += wartosci[i];
            // The legend on the right lists every slice with its value and share.
            List<string> opisy = new List<string>();
            // indeksy maps slice k to its point, so colours and legend rows follow slice order and
            // skipped points leave no gaps.
            List<int> indeksy = new List<int>();
            float szerLegendy = 0;
            for (int i = widokOd; i <= widokDo; i++)
            {
                if (wartosci[i] <= 0)
                    continue;
                // Shares are percentages of the positive total, e.g. 1 of 3 prints as 33.3%.
                string t = etykiety[i] + ": " + tekst(wartosci[i]) + " (" + (wartosci[i] / suma * 100).ToString("0.#") + "%)";
                opisy.Add(t);
                indeksy.Add(i);
                szerLegendy = Math.Max(szerLegendy, g.MeasureString(t, f).Width);
            }
            // Legend width is the widest description plus 24 px for the colour box and gap, at
            // most 45% of the area.
            szerLegendy = Math.Min(szerLegendy + 24, obszar.Width * 0.45f);
            // The pie is a square that fits beside the legend with 30 px to spare and within the
            // height less 20 px.
            int bok = (int)Math.Min(obszar.Width - szerLegendy - 30, obszar.Height - 20);
            // When no value is positive there are no slices, and nothing is drawn under the title.
            if (bok < 20 || suma <= 0)
                return;
            Rectangle kolo = new Rectangle(obszar.Left + 10, obszar.Top + (obszar.Height - bok) / 2, bok, bok);

            // GDI+ measures angles clockwise from the positive x axis, so -90 starts the first
            // slice at the top.
            float kat = -90F;
            float wysTekstu = f.GetHeight(g);
            for (int k = 0; k < indeksy.Count; k++)
            {
                float wycinek = (float)(wartosci[indeksy[k]] / suma * 360.0);
                using (SolidBrush b = new SolidBrush(paleta[k % paleta.Length]))
                {
                    g.FillPie(b, kolo, kat, wycinek);
                    g.DrawPie(Pens.White, kolo, kat, wycinek);
                    // Legend entry: a colour box and the description.
                    float y = obszar.Top + 10 + k * (wysTekstu + 4);
                    // Legend rows that would run below the area are skipped, while their slices
                    // are still drawn.
                    if (y + wysTekstu < obszar.Bottom)
                    {
                        float x = obszar.Right - szerLegendy - 10;
                        g.FillRectangle(b, x, y + 2, 12, wysTekstu - 4);
                        g.DrawString(opisy[k], f, Brushes.Black, new RectangleF(x + 18, y, szerLegendy - 18, wysTekstu),
                            new StringFormat { Trimming = StringTrimming.EllipsisCharacter, FormatFlags = StringFormatFlags.NoWrap });
                    }
                }
                // Slices of 8 degrees or less get no value label, as it would not fit; for the
                // donut the label is set further out so it lands on the ring rather than the hole.
                if (cEtykiety.Checked && wycinek > 8)
                {
                    double srodek = (kat + wycinek / 2) * Math.PI / 180.0;
                    float r = bok * (typ == TypWykresu.Paczek ? 0.38F : 0.32F);
                    string t = tekst(wartosci[indeksy[k]]);
                    SizeF s = g.MeasureString(t, f);
                    g.DrawString(t, f, Brushes.Black, kolo.Left + bok / 2F + (float)Math.Cos(srodek) * r - s.Width / 2,
                        kolo.Top + bok / 2F + (float)Math.Sin(srodek) * r - s.Height / 2);
                }
                kat += wycinek;
            }
            if (typ == TypWykresu.Paczek)
            {
                // The hole is a white circle of half the pie's diameter painted over the slices,
                // leaving a ring from 0.25 to 0.5 of the side from the centre.
                int otwor = bok / 2;
                g.FillEllipse(Brushes.White, kolo.Left + (bok - otwor) / 2, kolo.Top + (bok - otwor) / 2, otwor, otwor);
            }
        }

        /// <summary>
        /// Widens min..max to whole steps of a round size (1, 2 or 5 times a power of ten), about
        /// five steps in all.
        /// </summary>
        private static void skala(ref double min, ref double max, out double krok)
        {
            // When all shown values are 0, min and max are both 0; max becomes 1, giving steps of
            // 0.2 from 0 to 1.
            if (max - min <= 0)
                max = min + 1;
            double surowy = (max - min) / 5;
            double potega = Math.Pow(10, Math.Floor(Math.Log10(surowy)));
            double u = surowy / potega;
            // Values -30 to 120 give a raw step of 30, a power of 10 and u of 3, so the step is 50
            // and the axis runs from -50 to 150.
            krok = (u < 1.5 ? 1 : u < 3 ? 2 : u < 7 ? 5 : 10) * potega;
            min = Math.Floor(min / krok) * krok;
            max = Math.Ceiling(max / krok) * krok;
        }

        /// <summary>
        /// At most two decimals are kept, in the current culture's format, e.g. 1234.567 prints as
        /// 1234.57.
        /// </summary>
        private static string tekst(double v)
        {
            // Rounding removes float noise such as 0.30000000000000004.
            return Math.Round(v, 6).ToString("0.##");
        }

        #endregion

        #region Powiększanie

        /// <summary>
        /// The index of the point under the mouse, clamped to the shown range; -1 outside the
        /// plot area's span.
        /// </summary>
        private int punktPod(Point p)
        {
            // There is no point mapping for pies or before an axis chart has been laid out.
            if (kolowy || obszarDanych.IsEmpty)
                return -1;
            int n = widokDo - widokOd + 1;
            float pozycja = typ == TypWykresu.Slupkowy
                ? (p.Y - obszarDanych.Top) / (float)obszarDanych.Height
                : (p.X - obszarDanych.Left) / (float)obszarDanych.Width;
            // With 10 points over 200 px, a pointer 45 px from the left gives 0.225 * 10 = 2.25,
            // so point widokOd + 2; a pointer past either edge gives the first or last shown
            // point.
            int i = (int)Math.Floor(pozycja * n);
            return widokOd + Math.Max(0, Math.Min(n - 1, i));
        }

        private void pole_MouseDown(object sender, MouseEventArgs e)
        {
            // A drag starts only with the left button inside the plot area.
            if (e.Button != MouseButtons.Left || !obszarDanych.Contains(e.Location))
                return;
            zaznaczenieOd = zaznaczenieDo = punktPod(e.Location);
        }

        private void pole_MouseMove(object sender, MouseEventArgs e)
        {
            // MouseMove also fires without a drag; only an active selection is updated and
            // repainted.
            if (zaznaczenieOd < 0)
                return;
            zaznaczenieDo = punktPod(e.Location);
            pole.Invalidate();
        }

        /// <summary>
        /// A drag over at least two points shows only them.
        /// </summary>
        private void pole_MouseUp(object sender, MouseEventArgs e)
        {
            if (zaznaczenieOd < 0)
                return;
            // a is -1 when punktPod found no plot area during the drag; a plain click gives a
            // equal to b, and neither case changes the range.
            int a = Math.Min(zaznaczenieOd, zaznaczenieDo), b = Math.Max(zaznaczenieOd, zaznaczenieDo);
            // The selection is cleared before the repaint so its shading disappears.
            zaznaczenieOd = zaznaczenieDo = -1;
            if (a >= 0 && b > a)
            {
                widokOd = a;
                widokDo = b;
            }
            pole.Invalidate();
        }

        private void pole_DoubleClick(object sender, EventArgs e)
        {
            widokOd = 0;
            // Restores the full range, including all points hidden by earlier zooms.
            widokDo = etykiety.Length - 1;
            pole.Invalidate();
        }

        #endregion

        private void bZapisz_Click(object sender, EventArgs e)
        {
            using (SaveFileDialog sfd = new SaveFileDialog())
            {
                sfd.Title = Lang.Zapisz_plik;
                // FilterIndex counts these entries from 1: 1 PNG, 2 JPEG, 3 BMP; any other index
                // is saved as PNG.
                sfd.Filter = "PNG (*.png)|*.png|JPEG (*.jpg)|*.jpg|BMP (*.bmp)|*.bmp";
                sfd.DefaultExt = "png";
                if (sfd.ShowDialog(this) != DialogResult.OK)
                    return;
                try
                {
                    ImageFormat format = ImageFormat.Png;
                    if (sfd.FilterIndex == 2)
                        format = ImageFormat.Jpeg;
                    else if (sfd.FilterIndex == 3)
                        format = ImageFormat.Bmp;
                    zapiszObraz(sfd.FileName, format);
                    MessageBox.Show(this, Lang.Plik_zostal_zapisany_prawidlowo, Lang.Informacja, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                catch (Exception ex)
                {
                    fileFunctions.loguj(ex.ToString());
                    MessageBox.Show(this, ex.Message, Lang.Blad, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Saves the chart as shown, at the size of the window's chart area.
        /// </summary>
        private void zapiszObraz(string plik, ImageFormat format)
        {
            Size rozmiar = pole.ClientSize;
            // Each side is at least 100 px so a collapsed panel still yields an image with
            // something drawn in it.
            using (Bitmap bmp = new Bitmap(Math.Max(rozmiar.Width, 100), Math.Max(rozmiar.Height, 100)))
            {
                // This drawing also sets obszarDanych, in bitmap coordinates; they match the
                // panel's own while the panel is at least 100 px on each side.
                using (Graphics g = Graphics.FromImage(bmp))
                    rysuj(g, new Rectangle(Point.Empty, bmp.Size));
                bmp.Save(plik, format);
            }
        }

        private void bZamknij_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// pole is added before panelGorny, so the top panel takes its strip first and the chart
        /// panel fills the rest.
        /// </summary>
        private void InitializeComponent()
        {
            this.pole = new PoleWykresu();
            this.panelGorny = new Panel();
            this.lTyp = new Label();
            this.cTyp = new ComboBox();
            this.cEtykiety = new CheckBox();
            this.lPowieksz = new Label();
            this.bZapisz = new Button();
            this.bZamknij = new Button();
            this.panelGorny.SuspendLayout();
            this.SuspendLayout();
            //
            // panelGorny
            //
            this.panelGorny.Controls.Add(this.lTyp);
            this.panelGorny.Controls.Add(this.cTyp);
            this.panelGorny.Controls.Add(this.cEtykiety);
            this.panelGorny.Controls.Add(this.lPowieksz);
            this.panelGorny.Controls.Add(this.bZapisz);
            this.panelGorny.Controls.Add(this.bZamknij);
            this.panelGorny.Dock = DockStyle.Top;
            this.panelGorny.Name = "panelGorny";
            this.panelGorny.Size = new Size(784, 36);
            this.panelGorny.TabIndex = 0;
            this.lTyp.AutoSize = true;
            this.lTyp.Location = new Point(8, 11);
            this.lTyp.Name = "lTyp";
            this.cTyp.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cTyp.Location = new Point(44, 7);
            this.cTyp.Name = "cTyp";
            this.cTyp.Size = new Size(150, 21);
            this.cTyp.TabIndex = 0;
            this.cTyp.SelectedIndexChanged += new EventHandler(this.cTyp_SelectedIndexChanged);
            this.cEtykiety.AutoSize = true;
            this.cEtykiety.Location = new Point(206, 9);
            this.cEtykiety.Name = "cEtykiety";
            this.cEtykiety.TabIndex = 1;
            this.cEtykiety.CheckedChanged += new EventHandler(this.cEtykiety_CheckedChanged);
            this.lPowieksz.AutoSize = true;
            this.lPowieksz.ForeColor = Color.DimGray;
            this.lPowieksz.Location = new Point(300, 11);
            this.lPowieksz.Name = "lPowieksz";
            this.bZapisz.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.bZapisz.Location = new Point(576, 6);
            this.bZapisz.Name = "bZapisz";
            this.bZapisz.Size = new Size(110, 24);
            this.bZapisz.TabIndex = 2;
            this.bZapisz.UseVisualStyleBackColor = true;
            this.bZapisz.Click += new EventHandler(this.bZapisz_Click);
            this.bZamknij.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.bZamknij.Location = new Point(692, 6);
            this.bZamknij.Name = "bZamknij";
            this.bZamknij.Size = new Size(84, 24);
            this.bZamknij.TabIndex = 3;
            this.bZamknij.UseVisualStyleBackColor = true;
            this.bZamknij.Click += new EventHandler(this.bZamknij_Click);
            //
            // pole
            //
            this.pole.BackColor = Color.White;
            this.pole.Dock = DockStyle.Fill;
            this.pole.Name = "pole";
            this.pole.TabIndex = 1;
            this.pole.Paint += new PaintEventHandler(this.pole_Paint);
            this.pole.MouseDown += new MouseEventHandler(this.pole_MouseDown);
            this.pole.MouseMove += new MouseEventHandler(this.pole_MouseMove);
            this.pole.MouseUp += new MouseEventHandler(this.pole_MouseUp);
            this.pole.DoubleClick += new EventHandler(this.pole_DoubleClick);
            //
            // Wykres
            //
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.bZamknij;
            this.ClientSize = new Size(784, 501);
            this.Controls.Add(this.pole);
            this.Controls.Add(this.panelGorny);
            this.MinimumSize = new Size(500, 300);
            this.Name = "Wykres";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.panelGorny.ResumeLayout(false);
            this.panelGorny.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
