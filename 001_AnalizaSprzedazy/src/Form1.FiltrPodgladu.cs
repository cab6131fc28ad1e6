using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using System.Threading;
using Ionic.Zip;
using System.Management;
using System.Management.Automation.Runspaces;
using System.Management.Automation;
using Microsoft.Win32.TaskScheduler;
using Barcode;

namespace AnalizaSprzedazy {
    public partial class Form1 : Form
    {
        // sposób filtrowania nazw
        private void cFiltAktywny_CheckedChanged(object sender, EventArgs e) {
            // While vuoleBR is set, a check change only calls mostraBR. The filter fields keep
            // their previous enabled state.
            if (vuoleBR) {
                mostraBR();
                return;
            }
            if (cFiltAktywny.Checked) {
                // opcjonalnie włącz pole do wpisania nazwy towaru
                fNazwa.Enabled = labelFiltrNazwy.Enabled = labelFiltrowanyTekst.Enabled = labelFiltrowanyTekst.Enabled =
                    labelIlosc.Enabled = labelWartosc.Enabled = labelDo1.Enabled = labelOd1.Enabled =
                        labelOd2.Enabled = labelDo2.Enabled = true;
                cFiltr.Enabled = fIlosc1.Enabled = fIlosc2.Enabled = fWartosc1.Enabled = fWartosc2.Enabled =
                    pFiltruj.Enabled = pWyczyscPola.Enabled = cPokazAnulowane.Enabled = cPokazPozycjeZaliczkowane.Enabled = true;
                // While filtering is on, Enter applies the filter and Escape clears its fields.
                AcceptButton = pFiltruj;
                CancelButton = pWyczyscPola;
            } else {
                // jeżeli went filtr jest w trakcie wybierania - nie będe go aktywować
                // po odpadnięciu focusa na inny element.
                filtrAktywny = false;
                fNazwa.Enabled = false;
                // opcjonalnie wyłącz tekst nazwy filtrowanej lub filtrowanych znaków
                // z powodu jego nie stosowania
                labelFiltrNazwy.Enabled = labelFiltrowanyTekst.Enabled = labelFiltrowanyTekst.Enabled =
                    labelIlosc.Enabled = labelWartosc.Enabled = labelDo1.Enabled = labelOd1.Enabled =
                        labelOd2.Enabled = labelDo2.Enabled = false;
                cFiltr.Enabled = fIlosc1.Enabled = fIlosc2.Enabled = fWartosc1.Enabled = fWartosc2.Enabled =
                    pFiltruj.Enabled = pWyczyscPola.Enabled = cPokazAnulowane.Enabled = cPokazPozycjeZaliczkowane.Enabled = false;
                // wyczyść etykietę zakładki filtra
                tabFiltr.ForeColor = Color.Black;
                pozycjeAnulowane = false;
                // Restores the tab titles without the asterisk that marks filtered views.
                tabSprzedaz.Text = Lang.__Sprzedaz;
                tabOpakowania.Text = Lang.Opak_zwr;
                tabLaczna.Text = Lang._Sprzedaz_calkowita;
                tabOpakowaniaLacznie.Text = Lang.Opak_zwr_lacznie;
                // Enter and Escape go back to the read and clear buttons once the filter fields
                // are disabled.
                AcceptButton = pOdczyt;
                CancelButton = pWyczysc;
                // pokaż całość danych
                pokazDanewTabelach(true);
                opcjeFiltrowania = Lang.Brak_filtrowania_podgladu;
                // The info box is rewritten only when the filter tab is on screen.
                if (taby.SelectedTab == tabFiltr)
                    wpiszInfo(opcjeFiltrowania);
                tbFiltr.Enabled = false;
                zamknijOknoFiltra();
            }
        }

        // pokaż całość danych w kartach sprzedaży i/lub opakowań
        private void pokazDanewTabelach(bool czyWszystko) {
            Application.DoEvents();
            for (int i = 0; i < daneTowarow.RowCount; i++) {
                daneTowarow.Rows[i].Visible = true;
            }
            for (int i = 0; i < opakowania.RowCount; i++) {
                opakowania.Rows[i].Visible = true;
            }
            if (czyWszystko) {
                for (int i = 0; i < sprzedazLaczna.RowCount; i++) {
                    sprzedazLaczna.Rows[i].Visible = true;
                }
                for (int i = 0; i < opakowaniaLacznie.RowCount; i++) {
                    opakowaniaLacznie.Rows[i].Visible = true;
                }
            }
        }

        // sprawdź wybraną nazwę pod kątem spełnienia warunku
        private bool sprawdzNazwe(string nazwaTowaru) {
            // Matching ignores case under the current culture. Any selection outside 0..3,
            // including -1 for none, matches nothing, so every row is hidden while a name is set.
            string szkielet = fNazwa.Text;
            bool spelniony = false;
            switch (cFiltr.SelectedIndex) {
                // zawiera 
                case 0:
                    // An empty pattern would match every name, but the callers skip this test when
                    // the filtered name is empty.
                    if (nazwaTowaru.IndexOf(szkielet, StringComparison.CurrentCultureIgnoreCase) >= 0)
                        spelniony = true;
                    break;
                // nie zawiera
                case 1:
                    if (nazwaTowaru.IndexOf(szkielet, StringComparison.CurrentCultureIgnoreCase) < 0)
                        spelniony = true;
                    break;
                // zaczyna się
                case 2:
                    if (nazwaTowaru.StartsWith(szkielet, StringComparison.CurrentCultureIgnoreCase))
                        spelniony = true;
                    break;
                // kończy się
                case 3:
                    if (nazwaTowaru.EndsWith(szkielet, StringComparison.CurrentCultureIgnoreCase))
                        spelniony = true;
                    break;
            }
            return spelniony;
        }
        
