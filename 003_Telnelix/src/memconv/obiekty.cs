/*
 * Builds XML documents as strings by concatenation, with one class per element: tag and attribute
 * helpers, Action entries, the Info block, the file index and the day-close history. plik_xml
 * joins its Action list and Info into one document, index_xml merges previously read index text
 * with new FileItem entries, and historia_xml lists day_close entries followed by DeviceInfo. Only
 * obiektZnacznik and obiektAtrybut escape their values; the Info, FileItem, day_close and
 * DeviceInfo writers insert field values into quotes as they are.
 */
using System.Collections.Generic;

namespace memconv {
  /// <summary>
  /// Holds one child element rendered as an XML tag; the name is written as given and the value is
  /// XML-escaped.
  /// </summary>
  internal class obiektZnacznik {
    public string nazwa = "";
    public string wartosc = "";

    public obiektZnacznik(string nazwa, string wartosc) {
      this.nazwa = nazwa;
      this.wartosc = wartosc;
    }

    public string getValue() {
      return "<" + nazwa + ">" + System.Security.SecurityElement.Escape(wartosc) + "</" + nazwa + ">\n";
    }
  }

  /// <summary>
  /// Holds one XML attribute; the value is XML-escaped and written inside double quotes.
  /// </summary>
  internal class obiektAtrybut {
    public string nazwa = "";
    public string wartosc = "";

    public obiektAtrybut(string nazwa, string wartosc) {
      this.nazwa = nazwa;
      this.wartosc = wartosc;
    }

    public void setValue(string wartosc) {
      this.wartosc = wartosc;
    }

    public string getValue() {
      return nazwa + "=\"" + System.Security.SecurityElement.Escape(wartosc) + "\"";
    }
  }

  /// <summary>
  /// One Action element with six attributes in a fixed order and its child tags, indented four
  /// spaces inside ActionList.
  /// </summary>
  internal class obiektAction {
    public obiektAtrybut PrintoutName = new obiektAtrybut("PrintoutName", "");
    public obiektAtrybut PrintoutDescription =
      new obiektAtrybut("PrintoutDescription", "");
    public obiektAtrybut BeginPosition =
      new obiektAtrybut("BeginPosition", "");
    public obiektAtrybut EndPosition = new obiektAtrybut("EndPosition", "");
    /// <summary>
    /// Defaults to "N"; the other attributes start empty and are still written, as name="".
    /// </summary>
    public obiektAtrybut Canceled = new obiektAtrybut("Canceled", "N");
    public obiektAtrybut PrintoutNumber =
      new obiektAtrybut("PrintoutNumber", "");
    public List<obiektZnacznik> listaZnacznikow = new List<obiektZnacznik>();

    public string getValue() {
      // The attribute order here is the output order: PrintoutName, PrintoutDescription,
      // BeginPosition, EndPosition, Canceled, PrintoutNumber.
      string tmp = "    <Action " + this.PrintoutName.getValue() + " " + this.PrintoutDescription.getValue() + " " + this.BeginPosition.getValue() + " " + this.EndPosition.getValue() + " " + this.Canceled.getValue() + " " + this.PrintoutNumber.getValue() + ">\n";
      foreach (obiektZnacznik Znacznik in listaZnacznikow) {
        // Each child tag is indented six spaces and already ends in a newline from
        // obiektZnacznik.getValue.
        tmp = tmp + "      " + Znacznik.getValue();
      }
      tmp = tmp + "    </Action>\n";
      return tmp;
    }
  }

  /// <summary>
  /// Fields of the Info element; names containing '_' are written with '.' instead, so begin_date
  /// becomes begin.date.
  /// </summary>
  internal class obiektInfo {
    public string begin_date = "";
    public string begin_time = "";
    public string vat_rates = "";
    public string serial = "";
    public string nip = "";
    public string model = "";
    public string version = "";
    public string currency = "";
    public string daynumber = "";
    /// <summary>
    /// getValue does not read this field; it always writes fiscalmode="true".
    /// </summary>
    public string fiscalmode = "true";
    public string pharmacy = "";
    public string invoice = "";
    public string end_date = "";
    public string end_time = "";
    public string shopid = "";
    public string posid = "";
    public string codepage = "ISO8859-2";
    public string data_sign = "?????????";
    public string day_sign = "??????????";

