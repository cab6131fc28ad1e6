/*
 * Maps a text key to the Polish string shown in the program's menus, dialogs, messages, exports,
 * printouts and device error reports. getString compares the given key with each constant case
 * label and returns the matching literal. A key with no case, null included, is returned as given.
 * Some returned strings are not plain captions: they can be composite format strings with {0} or
 * {1} slots, '|'-separated lists of receipt-line markers, fixed-width column headers with "\r\n"
 * breaks, or complete mailto URIs. Callers must handle each kind accordingly.
 */
namespace AnalizaSprzedazy
{
    internal partial class texts
    {
        /// <summary>
        /// The lookup keeps no state, so the same key always yields the same text and repeated
        /// calls are cheap to reason about. Every case label must be a distinct compile-time
        /// constant. If two keys held the same string value, they could not both appear here,
        /// because duplicate labels fail to compile. New keys therefore need a value unique among
        /// all the others.
        /// </summary>
        public static string getString(string txt)
        {
            // Matching is ordinal and case-sensitive, as for any C# switch on a string. A key that
            // differs from a label only in letter case falls through to default and comes back
            // untranslated. A null key matches none of the non-null labels and also reaches
            // default.
            switch (txt)
            {
                // This is a bare file name with no directory part, returned like any caption.
                // Pointing the program at a different help file only needs this literal changed.
                case HELPFILE: return "as.chm";
                // The message reads "No help file for the selected language!", pairing with the
                // help file name above.
                case HELPFILEMISSING: return "Brak pliku pomocy dla wybranego języka!";
                // The text ends in ": " so that anything appended to it reads as a label followed
                // by a value. The literal meaning is "Missing language file: ".
                case ERRORLANGAUAGEFILENOTFOUND: return "Brak pliku języka: ";
                // Each '\n' starts a new line. The closing "\n\n" leaves an empty line after "Na
                // pewno zmienić?" ("Really change?") before any text concatenated to the result.
                // The warning says the chosen language file is meant for an older program version.
                case QUESTIONSURETOCHANGELANGUAGEOLDVERSION: return "Wybrany plik języka jest przeznaczony do starszej wersji programu.\nMogą pojawić się nieprawidłowości w działaniu.\n\nNa pewno zmienić?\n\n";
                case INFOCHOSENLANGUAGEALREADYACTIVE: return "Wybrany język jest już aktywny";
                // There is no question mark or trailing text after the last space. The sentence
                // "Really change the language to " is left open for a language name to follow
                // directly.
                case QUESTIONSURETOCHANGELANGUAGE: return "Czy na pewno zmienić język na ";
                // The yes/no words are lower case, unlike the capitalised button captions that
                // follow.
                case YES: return "tak";
                case NO: return "nie";
                // The '&' before a letter is the access-key marker used throughout the menu and
                // button captions here. Moving it changes which letter is underlined and reachable
                // with Alt.
                case OKBUTTON: return "&OK";
                // "Anuluj" is "Cancel"; the same caption is repeated under several dialog-specific
                // keys further down, so each dialog can be changed on its own.
                case CANCELBUTTON: return "&Anuluj";
                case TITLE: return "Analiza sprzedaży";
                // This is a bare word ("Version") with no number, so the version value has to be
                // added after it.
                case TITLEVERSION: return "Wersja";
                // The twelve month names from MONTH01 to MONTH12 are in the Polish genitive form
                // ("of January" … "of December"). That is the form used after a day number in a
                // written date, not the stand-alone month name.
                case MONTH01: return "stycznia";
                case MONTH02: return "lutego";
                case MONTH03: return "marca";
                case MONTH04: return "kwietnia";
                case MONTH05: return "maja";
                case MONTH06: return "czerwca";
                case MONTH07: return "lipca";
                case MONTH08: return "sierpnia";
                case MONTH09: return "września";
                case MONTH10: return "października";
                case MONTH11: return "listopada";
                case MONTH12: return "grudnia";
                // The asterisks frame the text "Days with an unknown label" so it reads as a
                // marker row rather than a real card label.
                case NOLABELDAY: return "*** Doby o nieznanej etykiecie ***";
                // The text means "No preview filtering" and describes the state where the preview
                // filter is off.
                case NOPREVIEWFILTER: return "Brak filtrowania podglądu";
                case CHOOSEFILTEROPTIONS: return "Wybierz opcje filtrowania!";
                // "Incorrect value in field!" is general. The two messages that follow name the
                // quantity fields and the value fields specifically.
                case CHOOSEFILTERINCORRECTVALUE: return "Błędna wartość w polu!";
                case CHOOSEFILTERINCORRECTQUANTITYVALUES: return "Błędne dane dla pól ilości!";
                case CHOOSEFILTERINCORRECTVALUEVALUES: return "Błędne dane dla pól wartości!";
                case FILTEROPTIONSTEXT1: return "Filtr podglądu danych";
                case FILTEROPTIONSTEXTNAMEFILTER: return "Filtr nazwy";
                case FILTEROPTIONSFILTERMODE: return "Sposób wyboru";
                case FILTEROPTIONSQUANTITY: return "Ilość";
                case FILTEROPTIONSVALUE: return "Wartość";
                case FILTEROPTIONSFROM: return "od";
                case FILTEROPTIONSTO: return "do";
                // The angle brackets mark "<no limits>" as a pseudo-value rather than a number
                // typed into a from/to field.
                case FILTEROPTIONSNOLIMITS: return "<bez ograniczeń>";
                case FILTEROPTIONSSHOWCANCELEDITEMS: return "Pokazywać pozycje anulowane";
                // A two-line question: the first line says the selected article's data is hidden
                // by the filter, and the line after '\n' asks whether to remove the filtering.
                case FILTERITEMINVISIBLEQUESTION: return "Dane wybranego towaru są ukryte przez filtr.\nUsunąć fitrowanie?";
                // This is the same question as the line above but for a package, so the two texts
                // are kept as separate keys.
                case FILTERPACKAGEINVISIBLEQUESTION: return "Dane tego opakowania są ukryte przez filtr.\nUsunąć fitrowanie?";
                // ERRORTITLE and ERRORTEXT return identical words ("Error"). Editing one does not
                // change the other.
                case ERRORTITLE: return "Błąd";
                case ERRORTEXT: return "Błąd";
                case INFOTITLE: return "Informacja";
                case QUESTIONTITLE: return "Pytanie";
                case MENUFILE: return "&Plik";
                // The File-menu captions from here to MENUFILEEXIT each carry one '&' access key.
                // Within one menu level the marked letters differ (W, E, D, K), and the export
                // submenu uses x, t, v, p, h.
                case MENUFILECHOOSEFOLDER: return "&Wybierz folder";
                case MENUFILEEXPORTTOFILE: return "&Eksport do pliku";
                case MENUFILEEXPORTTOXLSX: return "Do &xlsx";
                case MENUFILEEXPORTTOTXT: return "Do &txt";
                case MENUFILEEXPORTTOCSV: return "Do cs&v";
                case MENUFILEEXPORTTOPDF: return "Do &pdf";
                case MENUFILEEXPORTTOHTML: return "Do &html";
                case MENUFILEEXPORTPRINTING: return "&Drukowanie";
                case MENUFILEEXIT: return "&Koniec";
                // In "Pro&gram" the access key is the 'g', not the first letter, which leaves 'P'
                // free for another caption at the same level.
                case MENUPROGRAM: return "Pro&gram";
                case MENUPROGRAMSETTINGS: return "&Ustawienia";
                case MENUPROGRAMHELP: return "&Pomoc";
                case MENUPROGRAMABOUT: return "&O programie";
                case MENUPROGRAMCHECKUPDATE: return "Sprawdź &aktualizację";
                case MENUPROGRAMLANGUAGE: return "&Język";
                case MENUFISCAL: return "&Fiskalne";
                // The trailing "..." follows the usual caption style for a command that opens a
                // further dialog ("Connect...").
                case MENUFISCALCONNECT: return "&Połącz...";
                case MENUFISCALDATACOPY: return "&Kopia danych";
                case MENUFISCALCARDVERIFY: return "&Weryfikacja karty";
                case MENUFISCALARTICLESEXPORT: return "&Eksport towarów";
                case MENUFISCALCHECKCARD: return "&Sprawdzenie spójności karty";
                case PATHGROUP: return "Ścieżka";
                case FILTERPARAMETERSGROUP: return "Parametry filtrowania";
                case FILTERARTICLENAME: return "&Nazwa towaru";
                case PERIODGROUP: return "Okres";
                // These three period choices mean "Whole", "Dates" and "Numbers". The third marks
                // 'u' because 'N' is taken by FILTERARTICLENAME in the same group.
                case PERIODGROUPALL: return "&Całość";
                case PERIODGROUPDATES: return "&Daty";
                case PERIODGROUPNUMBERS: return "N&umery";
                case PERIODGROUPFROM: return "od";
                case PERIODGROUPTO: return "do";
                // The text means "Only count sales within the hours" and labels the hour-range
                // option of the period group.
                case PERIODGROUPONLYINHOURS: return "Uwzględniaj sprzedaż tylko w godzinach";
                case FILTERCARDLABEL: return "&Etykieta karty";
                case FILTERTAX: return "&Stawka VAT";
                case FILTERINCLUDECANCELED: return "Uwzględniaj paragony &anulowane";
                case READDATABUTTON: return "&Odczyt danych";
                case CLEARFILTERBUTTON: return "&Wyczyść parametry";
                // TOOLTIPTITLE returns the same word as INFOTITLE ("Information") but is a
                // separate key.
                case TOOLTIPTITLE: return "Informacja";
                case TOOLBUTTONEXPORTTOXLSXTIP: return "Eksport do xlsx";
                case TOOLBUTTONEXPORTTOTXTTIP: return "Eksport do txt";
                case TOOLBUTTONEXPORTTOCSVTIP: return "Eksport do csv";
                case TOOLBUTTONEXPORTTOPDFTIP: return "Eksport do pdf";
                case TOOLBUTTONEXPORTTOHTMLTIP: return "Eksport do html";
                case TOOLBUTTONPRINTINGTIP: return "Drukuj";
                case TOOLBUTTONCHARTSTIP: return "Wykresy";
                // The tooltip says the button sums values per VAT rate. PLUSBUTTONINFO and
                // PLUSBUTTONINFODIFFERENTTAXES further down hold the texts of the resulting
                // report.
                case TOOLBUTTONPLUSTIP: return "Sumuje wartości dla poszczególnych stawek";
                case TOOLBUTTONDELFILTERTIP: return "Usuń filtr podglądu";
                case TOOLBUTTONPRINTCOPYTIP: return "Wydruk filtrowanej kopii wydruków";
                // These tooltips tell the user to double-click a row to see the sale, or the sale
                // and return for packages.
                case TOOLTIPTOTALSALE: return "Klinij wiersz 2 razy, żeby zobaczyć sprzedaż";
                case TOOLTIPTOTALPACKAGES: return "Klinij wiersz 2 razy, żeby zobaczyć sprzedaż/zwrot";
                case DAYSLISTCOLUMNSDAYNUMBER: return "Numer doby";
                case DAYSLISTCOLUMNSDATE: return "Data";
                case DAYSLISTCOLUMNSUNIQUENUMBER: return "Numer unikatowy";
                // The shortcuts named here (Ctrl-F5, Ctrl-R) are also written into the
                // DAYMENUSHOWPRINTS and DAYMENUSHOWDAILYREPORT captions. A change of shortcut text
                // has to be made in both places, since nothing links them.
                case DAYSLISTTOOLTIP: return "Klinij wiersz 2 razy, żeby zobaczyć wydruki (Ctrl-F5)\nRaport dobowy Ctrl-R";
                // The Ctrl-W and Ctrl-Z hints exist only inside these tooltip strings, so they
                // must be kept consistent by hand.
                case ARTICLESDATALISTTOOLTIP: return "Klinij wiersz 2 razy, żeby zobaczyć wydruki (Ctrl-W)";
                case PACKAGESDATALISTTOOLTIP: return "Klinij wiersz 2 razy, żeby zobaczyć wydruki (Ctrl-Z)";
                case ARTICLESSALETABSALE: return "Sprzedaż";
                // "Opak. zwr." abbreviates returnable packages. The abbreviation keeps the tab
                // caption short next to "Sprzedaż".
                case ARTICLESSALETABPACKAGES: return "Opak. zwr.";
                case ARTICLESSALETABTOTALSALE: return "Sprzedaż całkowita";
                case ARTICLESSALETABTOTALPACKAGES: return "Opak. zwr. łącznie";
                case ARTICLESSALETABFILTER: return "Filtr podglądu";
                case ARTICLESSALETABSALECOLUMNNAME: return "Nazwa towaru";
                case ARTICLESSALETABSALECOLUMNTAX: return "Stawka VAT";
                case ARTICLESSALETABSALECOLUMNQUANTITY: return "Ilość";
                case ARTICLESSALETABSALECOLUMNVALUE: return "Wartość";
                case ARTICLESSALETABPACKAGESTABNAME: return "Nazwa";
                // The package tab headers use "sp." for sold and "zw." for returned, in
                // quantity/value pairs.
                case ARTICLESSALETABPACKAGESTABSALEQUANTITY: return "Ilość sp.";
                case ARTICLESSALETABPACKAGESTABSALEVALUE: return "Wartość sp.";
                case ARTICLESSALETABPACKAGESTABRETURNED: return "Ilość zw.";
                // Despite the key wording, this returns the returned-value header ("Wartość zw.").
                // The returned-quantity header ("Ilość zw.") comes from
                // ARTICLESSALETABPACKAGESTABRETURNED on the line above.
                case ARTICLESSALETABPACKAGESTABRETURNEDQUANTITY: return "Wartość zw.";
                case FILTERTABFILTERACTIVECHECKBOX: return "Filtr aktywny";
                case FILTERTABNAMEFILTERLABEL: return "Filtr nazwy";
                case FILTERTABFILTEREDTEXTLABEL: return "Filtrowany tekst";
                case FILTERTABQUANTITYLABEL: return "Ilość";
                case FILTERTABVALUELABEL: return "Wartość";
                case FILTERTABFROMLABEL: return "od";
                case FILTERTABTOLABEL: return "do";
                // The four match modes for the name filter read "is contained", "is not
                // contained", "is at the start" and "is at the end".
                case FILTERTABFILTEREDTEXTCONTAINS: return "zawiera się";
                case FILTERTABFILTEREDTEXTNOTCONTAINS: return "nie zawiera się";
                case FILTERTABFILTEREDTEXTSTARTSWITH: return "jest na początku";
                case FILTERTABFILTEREDTEXTENDSWITH: return "jest na końcu";
                case FILTERTABSHOWONLYCANCELEDCHECKBOX: return "Pokaż tylko pozycje &anulowane";
                case FILTERTABAPPLYFILTERBUTTON: return "&Zastosuj filtr";
                case FILTERTABAPPLYRESETBUTTON: return "W&yczyść pola";
                // The text means "Delete the day file from disk". DAYMENUREALLYDELETEQUESTION and
                // the following keys hold the confirmation and result messages for that action.
                case DAYMENUDELETEFILE: return "&Usuń plik doby z dysku";
                case DAYMENUSALECHART: return "&Wykres sprzedaży";
                // The run of spaces pads the caption so that its "(Ctrl-F5)" hint sits roughly
                // under the "(Ctrl-R)" of the next caption. The amount of padding differs because
                // the two labels differ in length.
                case DAYMENUSHOWPRINTS: return "P&okaż wydruki              (Ctrl-F5)";
                case DAYMENUSHOWDAILYREPORT: return "&Pokaż raport dobowy   (Ctrl-R)";
                case DAYMENUVERIFY: return "W&eryfikuj";
                // Each chart menu entry marks a different access letter (g, o, L, F, r, B, s, H,
                // t). Together these keep the letters of the ten entries apart.
                case CHARTMENUDAYHOURSALE: return "Sprzedaż w wybranym dniu &godzinowo";
                case CHARTMENUWHOLEPERIODSALE: return "Sprzedaż w całym &okresie";
                case CHARTMENUDAYHOURRECEIPTS: return "&Liczba paragonów w wybranym dniu godzinowo";
                case CHARTMENUWHOLEPERIODRECEIPTS: return "Liczba &paragonów w całym okresie";
                case CHARTMENUDAYHOURPAYMENTS: return "&Formy płatności w wybranym dniu godzinowo";
                case CHARTMENUWHOLEPERIODPAYMENTS: return "Fo&rmy płatności w całym okresie";
                case CHARTMENUDAYBESTSELLERS: return "&Bestsellery w wybranym dniu";
                case CHARTMENUWHOLEPERIODBESTSELLERS: return "Be&stsellery w całym okresie";
                case CHARTMENUDAYHOURARTICLEHISTORY: return "&Historia ceny sprzedaży produktu w wybranym dniu";
                case CHARTMENUWHOLEPERIODARTICLEHISTORY: return "His&toria ceny sprzedaży produktu w całym okresie";
                // The trailing space lets a name or period be appended directly after "Sprzedaż "
                // ("Sale ").
                case HISTORYMENUSALE: return "Sprzedaż ";
                case PRINTTOPRINTER: return "Wydruk na drukarkę...";
                case PRINTTOPDF: return "Wydruk do pliku pdf...";
                case REPORTSNUMBERSERROR: return "Błędnie ustawione numery raportów!";
                case REPORTSDATESERROR: return "Błędnie ustawione daty raportów!";
                case CHOOSECARDLABEL: return "Wybierz etykietę karty!";
                // This gives two lines in one string: the heading "Read filtering options" and,
                // after '\n', the "Name filter" label.
                case FILTEROPTIONSFILTERNAME: return "Opcje filtrowania odczytu\nFiltr nazwy";
                case FILTEROPTIONSNO: return "brak";
                case FILTEROPTIONSDATESNUMBERS: return "Filtr dat/numerów";
                case FILTEROPTIONSFROMDATE: return "od dnia";
                case FILTEROPTIONSTODATE: return "do dnia";
                case FILTEROPTIONSFROMNUMBER: return "od numeru";
                // This is a variant of "from number" that names a document number rather than a
                // report number.
                case FILTEROPTIONSFROMDOCNUMBER: return "od numeru dokumentu";
                case FILTEROPTIONSTONUMBER: return "do numeru";
                case FILTEROPTIONSLABELFILTER: return "Filtr etykiety";
                case FILTEROPTIONSTAXFILTER: return "Filtr stawki VAT";
                case FILTEROPTIONSHOURFILTERERROR: return "Nieprawidłowo ustawiony filtr godzinowy!";
                case FILTEROPTIONSHOURFILTER: return "Filtr godzinowy";
                case FILTEROPTIONSHOURFILTERFROM: return "od";
                case FILTEROPTIONSHOURFILTERTO: return "do";
                // The text means "none (whole day)" and is shown when no hour filter applies.
                case FILTEROPTIONSHOURFILTERWHOLEDAY: return "brak (cała doba)";
                case FILTEROPTIONSCANCELEDRECEIPTS: return "Uwzględnienie paragonów anulowanych";
                case NOFILESFOUNDERROR: return "Brak plików w podanej lokalizacji";
                case READCANCELEDERROR: return "Odczyt został przerwany";
                case WRITECANCELEDERROR: return "Zapis został przerwany";
                case NODATAORFILEERROR: return "Błąd danych lub brak pliku";
                // "i innych" means "and others" and can follow a shortened list of names in an
                // error message.
                case ANDOTHERSERROR: return "i innych";
                case ERRORSONREADERROR: return "Podczas odczytu pojawiły się błędy";
                case ERRORSONWRITEERROR: return "Podczas zapisu pojawiły się błędy";
                case ERRORINFILE: return "Błąd w pliku";
                case FILEMISSINGERROR: return "Brak pliku";
                case RECEIPTSREADERROR: return "Błąd odczytu paragonów";
                case FILEACCESSERROR: return "Brak dostępu do pliku";
                case XMLFILEREADERROR: return "Błąd odczytu pliku xml";
                case DATAREADERROR: return "Błąd odczytu danych";
                case DAILYREPORTERROR: return "Błąd danych raportu dobowego";
                case VERIFYERRORUNIQUENUMBER: return "Błąd weryfikacji!\nNiezgodny numer unikatowy!";
                case CANNOTEXPORTTOXLSXERROR: return "Nie można zrobić eksportu do xlsx";
                case CANNOTEXPORTTOPDFERROR: return "Nie można zrobić eksportu do pdf";
                case UNKNOWNLABELERROR: return "Nieznana etykieta";
                case FINISHEDRECEIPTSINFO: return "Zakończonych paragonów";
                case CANCELEDRECEIPTSINFO: return "Anulowanych paragonów";
                case CANCELEDITEMSINRECEIPTSINFO: return "Anulowanych pozycji w zakończonych paragonach";
                case FIRSTRECEIPTSINFO: return "Pierwszy paragon";
                case LASTRECEIPTSINFO: return "Ostatni paragon";
                // The separator goes between a written date and an hour, with "g." abbreviating
                // "godzina" (hour). A date string followed by this and "12:30" reads as "…, g.
                // 12:30".
                case YEARHOURSEPARATOR: return ", g. ";
                case TOTALINFO: return "na sumę";
                case INFOCARDLABEL: return "Etykieta karty";
                case INFOPERSONALNUMBERLABEL: return "NIP";
                case INFOUNIQUENUMBER: return "Numer unikatowy";
                case INFOMODEL: return "Model";
                case INFOFISCALMODE: return "Tryb fiskalny";
                case INFODAYSTART: return "Początek doby";
                case INFODAYEND: return "Koniec doby";
                case INFOCURRENCY: return "Waluta";
                case INFOTAXES: return "Stawki VAT";
                // This is a composite format string. string.Format(text, 12) gives "Odczytano 12
                // poz." ("Read 12 items"). Formatting it with no argument throws FormatException,
                // and showing it unformatted displays the literal "{0}".
                case READDAYSINFO: return "Odczytano {0} poz.";
                case READDAYSNOPOSITIONSINFO: return "Nie znaleziono pozycji spełniających podane wymagania";
                case PAYMENTSLABEL: return "Płatność";
                case STATUSDAILYREPORTVALUE: return "Wartość raportu dobowego";
                // The text means "Sum of values (without discounts and surcharges per receipt)".
                // This distinguishes it from the plain STATUSTOTALVALUE on the next line.
                case STATUSTOTALVALUENODS: return "Suma wartości (bez rabatów i narzutów na paragon)";
                case STATUSTOTALVALUE: return "Suma wartości";
                case STATUSVIEWFILTERACTIVE: return "(Zastosowano filtr odczytu)";
                case STATUSPACKAGESSALEVALUE: return "Wartość sprzedaży opakowań";
                case STATUSPACKAGESRETURNEDVALUE: return "Wartość zwrotów opakowań";
                case DAYSTATISTICS: return "Statystyki doby";
                case NORECEIPTSLABELINFO: return "Brak zakończonych paragonów";
                case NODATALABELINFO: return "Brak danych dla tej doby";
                case NODATAREADFORDAY: return "Nie odczytano danych dla tej doby!";
                case NOSALEDATA: return "Brak danych o sprzedaży!";
                case NOPACKAGEDATA: return "Brak danych o opakowaniach!";
                case NODATAERROR: return "Brak danych!";
                // The splash texts all begin "Czekaj" ("Wait") and differ only in the activity
                // named. SPLASHWAIT is the bare form.
                case SPLASHWAITREADING: return "Czekaj, trwa odczyt...";
                case SPLASHWAITANALYZING: return "Czekaj, trwa analiza...";
                case SPLASHWAITWRITING: return "Czekaj, trwa zapis...";
                case SPLASHWAITEXPORTINGNAMES: return "Czekaj, eksport nazw...";
                case SPLASHWAITLABELSANALYZING: return "Czekaj, analiza etykiet...";
                case SPLASHWAITPRINTING: return "Czekaj, trwa drukowanie...";
                case SPLASHWAITDOWNLOADING: return "Czekaj, trwa pobieranie...";
                case SPLASHWAITCANCELLING: return "Czekaj, trwa anulowanie...";
                case SPLASHWAIT: return "Czekaj...";
                // Holds three spellings of "paid", with no spaces, joined by '|'. Any code that
                // matches against these has to split on '|' first. The whole string, with its
                // separators, will not occur in a receipt line.
                case PAIDTEXTS: return "ZAPŁACONO|ZAPŁ|ZAPŁ.";
                // CASHTEXT is the first six letters of CASHTEXTFULL on the next line ("GOTÓWK"
                // versus "GOTÓWKA"). A prefix test with the short form therefore also covers the
                // inflected forms that share that stem.
                case CASHTEXT: return "GOTÓWK";
                case CASHTEXTFULL: return "GOTÓWKA";
                // Unlike PAIDTEXTS, every alternative here except the last ends with a space
                // ("ZAPŁACONO ", "RESZTA "), and "ZAPŁ. " keeps its space too. The spaces are part
                // of each marker after splitting on '|'.
                case RECEIPTPAIDLINETEXTS: return "ZAPŁACONO |RESZTA |ZAPŁ. ";
                // Both spellings of the subtotal line are listed: the letter-spaced "P O D S U M A
                // " with two trailing spaces and the compact "PODSUMA". The spaces are significant
                // when matching.
                case RECEIPTSUBTOTALLINE: return "P O D S U M A  |PODSUMA";
                // Five markers joined by '|'. "RABAT ", "NARZUT " and "OPUST " end with a space,
                // while the two "ANULOWANIE …" markers do not. The upper-case DISCOUNT,
                // DISCOUNT_NEW and DISCOUNT_CANCEL texts at the end of the switch repeat some of
                // these words without the trailing space.
                case RECEIPTDISCOUNTSURCHARGELINES: return "RABAT |NARZUT |ANULOWANIE NARZUTU|ANULOWANIE RABATU|OPUST ";
                // Both returnable-package markers end in '#', with the abbreviation spaced
                // differently in each ("OPAK.ZWROTNE #" and "OPAK. ZW. #").
                case RECEIPTPACKAGESLINES: return "OPAK.ZWROTNE #|OPAK. ZW. #";
                case PACKAGESEXPORTNAME: return "Opakowania";
                case SALEEXPORTNAME: return "Sprzedaż";
                case ARTICLENAMEEXPORTNAME: return "Nazwa towaru";
                case ARTICLETAXEXPORTNAME: return "Stawka VAT";
                case ARTICLEQUANTITYEXPORTNAME: return "Ilość";
                case ARTICLEVALUEEXPORTNAME: return "Wartość";
                // The export totals run from "Należność" (amount due) through the total-total
                // variants. TOTALSUMEXPORTNAME and TOTALTOTALSUMEXPORTNAME return the same text.
                case TOTALEXPORTNAME: return "Należność";
                case TOTALTOTALEXPORTNAME: return "Łaczna należność";
                case TOTALSUMEXPORTNAME: return "Łączna suma";
                case TOTALTOTALSUMEXPORTNAME: return "Łączna suma";
                case TOTALQUANTITYEXPORTNAME: return "Ilość całkowita";
                case TOTALVALUEEXPORTNAME: return "Wartość całkowita";
                // "całk." abbreviates "całkowita" (total) to keep these package column headers
                // short.
                case TOTALQUANTITYPACKAGEEXPORTNAME: return "Ilość całk. zwrotów";
                case TOTALVALUEPACKAGEEXPORTNAME: return "Wartość całk. zwrotów";
                case PACKAGENAMEEXPORTNAME: return "Nazwa opakowania";
                case PACKAGEQUANTIRYEXPORTNAME: return "Ilość sprzedana";
                case PACKAGEVALUEEXPORTNAME: return "Wartość sprzedaży";
                case PACKAGESRETURNEDQUANTITYEXPORTNAME: return "Ilość zwrócona";
                case PACKAGESRETURNEDVALUEEXPORTNAME: return "Wartość zwrotów";
                case WHOLESALEEXPORTNAME: return "Dane całości sprzedaży";
                case DAILYREPORTEXPORTNAMENUMBER: return "Raport dobowy nr";
                case DAILYREPORTEXPORTNAME: return "Raport dobowy";
                case DATASAVEDINFO: return "Dane zostały zapisane";
                case NODATAREADERROR: return "Nie odczytano żadnych danych!";
                case EXPORTPACKAGETAB: return "Zwroty opakowań";
                case EXPORTTOTALREPORTTITLE: return "Łączny raport okresowy";
                case EXPORTTOTALREPORTPERIODSTART: return "Początek okresu";
                case EXPORTTOTALREPORTPERIODEND: return "Koniec okresu";
                case EXPORTTOTALREPORTFIRSTRECEIPT: return "Pierwszy paragon";
                case EXPORTTOTALREPORTLASTRECEIPT: return "Ostatni paragon";
                case EXPORTTOTALREPORTCURRENCY: return "Waluta";
                case EXPORTTOTALREPORTFINISHEDRECEIPTS: return "Zakończonych paragonów";
                case EXPORTTOTALREPORTTOTALREPORTSSUM: return "Łączna należność raportów dobowych";
                // A two-line header: the total of receipt items and, after '\n', the parenthetical
                // "(without discounts and surcharges)".
                case EXPORTTOTALRECEIPTSSUM: return "Łączna należność pozycji paragonowych\n(bez uwzględniania rabatów i narzutów)";
                case EXPORTTOTALCANCELEDRECEIPTS: return "Anulowanych paragonów";
                case EXPORTTOTALCANCELEDITEMS: return "Anulowanych pozycji";
                case EXPORTTOTALPACKAGETITLE: return "Łączna sprzedaż/zwrot opakowań";
                // This is a whole header block for the plain-text export. It opens with "\r\n" for
                // a blank line, then gives the section title "TOWARY" and a column row, and ends
                // with "\r\n". The column widths come from the space padding around each '|', so
                // changing a caption's length shifts every later separator.
                case EXPORTTXTLINE1: return "\r\nTOWARY\r\n  Nazwa towaru                          |  VAT  |   Ilość    |  Wartość   |\r\n";
                // This is the packages counterpart of EXPORTTXTLINE1. It has five wider columns of
                // sold and returned quantity and value under the title "OPAKOWANIA".
                case EXPORTTXTLINE2: return "\r\nOPAKOWANIA\r\n  Nazwa opakowania                      |    Ilość sp.   |   Wartość sp.  |    Ilość zw.   |   Wartość zw.  |\r\n";
                // EXPORTTXTLINE3, EXPORTTXTLINE4, EXPORTTXTLINEREPORT and EXPORTTXTLINE5 are
                // fragments rather than whole lines. This one starts with "\r\n" and the name
                // column. The next ends with '|' and no line break. The last is the only one that
                // ends a line.
                case EXPORTTXTLINE3: return "\r\n  Nazwa towaru                          |";
                case EXPORTTXTLINE4: return "  VAT  |   Ilość  |  Wartość |";
                // The leading spaces and the trailing space leave room for a report number to
                // follow "Raport dobowy " ("Daily report ").
                case EXPORTTXTLINEREPORT: return "   Raport dobowy ";
                // The totals columns close the header row, so this fragment is the one that
                // carries the final "\r\n".
                case EXPORTTXTLINE5: return "     Ilość całk.   |   Wartość całk.   \r\n";
                case EXPORTTXTPACKAGENAMELABEL: return "\r\nNazwa opakowania";
                case EXPORTTXTPACKAGELINE1: return "   Ilość sp.   |  Wartość sp.  |   Ilość zw.   |  Wartość zw.  |";
                // The long run of leading spaces aligns this "daily report no." label with the
                // package columns above it. A number is expected after the final space.
                case EXPORTTXTPACKAGELINEREPORT: return "                  Raport dobowy nr ";
                case EXPORTTXTPACKAGELINE2: return "     Ilość sp.   |   Wartość sp.  |   Ilość zw.    |   Wartość zw.  \r\n";
                // EXPORTTXTLINE6 and EXPORTTXTPACKAGELINE3 return identical strings, as do
                // EXPORTTXTPACKAGENAMELABEL and EXPORTTXTPACKAGELINE4. Editing one of a pair
                // leaves the other unchanged.
                case EXPORTTXTLINE6: return "\r\nNazwa towaru                            |      Ilość       |     Wartość      |\r\n";
                case EXPORTTXTPACKAGELINE3: return "\r\nNazwa towaru                            |      Ilość       |     Wartość      |\r\n";
                case EXPORTTXTPACKAGELINE4: return "\r\nNazwa opakowania";
                // This is the same column row as EXPORTTXTPACKAGELINE1 but ends with "\r\n", so it
                // closes the line instead of leaving it open.
                case EXPORTTXTPACKAGELINE6: return "   Ilość sp.   |  Wartość sp.  |   Ilość zw.   |  Wartość zw.  |\r\n";
                case EXPORTHTMLTITLE1: return "Analiza sprzedaży";
                // A charset name rather than a caption: "windows-1250" is the Windows code page
                // for Central European text. The HTML export must be written in the same encoding
                // for the Polish letters to display correctly.
                case EXPORTHTMLCHARSET: return "windows-1250";
                case EXPORTHTMLTITLE1B: return "Analiza sprzedaży za wybrany dzień";
                case EXPORTHTMLSALETITLE: return "Sprzedaż towarów";
                case EXPORTHTMLSALEANALYSISTITLE: return "Analiza sprzedaży";
                // The "<br>" is an HTML line break. This title only reads correctly in HTML
                // output; anywhere else the tag would appear literally.
                case EXPORTHTMLTITLE2: return "Analiza sprzedaży<br>Sprzedaż dzień po dniu";
                case EXPORTHTMLTITLE3: return "Zwrot opakowań dzień po dniu";
                case EXPORTHTMLTITLE4: return "Sprzedaż łącznie";
                case EXPORTHTMLTITLE5: return "Sprzedaż opakowań łącznie";
                case EXPORTPDFTITLE1: return "Analiza dnia";
                case EXPORTPDFTITLE1B: return "Analiza całości";
                // This title is upper case and ends with "\r\n", so text after it starts on a new
                // line of the PDF.
                case EXPORTPDFTITLE2: return "ODCZYT SPRZEDAŻY Z DANYCH POCHODZĄCYCH Z NOŚNIKA KOPII ELEKTRONICZNEJ\r\n";
                case EXPORTPDFTITLE3: return "Informacja podstawowe:";
                case EXPORTPDFTITLE4: return "Informacja o sprzedaży:";
                case EXPORTPDFTITLE5: return "Sprzedaż/zwrot opakowań";
                case EXPORTPDFTITLE6: return "Informacja o sprzedaży/zwrocie opakowań";
                case RECEIPTSTEXTSTATUS: return "Paragonów";
                case CANCELEDRECEIPTSTEXTSTATUS: return "Anulowanych paragonów";
                case PACKAGESSALETEXTSTATUS: return "Wartość sp. opakowań";
                case PACKAGESRETURNEDTEXTSTATUS: return "Wartość zwrotów opakowań";
                case PACKAGESSALETOTALSUM: return "Łączna suma sprzedaży opakowań";
                case PACKAGESRETURNEDTOTALSUM: return "Łączna suma zwrotów opakowań";
                case EXPORTPDFPACKAGESTITLE1: return "Informacja o opakowaniach zwrotnych";
                case EXPORTPDFCARDSINFO: return "Dane etykiet kart";
                case EXPORTFILEXLSX: return "Pliki Excela";
                case EXPORTFILETXT: return "Pliki tekstowe";
                // The filter description says the CSV is "separated by semicolons". The CSV writer
                // has to use ';' for the description to hold.
                case EXPORTFILECSV: return "CSV (rozdzielany średnikami)";
                case EXPORTFILEPDF: return "Adobe Acrobat PDF";
                case EXPORTFILEHTML: return "Pliki HTML";
                // The {0} slot takes a file name. The '\n' puts the question "Skasować?"
                // ("Delete?") on its own line.
                case FILEEXISTOVERWRITEQUESTION: return "Plik {0} już istnieje.\nSkasować?";
                // This and the next key are also format strings with one {0} slot for the
                // directory or file name. PATHNOTEXISTSERROR below has no slot.
                case DIRECTORYNOTEXISTSERROR: return "Katalog {0} nie istnieje";
                case FILENOTEXISTSERROR: return "Plik {0} nie istnieje!";
                case PATHNOTEXISTSERROR: return "Podana ścieżka nie istnieje!\nNie można zrobić odczytu!";
                case METRYKAFILELABELNAME: return "etykieta: ";
                // The follow-up question DIRCONTENTSCHANGEDQUESTIONPERFORMREAD is separate, so the
                // two can be asked one after the other or on their own.
                case DIRCONTENTSCHANGEDQUESTION: return "Nastąpiła zmiana danych w wybranym folderze.\nPrzeprowadzić ponowną analizę?";
                case DIRCONTENTSCHANGEDQUESTIONPERFORMREAD: return "Wykonać odczyt danych?";
                // The text ends at "Aktualna wersja" ("Current version") with no slot. The
                // version, and the UPDATEDINFOTEXTDAY "z dnia" ("of the day") part, have to be
                // appended by concatenation.
                case UPDATEDINFOTEXT: return "Program został zaktualizowany.\nAktualna wersja";
                case UPDATEDINFOTEXTDAY: return "z dnia";
                case PLUSBUTTONINFO: return "Suma wartości sprzedaży brutto\nw poszczególnych stawkach:";
                // This says that articles with different VAT rates occurred and that the sum was
                // counted for the first value.
                case PLUSBUTTONINFODIFFERENTTAXES: return "Wystąpiły towary z różnymi stawkami!\nPoliczono sumę dla pierwszej wartości.";
                case PLUSBUTTONWINDOWTITLE: return "Raport";
                case PRINTINGVERIFYQUESTION: return "Czy chcesz przed wydrukiem zweryfikować dane z urządzeniem?";
                case PRINTINGALLPRINTOUTS: return "wszystkie wydruki";
                case PRINTINGPDFTITLE: return "Kopie wydruków";
                // "KOPIE WYDRUKÓW" ("copies of printouts") is the first line and "Filtr" the
                // second, so a filter description can follow on the same line as "Filtr".
                case PRINTINGPDFINFO: return "KOPIE WYDRUKÓW\nFiltr";
                case PRINTINGCANCELEDINFO: return "Przerwano wydruk";
                case PRINTINGNOTVERIFIEDINFO: return "nie weryfikowano z urządzeniem";
                case PRINTINGVERIFIEDINFO: return "zweryfikowano z urządzeniem";
                case PRINTINGVERIFYERRORINFO: return "błąd weryfikacji danych";
                case PRINTINGUNIQUENUMBER: return "Numer unikatowy";
                case PRINTINGDATE: return "data";
                case PRINTINGPDFDATE: return "data raportu";
                case PRINTINGNUMBER: return "numer";
                case PRINTINGPDFNUMBER: return "numer raportu";
                case PRINTINGFILTER: return "Filtr";
                case PRINTINGNOMATCHINGPRINTOUTS: return "Brak wydruków spełniających wybrane filtry";
                case PRINTINGPRINTERRORS: return "Podczas wydruku pojawiły się błędy";
                case PRINTINGPRINTEDINFO: return "Dane zostały wydrukowane";
                case PRINTINGPRINTEDPDFINFO: return "Dane zostały zapisane w pliku pdf";
                // The two questions mean "Print only days with sales?" and "Print only days with
                // package operations?". SAVEONLYNONEMPTYDAYS near the end asks the same about
                // saving.
                case PRINTINGNONEMPTYPRINTQUESTION: return "Drukować tylko doby, w których była sprzedaż?";
                case PRINTINGNONEMPTYPACKAGEPRINTQUESTION: return "Drukować tylko doby, w których były operacje na opakowaniach?";
                case PRINTINGPACKAGESTITLE: return "OPAKOWANIA";
                case PRINTINGTOTALSALETITLE: return "SPRZEDAŻ ŁĄCZNA";
                case PRINTINGTOTALPACKAGESTITLE: return "OPAKOWANIA ZWROTNE ŁĄCZNIE";
                case PRINTINGDAYNUMBER: return "doba numer";
                case PRINTINGFROMDAY: return "z dnia";
                case PRINTINGNOPACKAGEINFO: return "Brak danych o sprzedaży opakowań zwrotnych";
                case DAYMENUFILEALREADYDELETED: return "Plik już został usunięty!";
                case DAYMENUREALLYDELETEQUESTION: return "Na pewno chcesz usunąć ten plik doby?";
                case DAYMENUFILEDELETEDREREADQUESTION: return "Plik został usunięty z dysku.\nChcesz ponownie odczytać dane?";
                case DAYMENUERRORDELETINGFILE: return "Błąd podczas usuwania pliku";
                // The title ends at "doba nr" ("day no."), so the day number goes after it. The
                // receipt-count chart title below has the same shape.
                case HOURSALETITLE: return "Sprzedaż godzinowa: doba nr";
                case PERIODSALETITLE: return "Sprzedaż okresowa";
                case HOURSALERECEIPTSTITLE: return "Liczba paragonów godzinowa: doba nr";
                case PERIODRECEIPTSALETITLE: return "Liczba paragonów w okresie";
                case FILEEXPORTERROR: return "Brak danych do eksportu!";
                // This is a file name ("towary.txt") rather than a caption. EXPORTPRICEFORMTITLE
                // repeats the same name inside its own text.
                case FILEEXPORTFILENAME: return "towary.txt";
                case FILEEXPORTSAVEDITEMS: return "Zapisanych pozycji";
                case SALEHISTORYERROR: return "Wybierz towar na zakładce sprzedaży dziennej lub łącznej!";
                case SALEHISTORYNOSALE: return "Brak sprzedaży towaru";
                case SALEHISTORYNOSALEINDAY: return "w dniu";
                case SALEHISTORYNOSALEINTHISDAY: return "Brak sprzedanych pozycji w wybranym dniu!";
                case SALEHISTORYBESTSELLERSINDAY: return "Bestsellery w dniu";
                case SALEHISTORYBESTSELLERS: return "Bestsellery w wybranym okresie";
                case SALEHISTORYMENUTEXT: return "Historia sprzedaży towaru";
                case AFTERBACKUPREADQUESTION: return "Czy chcesz wczytać odczytane dane?";
                case AFTERBACKUPREADQUESTION2: return "Wykonać odczyt danych zgodnie z ustawionymi filtrami?";
                case CHARTMENUITEMTEXT: return "w dobie numer";
                case CHARTMENUHISTORYPERIODTEXT: return "w całym okresie";
                case CHARTMENUHISTORYITEMTEXT: return "Historia sprzedaży";
                case CHARTMENUHOURSALETEXT: return "Sprzedaż godzinowo";
                case CHARTMENUBESTSELLERSTEXT: return "Bestsellery";
                case CHARTMENURECEIPTQUANTITYTEXT: return "Liczba paragonów";
                case CHARTMENUPAYMENTSTEXT: return "Formy płatności";
                case PAYMENTSTOTALCONSTTEXT: return "Płatności łącznie";
                // The FTP connection texts belong with the update-check messages that follow.
                case FTPRESPONSEERROR: return "Błąd odpowiedzi z serwera!";
                case FTPCONNECTIONERROR: return "Błąd połączenia FTP";
                case UPDATEVERSIONOK: return "Posiadasz aktualną wersję programu";
                case UPDATENEWVERSIONEXISTS: return "Jest dostępna aktualizacja";
                case UPDATENEWVERSIONEXISTSQUESTION: return "Jest dostępna nowsza wersja programu.\nCzy chcesz ją pobrać?";
                case UPDATECANCELED: return "Aktualizacja została przerwana";
                case UPDATEERROR: return "Nie można zaktualizować!";
                case UPDATEDECOMPRESSERROR: return "Błąd dekompresji";
                case UPDATERESETNEEDED: return "Program zostanie zresetowany";
                case CARDCHECKCHOOSEFOLDERTITLE: return "Wybierz folder z danymi...";
                // The card-check messages refer to "index.xml" by name. This and the next two keys
                // all name the same file, so renaming it means editing all three.
                case CARDCHECKINDEXMISSING: return "Brak pliku index.xml w podanej lokalizacji";
                case CARDCHECKMORETHAN1INDEX: return "W podanej lokalizacji znaleziono więcej niż 1 plik index.xml";
                case CARDCHECKINDEXOPENERROR: return "Błąd otwarcia pliku index.xml";
                // The text means "The path contains files that are not part of the electronic copy
                // data. Do you want to delete them?".
                case CARDCHECKDELETEFILESQUESTION: return "W podanej ścieżce znajdują się pliki niebędące częścią danych kopii elektronicznej\nCzy chcesz je usunąć?";
                case CARDCHECKDELETEFILEERROR: return "Błąd usuwania pliku";
                case CARDCHECKDELETEFOLDERERROR: return "Błąd usuwania katalogu";
                case CARDCHECKDELETINGERRORS: return "Podczas usuwania pojawiły się błędy";
                case CARDCHECKDELETEDFILESTEXT: return "Usuniętych plików";
                case CARDCHECKDELETEDFOLDERSTEXT: return "Usuniętych katalogów";
                case CARDCHECKERRORSINDATA: return "W danych kopii są błędy";
                case CARDCHECKDATAOK: return "Wskazane dane kopii elektronicznej są spójne";
                case CARDREADINGDIALOGTITLE: return "Odczyt danych";
                case CARDREADINGDIALOGCANCELBUTTON: return "&Przerwij odczyt";
                case CARDREADINGDIALOGCANCELBUTTONCLOSETEXT: return "&Zamknij";
                // This is a format string with {0} for the directory that is missing and could not
                // be created.
                case CARDREADINGDIALOGNOFOLDERCREATEERROR: return "Brak katalogu {0} i nie można go utworzyć";
                case CARDREADINGDIALOGDUMPSTARTED: return "Rozpoczęto pobieranie danych z kopii elektronicznej";
                case CARDREADINGDIALOGFILELISTDUMPSTARTED: return "Pobieram listę plików...";
                case CARDREADINGDIALOGFILELISTDUMPSTARTEDINFO: return "Rozpoczęto pobieranie listy plików";
                case CARDREADINGDIALOGFILESNAMESREAD: return "Pobrano nazw plików";
                case CARDREADINGDIALOGFILESNAMESLISTFINISHED: return "Zakończono pobieranie listy plików";
                case CARDREADINGDIALOGDUMPTIME: return "czas pobierania";
                case CARDREADINGDIALOGFILEDUMPSTARTED: return "Rozpoczęto pobieranie pliku";
                case CARDREADINGDIALOGFILEDUMPFINISHED: return "Zakończono pobieranie pliku";
                case CARDREADINGDIALOGNODATA: return "Karta nie zawiera jeszcze prawidłowych danych do odczytu";
                case CARDREADINGDIALOGCARDLABEL: return "Etykieta karty";
                case CARDREADINGDIALOGUNIQUENUMBER: return "Numer unikatowy";
                case CARDREADINGDIALOGCREATINGFOLDER: return "Tworzę katalog";
                // "z" and "ze" are both "from". Polish uses "ze" before some consonant clusters,
                // so two keys are kept for the same preposition.
                case CARDREADINGDIALOGFROM: return "z";
                case CARDREADINGDIALOGFROM2: return "ze";
                case CARDREADINGDIALOGALLFILESNUMBER: return "Wszystkich plików";
                case CARDREADINGDIALOGFILESTODUMPNUMBER: return "Plików do pobrania";
                case CARDREADINGDIALOGALLFILESSIZE: return "rozmiar";
                case CARDREADINGDIALOGDATAVALID: return "Kopia danych jest aktualna";
                case CARDREADINGDIALOGTIMETOENDLABEL: return "Do końca ok.";
                case CARDREADINGDIALOGFILE: return "plik";
                case CARDREADINGDIALOGDUMPOK: return "Odczyt całości OK";
                case CARDREADINGDIALOGWHOLEDUMPTIME: return "Koniec pobierania. Całkowity czas operacji";
                case CARDREADINGDIALOGFILESDUMPEDNUMBER: return "Liczba pobranych plików";
                case CARDREADINGDIALOGEND: return "KONIEC ODCZYTU";
                case CARDREADINGDIALOGNOFILESAFTERFILTER: return "Brak plików spełniających podany filtr!";
                case CARDREADINGDIALOGFILESAFTERFILTER: return "Plików do pobrania zgodnie z filtrem";
                case CARDREADINGDIALOGCANCELED: return "Anulowano pobieranie";
                case CARDREADINGDIALOGDATESFILTER: return "Filtr według dat";
                case CARDREADINGDIALOGNUMBERSFILTER: return "Filtr według numerów";
                case CARDREADINGDIALOGLISTFILTER: return "Filtr: pliki z listy";
                case CARDREADINGDIALOGWRONGUNIQUENUMBER: return "Nieprawidłowy numer unikatowy podłączonego urządzenia!";
                case CARDREADINGDIALOGNOFILESTOSHOW: return "Brak plików do wyświetlenia!";
                case FILECHOOSERFORMTITLE: return "Wybierz pliki do pobrania";
                case FILECHOOSERFORMCOLUMNFILENAME: return "Nazwa pliku";
                case FILECHOOSERFORMCOLUMNDOWNLOAD: return "Pobierz";
                case FILECHOOSERFORMCHECKALLBUTTON: return "&Zaznacz wszystkie";
                case FILECHOOSERFORMUNCHECKALLBUTTON: return "&Odznacz wszystkie";
                case FILECHOOSERFORMDOWNLOADCHECKEDFILES: return "&Pobierz zaznaczone";
                case FILECHOOSERFORMCANCELDOWNLOAD: return "&Anuluj pobieranie";
                case FILECHOOSERFORMNOFILECHECKED: return "Nie zaznaczono żadnego pliku";
                case CARDREADINGDIALOGWAIT: return "Czekaj...";
                case CARDREADINGDIALOGDUMPCANCELED: return "Przerwano odczyt";
                // The byte units stay in English, singular and plural, in the Polish text set.
                case CARDREADINGDIALOG1BYTETEXT: return "Byte";
                case CARDREADINGDIALOGMANYBYTESTEXT: return "Bytes";
                case VERIFIEDOK: return "Zweryfikowano prawidłowo";
                case NOTVERIFIED: return "Dane nie zostały zweryfikowane prawidłowo";
                case VERIFYERROR: return "Błąd weryfikacji!";
                case RAMCLEAREDERROR: return "Skasowana pamięć RAM";
                case INCORRECTRESPONSEERROR: return "Błędna odpowiedź";
                case DEVICECONNECTIONERROR: return "Błąd połączenia";
                case DAILYREPORTPRINTOK: return "Raport dobowy został wydrukowany prawidłowo";
                case ALLDOCUMENTSPRINTED: return "Wydrukowano wszystkie dokumenty";
                case ALLRECEIPTSPRINTOK: return "Paragony zostały wydrukowane prawidłowo";
                case ALLINVOICESPRINTOK: return "Faktury zostały wydrukowane prawidłowo";
                case RECEIPTPRINTOK: return "Paragony zostały wydrukowane prawidłowo";
                case ALLDOCUMENTSPRINTOK: return "Dokumenty zostały wydrukowane prawidłowo";
                case ALLDATAPRINTOK: return "Dane zostały wydrukowane prawidłowo";
                case ALLDAYPRINTOK: return "Dane z całej doby zostały wydrukowane prawidłowo";
                case COPYPRINTERROR: return "Nie można wydrukować danych z kopii!";
                case INCORRECTDATA: return "Nieprawidłowy znak!";
                case INCORRECTDATARECEIVED: return "Błąd odebranych danych";
                case NODATA: return "Brak danych";
                // The device error messages are keyed by constants named after device codes. This
                // method does not turn an unlisted code into UNKNOWNERRORCODE; an unmatched key
                // comes back unchanged, the same as anywhere else here.
                case DF5E_ER1: return "Skasowana pamięć RAM";
                case DF5E_ER900: return "Brak karty";
                case DF5E_ER910: return "Brak danych na karcie";
                case DF5E_ER911: return "Trwa zapis na kartę";
                case DF5E_ER905: return "Dane na karcie uszkodzone";
                case DF5E_ER908: return "Trwa weryfikacja karty";
                case DF5E_ER904: return "Karta obca";
                case DF5E_ER108: return "Parametr poza zakresem";
                case DF5E_ER921: return "Błąd poczas backupu karty";
                case DF5E_ER923: return "Błąd otwarcia pliku";
                case DF5E_ER924: return "Brak danych z kopii elektronicznej";
                // "Brak papieru" means "No paper".
                case DF5E_ER1004: return "Brak papieru";
                case DF5E_ERRAM: return "Drukarka zgłasza błąd w pamięci RAM";
                case DF5E_ERCOMMANDIMPOSSIBLE: return "Rozkaz niemożliwy w trybie transakcji";
                case UNKNOWNERRORCODE: return "Nieznany kod błędu";
                case CANNOTPRINTERROR: return "Nie można wykonać wydruku";
                case NAKRESPONSE: return "Kasa odpowiedziała NAK";
                case UNKNOWNRESPONSE: return "Nieznana odpowiedź";
                case UNKNOWNDEVICEERROR: return "Program nie obsługuje podłączonego urządzenia";
                case CANNOTINITDEVICEERROR: return "Nie można zainicjować drukarki do odczytu! Błąd";
                case NAKONINIT: return "NAK na inicjowanie odczytu karty";
                case ERRORONDATADUMP: return "Nie można pobrać danych z kopii!";
                case TIMEOUT: return "Timeout odbierania";
                case DUMPCANCELED: return "Odczyt został przerwany";
                case ECRNOTRESPONDING: return "Brak odpowiedzi z kasy";
                case EXTENDEDERROR: return "Błąd rozszerzony";
                case COMMUNICATIONERROR: return "Błąd komunikacji";
                // Each extended-error text ends with '\n' so several can be concatenated one per
                // line. EXTERRORUNKNOWN has no trailing '\n'.
                case EXTERROR0: return "Brak komunikacji z kartą SD\n";
                case EXTERROR2: return "Brak możliwości odczytu (brak karty, zapis, weryfikacja lub błędne dane)\n";
                case EXTERROR3: return "Dane zostały zmienione podczas zapisu\n";
                case EXTERROR4: return "Nie podano nazwy pliku\n";
                case EXTERROR5: return "Podany plik nie istnieje\n";
                case EXTERRORUNKNOWN: return "Nieznany błąd";
                case CANNOTREADEXCEPTION: return "Nie można odczytać przyczyny błędu.\nPojawił się wyjątek";
                case READERROR: return "Błąd odczytu";
                case OUTOFRANGEPARAMETER: return "Parametr poza zakresem";
                case ERRORCODE: return "Kod błędu";
                case CANNOTREADDESCRIPTION: return "Nie można pobrać opisu z kas";
                case STXMISSING: return "Brak STX w odpowiedzi";
                case ETXMISSING: return "Brak ETX w odpowiedzi";
                case WRONGDATAINSTXBUFFER: return "Błędne dane w buforze odczytu STX";
                case INCORRECTCRC: return "Błędna suma CRC";
                case INCORRECTRESPONSEFORMAT: return "Nieprawidłowy format odpowiedzi";
                // The text means "Authorisation error (incorrect password)" for the LAN
                // connection.
                case LANAUTHERROR: return "Błąd autoryzacji (nieprawidłowe kasło)";
                case LANNORECTIMEOUTERROR: return "Nie ustawiony timeout odbierania z kasy";
                case LANNOSENDTIMEOUTERROR: return "Nie ustawiony timeout nadawania z kasy";
                // Each LAN status text ends with '\n' so that several statuses can be listed one
                // per line. LANSTATUS0 reads "No data error".
                case LANSTATUS0: return "Brak błędu danych\n";
                case LANSTATUS1: return "Błąd CRC odebranej ramki z komputera\n";
                case LANSTATUS2: return "Błąd składni rozkazu przesłanego z komputera\n";
                case LANSTATUS3: return "Modem kasowy zablokowany (wymagany reset)\n";
                case LANSTATUS4: return "Błąd odczytu lub zapisu z pamięci EEPROM\n";
                case LANSTATUS5: return "Wystapił timeout nadawania modemu kasowego do kasy\n";
                case LANSTATUS6: return "Wystąpił timeout odbierania modemu kasowego z kasy\n";
                case LANSTATUS7: return "Błąd parzystości w komunikacji między modemem kasowym a kasą\n";
                case LANSTATUS8: return "Kasa odesłała więcej niż 175 bajtów\n";
                case LANSTATUS9: return "Nie jest możliwe odesłanie pozostałych danych, gdyż ostatnio odesłano mniej niż 175 bajtów\n";
                case LANSTATUS10: return "Sekwencja nieobsługiwana\n";
                case CONNECTDIALOGTITLE: return "Połącz...";
                case CONNECTDIALOGDIRECTTEXT: return "Bezpośrednio";
                case CONNECTDIALOGLANTEXT: return "LAN";
                case CONNECTDIALOGWIFITEXT: return "Wifi/LAN";
                case CONNECTDIALOGCONNECTBUTTON: return "&Połącz";
                case CONNECTDIALOGCANCELBUTTON: return "&Anuluj";
                case CONNECTDIALOGSPEEDLABEL: return "Prędkość transmisji";
                case CONNECTDIALOGPARITYLABEL: return "Parzystość";
                case CONNECTDIALOGPARITYNONE: return "Brak (N)";
                case CONNECTDIALOGPARITYEVEN: return "Parzyste (E)";
                case CONNECTDIALOGPARITYODD: return "Nieparzyste (O)";
                case CONNECTDIALOGPORTLABEL: return "Port";
                // This label warns that LAN connection works only with the listed models.
                case CONNECTDIALOGLANINFOLABEL: return "Uwaga: tylko Delta Max E, Alfa Max E, Jota E, Mini E!";
                case CONNECTDIALOGLANIPLABEL: return "IP";
                case CONNECTDIALOGLANMUXLABEL: return "Kanał multipleksera";
                case CONNECTDIALOGLANPASSWORDLABEL: return "Hasło";
                case CONNECTDIALOGSTATUSSEARCHINGPORTS: return "Czekaj, trwa wyszukiwanie portów...";
                case CONNECTDIALOGNOSERIALPORTSERROR: return "Brak portów szeregowych";
                case CONNECTDIALOGCONNECTEDWITH: return "Połączono z urządzeniem";
                case CONNECTDIALOGUNIQUENUMBER: return "Numer unikatowy";
                // The text means "Password must have 8 characters!" and is shown by the connect
                // dialog.
                case CONNECTDIALOGPASSWORDMUSTHAVE8CHARS: return "Hasło musi mieć 8 znaków!";
                // A two-line message: "RAM memory cleared!" and "Initialise the clock".
                case CONNECTDIALOGRAMCLEAREDERRORINIT: return "Skasowana pamięć RAM!\nZainicjuj zegar";
                case DATABACKUPFORMTITLE: return "Kopia danych";
                case DATABACKUPFORMCHOOSEDIRERROR: return "Wybierz katalog!";
                case DATABACKUPFORMDATATYPE: return "Typ kopii";
                case DATABACKUPFORMDATAINCREMENTAL: return "&Przyrostowy";
                case DATABACKUPFORMDATAFULL: return "P&ełny";
                case DATABACKUPFORMPATHLABEL: return "Ścieżka";
                // This button caption is only "..." and has no access key.
                case DATABACKUPFORMCHOOSEDIRBUTTON: return "...";
                case DATABACKUPFORMPERFORMBUTTON: return "&Wykonaj";
                case DATABACKUPFORMCLOSEBUTTON: return "&Zamknij";
                // In "Z&miana" the access key is the 'm', because 'Z' is already marked on the
                // close button of the same form.
                case DATABACKUPFORMCHANGEPARAMETERSBUTTON: return "Z&miana parametrów połączenia";
                case DATABACKUPFORMDOWNLOADFILTER: return "Filtr pobierania";
                case DATABACKUPFORMDOWNLOADFILTERALL: return "&Bez filtrowania";
                case DATABACKUPFORMDOWNLOADFILTERDATES: return "Według &dat raportów";
                case DATABACKUPFORMDOWNLOADFILTERNUMBERS: return "Według &numerów raportów";
                case DATABACKUPFORMDOWNLOADFILTERLIST: return "Pokaż &listę plików do pobrania";
                case DATABACKUPFORMLABELFROM: return "od";
                case DATABACKUPFORMLABELTO: return "do";
                case DATAPRINTFORMTITLE: return "Wydruk kopii";
                case DATAPRINTFORMCHOOSEDATALABEL: return "Wybierz dane do wydruku";
                case DATAPRINTFORMCHECKALLBUTTON: return "&Zaznacz wszystkie";
                case DATAPRINTFORMUNCHECKALLBUTTON: return "&Odznacz wszystkie";
                case DATAPRINTFORMPRINTBUTTON: return "&Drukuj";
                case DATAPRINTFORMCANCELBUTTON: return "&Anuluj";
                case DATAPRINTFORMALLCHECKBOX: return "&Wszystko";
                case DATAPRINTFORMPRINTONLYNONEMPTYCHECKBOX: return "Drukuj &tylko niepuste doby";
                // The DATAPRINTFORM…TEXT captions and the document-type keys starting at RCPT
                // repeat many of the same texts, for example "Paragon" and "Raport dobowy". They
                // are separate keys, so renaming a document type means editing both sets.
                case DATAPRINTFORMRECEIPTTEXT: return "Paragon";
                case DATAPRINTFORMINVOICETEXT: return "Faktura VAT";
                case DATAPRINTFORMDAILYREPORTTEXT: return "Raport dobowy";
                case DATAPRINTFORMFINANCIALREPORTTEXT: return "Raport finansowy podatkowy";
                case DATAPRINTFORMPACKAGESTEXT: return "Sprzedaż/zwrot opakowań";
                case DATAPRINTFORMTAXESSETTEXT: return "Ustawienie stawek";
                case DATAPRINTFORMFISCALMEMORYSTATETEXT: return "Raport stanu modułu";
                case DATAPRINTFORMTIMESETTEXT: return "Ustawienie daty i czasu";
                case DATAPRINTFORMMEMORYTESTTEXT: return "Test pamięci PROM";
                case DATAPRINTFORMCONFREPORTTEXT: return "Raport konfiguracji";
                case DATAPRINTFORMARTICLESREPORTTEXT: return "Raport danych o towarach";
                case DATAPRINTFORMPAYINTEXT: return "Wpłata do kasy";
                case DATAPRINTFORMPAYOUTTEXT: return "Wypłata z kasy";
                case DATAPRINTFORMPACKAGESREPORTTEXT: return "Raport zwrotów opakowań";
                case DATAPRINTFORMDETAILEDREPORTTEXT: return "Raport szczegółowy sprzedaży";
                case DATAPRINTFORMHOURREPORTTEXT: return "Raport godzinowy";
                case DATAPRINTFORMSHIFTOPENTEXT: return "Otwarcie zmiany";
                case DATAPRINTFORMCASHSTATETEXT: return "Stan kasy";
                case DATAPRINTFORMSHIFTCLOSETEXT: return "Zamknięcie zmiany";
                case DATAPRINTFORMDEPARTMENTSREPORTTEXT: return "Raport sprzedaży wg grup";
                case DATAPRINTFORMSERVICECOUNTERSDELETIONTEXT: return "Serwisowe kasowanie liczników";
                case DATAPRINTFORMHEADERINPUTTEXT: return "Wprowadzenie nagłówka";
                case DATAPRINTFORMHEADERPRINTOUTTEXT: return "Kontrolny wydruk nagłówka";
                case DATAPRINTFORMARTICLESCHANGEREPORTTEXT: return "Raport zmian towarów";
                case DATAPRINTFORMCARDDUMPREPORTTEXT: return "Potwierdzenie zapisu na kartę";
                case DATAPRINTFORMPARKINGTICKETTEXT: return "Kwity";
                case DATAPRINTFORMINVENTORYREPORTTEXT: return "Raport inwentaryzacyjny";
                case DATAPRINTFORMCHECKDATAERROR: return "Zaznacz dane do wydruku";
                // From here to DOC_SUPERFORM the keys name printout or document types. A type
                // without its own case would be shown as its raw key.
                case RCPT: return "Paragon";
                case REP_DAY: return "Raport dobowy";
                case REP_X: return "Raport finansowy podatkowy";
                case PACKAGE: return "Sprzedaż/zwrot opakowań";
                case REP_SET_VAT: return "Ustawienie stawek";
                case REP_SERV_FMSTAT: return "Raport stanu modułu";
                case REP_SET_RAM: return "Ustawienie daty i czasu";
                case REP_TEST_FISCAL_MEMORY: return "Test pamięci PROM";
                case REP_KONFIG: return "Raport konfiguracji";
                // Stacked case labels with no statements between them share the one return, so the
                // X and Z variants of the dealer sales report get the same caption. The package,
                // detailed-sales and group reports below use the same pattern.
                case REP_DEALER_SALES_X:
                case REP_DEALER_SALES_Z: return "Raport sprzedawców";
                case REP_ITEM: return "Raport danych o towarach";
                case PAY_IN: return "Wpłata do kasy";
                case PAY_OUT: return "Wypłata z kasy";
                case REP_EDIT_CARD: return "Raport edycji karty";
                case REP_ITEM_STAT: return "Raport statystyczny towarów";
                case REP_ITEM_USED: return "Raport towarów nieużywanych";
                case REP_PACKAGE_X:
                case REP_PACKAGE_Z: return "Raport zwrotów opakowań";
                case REP_SALES_ITEM_X:
                case REP_SALES_ITEM_Z: return "Raport szczegółowy sprzedaży";
                case REP_SALES_HOUR: return "Raport godzinowy";
                case PAY_IN_FIRST: return "Otwarcie zmiany";
                case REP_CLERK_X: return "Stan kasy";
                case REP_CLERK_Z: return "Zamkniecie zmiany";
                case REP_GROUP_X:
                case REP_GROUP_Z: return "Raport sprzedaży wg grup";
                // REP_SET_DATETIM and REP_SET_DATETIME are two distinct keys mapped to one caption
                // by stacking them. Both must keep distinct values for the switch to compile.
                case REP_SET_DATETIM:
                case REP_SET_DATETIME: return "Zmiana daty i czasu";
                case REP_NEXT_MAINTENANCE: return "Przegląd serwisowy";
                case REP_CHANGE_CURRENCY: return "Zmiana waluty";
                // REP_CHANGE_CURRENCY_WARNING returns the same caption as REP_CHANGE_CURRENCY, so
                // the warning variant is not told apart in the text.
                case REP_CHANGE_CURRENCY_WARNING: return "Zmiana waluty";
                case REP_CONST_TEXT: return "Raport opisów stałych";
                case REP_DAY_WARNING: return "Zapełnianie pamięci fiskalnej";
                case SERV_CLEAR_COUNTERS: return "Serwisowe kasowanie liczników";
                case SERV_TEST_PRINTER: return "Test drukarki";
                // SERV_LONG_TEST, SERV_END_LONG_TEST and SERV_LONG all return "Test długotrwały"
                // ("long-running test").
                case SERV_LONG_TEST: return "Test długotrwały";
                case SERV_END_LONG_TEST: return "Test długotrwały";
                case SERV_SET_HEADER: return "Wprowadzenie nagłówka";
                case REP_SET_HEADER: return "Kontrolny wydruk nagłówka";
                case REP_CHANGE_ITEM: return "Raport zmian towarów";
                case REP_EJ_ACK: return "Potwierdzenie zapisu na kartę";
                case REP_EJ_CARRIER: return "Zamknięcie karty";
                case REP_VERIFY: return "Weryfikacja numeru kontrolnego";
                case INV: return "Faktura VAT";
                case REP_POWER_ON: return "Włączenie zasilania";
                case SYSMESSAGE: return "Komunikat systemowy";
                case ERROR: return "Komunikat błędu";
                case CALLSERVICE: return "Rap.serw. 'wezwij serwis'";
                case REP_SET_POSID: return "Rap. zmiany terminala/operatora";
                // EJ_CLOSE_CARRIER and EJ_ACK_NAK repeat the texts of REP_EJ_CARRIER and
                // REP_EJ_ACK above.
                case EJ_CLOSE_CARRIER: return "Zamknięcie karty";
                case EJ_ACK_NAK: return "Potwierdzenie zapisu na kartę";
                case EJ_FILL: return "Test zapełn. pamięci flash EJ";
                case CABLE_DISCONNECT: return "Status połączenia";
                case PAY_TRANSFER: return "Rap. transferu środków";
                case PAY_INOUT: return "Rap. wpłat i wypłat";
                case REP_PAYMENTS: return "Raport płatności";
                case REP_CATEGORIES: return "Raport kategorii";
                case REP_DEPARTMENTS: return "Raport departamentów";
                case REP_OPERATORS: return "Raport kasjerów";
                case FORM: return "Formatka";
                case SERV_CODEPAGE: return "Rap. serw. stron kodowych";
                case SERV_VERSION: return "Rap. serw. wersji";
                case SERV_BLOCK: return "Raport towarów zablokowanych";
                case SERV_RECS: return "Rap. serw. rekordów";
                case SERV_FMSTAT: return "Rap. pamięci fiskalnej";
                case SERV_STAT: return "Raport statystyczny";
                case SERV_LONG: return "Test długotrwały";
                case SERV_INFO: return "Raport modułu fiskalnego";
                case CAP: return "Raport opisów stałych";
                case LOGIN: return "Logowanie serwisanta";
                case MENU: return "Menu";
                case REP_MNT: return "Raport miesięczny";
                case REP_TOT: return "Raport totalizerów";
                case REP_CURRENT_VAT: return "Raport aktualnych stawek VAT";
                case REP_ALL_VAT: return "Raport stawek VAT";
                case REP_PERIOD: return "Raport okresowy";
                case REP_ITEMS: return "Raport towarów";
                case REP_INIT_UNBLOCK_RAM: return "Odblokowanie pamięci RAM";
                case REP_INIT_UNBLOCK_FM: return "Odblokowanie pamięci fiskalnej";
                case REP_INIT_EURO_MODE: return "Zmiana waluty ewidencyjnej";
                case REP_INIT_SERIAL: return "Serializacja";
                case REP_INIT_FISCAL: return "Fiskalizacja";
                case INV_VERIFY: return "Weryfikacja faktury";
                case RCPT_VERIFY: return "Weryfikacja paragonu";
                case RCPT_TRAINING_COPY: return "Kopia paragonu w trybie treningowym";
                case RCPT_TRAINING: return "Paragon w trybie treningowym";
                case RCPT_COPY: return "Kopia paragonu";
                case REP_INVENTORY: return "Raport inwentaryzacyjny";
                case REP_APP: return "Raport z aplikacji";
                case SET_HEADER: return "Wprowadzanie nagłówka";
                case REP_EJ_SUM: return "Raport sum kontrolnych";
                case REP_EJ_HISTORY: return "Raport historii kopii";
                case REP_COPY: return "Wydruk z kopii elektronicznej";
                // CARD_CHARGE and CARD_NOT_CHARGE return the same text ("payment card"), so the
                // charged and not-charged cases look identical in the list.
                case CARD_CHARGE: return "Karta płatnicza";
                case CARD_NOT_CHARGE: return "Karta płatnicza";
                case RCPT_OF_PAYMENT: return "Pokwitowanie wpłaty";
                case RCPT_OF_PAYMENT_REG: return "Pokw. wpłaty - klient zarejestrowany";
                case ITEM_RECEIVED_REG: return "Pokw. wyd. tow. - klient zarejestrowany";
                case DOC_RECEIVED: return "Potwierdzenie wydania dokumentu";
                case DOC_TURNON: return "Załączenie";
                case DOC_TRANSTART: return "Rozpoczęcie transakcji";
                case DOC_POSTS: return "Numery stanowisk";
                case DOC_OVERDUE_DAY: return "Potwierdzenie wydr. zaległych rap.dob.";
                case DOC_SET_PARAMS: return "Parametry kasy";
                // "oryginał" marks the original receipt. The cancelled variant on the next line
                // carries the same suffix.
                case RCPT_ORIG: return "Paragon - oryginał";
                case RCPT_CANCEL: return "Paragon anulowany - oryginał";
                case DOC_ARTICLES: return "Raport danych o towarach";
                case DOC_TEMPLATE: return "Komunikat";
                case DOC_OVERDUE_TRAN: return "Transakcje przeterminowane";
                case DOC_TIME_SHIFT: return "Zmiana czasu letni/zimowy";
                case SERV_CHANGE_DATETIME: return "Zmiana daty i czasu";
                case SERV_ACCESS_CODES: return "Kod odblokowania";
                case PARKING_ENTRY: return "Kwity";
                case REP_TEST: return "Weryfikacja programu";
                case DOC_SUPERFORM: return "Wydruk niefiskalny";
                case DAYVIEWERTITLE: return "Podgląd wydruków";
                case DAYVIEWERCOLUMNPRINTNUMBER: return "Numer wydruku";
                case DAYVIEWERCOLUMNRECEIPTNUMBER: return "Numer paragonu";
                case DAYVIEWERCOLUMNPRINTTYPE: return "Typ wydruku";
                case DAYVIEWERCOLUMNPRINTTIME: return "Czas wydruku";
                case DAYVIEWERSHOWLABEL: return "Wyświetl";
                case DAYVIEWERRECEIPTSCHECKBOX: return "&Paragony";
                case DAYVIEWEROTHERSCHECKBOX: return "P&ozostałe";
                case DAYVIEWERDAILYREPORTCHECKBOX: return "&Raport dobowy";
                case DAYVIEWERSHOWONLYCANCELEDRECEIPTS: return "Tylko paragony anulowane";
                case DAYVIEWERSHOWONLYRECEIPTSWITHCANCELEDPOS: return "Tylko paragony z pozycjami anulowanymi";
                case DAYVIEWERVERIFYBUTTONTOOLTIP: return "Weryfikacja danych z urządzeniem";
                case DAYVIEWERPRINTBUTTONTOOLTIP: return "Drukuj zaznaczone dokumenty (Alt-D)";
                case DAYVIEWERPRINTCOPYBUTTONTOOLTIP: return "Drukuj kopię na drukarce (Alt-E)";
                case DAYVIEWERSAVEPDFBUTTONTOOLTIP: return "Zapisz dobę w pliku PDF (Ctrl-P)";
                case DAYVIEWERCANCELEDTEXT: return "anulowany";
                // The question marks frame "unknown printout" so it stands out among real printout
                // type names.
                case DAYVIEWERUNKNOWNPRINT: return "??? Wydruk nieznany ???";
                case DAYVIEWERLOADINGERROR: return "Błąd ładowania danych";
                case DAYVIEWERNOTPRINTER: return "Podłączone urządzenie nie jest drukarką fiskalną!";
                case DAYVIEWEROTHERDEVICE: return "Podłączono inne urządzenie!";
                case DAYVIEWERNORECEIPTSCHOSEN: return "Nie wybrano paragonów!";
                case DAYVIEWERNOINVOICESCHOSEN: return "Nie wybrano faktur!";
                case DAYVIEWERMENUCHECKEDRECEIPT: return "&Zaznaczony paragon";
                case DAYVIEWERMENUCHECKEDRECEIPTS: return "&Zaznaczone paragony";
                case DAYVIEWERMENUCHECKEDRANGE: return "Zakres zaznaczonych w&ydruków";
                case DAYVIEWERMENUINVCHECKEDRANGE: return "Zakres zaznaczonych &faktur";
                case DAYVIEWERMENUDAILYREPORT: return "&Raport dobowy";
                case DAYVIEWERMENUALLPRINTOUTS: return "&Wszystkie wydruki";
                case DAYVIEWERMENUCHECKEDPRINTOUT: return "Zaznaczony w&ydruk";
                case PROGRAMINVALIDTIMEPASSEDLABEL: return "Termin ważności programu minął!";
                case PROGRAMINVALIDDOWNLOADNEWVERSIONBUTTON: return "Pobierz nową wersję";
                case PROGRAMINVALIDINFOLABEL: return "Informacje";
                // These two texts are shown as contact details on the expired-program screen. They
                // are returned as plain captions.
                case PROGRAMINVALIDPHONELABEL: return "tel. (00) 000 00 00";
                case PROGRAMINVALIDMAIL: return "help@vendor.example";
                case PROGRAMINVALIDCLOSEBUTTON: return "&Zamknij";
                // This returns a complete mailto URI, with display name, subject and body, rather
                // than a caption. The '&' before "body" is the URI query separator, not an
                // access-key marker.
                case PROGRAMINVALIDLINKCLICKEDACTION: return "mailto:Program do analizy sprzedaży w kasach Telnelix<help@vendor.example>?subject=Analiza sprzedaży&body=Termin używania programu został przekroczony";
                case HISTORYSALEFORMTITLE: return "Historia sprzedaży towaru";
                case HISTORYSALEFORMTITLEINDAY: return "w dniu";
                case HISTORYSALEFORMCOLUMNDATE: return "Data";
                case HISTORYSALEFORMCOLUMNTAX: return "Stawka";
                case HISTORYSALEFORMCOLUMNQUANTITY: return "Ilość";
                case HISTORYSALEFORMCOLUMNPRICE: return "Cena";
                case HISTORYSALEFORMCLOSEBUTTON: return "Z&amknij";
                // Each chart button marks a different access letter (i, c), distinct from the 'a'
                // in the close button's "Z&amknij".
                case HISTORYSALEFORMQUANTITYHISTORYBUTTON: return "Wykres historii &ilości";
                case HISTORYSALEFORMPRICEHISTORYBUTTON: return "Wykres historii &ceny";
                case HISTORYSALEFORMQUANTITYHISTORYCHARTTITLE: return "Historia ilości towaru";
                case HISTORYSALEFORMPRICEHISTORYCHARTTITLE: return "Historia ceny towaru";
                case EXPORTPRICEFORMTITLE: return "Eksport do pliku towary.txt";
                case EXPORTPRICEFORMPRICE0: return "&Cena 0,00";
                case EXPORTPRICEFORMLASTPRICE: return "Cena &ostatnia";
                case EXPORTPRICEFORMSAVEBUTTON: return "&Zapisz";
                case EXPORTPRICEFORMCANCELBUTTON: return "&Anuluj";
                case EXPORTFORMTITLE: return "Zapis do pliku ";
                case EXPORTFORMWRITETOLABEL: return "Zapis danych do ";
                case EXPORTFORMCHOSENDAY: return "Wybrany &dzień";
                // The export tooltips span several lines through '\n'. Each describes what the
                // matching EXPORTFORM… option writes to the file.
                case EXPORTFORMCHOSENDAYTIP: return "Zapisuje do pliku dane o sprzedaży\noraz o zwrocie i sprzedaży opakowań\nza wybrany dzień";
                case EXPORTFORMDAYBYDAY: return "&Sprzedaż dzień po dniu";
                case EXPORTFORMDAYBYDAYTIP: return "Zapisuje do pliku dane o sprzedaży\nza każdy dzień oraz łączną\nsumę i wartość";
                case EXPORTFORMTOTALSALE: return "Sp&rzedaż całkowita";
                case EXPORTFORMTOTALSALETIP: return "Zapisuje do pliku dane o sprzedaży\ni zwrocie opakowań za każdy dzień\noraz łączne ilości i wartości";
                case EXPORTFORMPACKAGESDAYBYDAY: return "Opakowania &zwrotne dzień po dniu";
                // This tooltip for the package day-by-day option describes total sales over the
                // whole period.
                case EXPORTFORMPACKAGESDAYBYDAYTIP: return "Zapisuje do pliku dane\no łącznej sprzedaży za\ncały odczytany okres";
                case EXPORTFORMTOTALPACKAGES: return "Opa&kowania zwrotne łącznie";
                case EXPORTFORMTOTALPACKAGESTIP: return "Zapisuje do pliku dane\no łącznej sprzedaży i zwrocie opakowań\nza cały odczytany okres";
                case EXPORTFORMADDCOMMENT: return "Doda&j komentarz do eksportu";
                case EXPORTFORMTITLEPRINTING: return "Drukowanie";
                case COMMENTFORMTITLE: return "Wpisz komentarz do eksportu";
                case SALEINFOFORMTITLE: return "Sprzedaż towaru";
                case SALEINFOFORMCOLUMNDATE: return "Data raportu";
                case SALEINFOFORMCOLUMNNUMBER: return "Numer raportu";
                case SALEINFOFORMCOLUMNTAX: return "Stawka VAT";
                case SALEINFOFORMCOLUMNVALUE: return "Wartość";
                case SALEINFOFORMCOLUMNQUANTITY: return "Ilość";
                case SALEINFOFORMGOTODAYBUTTON: return "&Idź do doby";
                case SALEINFOFORMCLOSEBUTTON: return "&Zamknij";
                case PACKAGESINFOFORMTITLE: return "Zwrot i sprzedaż dla opakowania";
                case PACKAGESINFOFORMCOLUMNDATE: return "Data raportu";
                case PACKAGESINFOFORMCOLUMNNUMBER: return "Numer raportu";
                case PACKAGESINFOFORMCOLUMNSOLDQTY: return "Ilość sprzedana";
                case PACKAGESINFOFORMCOLUMNSOLDVALUE: return "Wartość sprzedaży";
                case PACKAGESINFOFORMCOLUMNRETURNEDQTY: return "Ilość zwrócona";
                case PACKAGESINFOFORMCOLUMNRETURNEDVALUE: return "Wartość zwrotów";
                case PACKAGESINFOFORMGOTODAYBUTTON: return "&Idź do raportu";
                case PACKAGESINFOFORMCLOSEBUTTON: return "&Zamknij";
                case OPTIONSFORMTITLE: return "Ustawienia";
                case OPTIONSFORMPATHGROUP: return "Ścieżka danych";
                case OPTIONSFORMPATHGROUPUSEDEFAULT: return "&Używaj domyślnej ścieżki otwarcia";
                case OPTIONSFORMPATHGROUPRESTORELAST: return "O&dtwarzaj ostatnią ścieżkę";
                case OPTIONSFORMPATHGROUPLEAVEEMPTY: return "&Zostaw puste pole";
                case OPTIONSFORMPATHGROUPAUTOANALYSIS: return "Auto&matycznie analizuj etykiety przy otwarciu";
                case OPTIONSFORMWINDOWOPTIONSGROUP: return "Opcje okna";
                case OPTIONSFORMWINDOWOPTIONSGROUPRESTOREPOSITION: return "Przywra&caj pozycję okna";
                case OPTIONSFORMWINDOWOPTIONSGROUPRESTORESIZE: return "Przywracaj &rozmiar okna";
                case OPTIONSFORMSELECTGROUP: return "Opcje zaznaczania";
                case OPTIONSFORMSELECTGROUPSELECTCANCELED: return "Zaznaczaj &pozycje anulowane";
                case OPTIONSFORMSELECTGROUPSELECTEDCANCELEDCOLOR: return "&Kolor linii z pozycjami anulowanymi";
                case OPTIONSFORMSELECTGROUPSELECTEDCANCELEDACTIVECOLOR: return "Kolor aktywnej &linii z pozycjami anulowanymi";
                case OPTIONSFORMSELECTGROUPSELECTREPEATED: return "Zaz&naczaj powtarzające się doby";
                case OPTIONSFORMSELECTGROUPSELECTEDREPEATEDCOLOR: return "Kolor linii z pozyc&jami powtórzonymi";
                case OPTIONSFORMSELECTGROUPSELECTEDREPEATEDACTIVECOLOR: return "Kolor ak&tywnej linii z pozycjami powtórzonymi";
                case OPTIONSFORMASSOCIATEGROUP: return "Skojarzenie plików ekps";
                // This is one long tooltip with no line breaks. It says an ekps file must hold the
                // data folder path on its first line, and that an empty file makes the program
                // read the folder the file sits in.
                case OPTIONSFORMASSOCIATEGROUPTIP: return "Plik z rozszerzeniem ekps musi mieć w pierwszej linii ścieżkę do katalogu z danymi.Jeśli plik będzie pusty, to nastąpi odczyt z katalogu, w którym plik się znajduje";
                case OPTIONSFORMASSOCIATEGROUPASSOCIATE: return "Pliki &ekps skojarzone z programem";
                case OPTIONSFORMFILTERWINDOWVISIBLE: return "Okno z &filtrem podglądu zawsze widoczne";
                case OPTIONSFORMCHECKNEWVERSION: return "&Sprawdzaj aktualizację przy uruchomieniu (okresowo)";
                case OPTIONSFORMCHECKNEWVERSIONTIPTITLE: return "Jak działa skojarzenie?";
                case OPTIONSFORMNODEFAULTPATH: return "Nie wybrano domyślnej ścieżki!";
                case OPTIONSFORMCANNOTASSOCIATEUSEADMIN: return "Nie można zmienić ustawień skojarzenia pliku! Uruchom program jako administrator";
                case PDFPRINTERPAGELABEL: return "Strona";
                case PRINTINGTITLE: return "Wydruk z programu TELNELIX Analiza Sprzedaży";
                // There are two slots: {0} for the program version and {1} for the print time, so
                // it must be formatted with at least two arguments.
                case PRINTINGINFOVERSIONDATE: return "TELNELIX Analiza sprzedaży wersja {0}. Wydrukowano: {1}";
                case PRINTINGINFOPAGE: return "Strona";
                // The trailing space separates "SUMA " from whatever is appended after it on the
                // printout.
                case PRINTINGSUMSPECIALWORD: return "SUMA ";
                case VIEWFILTERWINDOWTITLE: return "Filtr podglądu";
                case VERIFYFORMTITLE: return "Weryfikacja danych";
                case VERIFYFORMCOLUMNDAYNUMBER: return "Numer doby";
                case VERIFYFORMCOLUMNSTATE: return "Stan weryfikacji";
                case VERIFYFORMVERIFYBUTTON: return "&Weryfikuj";
                case VERIFYFORMBREAKBUTTON: return "&Przerwij";
                case VERIFYFORMCLOSEBUTTON: return "&Zamknij";
                case VERIFYFORMVERYFYING: return "Weryfikuję...";
                case VERIFYFORMINCORRECTUNIQUENUMBER: return "Nieprawidłowy numer unikatowy";
                case VERIFYFORMVERYFIEDOK: return "Zweryfikowanych prawidłowo";
                case VERIFYFORMNOTVERYFIEDOK: return "Zweryfikowanych nieprawidłowo";
                case TEXTVIEWFORMTITLE: return "Wydruk";
                case TEXTVIEWFORMLABELTITLE: return "Wydruk ";
                case TEXTVIEWFORMLABELTITLEFORDAILYREPORT: return "Raport dobowy";
                case TEXTVIEWFORMLABELOF: return "z";
                case TEXTVIEWFORMCANCELEDPOSTITLETEXT: return "pozycje anulowane";
                case TEXTVIEWFORMLABELTITLEFORTOTALSALE: return "Podsumowanie sprzedaży";
                case TEXTVIEWFORMPDFEXPORTINFO: return "Wydruk z kopii";
                case TEXTVIEWFORMTOOLTIP1BUTTON: return "Pierwszy wydruk";
                case TEXTVIEWFORMTOOLTIP2BUTTON: return "Poprzedni wydruk";
                case TEXTVIEWFORMTOOLTIP3BUTTON: return "Następny wydruk";
                case TEXTVIEWFORMTOOLTIP4BUTTON: return "Ostatni wydruk";
                case TEXTVIEWFORMMENUCOPYALL: return "Kopiuj do schowka cały wydruk";
                case TEXTVIEWFORMMENUCOPYSELECTED: return "Kopiuj do schowka zaznaczony tekst";
                case TEXTVIEWFORMMENUPRINT: return "Drukuj";
                case TEXTVIEWFORMMENUSAVETOPDF: return "Zapisz wydruk do pliku PDF";
                case TEXTVIEWFORMMENUSELECTALL: return "Zaznacz wszystko";
                case CHARTFORMTITLE: return "Analiza sprzedaży";
                // The "!!!" prefix draws attention to the hint "Select an area to zoom".
                case CHARTFORMLABELSELECTTEXT: return "!!! Zaznacz obszar, aby powiększyć";
                case CHARTFORMLABELTYPETEXT: return "Typ";
                case CHARTFORMLABELSTYLETEXT: return "Styl";
                case CHARTFORMLABELCOLORTEXT: return "Kolor";
                case CHARTFORMCLOSEBUTTONTEXT: return "&Zamknij";
                case CHARTFORMSAVETOFILEBUTTONTEXT: return "Z&apisz do pliku";
                case CHARTFORM3DCHECKBOXTEXT: return "&3D";
                case CHARTFORMLABELSCHECKBOXTEXT: return "&Etykiety";
                case CHARTFORMNOSTYLETEXT: return "Brak";
                case CHARTFORMCOLUMNTYPE: return "Kolumnowy";
                case CHARTFORMPOINTTYPE: return "Punktowy";
                case CHARTFORMLINETYPE: return "Liniowy";
                case CHARTFORMSPLINETYPE: return "Liniowy II";
                case CHARTFORMBARTYPE: return "Słupkowy";
                case CHARTFORMSTACKEDAREATYPE: return "Liniowy wypełniony";
                case CHARTFORMSPLINEAREATYPE: return "Liniowy wypełniony II";
                // The pie and doughnut chart types are named "Ciastko" (cake) and "Pączek"
                // (doughnut).
                case CHARTFORMPIETYPE: return "Ciastko";
                case CHARTFORMDOUGHNUTTYPE: return "Pączek";
                case CHARTPALETTE: return "Paleta";
                case CHARTFORMFILEEXPORT: return "Plik";
                case CHARTFORMSAVEFILETITLE: return "Zapisz plik...";
                case CHARTFORMFILESAVEDOK: return "Plik został zapisany prawidłowo";
                case ABOUTFORMTITLE: return "O programie";
                case ABOUTFORMINFOLABEL: return "Analiza sprzedaży dla urządzeń TELNELIX";
                case ABOUTFORMVERSIONTEXT: return "Wersja";
                case ABOUTFORMVERSIONTEXTDAY: return "z dnia";
                case ABOUTFORMVERSIONVALIDUNTIL: return "Wersja aktywna do";
                case ABOUTFORMPICTURECLICKLINK: return "www.vendor.example";
                // This is a mailto URI with a {0} slot in the subject for the version number. It
                // needs string.Format before use, and an unformatted string would send a literal
                // "{0}".
                case ABOUTFORMLINKCLICK: return "mailto:Program do analizy sprzedaży w kasach Telnelix<help@vendor.example>?subject=Analiza sprzedaży, wersja {0} &body=Błędy w działaniu, propozycje dodatkowych funkcji...";
                case ABOUTFORMWEUSE: return "Korzystamy z";
                case LOGGINGISON: return "Włączono logowanie błędów i transmisji";
                case UNKNOWNERROR: return "Nieznany błąd";
                case PROTOKOL: return "Protokół";
                case TIMESERVICE: return "Usługa czasowa";
                // The time-service captions and the export captions that follow pair a day, a
                // day-by-day and a total variant. Each has a matching _TIP text.
                case TIMESERVICESDAILY: return "Usługi &czasowe w wybranym dniu godzinowo";
                case TIMESERVICESSUM: return "&Usługi czasowe w całym okresie";
                case TIMESERVICESALL: return "Usłu&gi czasowe łącznie";
                case DATAEXPORTRECEIPTLINESDAY: return "&Linie paragonowe/zwrotów w wybranym dniu";
                case DATAEXPORTRECEIPTLINESDAYS: return "L&inie paragonowe/zwrotów dzień po dniu";
                case DATAEXPORTRECEIPTLINESTOTAL: return "Li&nie paragonowe/zwrotów łącznie";
                case DATAEXPORTTIMESERVICESDAY: return "&Usługi czasowe w wybranym dniu";
                case DATAEXPORTTIMESERVICESDAYS: return "Usługi czaso&we dzień po dniu";
                case DATAEXPORTTIMESERVICESTOTAL: return "Usłu&gi czasowe łącznie";
                case DATAEXPORTRECEIPTLINESDAY_TIP: return "Zapisuje do pliku dane linii paragonowych/zwrotów\nza dany dzień";
                case DATAEXPORTRECEIPTLINESDAYS_TIP: return "Zapisuje do pliku dane linii paragonowych/zwrotów\ndzień po dniu";
                case DATAEXPORTRECEIPTLINESTOTAL_TIP: return "Zapisuje do pliku dane linii paragonowych/zwrotów\nza cały okres";
                case DATAEXPORTTIMESERVICESDAY_TIP: return "Zapisuje do pliku dane o usługach\nczasowych za dany dzień";
                case DATAEXPORTTIMESERVICESDAYS_TIP: return "Zapisuje do pliku dane o usługach\nczasowych dzień po dniu";
                case DATAEXPORTTIMESERVICESTOTAL_TIP: return "Zapisuje do pliku dane o usługach\nczasowych za cały okres";
                case EXPORTRECEIPTLINESDATA: return "Data";
                case EXPORTRECEIPTLINESTIME: return "Godzina";
                case EXPORTRECEIPTLINESNUMBER: return "Numer paragonu";
                case EXPORTRECEIPTLINESDAYNUMBER: return "Numer doby";
                case EXPORTITEMNAME: return "Nazwa";
                case EXPORTITEMQUANTITY: return "Ilość";
                case EXPORTITEMPRICE: return "Cena";
                case EXPORTITEMVALUE: return "Wartość";
                case EXPORTITEMVAT: return "Stawka";
                case EXPORTRECEIPTLINESUNIQUENUMBER: return "Numer unikatowy";
                case EXPORTNOTIMESERVICES: return "Brak usług czasowych dla tej doby";
                case EXPORTTIMESERVICESTART: return "Początek usługi czasowej";
                case EXPORTTIMESERVICEEND: return "Koniec usługi czasowej";
                case EXPORTTIMESERVICENUMBER: return "Numer usługi";
                case EXPORTTIMEPRICINGNUMBER: return "Numer cennika";
                case DAYVIEWERTIMESERVICECHECKBOXNAME: return "Kwity";
                // "--puste--" ("empty") in MENUFILEHISTORYEMPTY is the entry shown when this
                // history list has nothing in it.
                case MENUFILEHISTORY: return "&Historia wczytywanych folderów";
                case MENUFILEHISTORYEMPTY: return "--puste--";
                case REPEATEDDAYSOCCURED: return "Wystąpiły powtarzające się doby!";
                case TIMESERVICESCANCELLEDITEMS: return "anulowanych";
                case TIMESERVICESNONCANCELLEDITEMS: return "wystawionych";
                case DATAPRINTFORMONLYCACELEDPRINTOUTS: return "Tylko wydruki an&ulowane";
                case DATABACKUPFORMFISCALMEMORY: return "Pamięć fiskalna";
                case DATABACKUPFORMPROTECTEDMEMORY: return "Pamięć chroniona";
                case CARDREADINGINFOFILENOTCHANGED: return "Plik jest aktualny";
                // This fragment starts with ", " and ends with ": " so it can sit between a file
                // description and a size or count.
                case CARDREADINGINFOTODOWNLOAD: return ", do pobrania: ";
                case MENUONLINE: return "On&line";
                case MENUONLINESCHEDULER: return "&Harmonogram odczytu";
                case MENUONLINEREADFMFILE: return "Podgląd obiektów pamięci &fiskalnej";
                case MENUONLINEREADPMFILE: return "Podgląd obiektów pamięci &chronionej";
                case MENUONLINEDUMPPMFILE: return "&Zrzut pliku pamięci chronionej z karty";
                case MENUONLINEREADPMFILEFILE: return "Z &pliku";
                case MENUONLINEREADPMFILEDRIVE: return "Z &karty";
                case MENUONLINEREADREPORT: return "Raporty &okresowe";
                case MENUONLINEPERIODREPORT: return "&Tworzenie i odczyt raportu okresowego";
                case MENUONLINEPERIODREPORTLAST: return "O&dczyt ostatniego raportu";
                case MENUONLINEPRINTOUTSVIEWER: return "&Podgląd wydruków";
                case SCHEDULERTITLE: return "Harmonogram odczytów";
                case SCHEDULERRSUSBCNNECTION: return "Połączenie RS/USB";
                case SCHEDULERLANCONNECTION: return "Połączenie LAN";
                case SCHEDULERCONNECTIONTEST: return "&Test połączenia";
                case SCHEDULERNAME: return "Nazwa";
                case SCHEDULERREPEATEVERY: return "Powtarzanie co dni ";
                case SCHEDULERBEGGINGAT: return "Początek o:";
                case SCHEDULERDELETESELECTED: return "&Usuń zaznaczony harmonogram";
                case SCHEDULERDELETEALL: return "U&suń wszystkie harmonogramy";
                case SCHEDULERADDSCHEDULE: return "&Dodaj harmonogram";
                case SCHEDULERSAVEDEFINED: return "&Zapisz zdefiniowane harmonogramy";
                case SCHEDULERNONAMEERROR: return "Nie podano nazwy harmonogramu";
                case SCHEDULERDESCRIPTION: return "Kopia danych z urządzenia online";
                case SCHEDULERCHANGESSAVED: return "Zmiany zostały zapisane";
                case OPENFILEDIALOGTITLE: return "Otwórz plik...";
                case OPENFILEDIALOGFMFILE: return "Pliki pamięci fiskalnej";
                case OPENFILEDIALOGPMFILE: return "Pliki pamięci chronionej";
                case OPENFILEDIALOGPMDRIVE: return "Wybierz dysk z kartą";
                case PERIODREPORTWAIT: return "Czekaj, trwa tworzenie raportu...";
                case PERIODREPORTTITLE: return "Zakres raportu okresowego";
                case PERIODREPORTMONTH: return "Miesiąc";
                case PERIODREPORTDOWNLOAD: return "&Pobierz";
                case PERIODREPORTTYPE: return "Typ raportu";
                case PERIODREPORTSHORT: return "skrócony";
                case PERIODREPORTSUM: return "łączny";
                case PERIODREPORTDETAILED: return "szczegółowy";
                case PERIODREPORTFINAL: return "rozliczeniowy";
                case PERIODREPORTEVENTSALL: return "Zdarzeń łączny";
                case PERIODREPORTEVENTSPROGRAMMING: return "Zdarzeń programowania";
                case PERIODREPORTEVENTSERRORS: return "Zdarzeń awaryjne";
                case PERIODREPORTEVENTSREST: return "Zdarzeń pozostałe";
                case PERIODREPORTERROR: return "Brak danych o raporcie okresowym (być może raport nie był jeszcze wykonywany)";
                case MEMSERVICENOTEXISTS: return "Brak programu analizy pamięci";
                case MEMORYVIEWDATA: return "Data";
                case MEMORYVIEWALLDATA: return "Wszystkie dane";
                // MEMORYVIEWALLJPK and MEMORYVIEWJPK both return "JPK".
                case MEMORYVIEWALLJPK: return "JPK";
                case MEMORYVIEWCLASS: return "Klasa";
                case MEMORYVIEWTIME: return "Czas";
                case MEMORYVIEWADDRESS: return "Adres w pamięci";
                case MEMORYVIEWRD: return "RD";
                case MEMORYVIEWJPK: return "JPK";
                case MEMORYVIEWNAME: return "Nazwa";
                case MEMORYVIEWVALUE: return "Wartość";
                case MEMORYVIEWDOCUMENTCORRUPTED: return "Dokument jest uszkodzony";
                case MEMORYVIEWVERIFY: return "&Weryfikacja kluczem publicznym";
                case MEMORYVIEWPMERROR: return "Brak certyfikatu dla tego dokumentu!";
                case MEMORYVIEWCRCERROR: return "Błąd CRC w obiekcie tego JPK - błąd weryfikacji!";
                case MEMORYVIEWNOSIGNATURE: return "Ten dokument nie ma podpisu!";
                case MEMORYVIEWCERTERROR: return "Błąd pobierania certyfikatu";
                case MEMORYVIEWVERIFYOK: return "Dokument został prawidłowo zweryfikowany.";
                case MEMORYVIEWVERIFYERROR: return "Dokument nie został zweryfikowany";
                case PARAGONYZNIPEM: return "Paragony z NIPem klienta";
                case LISTADYSKOWTYTUL: return "Lista dysków";
                case LISTADYSKOWODSWIEZ: return "&Odśwież";
                case LISTADYSKOWWYBIERZ: return "&Wybierz";
                case LISTADYSKOWKOLUMNALITERA: return "Litera";
                case LISTADYSKOWKOLUMNANAZWA: return "Nazwa";
                case LISTADYSKOWKOLUMNANUMER: return "Numer";
                case LISTADYSKOWKOLUMNAROZMIAR: return "Rozmiar";
                case LISTADYSKOWKOLUMNAMODEL: return "Model";
                case MENUDYSKONLINE: return "Wybierz dysk z kartą online";
                case PRINTDOCNUMBER: return "nr dok.";
                case CONNECTDIALOGLANMUX: return "Multiplekser";
                case ONLINERCPTBUF: return "&Bufor pozycji paragonowych online";
                case ONLINERCPTBUFTIP: return "Zapis do pliku danych bufora pozycji paragonowych (tylko dla kas online)";
                case ONLINERCPTBUFTIPSUM: return "Zapis do pliku danych bufora pozycji paragonowych łącznie (tylko dla kas online)";
                case ONLINERCPTBUFTIPDAYS: return "Zapis do pliku danych bufora pozycji paragonowych dzień po dniu (tylko dla kas online)";
                case ONLINEBUFFORMTITLE: return "Wybierz metodę";
                // Each method caption carries a parenthetical identifier after its description,
                // except ONLINEBUFFORMMETHOD6 ("data with parameters").
                case ONLINEBUFFORMMETHOD0: return "podstawowa (opsprzed)";
                case ONLINEBUFFORMMETHOD1: return "metoda 1 (opsproz)";
                case ONLINEBUFFORMMETHOD2: return "metoda 2 (opsprozn)";
                case ONLINEBUFFORMMETHOD3: return "metoda 3 (opsprozx)";
                case ONLINEBUFFORMMETHOD4: return "metoda 4 (opsproz4)";
                case ONLINEBUFFORMMETHOD5: return "metoda 5 (opsproz5)";
                case ONLINEBUFFORMMETHOD6: return "dane z parametrami";
                case ONLINEBUFFORMBUTTON: return "Zapis danych bufora pozycji paragonowych do pliku";
                case UPDATEERRORFIREWALL: return "Błąd może być spowodowany przez blokadę portu 21 na firewallu.\nDodaj program do wyjątków";
                case SIGMAJPKTIP: return "Eksport pliku JPK VAT dla Sigmy";
                case SIGMAJPKXMLFILE: return "Pliki XML";
                case SIGMAJPKXMLFILETITLE: return "Plik JPK-VAT dla kasy Sigma";
                case SIGMAJPKTHISFIELDISREQUIRED: return "To pole jest wymagane!";
                // Going by the returned text, this reports success: "The file was loaded
                // correctly".
                case SIGMAJPKFILERADINCORRECTLY: return "Plik został wczytany prawidłowo";
                case FILTERALLFILES: return "Wszystkie pliki";
                // The date pattern "dd.mm.rrrr" uses "rrrr" for the four-digit year ("rok" is
                // "year").
                case SIGMAJPKDATAFORMATERROR: return "W tej kolumnie musi być data w formacie dd.mm.rrrr";
                case SIGMAJPKDATAFROM: return "Data od: ";
                case SIGMAJPKDATATO: return "Data do: ";
                case SIGMAJPKTABHEADER: return "Nagłówek";
                case SIGMAJPKTABINVOICES: return "Faktury";
                case SIGMAJPKREASON: return "Cel złożenia";
                case SIGMAJPKCURRENCYCODE: return "Kod waluty";
                case SIGMAJPKTAXOFFICE: return "Urząd Skarbowy";
                case SIGMAJPKCOMPANYNAME: return "Nazwa firmy";
                case SIGMAJPKTAXNUMBER: return "NIP";
                case SIGMAJPKSTREET: return "ulica";
                case SIGMAJPKREGON: return "REGON";
                case SIGMAJPKNUMBER: return "numer";
                case SIGMAJPKSUBNUMBER: return "lokal";
                case SIGMAJPKPOSTALCODE: return "kod";
                case SIGMAJPKCITY: return "miasto";
                case SIGMAJPKPOST: return "poczta";
                case SIGMAJPKCOMMUNE: return "gmina";
                case SIGMAJPKCOUNTY: return "powiat";
                case SIGMAJPKVOIVODESHIP: return "województwo";
                case SIGMAJPKSAVETOJPK: return "&Zapisz do JPK";
                case SIGMAJPKSAVECOPY: return "Zapisz &kopię";
                case SIGMAJPKREADFROMCOPY: return "&Odczyt z kopii";
                case SIGMAJPKREADCHOOSE: return "&Wybierz";
                case SIGMAJPKCOLUMNDATA: return "Data";
                case SIGMAJPKCOLUMNNUMBER: return "Numer";
                case SIGMAJPKCOLUMNNAME: return "Nazwa";
                case SIGMAJPKCOLUMNADDRESS: return "Adres";
                case SIGMAJPKCOLUMNBUYERSCODE: return "Kod nabywcy";
                case SIGMAJPKCOLUMNTAXNUMBER: return "Numer podatkowy";
                case SIGMAJPKCOLUMNENDDATE: return "Data zakończenia";
                case SIGMAJPKCOLUMNBASICNETSUM: return "Suma netto podst.";
                case SIGMAJPKCOLUMNBASICNETVALUE: return "Kwota netto podst.";
                case SIGMAJPKCOLUMNBSUM: return "Suma st. B";
                case SIGMAJPKCOLUMNSUMB: return "Kwota st. B";
                case SIGMAJPKCOLUMNCSUM: return "Suma st. C";
                case SIGMAJPKCOLUMNSUMC: return "Kwota st. C";
                case SIGMAJPKCOLUMN0SUM: return "Suma sp. 0%";
                case SIGMAJPKCOLUMNFREESUM: return "Suma sp. zw.";
                case SIGMAJPKCOLUMNCHARGE: return "Należność";
                case SIGMAJPKCOLUMNINVOIDETYPE: return "Rodzaj faktury";
                case SIGMAJPKCOLUMNCORRECTIONREASON: return "Przyczyna korekty";
                case SIGMAJPKCOLUMNCORRECTIONINVOICENUMBER: return "NrFaKorygowanej";
                case SIGMAJPKCOLUMNINVOICEPERIOD: return "Okres faktury";
                case SIGMAJPKCOLUMNADVANCEPAYMENT: return "Zal. zapłata";
                case SIGMAJPKCOLUMNADVANCETAX: return "Zal. podatek";
                case SIGMAJPKCOLUMNARTICLENAME: return "Nazwa towaru/usługi";
                case SIGMAJPKCOLUMNUNIT: return "Miara";
                case SIGMAJPKCOLUMNQUANTITY: return "Ilość";
                case SIGMAJPKCOLUMNNETPRICE: return "Cena netto";
                case SIGMAJPKCOLUMNGROSSPRICE: return "Cena brutto";
                case SIGMAJPKCOLUMNDISCOUNTS: return "Rabaty";
                case SIGMAJPKCOLUMNNETVALUE: return "Wartość netto";
                case SIGMAJPKCOLUMNGROSSVALUE: return "Wartość brutto";
                case SIGMAJPKCOLUMNTAX: return "Stawka podatku";
                case CHOOSETAXOFFICETITLE: return "Wybierz Urząd Skarbowy";
                case CHOOSETAXOFFICENAMECOLUMN: return "Nazwa";
                case CHOOSETAXOFFICECODECOLUMN: return "Kod";
                case PERIODREPORTFROMPM: return "Raport okresowy z danych";
                case DATAFORDAILYREPORTS: return "Dane dla raportów dobowych";
                case SUMMARYBUTTON: return "&Podsumowanie";
                case SUMMARY: return "Podsumowanie";
                case SUMMARYNAME: return "Nazwa";
                case SUMMARYVALUE: return "Wartość";
                case FREEPTU: return "Zw. PTU";
                case RESERVEPTU: return "Rezerwa";
                case FROM: return "Od";
                case TO: return "Do";
                case CANCELEDRECEIPTS: return "Paragony anulowane";
                case CANCELEDINVOICES: return "Faktury anulowane";
                case CANCELEDRECEIPTSSUM: return "Par. anul. suma";
                case CANCELEDINVOICESSUM: return "Fakt. anul. suma";
                case SUMVAT: return "Łączna suma PTU";
                case SALEDOT: return "Sp.";
                // This case returns the PTU constant itself, the same result the default branch
                // would give. Its display text is whatever value that key holds.
                case PTU: return PTU;
                case AMOUNT: return "Kwota";
                case NUMBEROFRECEIPTS: return "Liczba paragonów";
                case NUMBEROFCANCELEDRECEIPTS: return "Liczba anulowanych paragonów";
                case NUMBEROFINVOICES: return "Liczba faktur";
                case NUMBEROFCANCELEDINVOICES: return "Liczba anulowanych faktur";
                case VALUEOFCANCELEDRECEIPTS: return "Wartość anulowanych paragonów";
                case VALUEOFCANCELEDINVOICES: return "Wartość anulowanych faktur";
                case PTUSUM: return "Łączna sprzedaż PTU";
                case PTUVALUE: return "Łączna wysokość PTU";
                case CHARGESUM: return "Łączna należność";
                // The spaces on both sides pad the "Copied to clipboard" notice, so it appears
                // with margins wherever it is shown.
                case COPIEDTOCLIPBOARD: return "  Skopiowano do schowka     ";
                case PRINTERACCEPTEDORDER: return "Drukarka przyjęła zlecenie wydruku";
                case PRINTFROMCOPY: return "Wydruk z kopii";
                case PRINTFILTER: return "Filtr wydruku";
                case PRINTFROMDAILYREPORTSDATES: return "Wydruk z zakresu dat raportów dobowych";
                case PRINTFROMDAILYREPORTNUMBERS: return "Wydruk z zakresu numerów raportów dobowych";
                case PRINTLASTRECEIPT: return "Wydruk ostatniego paragonu";
                case PRINTLASTINVOICE: return "Wydruk ostatniej faktury";
                case PRINTDAILYREPORTS: return "raporty dobowe";
                case PRINTNONFISCAL: return "wydruki niefiskalne";
                case PRINTFISCAL: return "wydruki fiskalne";
                case PRINTCANCELEDRECEIPTS: return "anulowane paragony";
                case PRINTFCANCELEDINVOICES: return "anulowane faktury";
                case PRINTRECEIPTSFROMRANGE: return "paragony z zakresu";
                case PRINTINVOICESFROMRANGE: return "faktury z zakresu";
                case PRINTPRINTOUTSFROMRANGE: return "wydruki z zakresu";
                case CANCELED_FEM: return "anulowana";
                case FIRSTINVOICE: return "Pierwsza faktura:";
                case LASTINVOICE: return "Ostatnia faktura:";
                case CANCELEDINVOICESINDAY: return "Anulowanych faktur:";
                case TOOLBUTTONPRINTNIPCOPYTIP: return "Wydruk filtrowanej kopii paragonów z NIP";
                case AVAILABLEONLYFORPRINTERS: return "Funkcja dostępna tylko dla drukarek";
                case NIPNABYWCY: return "NIP NABYWCY:";
                case COPY: return "Kopiuj do schowka";
                case CONTAININGTEXT: return "Musi zawierać teksty (wpisz w kolejnych liniach):";
                case CONTAININGTEXT_AND: return "i (wszystkie)";
                case CONTAININGTEXT_OR: return "lub (którykolwiek)";
                case CONTAININGTEXTCONDITIONGROUP: return "występowanie";
                case CONDITION: return "warunek";
                case TEXTS: return "teksty";
                case PAYMENTSLINES: return "Linie płat&ności";
                case PAYMENTSLINESTIP: return "Zapisuje do pliku linie płatności";
                case TIME: return "czas";
                case ALL: return "wszystkie";
                case TEXT_FILTER: return "Filtr tekstu";
                case PRINTOUTS: return "Wydruki";
                // The text ends in " = " so the day's total amount can be appended directly.
                case TOTALDAYSUM: return "Łączna należność dla tej doby = ";
                case LAST: return "ostatnie";
                case FILTEREDDATANOTFOUND: return "Nie znaleziono danych spełniających podany filtr";
                case ADVANCESETTLEMENT: return "Linie rozliczenia zaliczek";
                case ADVANCESETTLEMENTTIP: return "Zapisuje do pliku linie z rozliczeniem zaliczek";
                // The text ends with ":\n" so the list of affected days starts on the next line.
                case DAMAGEDRECORDSOCCURED: return "W poniższych dniach wystąpiły uszkodzone rekordy pamięci chronionej:\n";
                case SHOWONLYADANCEPOSITIONS: return "Pokaż tylko pozycje &rozliczane w zaliczkach";
                case SHOWADANCEPOSITIONSFILTER: return "Pokazuj pozycje rozliczone w zaliczkach:";
                case FISCALREPORTPERIODICREPORT: return "Raport z pamięci fiskalnej";
                case FISCALREPORTPERIODICREPORTREPORT: return "&Raport okresowy";
                case FISCALREPORTPERIODICREPORTSTATS: return "&Statystyka pamięci fiskalnej";
                case FISCALMEMORYSTATS: return "Statystyka pamięci fiskalnej";
                case FISCALREPORTPERIODICGENERATE: return "&Generuj";
                case CHARTSUM: return "suma";
                case EXPORTTODATXML: return "&Eksport danych do dat/xml";
                case EXPORTTODATINCREMENTALLY: return "przyrostowo";
                case EXPORTTODATXMLOUTPUTPATH: return "Ścieżka wyjściowa";
                // Two-line labels: "Protected memory file" with "(required)" under it, and on the
                // next key "Fiscal memory file" with "(for generating history)".
                case EXPORTTODATXMLPMFILE: return "Plik pamięci chronionej\n(wymagane)";
                case EXPORTTODATXMLFMFILE: return "Plik pamięci fiskalnej\n(do generowania historii)";
                case EXPORTTODATXMLRUNBUTTON: return "&Uruchom konwersję";
                case EXPORTTODATXMLPMFILENOTEXISTS: return "Plik pamięci chronionej nie istnieje!";
                case EXPORTTODATXMLFMFILENOTEXISTS: return "Plik pamięci fiskalnej nie istnieje!";
                // The fiscal information labels end in ": " for a value appended on the same line.
                // The change-history headings from MAINTENANCES on end in ":\n" instead, so their
                // entries start on new lines.
                case FISCALIZATIONDATE: return "Data fiskalizacji: ";
                case USREGISTRATIONNUMBER: return "Numer ewidencyjny: ";
                case FISCALIZATIONNIP: return "NIP: ";
                case DEVICENAME: return "Nazwa urządzenia: ";
                case VATRATES: return "Stawki podatku: ";
                case PROGRAMVERSION: return "Wersja programu: ";
                case USHEADCODE: return "Kod Urzędu Skarbowego: ";
                case SERVICEMANNAME: return "Imię i nazwisko serwisanta: ";
                case SERVICEMANNUMBER: return "Numer serwisanta: ";
                case SERVICENIP: return "NIP serwisu: ";
                case HEADERLINENUMBER: return "Linia nagłówka: ";
                case INSTALLATIONPLACE: return "Miejsce instalacji";
                case ENTER: return "wejście";
                case EXIT: return "wyjście";
                // "brak danych\n" means "no data" and ends in '\n' like the section headings it
                // can follow.
                case NOAVAILABLEDATA: return "brak danych\n";
                case MAINTENANCES: return "Przeglądy okresowe:\n";
                case RAMCLEARS: return "Zerowania RAM:\n";
                case DATABASECLEARS: return "Zerowania bazy:\n";
                case VATRATESCHANGES: return "Zmiana stawek podatku:\n";
                case CURENCYCHANGES: return "Zmiana waluty:\n";
                case HEADERCHANGES: return "Zmiana danych nagłówka:\n";
                case SERVICEMODE: return "Tryb serwisowy:\n";
                case CERTIFICATECHANGES: return "Zmiana kluczy:\n";
                // INFOUNIQUENUMBER_ differs from INFOUNIQUENUMBER only by the ": " suffix, which
                // is needed where a value follows on the same line.
                case INFOUNIQUENUMBER_: return "Numer unikatowy: ";
                case INFOSERIALNUMBER: return "Numer fabryczny: ";
                case INFOMACADDRESS: return "Adres MAC: ";
                case MEMCONVMISSING: return "Brak programu memconv.exe";
                case PROTECTEDREPORTPERIODICREPORT: return "Raport z pamięci chronionej";
                case GROSSSUMWANTTOSAVEQUESTION: return "Chesz zapisać dane paragonów do pliku?";
                case BACKLIGHTOBJECTS: return "Podświetl obiekty";
                case NIPRECEIPTSEXPORTALL: return "Wszystko";
                case NIPRECEIPTSEXPORTDAYBYDAY: return "Dzień po dniu";
                case NIPCLIENT: return "NIP klienta";
                case NOPM: return "Czytaj tylko pamięć fiskalną";
                case NOFM: return "Czytaj tylko pamięć chronioną";
                case CANCELEDITEMSALL: return "Pozycje anulowane łącznie";
                case CANCELEDITEMSDAYBYDAY: return "Pozycje anulowane dzień po dniu";
                case CANCELEDITEMSDAY: return "Pozycje anulowane w wybranym dniu";
                case CANCELEDITEMSALLTIP: return "Zapisuje do pliku łączne pozycje anulowane na\nparagonach zakończonych i z paragonów anulowanych";
                case CANCELEDITEMSDAYBYDAYTIP: return "Zapisuje do pliku dzień po dniu pozycje anulowane\nna paragonach zakończonych i z paragonów anulowanych";
                case CANCELEDITEMSDAYTIP: return "Zapisuje do pliku pozycje anulowane z\nwybranego dnia z paragonów zakończonych i anulowanych";
                // The underscores make "no form of payment" a single token with no spaces, so it
                // stays one word wherever spaces separate fields.
                case NOPAYMENT: return "Bez_formy_płatności";
                case PAYMENTSSUM: return "Sumy płatności";
                case GRADIENT: return "Gradient";
                case BORDERCOLOR: return "Kolor krawędzi";
                case LABELFONT: return "Czcionka etykiet";
                case LABELFONTBACKCOLOR: return "Kolor tła etykiet";
                case BACKCOLOR: return "Kolor tła";
                case AREABACKCOLOR: return "Kolor tła wykresu";
                case PAYMENTSSUMDAY: return "Suma płatności";
                case VIRTUALREGISTERDATA: return "Dane z kasy &wirtualnej";
                case DATATYPEECR: return "Dane z kasy/drukarki &online";
                case DATATYPECHOOSE: return "Wybierz typ danych";
                case PRINTTEXT: return "Drukuj tekst";
                case SCHEDULERLIST: return "Harmonogram wysyłki danych:\n";
                case GRAPHICSHEADERLIST: return "Zmiany grafik drukowalnych:\n";
                case PROTECTEDMEMORYREPORT: return "Raport z pamięci chronionej";
                case PROTECTEDMEMORYSTATS: return "Statystyka pamięci chronionej";
                case UPDATEAVAILABLEDATE: return "Jest dostępna aktualizacja\nz dnia";
                case UPDATE_NOW: return "&Aktualizuj";
                // A two-line button caption, "Update now and" and "turn on automatic updates",
                // with the access key on the 'w'.
                case UPDATE_NOW_AND_TURN_ON: return "Aktualizuj teraz oraz\n&włącz aktualizacje automatyczne";
                case UPDATE_NOTNOW: return "&Nie teraz";
                case UPDATE_SKIP: return "&Pomiń tę wersję";
                case UPDATEAUTOMATICALLY: return "A&utomatycznie aktualizuj aplikację";
                case UPDATEDOWNLOADEDRESTARTQUESTION: return "Została już automatycznie pobrana aktualizacja.\nChcesz teraz uruchomić program ponownie?";
                case AUTOMATICDOWNLOADALREADYINPROGRESS: return "Trwa już automatyczne pobieranie aktualizacji";
                case REGISTRATIONNUMBER: return "Numer rejestracyjny";
                case SAVEONLYNONEMPTYDAYS: return "Zapisać tylko doby, w których była sprzedaż?";
                case SAVEONLYNONEMPTYPACKAGESDAYS: return "Zapisać tylko doby, w których były operacje na opakowaniach?";
                case CONVERTSIMPLETEXT: return "Tekst w prostej postaci";
                // These upper-case words match some of the RECEIPTDISCOUNTSURCHARGELINES markers
                // but have no trailing space.
                case DISCOUNT: return "RABAT";
                case DISCOUNT_NEW: return "OPUST";
                case DISCOUNT_CANCEL: return "ANULOWANIE RABATU";
                case CASHIER: return "Kasjer";
                case SPLITERMONTHS: return "Podziel na miesiące";
                // Any key without a case comes back unchanged. An untranslated key therefore shows
                // up as its own raw value in the interface instead of failing. A key whose value
                // is already its display text needs no case at all.
                default: return txt;
            }
        }
    }
}