        /// <summary>
        /// Nothing happens when every field is empty and both boxes are unchecked. The match-type
        /// combo alone does not count as a filter option.
        /// </summary>
        private void pFiltruj_Click(object sender, EventArgs e) {
            // jeżeli wszystkie pola są puste - nic nie rób
            if (fNazwa.Text == "" && fIlosc1.Text == "" && fIlosc2.Text == "" &&
                fWartosc1.Text == "" && fWartosc2.Text == "" && !cPokazAnulowane.Checked && !cPokazPozycjeZaliczkowane.Checked) {
                    blad(Lang.Wybierz_opcje_filtrowania);
                    return;
            }
            // wypełnj tekst ewentualnego filtrowania
            nazwaFiltrowana = fNazwa.Text;
            sposobFiltrowania = cFiltr.SelectedIndex;
            // pobierz dane z pól z liczbami
            // jeżeli pole minimanej ilości nie jest puste wyciągnij wartość
            if (fIlosc1.Text != "") {
                // TryParse follows the current culture's number format.
                if (!Double.TryParse(fIlosc1.Text, out iloscMin)) {
                    blad(Lang.Bledna_wartosc_w_polu);
                    fIlosc1.Focus();
                    fIlosc1.SelectAll();
                    return;
                }
            } else {
                // An empty field becomes 0, which as a minimum admits every non-negative amount.
                iloscMin = 0;
            }
            if (fIlosc2.Text != "") {
                if (!Double.TryParse(fIlosc2.Text, out iloscMax)) {
                    blad(Lang.Bledna_wartosc_w_polu);
                    fIlosc2.Focus();
                    fIlosc2.SelectAll();
                    return;
                } else {
                    // A typed maximum of 0 is cleared from the box, because 0 already means no
                    // upper limit.
                    if (iloscMax == 0) {
                        fIlosc2.Text = "";
                    }
                }
            } else {
                iloscMax = 0;
            }
            if (fWartosc1.Text != "") {
                if (!Double.TryParse(fWartosc1.Text, out wartoscMin)) {
                    blad(Lang.Bledna_wartosc_w_polu);
                    fWartosc1.Focus();
                    fWartosc1.SelectAll();
                    return;
                }
            } else {
                wartoscMin = 0;
            }
            if (fWartosc2.Text != "") {
                if (!Double.TryParse(fWartosc2.Text, out wartoscMax)) {
                    blad(Lang.Bledna_wartosc_w_polu);
                    fWartosc2.Focus();
                    fWartosc2.SelectAll();
                    return;
                } else {
                    if (wartoscMax == 0) {
                        fWartosc2.Text = "";
                    }
                }
            } else {
                wartoscMax = 0;
            }
            // sprawdzam czy podane w polach warości są właściwe
            if (iloscMax > 0 && iloscMin > iloscMax) {
                // The order of the bounds is checked only when a maximum is set. For example,
                // minimum 5 with maximum 0 is valid and means from 5 upward.
                blad(Lang.Bledne_dane_dla_pol_ilosci);
                return;
            }
            if (wartoscMax > 0 && wartoscMin > wartoscMax) {
                blad(Lang.Bledne_dane_dla_pol_wartosci);
                return;
            }
            // Set before the filter is applied, so leaving the filter tab no longer switches the
            // filter off.
            filtrAktywny = true;
            opcjeFiltrowania = Lang.Filtr_podgladu_danych + "\n" + Lang._Filtr_nazwy + "\t" + nazwaFiltrowana + "\n" +
                Lang.Sposob_wyboru + "\t" + (string)cFiltr.SelectedItem + "\n" + Lang._____Ilosc + "\t" + Lang.____od + " " + 
                iloscMin.ToString() + " " + Lang.___do + " " + (iloscMax == 0 ? Lang.bez_ograniczen : iloscMax.ToString()) + "\n" +
                Lang._Wartosc + "\t" + Lang.____od + " " + wartoscMin.ToString() + " " + Lang.___do + " " + (wartoscMax == 0 ? Lang.bez_ograniczen : wartoscMax.ToString()) + "\n" +
                Lang.Pokazywac_pozycje_anulowane + "\t";
            // Both flags are cleared first, so boxes unchecked since the last run stop filtering.
            pozycjeAnulowane = false;
            pozycjeZaliczkowe = false;
            if (cPokazAnulowane.Checked) {
                pozycjeAnulowane = true;
                opcjeFiltrowania += Lang.tak;
            }
            else { opcjeFiltrowania += Lang.nie; }
            opcjeFiltrowania += "\n" + Lang.pokazywac_pozycje_zaliczkowe + "\t";
            if (cPokazPozycjeZaliczkowane.Checked) {
                pozycjeZaliczkowe = true;
                opcjeFiltrowania += Lang.tak;
            }
            else { opcjeFiltrowania += Lang.nie; }
            zastosujFiltr(true);
            wpiszInfo(opcjeFiltrowania);
            tbFiltr.Enabled = true;
            // The floating summary window opens only when the program option is "1".
            if (opcjeProgramu.filterActiveWindow == "1") {
                pokazOknoFiltra();
            }
        }

