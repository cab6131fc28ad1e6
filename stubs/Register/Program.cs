// Stand-in for a fiscal register. It is a plain device stand-in for tests, not the device itself:
// it listens on 127.0.0.1 and answers, over TCP, the STX commands ReadOnlineCR sends.
//   frame: STX, id, FS, fields joined by GS, 4 checksum bytes (Crc16 of id+FS+fields), ETX
//   reply: the same, with the request's id; field 0 is the error code, empty when OK
// Memory areas 1 (fiscal) and 2 (protected) are the bytes of the FM* and PM* files in -mem, read
// afresh for every chunk; the memory card is the folder tree in -card. Every command received is
// appended to the log file as one line: its fields joined by spaces.
//
// Register.exe PORT [-model=266] [-type=NAME] [-unique=NUMBER] [-mem=DIR] [-card=DIR]
//              [-label=CARD01] [-receipts=N] [-invoices=N] [-log=register_log.txt]
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;

static class Register
{
    const byte STX = 0x02, ETX = 0x03, FS = 0x1C, GS = 0x1D;
    const char RS = (char)0x1E;
    const int MemoryChunk = 1024, FileChunk = 512;   // a reply must fit in the client's 2048 bytes
    const int Status = 0x004;                        // bit 0x4: a daily report may be printed

    static readonly Encoding Cp852 = Encoding.GetEncoding(852);
    static readonly Dictionary<string, string> Errors = new Dictionary<string, string>
    {
        { "1", "Unknown command %s" },
        { "2", "No data for %s" },
        { "3", "Checksum error" },
        { "4", "No memory card" },
    };

    static int model, receipts, invoices;
    static string typeName, unique, memDir, cardDir, label, logFile;
    static List<string[]> listing = new List<string[]>();   // DPR: entries of the card, in order
    static int listed;
    static byte[] file;                                       // DFR: the file being read
    static int sent;

    static int Main(string[] args)
    {
        if (args.Length == 0 || !int.TryParse(args[0], out int port))
        {
            Console.WriteLine("Register PORT [-model=266] [-type=NAME] [-unique=NUMBER] [-mem=DIR] [-card=DIR]"
                + " [-label=CARD01] [-receipts=N] [-invoices=N] [-log=FILE]");
            return 2;
        }
        var opt = new Dictionary<string, string>();
        foreach (string a in args.Skip(1))
        {
            int eq = a.IndexOf('=');
            opt[(eq < 0 ? a : a.Substring(0, eq)).TrimStart('-').ToLowerInvariant()] = eq < 0 ? "" : a.Substring(eq + 1);
        }
        string Opt(string name, string def) => opt.TryGetValue(name, out string v) ? v : def;
        model = int.Parse(Opt("model", "266"));
        typeName = Opt("type", "Register");
        unique = Opt("unique", "ABC12345678");
        memDir = Opt("mem", null);
        cardDir = Opt("card", null) == null ? null : Path.GetFullPath(Opt("card", null)).TrimEnd('/');
        label = Opt("label", "CARD01");
        receipts = int.Parse(Opt("receipts", "0"));
        invoices = int.Parse(Opt("invoices", "0"));
        logFile = Path.GetFullPath(Opt("log", "register_log.txt"));

        var listener = new TcpListener(IPAddress.Loopback, port);
        listener.Start();
        Console.WriteLine("Listening on 127.0.0.1:" + port);
        Console.Out.Flush();
        while (true)
        {
            using (TcpClient client = listener.AcceptTcpClient())
            {
                try { Serve(client.GetStream()); }
                catch (IOException) { }   // the client went away
            }
        }
    }

    /// <summary>Reads frames up to ETX and answers each with one write.</summary>
    static void Serve(NetworkStream stream)
    {
        var frame = new List<byte>();
        int b;
        while ((b = stream.ReadByte()) >= 0)
        {
            if (b == STX)
                frame.Clear();
            frame.Add((byte)b);
            if (b != ETX || frame[0] != STX)
                continue;
            byte[] reply = Answer(frame.ToArray());
            stream.Write(reply, 0, reply.Length);
            frame.Clear();
        }
    }

    static byte[] Answer(byte[] f)
    {
        int fs = Array.IndexOf(f, FS);
        string id = Encoding.ASCII.GetString(f, 1, Math.Max(fs - 1, 0));
        string[] reply;
        if (fs < 1 || f.Length < fs + 6)
            reply = new[] { "3" };
        else
        {
            byte[] sum = Crc16.ComputeChecksumBytes(f.Skip(1).Take(f.Length - 6).ToArray());
            string[] fields = Encoding.ASCII.GetString(f, fs + 1, f.Length - fs - 6).Split((char)GS);
            File.AppendAllText(logFile, string.Join(" ", fields) + "\n");
            reply = sum.Take(4).SequenceEqual(f.Skip(f.Length - 5).Take(4)) ? Handle(fields) : new[] { "3" };
        }
        var data = new List<byte>(Encoding.ASCII.GetBytes(id)) { FS };
        for (int i = 0; i < reply.Length; i++)
        {
            if (i > 0)
                data.Add(GS);
            data.AddRange(Cp852.GetBytes(reply[i]));
        }
        var frame = new List<byte> { STX };
        frame.AddRange(data);
        frame.AddRange(Crc16.ComputeChecksumBytes(data.ToArray()).Take(4));
        frame.Add(ETX);
        return frame.ToArray();
    }

