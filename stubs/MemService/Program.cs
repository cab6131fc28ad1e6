// Stand-in for the register maker's memory tool (MemService.exe; MemServiceVR.exe is the same
// program under the name used for the virtual register). Telnelix.MemSerivice starts it with its
// standard input and output redirected and sends one command per line; every command but Quit gets
// one reply. It reads PM_*.bin (protected memory) and FM_*.bin (fiscal memory) files written in a
// plain text format of its own, not the registers' binary files.
//
// File format: UTF-8 text, one record per line; empty lines and lines starting with '#' are
// skipped.
//   PM: one JPK document per line, "JPK=<number>|<objects>".
//   FM: one fiscal object per line, "<object>"; its index is its place among the records (from 0).
//   <objects> is "<object>;<object>;..." and <object> is "Name,prop:value,prop:value,...", the form
//   GetJpkDocument and GetFiscalObject hand over, except that values are written plainly:
//     - a name ends at the first ':' of its field, so values may hold ':';
//     - in a value, '\' takes the next character as it is ("\," "\;" "\\" "\#"); "\e" is ESC (27);
//     - a value starting with '#' is binary, written as hex digits ("#0AFF", '-' allowed between);
//     - "prop:" is an empty value.
// The tool encodes each text value as Base64 of its UTF-8 bytes and each binary one as '#' plus
// Base64, then the whole document (UTF-8) once more as Base64, as the protocol wants.
//
// Replies: "0" or "0,<number>" on success. GetJpkDocument, GetFiscalObject: "0,<length>" and a line
// end, then exactly <length> Base64 characters with no line end. TestBigData: "<length>", then the
// Base64. An error is "<code>,<text>" with no comma in the text: 2 no such file or folder, 3 nothing
// open, 4 no such document or object, 5 cannot write, 9 unknown command or bad argument, 24 protected memory empty,
// 36 protected memory damaged. OpenSDCard answers 24 and 36 as "24,24" and "36,36": the caller
// puts in the text.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace MemService
{
    static class Program
    {
        static readonly Encoding Utf8 = new UTF8Encoding(false);
        static TextWriter output;

        // The open protected memory: document text in protocol form by JPK number, and the file's
        // lines as read, for ExportPMData.
        static SortedDictionary<int, string> pmDocuments;
        static List<string> pmLines;
        // The open fiscal memory: objects in protocol form, in file order.
        static List<string> fmObjects;

        static int Main()
        {
            var input = new StreamReader(Console.OpenStandardInput(), Utf8);
            output = new StreamWriter(Console.OpenStandardOutput(), Utf8);
            string line;
            while ((line = input.ReadLine()) != null)
            {
                // Windows callers end lines with "\r\n"; a writer may put a byte order mark first.
                line = line.Replace("\uFEFF", "").TrimEnd('\r');
                int comma = line.IndexOf(',');
                string command = comma < 0 ? line : line.Substring(0, comma);
                string argument = comma < 0 ? "" : line.Substring(comma + 1);
                if (command == "Quit") break;
                try { Execute(command, argument); }
                catch (Exception e) { Reply("9," + e.Message); }
                output.Flush();
            }
            output.Flush();
            return 0;
        }

        static void Execute(string command, string argument)
        {
            switch (command)
            {
                case "OpenPMFile": OpenPM(ToLocalPath(argument), false); break;
                case "OpenSDCard": OpenPM(ToLocalPath(CardPath(argument)), true); break;
                case "OpenFMFile": OpenFM(ToLocalPath(argument)); break;
                case "ClosePMFile":
                case "CloseSDCard":
                    pmDocuments = null;
                    pmLines = null;
                    Reply("0");
                    break;
                case "CloseFMFile":
                    fmObjects = null;
                    Reply("0");
                    break;
                case "ExportPMData": ExportPM(ToLocalPath(argument)); break;
                case "GetFirstJpkNumber":
                    if (PmOpen()) Reply("0," + (pmDocuments.Count > 0 ? pmDocuments.Keys.First() : 1));
                    break;
                case "GetLastJpkNumber":
                    if (PmOpen()) Reply("0," + (pmDocuments.Count > 0 ? pmDocuments.Keys.Last() : 0));
                    break;
                case "GetJpkDocument":
                    {
                        int number = int.Parse(argument);
                        string document;
                        if (!PmOpen()) break;
                        if (pmDocuments.TryGetValue(number, out document)) SendPayload("0,", Utf8.GetBytes(document));
                        else Reply("4,No JPK document " + number + ".");
                        break;
                    }
                case "GetNumberOfFiscalObjects":
                    if (FmOpen()) Reply("0," + fmObjects.Count);
                    break;
                case "GetFiscalObject":
                    {
                        int index = int.Parse(argument);
                        if (!FmOpen()) break;
                        if (index >= 0 && index < fmObjects.Count) SendPayload("0,", Utf8.GetBytes(fmObjects[index]));
                        else Reply("4,No fiscal object " + index + ".");
                        break;
                    }
                case "TestBigData":
                    {
                        // 16 MiB and ten bytes more, each byte its offset modulo 256; the caller
                        // prints the bytes from offset 16777206 on.
                        byte[] data = new byte[16777226];
                        for (int i = 0; i < data.Length; i++) data[i] = (byte)i;
                        SendPayload("", data);
                        break;
                    }
                default:
                    Reply("9,Unknown command " + command + ".");
                    break;
            }
        }

        static bool PmOpen()
        {
            if (pmDocuments == null) Reply("3,No protected memory is open.");
            return pmDocuments != null;
        }

        static bool FmOpen()
        {
            if (fmObjects == null) Reply("3,No fiscal memory is open.");
            return fmObjects != null;
        }

        // Paths from Windows-minded callers may be built with '\'; on Linux they mean folders.
        static string ToLocalPath(string path)
        {
            return Path.DirectorySeparatorChar == '/' ? path.Replace('\\', '/') : path;
        }

        /// <summary>
        /// A drive \\.\PHYSICALDRIVEn is the n-th entry, by name, of the folder KARTY_SD: the
        /// removable drives the System.Management stand-in lists. Other paths stay as they are.
        /// </summary>
        static string CardPath(string path)
        {
            Match drive = Regex.Match(path, @"^\\\\\.\\PHYSICALDRIVE(\d+)$", RegexOptions.IgnoreCase);
            string folder = Environment.GetEnvironmentVariable("KARTY_SD");
            if (!drive.Success || string.IsNullOrEmpty(folder) || !Directory.Exists(folder)) return path;
            string[] cards = Directory.GetFileSystemEntries(folder).OrderBy(c => Path.GetFileName(c), StringComparer.Ordinal).ToArray();
            int n = int.Parse(drive.Groups[1].Value);
            return n < cards.Length ? cards[n] : path;
        }

        // The text of an error reply must hold no comma, or the caller reads another field.
        static void Reply(string reply)
        {
            int comma = reply.IndexOf(',');
            if (comma > 0 && reply[0] != '0')
                reply = reply.Substring(0, comma + 1) + reply.Substring(comma + 1).Replace(',', ' ');
            output.WriteLine(reply);
        }

        static void SendPayload(string prefix, byte[] data)
        {
            string base64 = Convert.ToBase64String(data);
            output.WriteLine(prefix + base64.Length);
            output.Write(base64);
        }

        /// <summary>
        /// OpenPMFile reads the file given. OpenSDCard takes a card's folder, where it reads the
        /// PM_*.bin whose name sorts last, or a card image, which is read as a PM file; a drive
        /// \\.\PHYSICALDRIVEn stands for one of them (CardPath).
        /// </summary>
        static void OpenPM(string path, bool card)
        {
            pmDocuments = null;
            pmLines = null;
            string file = path;
            if (card && Directory.Exists(path))
            {
                file = Directory.GetFiles(path, "PM_*.bin", SearchOption.AllDirectories)
                    .OrderBy(f => Path.GetFileName(f), StringComparer.Ordinal).LastOrDefault();
                if (file == null)
                {
                    Reply("24,24");
                    return;
                }
            }
            else if (!File.Exists(path))
            {
                Reply("2,File not found: " + path);
                return;
            }
            var documents = new SortedDictionary<int, string>();
            List<string> lines;
            try
            {
                lines = ReadRecords(file);
                foreach (string line in lines)
                {
                    int bar = line.IndexOf('|');
                    int number;
                    if (!line.StartsWith("JPK=") || bar < 0 || !int.TryParse(line.Substring(4, bar - 4), out number)
                        || documents.ContainsKey(number))
                        throw new InvalidDataException("no JPK number or a repeated one: " + line);
                    documents.Add(number, ToProtocol(line.Substring(bar + 1)));
                }
            }
            catch (InvalidDataException e)
            {
                Reply(card ? "36,36" : "36,Protected memory is damaged: " + e.Message);
                return;
            }
            if (card && documents.Count == 0)
            {
                Reply("24,24");
                return;
            }
            pmDocuments = documents;
            pmLines = lines;
            Reply("0");
        }

        static void OpenFM(string path)
        {
            fmObjects = null;
            if (!File.Exists(path))
            {
                Reply("2,File not found: " + path);
                return;
            }
            var objects = new List<string>();
            try
            {
                foreach (string line in ReadRecords(path))
                {
                    string record = ToProtocol(line);
                    if (record.Contains(';')) throw new InvalidDataException("more than one object: " + line);
                    objects.Add(record);
                }
            }
            catch (InvalidDataException e)
            {
                Reply("36,Fiscal memory is damaged: " + e.Message);
                return;
            }
            fmObjects = objects;
            Reply("0");
        }

        static void ExportPM(string path)
        {
            if (!PmOpen()) return;
            try
            {
                File.WriteAllLines(path, pmLines, Utf8);
                Reply("0");
            }
            catch (Exception e)
            {
                Reply("5,Cannot write " + path + ": " + e.Message);
            }
        }

        static List<string> ReadRecords(string path)
        {
            return File.ReadAllLines(path, Utf8)
                .Where(l => l.Trim().Length > 0 && !l.StartsWith("#")).ToList();
        }

        /// <summary>
        /// Turns the objects of one record, written as in the file, into the protocol's text:
        /// names as they are, each value as Base64 ('#' and Base64 for a binary one).
        /// </summary>
        static string ToProtocol(string record)
        {
            var objects = new List<string>();
            foreach (string objectText in Split(record, ';'))
            {
                if (objectText.Trim().Length == 0) continue;
                List<string> fields = Split(objectText, ',');
                var text = new StringBuilder(fields[0].Trim());
                for (int i = 1; i < fields.Count; i++)
                {
                    int colon = fields[i].IndexOf(':');
                    if (colon < 1) throw new InvalidDataException("a property without ':' in " + objectText);
                    string raw = fields[i].Substring(colon + 1);
                    string value = raw.StartsWith("#") ? "#" + Convert.ToBase64String(FromHex(raw.Substring(1)))
                        : Convert.ToBase64String(Utf8.GetBytes(Unescape(raw)));
                    text.Append(',').Append(fields[i].Substring(0, colon).Trim()).Append(':').Append(value);
                }
                objects.Add(text.ToString());
            }
            return string.Join(";", objects);
        }

        // Splits at the separators that no '\' escapes; the escapes stay in the parts.
        static List<string> Split(string text, char separator)
        {
            var parts = new List<string>();
            int start = 0;
            for (int i = 0; i < text.Length; i++)
            {
                if (text[i] == '\\') i++;
                else if (text[i] == separator)
                {
                    parts.Add(text.Substring(start, i - start));
                    start = i + 1;
                }
            }
            parts.Add(text.Substring(start));
            return parts;
        }

        static string Unescape(string text)
        {
            var result = new StringBuilder();
            for (int i = 0; i < text.Length; i++)
            {
                if (text[i] == '\\' && i + 1 < text.Length)
                {
                    i++;
                    result.Append(text[i] == 'e' ? '\x1b' : text[i]);
                }
                else result.Append(text[i]);
            }
            return result.ToString();
        }

        static byte[] FromHex(string hex)
        {
            hex = hex.Replace("-", "");
            if (hex.Length % 2 != 0) throw new InvalidDataException("odd number of hex digits: " + hex);
            var bytes = new byte[hex.Length / 2];
            for (int i = 0; i < bytes.Length; i++)
            {
                if (!byte.TryParse(hex.Substring(2 * i, 2), System.Globalization.NumberStyles.HexNumber, null, out bytes[i]))
                    throw new InvalidDataException("not a hex digit: " + hex);
            }
            return bytes;
        }
    }
}