        // zastosuj filtr podglądu
        private void zastosujFiltr(bool czyWszysko) {
            // Every row is made visible before filtering, so each run starts from the full data
            // and rows hidden by an earlier run can come back. With czyWszysko false only the
            // per-day tables are filtered, and both total tables stay as they are.
            Application.DoEvents();
            // pokaż wszystkie dane przed filtrowaniem
            pokazDanewTabelach(czyWszysko);
            // <zmień etykietę karty
            tabSprzedaz.Text = Lang.__Sprzedaz + "*";
            tabOpakowania.Text = Lang.Opak_zwr + "*";
            tabLaczna.Text = Lang._Sprzedaz_calkowita + "*";
            tabOpakowaniaLacznie.Text = Lang.Opak_zwr_lacznie + "*";
            // filtruj dane sprzedaży w poszczególnych dobach
            for (int i = 0; i < daneTowarow.RowCount; i++) {
                // pobierz nazwę
                DataGridViewRow rzadek = daneTowarow.Rows[i];
                // sprawdź czy ukryć anulowane pozycje
                if (pozycjeAnulowane && !(Boolean)rzadek.Cells[4].Value) {
                    // When this option is on, only cancelled rows stay visible; rows whose flag in
                    // cell 4 is false are hidden. Cells 4 and 5 must hold bool values, because the
                    // cast fails on null.
                    rzadek.Visible = false;
                    continue;
                }
                // sprawdź czy ukryć zaliczkowe pozycje
                if (pozycjeZaliczkowe
                    && !(Boolean)rzadek.Cells[5].Value) {
                    // Likewise, only rows with the prepaid flag in cell 5 stay visible when that
                    // option is on.
                    rzadek.Visible = false;
                    continue;
                }
                String nazwa = rzadek.Cells[0].Value.ToString();
                // jeżeli aktywne jest filtrowanie nazw ram
                if (nazwaFiltrowana != "" && ! sprawdzNazwe(nazwa)) {
                    rzadek.Visible = false;
                    continue;
                }
                // sprawdź ilość, wartość
                Double ilosc = GetDouble(rzadek.Cells[2].Value.ToString(),0);
                // Sales columns are 0 name, 2 quantity and 3 value.
                Double wartosc = GetDouble(rzadek.Cells[3].Value.ToString(),0);
                // sprawdź czy filtrować ilość
                if (iloscMax > 0) {
                    // An upper bound of zero means no limit, so only positive maxima are checked.
                    // The minimum is always checked, and with its default of 0 it hides only
                    // negative amounts.
                    if (ilosc > iloscMax) {
                        rzadek.Visible = false;
                        continue;
                    }
                }
                if (ilosc < iloscMin) {
                    rzadek.Visible = false;
                    continue;
                }
                // sprawdź czy filtrować wartość
                if (wartoscMax > 0) {
                    if (wartosc > wartoscMax) {
                        rzadek.Visible = false;
                        continue;
                    }
                }
                if (wartosc < wartoscMin) {
                    rzadek.Visible = false;
                    continue;
                }
            }
            // filtruj dane zwrotów
            // sprawdź czy ukryć anulowane pozycje
            if (pozycjeAnulowane) {
                // Packaging tables never contain cancelled items, so showing only cancelled
                // entries empties them.
                for (int i = 0; i < opakowania.RowCount; i++) {
                    // anulowane nie występują w opakowaniach
                    opakowania.Rows[i].Visible = false;
                }
            }
            else {
                for (int i = 0; i < opakowania.RowCount; i++) {
                    // pobierz nazwę
                    DataGridViewRow rzadek = opakowania.Rows[i];
                    String nazwa = rzadek.Cells[0].Value.ToString();
                    // jeżeli aktywne jest filtrowanie nazw
                    if (nazwaFiltrowana != "" && !sprawdzNazwe(nazwa)) {
                        rzadek.Visible = false;
                        continue;
                    }
                    // sprawdź ilość, wartość
                    Double iloscZw = GetDouble(rzadek.Cells[1].Value.ToString(), 0);
                    // Packaging columns are 1 returned quantity, 2 returned value, 3 issued
                    // quantity and 4 issued value.
                    Double iloscWyd = GetDouble(rzadek.Cells[3].Value.ToString(), 0);
                    Double wartoscZw = GetDouble(rzadek.Cells[2].Value.ToString(), 0);
                    Double wartoscWyd = GetDouble(rzadek.Cells[4].Value.ToString(), 0);
                    // jeżeli filtrowanie ilości opakowań określone przez użytkownika
                    if (iloscMin != 0 || iloscMax != 0) {
                        // sprawdź czy przynajmniej jedna z wartości ilości się zgadza
                        Boolean czyWidoczna = false;
                        // dobierz wartość maksymalną w filtrze
                        Double maksOpakowania = iloscMax;
                        // A packaging row is filtered only when at least one bound is non-zero.
                        // With no upper bound, the limit becomes larger than both amounts, so only
                        // the minimum decides. For example, returned 3 and issued 5 give a limit
                        // of 9.
                        if (maksOpakowania == 0)
                            maksOpakowania = iloscZw + iloscWyd + 1;
                        // A packaging row passes when either the returned or the issued amount
                        // lies in the range. It is hidden only when both fall outside.
                        if (iloscZw >= iloscMin && iloscZw <= maksOpakowania) {
                            czyWidoczna = true;
                        } else {
                            rzadek.Visible = false;
                        }
                        if (!czyWidoczna) {
                            if (iloscWyd >= iloscMin && iloscWyd <= maksOpakowania) {
                                rzadek.Visible = true;
                            } else {
                                rzadek.Visible = false;
                                continue;
                            }
                        }
                    }
                    // zrob to samo z wartościami
                    if (wartoscMin != 0 || wartoscMax != 0) {
                        // sprawdź czy przynajmniej jedna z wartości ilości się zgadza
                        Boolean czyWidoczna = false;
                        // Reached only when the quantity test passed, because a quantity rejection
                        // ends with continue. Showing the row again here cannot undo that
                        // rejection.
                        Double maksOpakowania = wartoscMax;
                        if (maksOpakowania == 0)
                            maksOpakowania = wartoscZw + wartoscWyd + 1;
                        if (wartoscZw >= wartoscMin && wartoscZw <= maksOpakowania) {
                            czyWidoczna = true;
                        } else {
                            rzadek.Visible = false;
                        }
                        if (!czyWidoczna) {
                            if (wartoscWyd >= wartoscMin && wartoscWyd <= maksOpakowania) {
                                rzadek.Visible = true;
                            } else {
                                rzadek.Visible = false;
                            }
                        }
                    }
                }
            }
            // filtruj łączną listę sprzedaży
            if (czyWszysko) {
                for (int i = 0; i < sprzedazLaczna.RowCount; i++) {
                    // pobierz nazwę
                    DataGridViewRow rzadek = sprzedazLaczna.Rows[i];
                    // sprawdź czy ukryć anulowane pozycje
                    if (pozycjeAnulowane && !(Boolean)rzadek.Cells[4].Value) {
                        rzadek.Visible = false;
                        continue;
                    }
                    // sprawdź czy ukryć zaliczkowe pozycje
                    if (pozycjeZaliczkowe
                        && !(Boolean)rzadek.Cells[5].Value) {
                        rzadek.Visible = false;
                        continue;
                    }
                    String nazwa = rzadek.Cells[0].Value.ToString();
                    // jeżeli aktywne jest filtrowanie nazw ram
                    if (nazwaFiltrowana != "" && !sprawdzNazwe(nazwa)) {
                        rzadek.Visible = false;
                        continue;
                    }
                    // sprawdź ilość, wartość
                    Double ilosc = GetDouble(rzadek.Cells[2].Value.ToString(),0);
                    Double wartosc = GetDouble(rzadek.Cells[3].Value.ToString(),0);
                    // sprawdź czy filtrować ilość
                    if (iloscMax > 0) {
                        if (ilosc > iloscMax) {
                            rzadek.Visible = false;
                            continue;
                        }
                    }
                    if (ilosc < iloscMin) {
                        rzadek.Visible = false;
                        continue;
                    }
                    // sprawdź czy filtrować wartość
                    if (wartoscMax > 0) {
                        if (wartosc > wartoscMax) {
                            rzadek.Visible = false;
                            continue;
                        }
                    }
                    if (wartosc < wartoscMin) {
                        rzadek.Visible = false;
                        continue;
                    }
                }
                // The totals are sorted again after filtering, keeping the user's column and
                // direction, or by name ascending when nothing has been sorted yet.
                if (sprzedazLaczna.SortedColumn == null)
                    sprzedazLaczna.Sort(sprzedazLaczna.Columns[0], ListSortDirection.Ascending);
                else {
                    ListSortDirection kierunek;
                    if (sprzedazLaczna.SortOrder == SortOrder.Descending)
                        kierunek = ListSortDirection.Descending;
                    else
                        kierunek = ListSortDirection.Ascending;
                    sprzedazLaczna.Sort(sprzedazLaczna.SortedColumn, kierunek);
                }
                // filtruj opakowania łącznie
                // sprawdź czy ukryć anulowane pozycje
                if (pozycjeAnulowane) {
                    for (int i = 0; i < opakowaniaLacznie.RowCount; i++) {
                        // anulowane nie występują w opakowaniach
                        opakowaniaLacznie.Rows[i].Visible = false;
                    }
                }
                else {
                    for (int i = 0; i < opakowaniaLacznie.RowCount; i++) {
                        // pobierz nazwę
                        DataGridViewRow rzadek = opakowaniaLacznie.Rows[i];
                        String nazwa = rzadek.Cells[0].Value.ToString();
                        // jeżeli aktywne jest filtrowanie nazw
                        if (nazwaFiltrowana != "" && !sprawdzNazwe(nazwa)) {
                            rzadek.Visible = false;
                            continue;
                        }
                        // sprawdź ilość, wartość
                        Double iloscZw = GetDouble(rzadek.Cells[1].Value.ToString(),0);
                        Double iloscWyd = GetDouble(rzadek.Cells[3].Value.ToString(),0);
                        Double wartoscZw = GetDouble(rzadek.Cells[2].Value.ToString(),0);
                        Double wartoscWyd = GetDouble(rzadek.Cells[4].Value.ToString(),0);
                        // jeżeli filtrowanie ilości opakowań określone przez użytkownika
                        if (iloscMin != 0 || iloscMax != 0) {
                            // sprawdź czy przynajmniej jedna z wartości ilości się zgadza
                            Boolean czyWidoczna = false;
                            // dobierz wartość maksymalną w filtrze
                            Double maksOpakowania = iloscMax;
                            if (maksOpakowania == 0)
                                maksOpakowania = iloscZw + iloscWyd + 1;
                            if (iloscZw >= iloscMin && iloscZw <= maksOpakowania) {
                                czyWidoczna = true;
                            } else {
                                rzadek.Visible = false;
                            }
                            if (!czyWidoczna) {
                                if (iloscWyd >= iloscMin && iloscWyd <= maksOpakowania) {
                                    rzadek.Visible = true;
                                } else {
                                    rzadek.Visible = false;
                                    continue;
                                }
                            }
                        }
                        // zrob to samo z wartościami
                        if (wartoscMin != 0 || wartoscMax != 0) {
                            // sprawdź czy przynajmniej jedna z wartości ilości się zgadza
                            Boolean czyWidoczna = false;
                            Double maksOpakowania = wartoscMax;
                            if (maksOpakowania == 0)
                                maksOpakowania = wartoscZw + wartoscWyd + 1;
                            if (wartoscZw >= wartoscMin && wartoscZw <= maksOpakowania) {
                                czyWidoczna = true;
                            } else {
                                rzadek.Visible = false;
                            }
                            if (!czyWidoczna) {
                                if (wartoscWyd >= wartoscMin && wartoscWyd <= maksOpakowania) {
                                    rzadek.Visible = true;
                                } else {
                                    rzadek.Visible = false;
                                }
                            }
                        }
                    }
                }
            }
        }

