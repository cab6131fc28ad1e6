// Stand-in for a fiscal register. It is a plain device stand-in for tests, not the device itself:
// it listens on 127.0.0.1 and answers, over TCP, the STX commands ReadOnlineCR and AnalizaSprzedazy
// send, and on the same port the LAN protocol of AnalizaSprzedazy's lann (a frame that does not
// start with STX).
//   frame: STX, id, FS, fields joined by GS, 4 checksum bytes (Crc16 of id+FS+fields), ETX
//   reply: the same, with the request's id; field 0 is the error code, empty when OK
//   LAN frame: a 5-byte header, then length, address, 3 bytes, command and the Crc16 bytes crc_l,
//   crc_h, sent 7 bytes to a group behind a byte holding their top bits; the reply is one byte,
//   the same header, then length, status, data and crc_l, crc_h packed the same way. The modem
//   answers status 0x10 until it is sent the -password; register commands are ESC sequences.
// Memory areas 1 (fiscal) and 2 (protected) are the bytes of the FM* and PM* files in -mem, read
// afresh for every chunk; the memory card is the folder tree in -card, and a day's signature is
// the SHA-1 of its .dat (*_NNNN.dat, NNNN the day), whole or without its last line. A periodic
// report (rPR) is a text kept in memory, read back with the file commands. Every command received
// is appended to the log file as one line: its fields joined by spaces, RS shown as '|' (LAN:
// "LAN" and the command bytes in hex). -fail=CMD=CODE[,CMD=CODE] answers the first CMD with the
// error CODE; -mute=CMD stops answering at the first CMD.
//
// Register.exe PORT [-model=266] [-type=NAME] [-unique=NUMBER] [-mem=DIR] [-card=DIR]
//              [-label=CARD01] [-receipts=N] [-invoices=N] [-password=HASLO123] [-fail=CMD=CODE]
//              [-mute=CMD] [-log=register_log.txt]
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;