    public string getValue() {
      // An empty model is filled in from the first three characters of serial and stored back, so
      // later calls reuse it. For example, serial "EBM0001" gives "K1 Slim", and an unlisted
      // prefix gives "online".
      if (string.IsNullOrEmpty(this.model)){
        // The serial must be longer than three characters; a serial of exactly three, such as
        // "EBM", falls through to "online".
        if(this.serial.Length>3){
            switch(this.serial.Substring(0,3)){
                case "EBM": this.model = "K1 Slim";break;
                case "EAL": this.model = "K10 online";break;
                case "EAN": this.model = "Mini LT online";break;
                case "EAM": this.model = "Mini online";break;
                case "EAV": this.model = "Jota online";break;
                case "EAX": this.model = "DF6 online";break;
                case "EAY": this.model = "Mera online";break;
                case "EBC": this.model = "Cube online";break;
                case "EBI": this.model = "Zeta online";break;
                case "EBO": this.model = "K2 Pay online";break;
                case "EBV": this.model = "T10 online";break;
                default: this.model = "online";break;
            }
        }
        else
            this.model = "online";
      }
      // producer is "memconv " followed by the version of the executing assembly.
      return "  <Info\n    begin.date = \"" + this.begin_date + "\"\n    begin.time = \"" + this.begin_time + "\"\n    vat_rates = \"" + this.vat_rates + "\"\n    serial = \"" + this.serial + "\"\n    nip = \"" + this.nip + "\"\n    model = \"" + this.model + "\"\n    version = \"" + this.version + "\"\n    currency = \"" + this.currency + "\"\n    daynumber = \"" + this.daynumber + "\"\n    fiscalmode = \"true\"\n    pharmacy = \"" + this.pharmacy + "\"\n    invoice = \"" + this.invoice + "\"\n    end.date = \"" + this.end_date + "\"\n    end.time = \"" + this.end_time + "\"\n    shopid = \"" + this.shopid + "\"\n    posid = \"" + this.posid + "\"\n    codepage = \"" + this.codepage + "\"\n    data.sign = \"" + this.data_sign + "\"\n    day.sign = \"" + this.day_sign + "\"\n    producer = \"memconv " + System.Reflection.Assembly.GetExecutingAssembly().GetName().Version +
             "\"\n/>\n";
    }
  }

  /// <summary>
  /// The whole document is ActionList followed by Info, inside an xml root.
  /// </summary>
  internal class plik_xml {
    public List<obiektAction> listaAction = new List<obiektAction>();
    public obiektInfo obiektInfo = new obiektInfo();

    public string getValue() {
      string XMLPlik = "<xml>\n  <ActionList>\n";
      // Actions are written from the last added to the first, so a list A, B, C comes out as C, B,
      // A.
      for (int i = this.listaAction.Count - 1; i >= 0; i--) {
        XMLPlik += this.listaAction[i].getValue();
      }
      XMLPlik += "  </ActionList>\n";
      XMLPlik += this.obiektInfo.getValue();
      XMLPlik += "</xml>";
      return XMLPlik;
    }
  }

  /// <summary>
  /// Groups an XML document, a list of strings and a file and folder name; no method here reads
  /// them.
  /// </summary>
  internal class doba {
    public plik_xml xml;
    public List<string> dat;
    public string nazwaPliku = "";
    public string nazwaKatalogu = "";
  }

  /// <summary>
  /// One FileItem entry of the index; fields map to attributes as in obiektInfo, and the three sign
  /// fields are written as data.sign-en, day.sign-en and index.sign-en.
  /// </summary>
  internal class fileItem {
    public string FileName = "";
    public string begin_date = "";
    public string begin_time = "";
    public string vat_rates = "";
    public string serial = "";
    public string nip = "";
    public string model = "";
    public string version = "";
    public string currency = "";
    public string daynumber = "";
    public string fiscalmode = "true";
    public string end_date = "";
    public string end_time = "";
    public string codepage = "ISO8859-2";
    public string data_signen = "?????";
    public string day_signen = "?????";
    public string index_signen = "?????";