        // sprawdź czy wpisywany znak jest cyfrą
        private void czyCyfra(object sender,Keys znak) {
            // Decides in KeyDown whether the next KeyPress may insert its character. 48..57 are
            // the top-row digit keys and 96..105 the numpad digits. KeyData includes modifier
            // flags, so Shift plus a digit gives a value above 105 and is refused.
            cyfra = true;
            // wpisano cyfrę jako klawisz górny
            if ((int)znak < 48 || (int)znak > 57)
                // wporwadzono cyfrę z numpadu
                if ((int)znak < 96 || (int)znak > 105)
                    cyfra = false;

            // sprawdź czy wpisano Delete (Backspace) jako klawisz górny
            if (znak == Keys.Back) {
                cyfra = true;
            }
            // sprawdź czy wpisano przecinek
            // przyjmij, że najpierw ma wpisane jakieś cyfry
            if (((TextBox)sender).Text.IndexOf(',') < 0) {
                // przyjmuj przecinek
                if (znak == Keys.Decimal || znak==Keys.Oemcomma) {
                    // A comma, from the main keyboard or the numpad, is accepted only while the
                    // box holds none, so at most one decimal separator can be typed.
                    cyfra = true;
                }
            }
            // Keys.Return equals Keys.Enter. The key itself is refused and applies the filter
            // directly.
            if (znak == Keys.Return) {
                cyfra = false;
                pFiltruj_Click(sender, null);
            }
        }