static class Register
{
    const byte STX = 0x02, ETX = 0x03, FS = 0x1C, GS = 0x1D, ESC = 0x1B, ACK = 0x06;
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
        { "5", "No paper" },
    };

    static int model, receipts, invoices;
    static string typeName, unique, memDir, cardDir, label, password, logFile, mute;
    static List<string> listing = new List<string>();        // DPR: paths of the card, in order
    static int listed;
    static byte[] file;                                       // DFR, fRE, LAN: the file being read
    static int sent;
    static Dictionary<string, string> failures = new Dictionary<string, string>();
    static Dictionary<string, byte[]> reports = new Dictionary<string, byte[]>();
    [ThreadStatic] static bool authorized;                    // LAN: the password was given
    static byte lanError;                                     // LAN: code of the last card error

    static int Main(string[] args)
    {
        if (args.Length == 0 || !int.TryParse(args[0], out int port))
        {
            Console.WriteLine("Register PORT [-model=266] [-type=NAME] [-unique=NUMBER] [-mem=DIR] [-card=DIR]"
                + " [-label=CARD01] [-receipts=N] [-invoices=N] [-password=HASLO123] [-fail=CMD=CODE] [-mute=CMD] [-log=FILE]");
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
        password = Opt("password", "HASLO123");
        foreach (string f in Opt("fail", "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            failures[f.Split('=')[0]] = f.Split('=')[1];
        mute = Opt("mute", null);
        logFile = Path.GetFullPath(Opt("log", "register_log.txt"));

        var listener = new TcpListener(IPAddress.Loopback, port);
        listener.Start();
        Console.WriteLine("Listening on 127.0.0.1:" + port);
        Console.Out.Flush();
        while (true)
        {
            // A client may open a new connection before it drops the old one: each has a thread.
            TcpClient client = listener.AcceptTcpClient();
            new System.Threading.Thread(() =>
            {
                using (client)
                {
                    try { Serve(client.GetStream()); }
                    catch (IOException) { }   // the client went away
                }
            }) { IsBackground = true }.Start();
        }
    }

    /// <summary>Reads STX frames up to ETX and LAN frames by their length; answers each with one write.</summary>
    static void Serve(NetworkStream stream)
    {
        authorized = false;
        int b;
        while ((b = stream.ReadByte()) >= 0)
        {
            var frame = new List<byte> { (byte)b };
            if (b == STX)
            {
                while (b != ETX && (b = stream.ReadByte()) >= 0)
                    frame.Add((byte)b);
                if (b < 0)
                    return;
            }
            else
            {
                // The header, then the first group: its top-bits byte and the length byte, which
                // counts the bytes after the header.
                frame.AddRange(Read(stream, 6));
                int length = (frame[6] & 0x7F) | ((frame[5] & 0x40) << 1);
                frame.AddRange(Read(stream, length - 2));
            }
            byte[] reply;
            lock (listing)
                reply = frame[0] == STX ? Answer(frame.ToArray()) : Lan(frame.ToArray());
            stream.Write(reply, 0, reply.Length);
        }
    }

    static byte[] Read(Stream stream, int n)
    {
        var bytes = new byte[Math.Max(n, 0)];
        for (int got = 0, r; got < bytes.Length; got += r)
            if ((r = stream.Read(bytes, got, bytes.Length - got)) == 0)
                throw new IOException("closed");
        return bytes;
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
            File.AppendAllText(logFile, string.Join(" ", fields).Replace(RS, '|') + "\n");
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
        if (f[0] == mute)
            System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
        if (failures.TryGetValue(f[0], out string failure))
        {
            failures.Remove(f[0]);
            return new[] { failure, f[0] };
        }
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
            case "DPC":   // prints from the card: the ranges asked for are in the log
            case "dPC":
            case "ADW":
            case "fMO":
            case "fUM":
            case "fCH":
            case "fRD":
            case "fCD":
            case "fCL":
                return new[] { "" };
            case "RDR": return new[] { "", "B" + Field(f, 'A') };
            case "fFS": return new[] { "", "B1048576" };
            case "FDC":
                return new[] { "", "F" + (Signed(int.Parse(Field(f, 'G')), Field(f, 'D')) ? "1" : "0") };
            case "rPR":
            {
                string name = "RAPORT" + (reports.Count + 1) + ".TXT";
                int days = cardDir == null ? 0 : Directory.GetFiles(cardDir, "*.dat", SearchOption.AllDirectories).Length;
                reports[name] = Cp852.GetBytes("RAPORT OKRESOWY\nrodzaj: " + Field(f, 'E') + "\nokres: "
                    + Field(f, 'F').Replace(RS, ' ') + "\nLiczba raportów dobowych: " + days + "\n");
                return new[] { "", "P0:\\" + name };
            }
            case "fST":
                if (!reports.ContainsKey(Field(f, 'C') ?? ""))
                    return new[] { "2", string.Join(" ", f) };
                return new[] { "", "K" + reports[Field(f, 'C')].Length.ToString("X8") };
            case "fOP":
                if (!reports.TryGetValue(Field(f, 'C') ?? "", out file))
                    return new[] { "2", string.Join(" ", f) };
                sent = 0;
                return new[] { "", "E1" };
            case "fRE":
            {
                int n = Math.Min(int.Parse(Field(f, 'F')), file.Length - sent);
                string chunk = BitConverter.ToString(file, sent, n).Replace("-", "");
                sent += n;
                return new[] { "", "G" + chunk };
            }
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
                return listed < listing.Count ? Entry(listing[listed++]) : new[] { "" };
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
            listing.Add(d);
            List(d);
        }
        listing.AddRange(Directory.GetFiles(dir).OrderBy(s => s, StringComparer.Ordinal));
    }

    /// <summary>A card entry's name: ":\dir\file"; model 147 sends "0/dir/file".</summary>
    static string Name(string path)
    {
        string rel = path.Substring(cardDir.Length + 1);
        return model == 147 ? "0/" + rel : ":\\" + rel.Replace('/', '\\');
    }

    /// <summary>A DPR entry.</summary>
    static string[] Entry(string path)
    {
        bool dir = Directory.Exists(path);
        return new[] { "", "E" + (dir ? 0 : new FileInfo(path).Length), "F" + File.GetLastWriteTime(path).ToString("yyMMddHHmmss"),
            dir ? "G1" : "G0", "H" + Name(path) };
    }

    /// <summary>
    /// Whether the signature is the SHA-1 of the card's .dat of the day, whole or cut after the last
    /// line end that leaves at least 34 bytes (the signature line) behind.
    /// </summary>
    static bool Signed(int day, string signature)
    {
        if (cardDir == null)
            return false;
        foreach (string dat in Directory.GetFiles(cardDir, "*.dat", SearchOption.AllDirectories))
        {
            string n = Path.GetFileNameWithoutExtension(dat);
            if (!int.TryParse(n.Substring(n.LastIndexOf('_') + 1), out int d) || d != day)
                continue;
            byte[] bytes = File.ReadAllBytes(dat);
            int cut = Array.LastIndexOf(bytes, (byte)10, Math.Max(bytes.Length - 35, 0));
            foreach (byte[] signed in new[] { bytes, bytes.Take(cut + 1).ToArray() })
                if (BitConverter.ToString(SHA1.Create().ComputeHash(signed)).Replace("-", "") == signature)
                    return true;
        }
        return false;
    }

    /// <summary>Answers a LAN frame; f is the frame from its header on.</summary>
    static byte[] Lan(byte[] f)
    {
        var d = new List<byte>();
        for (int i = 5; i < f.Length; )
        {
            byte top = f[i++];
            for (int j = 6; j >= 0 && i < f.Length; j--, i++)
                d.Add((top & (1 << j)) != 0 ? f[i] : (byte)(f[i] & 0x7F));
        }
        // d: length, address, 3 bytes, command..., crc_l, crc_h
        byte[] command = d.Skip(5).Take(d.Count - 7).ToArray();
        File.AppendAllText(logFile, "LAN " + BitConverter.ToString(command.Take(command[0] == 3 ? 1 : 3).ToArray()).Replace("-", " ") + "\n");
        byte status = 0;
        List<byte> data = new List<byte>();
        Crc16.ComputeChecksumBytes(d.Take(d.Count - 2).ToArray());
        if (Crc16.crc_l != d[d.Count - 2] || Crc16.crc_h != d[d.Count - 1])
            status = 0x01;
        else if ((d[1] & 0x20) == 0)   // to the modem
        {
            if (command[0] == 0x03)
                authorized = Encoding.ASCII.GetString(command, 1, command.Length - 1) == password;
            else if (!authorized)
                status = 0x10;
        }
        else if (!authorized)
            status = 0x10;
        else
            data = Esc(command[1], command.Skip(2).ToArray());
        if (data == null)
        {
            status = 0x0A;
            data = new List<byte>();
        }

        var reply = new List<byte> { 0, status };
        reply.AddRange(data);
        int n = reply.Count + 2;
        reply[0] = (byte)(n + (n + 6) / 7);
        Crc16.ComputeChecksumBytes(reply.ToArray());
        reply.Add(Crc16.crc_l);
        reply.Add(Crc16.crc_h);
        var frame = new List<byte> { 0 };
        frame.AddRange(f.Take(5));
        for (int i = 0; i < reply.Count; i += 7)
        {
            byte[] group = reply.Skip(i).Take(7).ToArray();
            byte top = 0x80;
            for (int j = 0; j < group.Length; j++)
                top |= (byte)((group[j] >> 7) << (6 - j));
            frame.Add(top);
            frame.AddRange(group.Select(x => (byte)(x | 0x80)));
        }
        return frame.ToArray();
    }

    /// <summary>The data of the reply to a register's ESC command, or null when it is unknown.</summary>
    static List<byte> Esc(byte command, byte[] a)
    {
        var r = new List<byte> { ACK };
        switch (command)
        {
            case 0xFE:   // model and program version
                r.AddRange(new[] { (byte)model, (byte)1 });
                return r;
            case 0x71:   // unique number; from letter C on without its 4th and 5th characters,
                r.AddRange(Encoding.ASCII.GetBytes(unique[0] >= 'C' ? unique.Remove(3, 2) : unique));
                return r;
            case 0x65:   // which this gives after the first three
                r.AddRange(Encoding.ASCII.GetBytes(unique.Substring(0, 5)));
                return r;
            case 0x94:   // status
                return new List<byte> { 0 };
            case 0x1D:   // the cause of the last card error
                r.AddRange(new byte[] { 0, 0, lanError });
                return r;
            case 0xF6:   // verify a day: number low byte first, then the signature
                r.Add(Signed(a[0] + a[1] * 256, Encoding.ASCII.GetString(a, 2, a.Length - 2)) ? (byte)0 : (byte)0x87);
                return r;
            case 0x68:   // the card: 0 identity, 1 and 2 the list, 3 (path) and 4 a file
                r.Add(0);
                if (cardDir == null || !Directory.Exists(cardDir))
                {
                    lanError = 2;
                    return new List<byte> { ACK, 0x86 };
                }
                if (a[0] == 0)
                    r.AddRange(Encoding.ASCII.GetBytes(unique + "\0" + label + "\0"));
                else if (a[0] == 1 || a[0] == 2)
                {
                    if (a[0] == 1)
                    {
                        listing.Clear();
                        listed = 0;
                        List(cardDir);
                    }
                    if (listed == listing.Count)
                        r.Add(0);
                    else
                    {
                        string path = listing[listed++];
                        bool dir = Directory.Exists(path);
                        long size = dir ? 0 : new FileInfo(path).Length;
                        string date = File.GetLastWriteTime(path).ToString("yyyyMMddHHmmss");
                        r.Add((byte)(dir ? 1 : 3));
                        r.AddRange(BitConverter.GetBytes((int)size));
                        for (int i = 0; i < 14; i += 2)
                            r.Add((byte)((date[i] - '0') << 4 | (date[i + 1] - '0')));
                        r.Add(0);
                        r.AddRange(Encoding.ASCII.GetBytes(Name(path) + "\0"));
                    }
                }
                else
                {
                    if (a[0] == 3)
                    {
                        string path = CardPath(Encoding.ASCII.GetString(a, 2, Array.IndexOf(a, (byte)0, 1) - 2));
                        if (path == null)
                        {
                            lanError = 5;
                            return new List<byte> { ACK, 0x86 };
                        }
                        file = File.ReadAllBytes(path);
                        sent = 0;
                    }
                    int n = Math.Min(200, file.Length - sent);
                    r.Add((byte)n);
                    r.AddRange(file.Skip(sent).Take(n));
                    sent += n;
                }
                return r;
            default:
                return null;
        }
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