    public string getValue() {
      return "    <FileItem\n      FileName = \"" + this.FileName + "\"\n      begin.date=\"" + this.begin_date + "\"\n      begin.time=\"" + this.begin_time + "\"\n      vat_rates=\"" + this.vat_rates + "\"\n      serial=\"" + this.serial + "\"\n      nip=\"" + this.nip + "\"\n      model=\"" + this.model + "\"\n      version=\"" + this.version + "\"\n      currency=\"" + this.currency + "\"\n      daynumber=\"" + this.daynumber + "\"\n      fiscalmode=\"" + this.fiscalmode + "\"\n      end.date=\"" + this.end_date + "\"\n      end.time=\"" + this.end_time + "\"\n      codepage=\"" + this.codepage + "\"\n      data.sign-en=\"" + this.data_signen + "\"\n      day.sign-en=\"" + this.day_signen + "\"\n      index.sign-en=\"" + this.index_signen + "\"\n    />\n";
    }
  }

  internal class index_xml {
    public List<fileItem> listaFileItem = new List<fileItem>();

    /// <summary>
    /// danePliku is the text of a previously read index file, which is kept and extended rather
    /// than replaced.
    /// </summary>
    public string getValue(string danePliku) {
      string XMLPlik = "<xml>\n  <FilesIndex>\n";

      //Zapamietanie danych z odczytanego pliku index.xml
      string[] linie = danePliku.Split('\n');
      //Jest jakas historia w pliku
      if (danePliku.Length > 4) {
        foreach (string linia in linie) {
          //Dopisuje do nowego pliku odczytany plik index.xml (bez wstepu i zakonczenia xml i findex)
          if (!linia.Contains("xml>") && !linia.Contains("FilesIndex")) {
            XMLPlik = XMLPlik + linia + "\n";
          }
        }
      }

      //Dopisuje nowe dane z lastdays.xml
      for (int i = this.listaFileItem.Count - 1; i >= 0; i--) {
        XMLPlik += this.listaFileItem[i].getValue();
      }

      XMLPlik += "  </FilesIndex>\n";
      XMLPlik += "</xml>";

      return XMLPlik;
    }
  }

  /// <summary>
  /// One day_close entry; ej_status defaults to "ok", and every other field starts empty.
  /// </summary>
  internal class day_close {
    public string nr = "";
    public string end_date = "";
    public string end_time = "";
    public string sales = "";
    public string printout = "";
    public string ej_status = "ok";
    public string ej_label = "";

    public string getValue() {
      return "    <day_close\n      nr=\"" + this.nr + "\"\n      end.date=\"" + this.end_date + "\"\n      end.time=\"" + this.end_time + "\"\n      sales=\"" + this.sales + "\"\n      printout=\"" + this.printout + "\"\n      ej_status=\"" + this.ej_status + "\"\n      ej_label=\"" + this.ej_label + "\"\n    />\n";
    }
  }

  /// <summary>
  /// In the history document, nip is written to the attribute named fiscal, and date and time to
  /// fiscal.date and fiscal.time.
  /// </summary>
  internal class historia_xml {
    public string nip = "";
    public string date = "";
    public string time = "";
    public string serial = "";
    public List<day_close> listaDni = new List<day_close>();

    public string getValue() {
      string XMLPlik = "<xml>\n  <Index>\n";
      // Days are written in list order, unlike the reversed Action and FileItem lists.
      foreach (day_close obiekt in this.listaDni) {
        XMLPlik = XMLPlik + obiekt.getValue();
      }
      XMLPlik = XMLPlik + "  </Index>\n";
      XMLPlik = XMLPlik + "  <DeviceInfo\n    fiscal=\"" + this.nip + "\"\n    fiscal.date=\"" + this.date + "\"\n    fiscal.time=\"" + this.time + "\"\n    serial=\"" + this.serial + "\"\n  />\n";
      XMLPlik += "</xml>";
      return XMLPlik;
    }
  }

  /// <summary>
  /// Holds six string fields; nothing in this file reads or writes them.
  /// </summary>
  internal class liniaParagonowa {
    public string nazwa = "";
    public string vat = "";
    public string ilosc = "";
    public string cena = "";
    public string wartosc = "";
    public string typ = "";
  }
}