        // sprawdź czy wpisywana wartość jest cyfrą
        // w polach tekstowych dotyczących ilości wystawianej w paragonie
        // (za wyjątkiem przecinka)
        private void fIlosc1_KeyDown(object sender, KeyEventArgs e) {
            this.czyCyfra(sender,e.KeyData);
        }

        // ustaw wartość pola cyfra na true jeżeli na wejściu
        // zastawiona wartość została udostepniona procedurze KeyDown
        // i wgrano już cyfrę, w innym przypadku pole cyfra
        // ustaw na false co anuluje wprowadzanie znaku
        private void fIlosc1_KeyPress(object sender, KeyPressEventArgs e) {
            // KeyDown always runs before KeyPress for the same key, so cyfra carries its verdict
            // here. It is reset afterwards, so a key that gets no fresh verdict in KeyDown is
            // refused.
            if (! cyfra) {
                e.Handled = true;
            }
            cyfra = false;
        }

        // wyłącz fieltr kiedy aktywny był zakres fieltra
        // w polach tekstowych, a teraz odpadł od tego enter
        private void tabFiltr_Leave(object sender, EventArgs e) {
                // Leaving the filter tab without applying a filter unchecks the box. That runs the
                // unchecked branch of cFiltAktywny_CheckedChanged.
                if (!filtrAktywny) {
                    cFiltAktywny.Checked = false;
                }
        }

        // aktualizuj pasek z ikonami
        private void eksportujToolStripMenuItem_EnabledChanged(object sender, EventArgs e) {
            // The toolbar and the periodic report follow the export item's enabled state. The
            // report also needs register data read online or from disk. The JPK button depends
            // only on invoices being listed.
            toolStrip1.Enabled = raportOkresowyZPChrToolStripMenuItem.Enabled = eksportujToolStripMenuItem.Enabled;
            if (!daneZKasyOnline && !daneZKasyOnlineZDysku)
                raportOkresowyZPChrToolStripMenuItem.Enabled = false;
            bSigmaJPK.Enabled = listaFakturSigma.Count > 0;
        }

        // odfiltruj dane
        private void tbFiltr_Click(object sender, EventArgs e) {
            cFiltAktywny.Checked = false;
        }

        // obsługa etykiety i stawki
        private void cEtykieta_CheckedChanged(object sender, EventArgs e) {
            if (cEtykieta.Checked) {
                // Opens the list only if the open flag is not set. Unchecking clears the flag, so
                // the next check opens the list again.
                if (!etykietaOtwarta) {
                    etykiety.DroppedDown = true;
                }
            } else {
               etykietaOtwarta = false;
            }
        }

        private void cStawka_CheckedChanged(object sender, EventArgs e) {
            if (cStawka.Checked) {
                if (!stawkaOtwarta) {
                    wStawka.DroppedDown = true;
                }
            } else {
               stawkaOtwarta = false;
            }

        }

        /// <summary>
        /// Compares columns 1 to 4 as numbers. For column 0, Handled stays false and the grid's own
        /// comparison is used.
        /// </summary>
        private void opakowaniaLacznie_SortCompare(object sender, DataGridViewSortCompareEventArgs e) {
            int kolumna = 0;
            if (e.Column == opakowaniaLacznie.Columns[1])
                kolumna = 1;
            if (e.Column == opakowaniaLacznie.Columns[3])
                kolumna = 3;
            if (e.Column == opakowaniaLacznie.Columns[2])
                kolumna = 2;
            if (e.Column == opakowaniaLacznie.Columns[4])
                kolumna = 4;
            if (kolumna == 0)
                return;
            // przekonwertuj
            Double liczba1 = 0;
            Double liczba2 = 0;
            // Spaces from the grouped number format are removed before parsing. This way 1 250
            // compares as 1250 against 980 instead of by text.
            liczba1 = GetDouble(opakowaniaLacznie.Rows[e.RowIndex1].Cells[kolumna].Value.ToString().Replace(" ", ""), 0);
            liczba2 = GetDouble(opakowaniaLacznie.Rows[e.RowIndex2].Cells[kolumna].Value.ToString().Replace(" ", ""), 0);
            if (liczba1 < liczba2) {
                e.SortResult = -1;
            } else if (liczba1 == liczba2) {
                e.SortResult = 0;
            } else {
                e.SortResult = 1;
            }
            e.Handled = true;
        }

