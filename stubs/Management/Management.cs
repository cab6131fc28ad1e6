// Stand-in for System.Management (WMI), whose queries Mono does not implement. It serves the three
// queries listaDyskowForm asks to list the removable drives: Win32_DiskDrive, and the associators
// Win32_DiskDriveToDiskPartition and Win32_LogicalDiskToPartition. The drives are the entries of
// the folder named by the environment variable KARTY_SD (a card's folder, or a card image), in
// the order of their names: the n-th entry is \\.\PHYSICALDRIVEn, removable, with one partition
// and one logical disk named by the entry's path. The MemService stand-in opens \\.\PHYSICALDRIVEn
// by the same rule. Any other query (Win32_SerialPort among them) throws NotImplementedException,
// as Mono's own does.
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace System.Management
{
    public class ManagementObjectSearcher
    {
        readonly string query;

        public ManagementObjectSearcher(string queryString)
        {
            query = queryString;
        }

        public ManagementObjectCollection Get()
        {
            bool dyski = Regex.IsMatch(query, @"^SELECT \* FROM Win32_DiskDrive$", RegexOptions.IgnoreCase);
            Match dysk = Regex.Match(query, @"PHYSICALDRIVE(\d+).*Win32_DiskDriveToDiskPartition", RegexOptions.IgnoreCase);
            Match partycja = Regex.Match(query, @"Disk #(\d+).*Win32_LogicalDiskToPartition", RegexOptions.IgnoreCase);
            if (!dyski && !dysk.Success && !partycja.Success)
                throw new NotImplementedException();
            string[] karty = Karty();
            var wynik = new List<ManagementObject>();
            if (dyski)
            {
                for (int i = 0; i < karty.Length; i++)
                {
                    string id = @"\\.\PHYSICALDRIVE" + i;
                    wynik.Add(new ManagementObject("Win32_DiskDrive.DeviceID=\"" + id.Replace(@"\", @"\\") + "\"",
                        "DeviceID", id, "MediaType", "Removable Media", "Model", Path.GetFileName(karty[i]),
                        "SerialNumber", null, "Size", Rozmiar(karty[i])));
                }
            }
            else if (dysk.Success)
            {
                if (int.Parse(dysk.Groups[1].Value) < karty.Length)
                    wynik.Add(new ManagementObject("Win32_DiskPartition.DeviceID=\"Disk #" + dysk.Groups[1].Value + ", Partition #0\""));
            }
            else
            {
                int i = int.Parse(partycja.Groups[1].Value);
                if (i < karty.Length)
                    wynik.Add(new ManagementObject("Win32_LogicalDisk.DeviceID=\"" + karty[i] + "\"", "Name", karty[i]));
            }
            return new ManagementObjectCollection(wynik);
        }

        /// <summary>The entries of the folder KARTY_SD by name; none when it is unset or missing.</summary>
        static string[] Karty()
        {
            string folder = Environment.GetEnvironmentVariable("KARTY_SD");
            if (string.IsNullOrEmpty(folder) || !Directory.Exists(folder))
                return new string[0];
            return Directory.GetFileSystemEntries(folder).OrderBy(k => Path.GetFileName(k), StringComparer.Ordinal).ToArray();
        }

        static ulong Rozmiar(string karta)
        {
            if (File.Exists(karta))
                return (ulong)new FileInfo(karta).Length;
            return (ulong)Directory.GetFiles(karta, "*", SearchOption.AllDirectories).Sum(f => new FileInfo(f).Length);
        }
    }

    public class ManagementObjectCollection : IEnumerable<ManagementBaseObject>
    {
        readonly List<ManagementObject> obiekty;

        internal ManagementObjectCollection(List<ManagementObject> obiekty)
        {
            this.obiekty = obiekty;
        }

        public IEnumerator<ManagementBaseObject> GetEnumerator() => obiekty.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class ManagementBaseObject
    {
        public PropertyDataCollection Properties { get; } = new PropertyDataCollection();

        public object this[string propertyName] => Properties[propertyName].Value;
    }

    public class ManagementObject : ManagementBaseObject
    {
        public ManagementPath Path { get; }

        /// <param name="wlasnosci">Names and values in turn.</param>
        internal ManagementObject(string relativePath, params object[] wlasnosci)
        {
            Path = new ManagementPath { RelativePath = relativePath };
            for (int i = 0; i < wlasnosci.Length; i += 2)
                Properties.Add(new PropertyData { Name = (string)wlasnosci[i], Value = wlasnosci[i + 1] });
        }
    }

    public class ManagementPath
    {
        public string RelativePath { get; internal set; }
    }

    public class PropertyDataCollection : IEnumerable<PropertyData>
    {
        readonly List<PropertyData> wlasnosci = new List<PropertyData>();

        internal void Add(PropertyData wlasnosc) => wlasnosci.Add(wlasnosc);

        public PropertyData this[string propertyName] =>
            wlasnosci.First(p => p.Name.Equals(propertyName, StringComparison.OrdinalIgnoreCase));

        public IEnumerator<PropertyData> GetEnumerator() => wlasnosci.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class PropertyData
    {
        public string Name { get; internal set; }
        public object Value { get; internal set; }
    }
}