    /// <summary>Value of the first field after the command that starts with the letter, or null.</summary>
    static string Field(string[] f, char letter) =>
        f.Skip(1).Where(s => s.Length > 0 && s[0] == letter).Select(s => s.Substring(1)).FirstOrDefault();

    static string[] Handle(string[] f)
    {
        switch (f[0])
        {
            case "XTR": return new[] { "", "B" + typeName, "C" + model };
            case "FNR": return new[] { "", "B" + unique };
            case "VRA":
            {
                string area = Area(Field(f, 'N'));
                if (area == null)
                    return new[] { "2", string.Join(" ", f) };
                string size = new FileInfo(area).Length.ToString("X");
                string number = new string(Path.GetFileNameWithoutExtension(area).Where(char.IsDigit).ToArray());
                return new[] { "", "QA0" + RS + "B" + size + RS + "C" + size + RS + "D" + (number == "" ? "1" : number) };
            }
            case "VRM":
            {
                string area = Area(Field(f, 'N'));
                if (area == null || Field(f, 'O') == null)
                    return new[] { "2", string.Join(" ", f) };
                byte[] bytes = File.ReadAllBytes(area);
                long offset = Convert.ToInt64(Field(f, 'O'), 16);
                int n = (int)Math.Max(0, Math.Min(MemoryChunk, bytes.Length - offset));
                return new[] { "", "P" + (n == 0 ? "" : Convert.ToBase64String(bytes, (int)offset, n)) };
            }
            case "YSR": return new[] { "", "S" + Status.ToString("X3") };
            case "SER": return new[] { "", "A" + receipts };
            case "SQR": return new[] { "", "A" + Field(f, 'A'), "B" + invoices };
            case "RRP":
                receipts = invoices = 0;   // the daily report closes the day
                return new[] { "" };
            case "RPP":
            case "VDO":
                return new[] { "" };
            case "YER":
            {
                string code = Field(f, 'T') ?? "";
                return new[] { "", "U" + (Errors.TryGetValue(code, out string text) ? text : "Error " + code) };
            }
            case "DIR":
                if (cardDir == null || !Directory.Exists(cardDir))
                    return new[] { "4" };
                return new[] { "", "A" + unique, "B" + label };
            case "DPR":
                if (Field(f, 'D') == "1")
                {
                    listing.Clear();
                    listed = 0;
                    if (cardDir != null && Directory.Exists(cardDir))
                        List(cardDir);
                }
                return listed < listing.Count ? listing[listed++] : new[] { "" };
            case "DFR":
                if (Field(f, 'D') == "1")
                {
                    string path = CardPath(Field(f, 'H'));
                    if (path == null)
                        return new[] { "2", string.Join(" ", f) };
                    file = File.ReadAllBytes(path);
                    sent = 0;
                }
                if (file == null || sent >= file.Length)
                {
                    file = null;
                    return new[] { "" };
                }
                int count = Math.Min(FileChunk, file.Length - sent);
                string hex = BitConverter.ToString(file, sent, count).Replace("-", "");
                sent += count;
                return new[] { "", "I" + hex };
            default:
                return new[] { "1", f[0] };
        }
    }

    /// <summary>The file holding memory area 1 (FM*) or 2 (PM*), or null.</summary>
    static string Area(string n)
    {
        string prefix = n == "1" ? "FM" : n == "2" ? "PM" : null;
        if (prefix == null || memDir == null || !Directory.Exists(memDir))
            return null;
        return Directory.GetFiles(memDir, prefix + "*").OrderBy(s => s, StringComparer.Ordinal).FirstOrDefault();
    }

    /// <summary>Adds the card's folders and files, each folder before what it holds.</summary>
    static void List(string dir)
    {
        foreach (string d in Directory.GetDirectories(dir).OrderBy(s => s, StringComparer.Ordinal))
        {
            listing.Add(Entry(d, 0, "G1"));
            List(d);
        }
        foreach (string p in Directory.GetFiles(dir).OrderBy(s => s, StringComparer.Ordinal))
            listing.Add(Entry(p, new FileInfo(p).Length, "G0"));
    }

    /// <summary>A DPR entry. Names are ":\dir\file"; model 147 sends "0/dir/file".</summary>
    static string[] Entry(string path, long size, string kind)
    {
        string rel = path.Substring(cardDir.Length + 1);
        string name = model == 147 ? "0/" + rel : ":\\" + rel.Replace('/', '\\');
        return new[] { "", "E" + size, "F" + File.GetLastWriteTime(path).ToString("yyMMddHHmmss"), kind, "H" + name };
    }

    /// <summary>The card file a DFR path names, or null if it is missing or outside the card.</summary>
    static string CardPath(string h)
    {
        if (h == null)
            return null;
        if (model == 147)
            h = h.Substring(1);
        string root = (cardDir ?? Path.GetFullPath(".")) + "/";
        string path = Path.GetFullPath(Path.Combine(root, h.TrimStart(':').Replace('\\', '/').TrimStart('/')));
        return path.StartsWith(root, StringComparison.Ordinal) && File.Exists(path) ? path : null;
    }
}