        private void sprzedazLaczna_CellDoubleClick(object sender, DataGridViewCellEventArgs e) {
            if (vuoleBR) {
                mostraBR();
                return;
            }
            // pobierz wskaźnik do wrszka
            DataGridViewRow rzadek = sprzedazLaczna.CurrentRow;
            if (rzadek == null)
                return;
            // pobierz nazwę artkułu (klucz w hasla listaDob)
            String klucz = rzadek.Cells[0].Value.ToString();
            // buduj listę dob dla wybranego artykułu
            List<string[]> listaVdoby = new List<string[]>();
            for (int i = 0; i < listaDob.RowCount; i++) {
                // pobierz dane doby
                DaneDoby daneDoby = (DaneDoby)(listaDob.Rows[i].Cells[7].Value);
                if (daneDoby != null) {
                    // pobierz sprzedaż z doby
                    Hashtable sprzedaz = daneDoby.sprzedaz;
                    // jeżeli w dobie znaleziona dana nazwa to dodaj dobę na listę
                    if (sprzedaz!=null
                        && sprzedaz.Contains(klucz)) {
                        // Sales entries are keyed by the exact item name. [0] is kept as text, [1]
                        // is quantity, [2] value, [3] cancelled and [4] prepaid. The same
                        // cancelled and prepaid rules as in the grids apply: when an option is on,
                        // only entries with that flag are listed.
                        object[] wartosci = (object[])sprzedaz[klucz];
                        // jeżeli nie wybrano, żeby anulowane ukrywać
                        if (!pozycjeAnulowane || (Boolean)wartosci[3]) {
                            // jeżeli nie wybrano, żeby zaliczkowe ukrywać
                            if (!pozycjeZaliczkowe || (Boolean)wartosci[4]) {
                            // format koniecDoby,nrDoby,ilosc,wartosc,wiersz
                                listaVdoby.Add(new String[] {daneDoby.koniecDoby,daneDoby.numerDoby,
                                    (string)wartosci[0],string.Format("{0:# ### ##0.#####}",(Double)wartosci[1]),
                                    string.Format("{0:# ### ##0.00}",(Double)wartosci[2]),
                                    i.ToString(), (Boolean)wartosci[3] ? "t" : ""}); 
                            }
                        }
                    }
                }
            }
            // When no day holds the item, no window opens.
            if (listaVdoby.Count == 0) {
                blad(Lang.Brak_danych);
                return;
            }
            // otwórz okno pokazujące sprzedaż wybranego towaru
            oknoSprzedazy okno = new oknoSprzedazy(klucz,listaVdoby,
                opcjeProgramu.cancelCheck=="1",kolorAnulowany,kolorPodswietlony);
            okno.ShowDialog(this);
            // jeżeli z okna zwrócono numer wiersza listyDob to wpisz dane doby do umozliwiając równoczesne filtrowanie
            // otwórz wybraną dobę
            // wyszukaj odpowiednią doby znajdź wybrany wiersz
            if (okno.nrDoby != null) {
                wpisanoNazwy = false;
                // nrDoby is the listaDob row index that was stored as text when the list was
                // built. "t" in the last field marks cancelled entries for colouring.
                int nrWiersza = int.Parse(okno.nrDoby);
                // toJaWpisuje is raised only while the selection is moved here. The finally block
                // clears it even if setting CurrentCell throws.
                try {
                    toJaWpisuje = true;
                    listaDob.CurrentCell = listaDob.Rows[nrWiersza].Cells[0];
                }
                finally {
                    toJaWpisuje = false;
                }
                wpiszDane(nrWiersza);
                // poczekaj aż dane w wybranej dobie będą wpisane tzn wpisanoNazwy=true
                for (int i = 0; i < 50; i++) {
                    // Waits at most 50 x 20 ms, about one second, for wpisanoNazwy, then goes on
                    // regardless.
                    if (wpisanoNazwy) break;
                    Thread.Sleep(20);
                }
                // wyszukaj towar nazwijmy KLUCZ tzn (klucz)
                // przejdź na kartę sprzedaż i ustaw kursor na tym artykule
                for (int i = 0; i < daneTowarow.RowCount; i++) {
                    DataGridViewRow wTowary = daneTowarow.Rows[i];
                    String wNazwa = wTowary.Cells[0].Value.ToString();
                    // Names are compared exactly and case-sensitively, and the first match is
                    // used.
                    if (klucz == wNazwa) {
                        // jeżeli wiersz nie widoczny - poinformuj, że odfiltruje dane
                        // umieścił kursor otypa current cell na właściwym wierszu
                        if (!wTowary.Visible) {
                            // Answering No leaves the filter on and skips selecting the row.
                            if (pytanie(Lang.Dane_wybranego_towaru_sa_ukryte_przez_filtrUsunac_fitrowanie) == DialogResult.No)
                                return;
                            cFiltAktywny.Checked = false;
                            // poczekaj na pojawienie się daneTowarow.CurrentCell.Selected
                            while (!wTowary.Visible) ;
                        }
                        daneTowarow.CurrentCell = wTowary.Cells[0];
                        daneTowarow.CurrentCell.Selected = true;
                        taby.SelectedTab = tabSprzedaz;
                        break;
                    }
                }
            }
        }

        // sortując doby ustaw się na currentCell na wybranym wierszu
        private void listaDob_Sorted(object sender, EventArgs e) {
            // Restores the cursor to the same row position after sorting, which may now hold a
            // different day. The bound check avoids an index past the end when the list got
            // shorter.
            if (listaDob.RowCount > 0) {
                // jeżeli index nie wykracza poza listę wierszy
                if (wybranyRzad < listaDob.RowCount)
                    listaDob.CurrentCell = listaDob.Rows[wybranyRzad].Cells[0];
            }
        }

        private void opakowaniaLacznie_CellDoubleClick(object sender, DataGridViewCellEventArgs e) {
            if (vuoleBR) {
                mostraBR();
                return;
            }
            // pobierz wskaźnik do wrszka
            DataGridViewRow rzadek = opakowaniaLacznie.CurrentRow;
            if (rzadek == null)
                return;
            // pobierz nazwę artkułu (klucz w hasla listaDob)
            String klucz = rzadek.Cells[0].Value.ToString();
            // buduj listę dob dla wybranego artykułu
            List<string[]> listaVdoby = new List<string[]>();
            for (int i = 0; i < listaDob.RowCount; i++) {
                // pobierz dane doby
                DaneDoby daneDoby = (DaneDoby)(listaDob.Rows[i].Cells[7].Value);
                if (daneDoby != null) {
                    // pobierz sprzedaż z doby
                    Hashtable zwroty = daneDoby.zwroty;
                    // jeżeli w dobie znaleziona dana nazwa to dodaj dobę na listę
                    if (zwroty != null
                        && zwroty.Contains(klucz)) {
                        // Packaging entries hold [0] issued quantity, [1] issued value, [2]
                        // returned quantity and [3] returned value. No cancelled or prepaid rule
                        // applies to them.
                        object[] wartosci = (object[])zwroty[klucz];
                        // format koniecDoby,nrDoby,iloscZw,WartoscZw,iloscWyd,WartoscWyd,wiersz
                        listaVdoby.Add(new String[] {daneDoby.koniecDoby,daneDoby.numerDoby,
                            string.Format("{0:# ### ##0.#####}",(Double)wartosci[2]),string.Format("{0:# ### ##0.00}",(Double)wartosci[3]),
                            string.Format("{0:# ### ##0.#####}",(Double)wartosci[0]),string.Format("{0:# ##0.00}",(Double)wartosci[1]),
                            i.ToString()}); 
                    }
                }
             }
            if (listaVdoby.Count == 0) {
                blad(Lang.Brak_danych);
                return;
            }
            // otwórz okno pokazujące sprzedaż wybranego towaru
            oknoZwrotow okno = new oknoZwrotow(klucz,listaVdoby);
            okno.ShowDialog(this);
            // jeżeli z okna zwrócono numer wiersza listyDob to wpisz dane doby do umozliwiając równoczesne filtrowanie
            // otwórz wybraną dobę
            // wyszukaj odpowiednią doby znajdź wybrany wiersz
            if (okno.nrDoby != null) {
                wpisanoOpakowania = false;
                int nrWiersza = int.Parse(okno.nrDoby);
                listaDob.CurrentCell = listaDob.Rows[nrWiersza].Cells[0];
                // poczekaj aż dane w wybranej dobie będą wpisane tzn wpisanoOpakowania=true
                for (int i = 0; i < 50; i++) {
                    // The same bounded wait of about one second, here on wpisanoOpakowania.
                    if (wpisanoOpakowania) break;
                    Thread.Sleep(20);
                }
                // wyszukaj towar nazwijmy KLUCZ tzn (klucz)
                // przejdź na kartę sprzedaż i ustaw kursor na tym artykule
                for (int i = 0; i < opakowania.RowCount; i++) {
                    DataGridViewRow wOpakowania = opakowania.Rows[i];
                    String wNazwa = wOpakowania.Cells[0].Value.ToString();
                    if (klucz == wNazwa) {
                        // jeżeli wiersz nie widoczny - poinformuj, że odfiltruje dane
                        // umieścił kursor otypa current cell na właściwym wierszu
                        if (!wOpakowania.Visible) {
                            if (pytanie(Lang.Dane_tego_opakowania_sa_ukryte_przez_filtrUsunac_fitrowanie) == DialogResult.No)
                                return;
                                cFiltAktywny.Checked = false;
                            // poczekaj na pojawienie się daneTowarow.CurrentCell.Selected
                            while (!wOpakowania.Visible) ;
                        }
                        opakowania.CurrentCell = wOpakowania.Cells[0];
                        opakowania.CurrentCell.Selected = true;
                        taby.SelectedTab = tabOpakowania;
                        break;
                    }
                }
            }
        }

        #region Tooltips
        private void sprzedazLaczna_MouseHover(object sender, EventArgs e) {
            if (sprzedazLaczna.RowCount > 0) {
                // Shown 15 px right of and 50 px below the cursor for one second, and only when
                // the grid has rows.
                toolTip.Show(Lang.Klinij_wiersz__razy_zeby_zobaczyc_sprzedaz + " [Ctrl-W]", this,
                    PointToClient(Control.MousePosition).X + 15, PointToClient(Control.MousePosition).Y + 50, 1000);
            }
        }
        private void opakowaniaLacznie_MouseHover(object sender, EventArgs e) {
            if (opakowaniaLacznie.RowCount > 0) {
                toolTip.Show(Lang.Klinij_wiersz__razy_zeby_zobaczyc_sprzedazzwrot + " [Ctrl-Z]", this,
                    PointToClient(Control.MousePosition).X + 15, PointToClient(Control.MousePosition).Y + 50, 1000);
            }
        }
        #endregion

        // sprawdź czy nastąpiła zmiana w plikach
        private void fileWatcher_Changed(object sender, FileSystemEventArgs e) {
            zmianaPliku();
        }

        private void fileWatcher_Deleted(object sender, FileSystemEventArgs e) {
            zmianaPliku();
        }

        private void fileWatcher_Created(object sender, FileSystemEventArgs e) {
            zmianaPliku();
        }

        private void fileWatcher_Renamed(object sender, RenamedEventArgs e) {
            zmianaPliku();
        }

        private void zmianaPliku() {
            // One file operation can raise several watcher events. wZmianie lets the first event
            // handle the change and drops the rest until the flag is cleared.
            if (wZmianie)
                return;
            else
                wZmianie = true;
            // poKasowaniu stays true unless preanaliza succeeds. The change is then treated as
            // possibly coming from a deleted data file.
            poKasowaniu = true;
            // With ponownyOdczyt set, the first question is skipped and preanaliza runs at once.
            if (! ponownyOdczyt) {
                if (pytanie(Lang.Nastapila_zmiana_danych_w_wybranym_folderzePrzeprowadzic_ponowna_analize) == DialogResult.No) {
                    wZmianie = false;
                    return;
                }
            }
            // wykonaj automatyczną preanalizę
            if (!preanaliza(fileWatcher.Path)) {
                wZmianie = false;
                return;
            }
            // poinformuj, że zmiana w danych nie została spowodowana skasowaniem pliku z danymi
            poKasowaniu = false;
            // zapytaj o przeprowadzenie odczytu danych
            if (pytanie(Lang.Wykonac_odczyt_danych) == DialogResult.Yes)
                pOdczyt.PerformClick();
            wZmianie = false;
        }

        private void pokazOknoFiltra() {
            // Any existing window is closed first, so at most one summary window is open. None is
            // created without an active filter.
            zamknijOknoFiltra();
            if (filtrAktywny) {
                ofp = new oknoFiltrPodgladu(opcjeFiltrowania);
                ofp.Show(this);
            }
            // Activate gives focus back to the main form after the owned window is shown.
            Activate();
        }

        private void zamknijOknoFiltra() {
            if (ofp!=null && ofp.Visible)
                ofp.Close();
            // ofp is always null afterwards, whether or not a window was closed.
            ofp = null;
        }

        private void ustawieniaToolStripMenuItem_Click(object sender, EventArgs e) {
            opcje opcjeProgram = new opcje(opcjeProgramu);
            opcjeProgram.ShowDialog(this);
            // wynik above 0 means the settings were accepted; otherwise nothing changes.
            if (opcjeProgram.wynik > 0) {
                // Read before opcjeProgramu is replaced, so a change of the cancel marking option
                // can be detected below.
                String aktZaznaczane = opcjeProgramu.cancelCheck;
                opcjeProgramu = opcjeProgram.ustawienia;
                if (opcjeProgramu.filterActiveWindow != "1") {
                    zamknijOknoFiltra();
                }
                else {
                    pokazOknoFiltra();
                }
                // przypisz wybrane kolory odlkąd można wybierać kolor inny niz domyślny
                if (opcjeProgramu.repeatCheck == "1") {
                    kolorPowtorzony = opcjeProgram.kolorD;
                    kolorAktywnyPowtorzony = opcjeProgram.kolorAD;
                    zaznaczDoby(false);
                }
                else {
                    // zneutralizuj powtarzające się doby
                    for (int i = 0; i < listaDob.RowCount; i++) {
                        // With repeat marking off, every day row returns to the default colours.
                        DataGridViewRow rzadek = listaDob.Rows[i];
                        rzadek.DefaultCellStyle.BackColor = kolorTla;
                        rzadek.DefaultCellStyle.SelectionBackColor = kolorBelki;
                    }
                }
                // zmień kolory wierszy anulowanych jeżeli wybrano inne kolory
                // lub włączono funkcję zaznaczania anulowanych
                if (kolorAnulowany != opcjeProgram.kolorA || kolorPodswietlony != opcjeProgram.kolorP 
                    || aktZaznaczane != opcjeProgramu.cancelCheck) {
                        // Rows are recoloured only when a colour or the marking option changed.
                        // Cancelled items are matched by name in anulowaneNazwy. The packaging
                        // grids hold no cancelled items and are not touched.
                        kolorAnulowany = opcjeProgram.kolorA;
                        kolorPodswietlony = opcjeProgram.kolorP;
                    if (opcjeProgramu.cancelCheck == "1") {
                        // zaznacz wszystkie pozycje anulowane
                        for (int i = 0; i < sprzedazLaczna.RowCount; i++) {
                            DataGridViewRow wiersz = sprzedazLaczna.Rows[i];
                            if (anulowaneNazwy.Contains((String)wiersz.Cells[0].Value)) {
                                wiersz.DefaultCellStyle.BackColor = kolorAnulowany;
                                wiersz.DefaultCellStyle.SelectionBackColor = kolorPodswietlony;
                            }
                        }
                        // sprzedażłaczna
                        for (int i = 0; i < daneTowarow.RowCount; i++) {
                            DataGridViewRow wiersz = daneTowarow.Rows[i];
                            if (anulowaneNazwy.Contains((String)wiersz.Cells[0].Value)) {
                                wiersz.DefaultCellStyle.BackColor = kolorAnulowany;
                                wiersz.DefaultCellStyle.SelectionBackColor = kolorPodswietlony;
                            }
                        }
                    } else {
                        // zdezaktywuj oznaczanie
                        for (int i = 0; i < sprzedazLaczna.RowCount; i++) {
                            DataGridViewRow wiersz = sprzedazLaczna.Rows[i];
                            if (anulowaneNazwy.Contains((String)wiersz.Cells[0].Value)) {
                                wiersz.DefaultCellStyle.BackColor = kolorTla;
                                wiersz.DefaultCellStyle.SelectionBackColor = kolorBelki;
                            }
                        }
                        // sprzedażłaczna
                        for (int i = 0; i < daneTowarow.RowCount; i++) {
                            DataGridViewRow wiersz = daneTowarow.Rows[i];
                            if (anulowaneNazwy.Contains((String)wiersz.Cells[0].Value)) {
                                wiersz.DefaultCellStyle.BackColor = kolorTla;
                                wiersz.DefaultCellStyle.SelectionBackColor = kolorBelki;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The leftover WinIP.dll is deleted and the new version shown only right after an update.
        /// </summary>
        private void Form1_Shown(object sender, EventArgs e) {
            // jeżeli przed chwilą uaktualniono to informuj o tym
            if (zaktualizowano) {
                // wykasuj dll - szkoda, zeby zaśmiecał
                fileFunctions.skasujPlik("WinIP.dll", false);
                info(Lang.Program_zostal_zaktualizowanyAktualna_wersja+": "+wersja+" "+Lang.__z_dnia+" "+wersjaZDnia);
                Activate();
            }
            // Automatic reading runs when the option is on or a valid path came from the command
            // line, and it also needs a non-empty path.
            if (opcjeProgramu.autoRead == "1" || sciezkaZLiniiOK) {
                if (tSciezka.Text != "") {
                    preanaliza(tSciezka.Text);
                    // uruchom wątek, który sprawdza co 30 sekund czy dane w folderze zmieniły się
                    // (przypadek jak zmieniano dane na dysku a program nie przelączył się do nowych)
                    uruchomWatekAktualizacji();
                    return;
                }   
            }
            else {
                // jeżeli nie wykonano automatycznego ustawienia ścieżki to uruchom aktualizację w sprawdzaniu zmian ścieżki
                uruchomWatekAktualizacji();
            }
        }
         
    }
}
