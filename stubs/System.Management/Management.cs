// Stands in for WMI (Windows Management Instrumentation) on Linux, where Mono's System.Management throws
// NotImplementedException: only the members the package calls, answering each WMI class and property it
// asks for from what Linux reports (/proc, /sys, the root file system). A class Linux has no source for
// has no instances; a property it has no value for is absent, and the indexer gives null for it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;

namespace System.Management
{
  public class ManagementObjectSearcher
  {
    private readonly string m_className;

    /// <summary>Takes a query of the form "SELECT * FROM class".</summary>
    public ManagementObjectSearcher(string queryString)
    {
      string[] words = queryString.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
      int from = Array.FindIndex(words, w => string.Equals(w, "FROM", StringComparison.OrdinalIgnoreCase));
      m_className = words[from + 1];
    }

    public ManagementObjectCollection Get()
    {
      return new ManagementObjectCollection(Linux.Instances(m_className));
    }
  }

  public class ManagementClass
  {
    private readonly string m_className;

    public ManagementClass(string path)
    {
      m_className = path;
    }

    public ManagementObjectCollection GetInstances()
    {
      return new ManagementObjectCollection(Linux.Instances(m_className));
    }
  }

  public class ManagementObjectCollection : IEnumerable
  {
    private readonly List<ManagementObject> m_objects;

    internal ManagementObjectCollection(List<Dictionary<string, object>> instances)
    {
      m_objects = instances.Select(p => new ManagementObject(p)).ToList();
    }

    public IEnumerator GetEnumerator()
    {
      return m_objects.GetEnumerator();
    }
  }

  public class ManagementObject : IDisposable
  {
    private readonly string m_path;
    private Dictionary<string, object> m_properties;

    /// <summary>Takes a path of the form class.key="value", e.g. win32_logicaldisk.deviceid="c:".</summary>
    public ManagementObject(string path)
    {
      m_path = path;
    }

    internal ManagementObject(Dictionary<string, object> properties)
    {
      m_properties = properties;
    }

    /// <summary>The property's value, or null when the machine has none.</summary>
    public object this[string propertyName]
    {
      get
      {
        if (m_properties == null) Get();
        object value;
        return m_properties.TryGetValue(propertyName, out value) ? value : null;
      }
    }

    /// <summary>Binds to the instance the path names; throws when the machine has no such instance.</summary>
    public void Get()
    {
      int dot = m_path.IndexOf('.');
      int equals = m_path.IndexOf('=', dot + 1);
      string key = m_path.Substring(dot + 1, equals - dot - 1).Trim();
      string value = m_path.Substring(equals + 1).Trim().Trim('"');
      m_properties = Linux.Instances(m_path.Substring(0, dot)).FirstOrDefault(p =>
        p.TryGetValue(key, out object found) && string.Equals(found as string, value, StringComparison.OrdinalIgnoreCase));
      if (m_properties == null) throw new InvalidOperationException("Not found: " + m_path);
    }

    /// <summary>Nothing to release: the values were read when the object was bound.</summary>
    public void Dispose()
    {
    }
  }

  /// <summary>The WMI classes the package asks for, each answered from Linux's own reports.</summary>
  internal static class Linux
  {
    private const string Dmi = "/sys/class/dmi/id/";
    private const string Cpus = "/sys/devices/system/cpu/";
    private const string ArphrdLoopback = "772";
    private const int IffUp = 0x1;

    public static List<Dictionary<string, object>> Instances(string className)
    {
      switch (className.ToLowerInvariant())
      {
        case "win32_physicalmemory": return PhysicalMemory();
        case "win32_processor": return Processors();
        case "win32_bios": return Bios();
        case "win32_baseboard": return BaseBoard();
        case "win32_computersystem": return ComputerSystem();
        case "win32_diskdrive": return DiskDrives();
        case "win32_videocontroller": return VideoControllers();
        case "win32_networkadapterconfiguration": return NetworkAdapters();
        case "win32_logicaldisk": return LogicalDisks();
        default: return new List<Dictionary<string, object>>();
      }
    }

    /// <summary>One instance holding the memory the kernel reports (MemTotal); Linux does not list the modules.</summary>
    private static List<Dictionary<string, object>> PhysicalMemory()
    {
      var result = new List<Dictionary<string, object>>();
      string total = Field(Read("/proc/meminfo"), "MemTotal");
      if (total != null)
      {
        var memory = Instance();
        memory["Capacity"] = ulong.Parse(total.Split(' ')[0], CultureInfo.InvariantCulture) * 1024;
        result.Add(memory);
      }
      return result;
    }

    /// <summary>One instance per physical package, from /proc/cpuinfo and the cpu's /sys entries.</summary>
    private static List<Dictionary<string, object>> Processors()
    {
      var result = new List<Dictionary<string, object>>();
      var packages = new HashSet<string>();
      string cpuinfo = Read("/proc/cpuinfo") ?? "";
      foreach (string block in cpuinfo.Split(new[] { "\n\n" }, StringSplitOptions.RemoveEmptyEntries))
      {
        string cpu = Field(block, "processor");
        if (cpu == null) continue;
        string dir = Cpus + "cpu" + cpu + "/";
        string package = Field(block, "physical id") ?? Read(dir + "topology/physical_package_id") ?? "0";
        if (!packages.Add(package)) continue;

        var processor = Instance();
        Set(processor, "Name", Field(block, "model name"));
        Set(processor, "Manufacturer", Field(block, "vendor_id") ?? Field(block, "CPU implementer"));
        // ARM's identification register, as x86's CPUID signature is on Windows.
        string midr = Read(dir + "regs/identification/midr_el1");
        if (midr != null) processor["ProcessorId"] = Convert.ToUInt64(midr, 16).ToString("X16");
        string maxKHz = Read(dir + "cpufreq/cpuinfo_max_freq");
        if (maxKHz != null) processor["MaxClockSpeed"] = (uint)(ulong.Parse(maxKHz, CultureInfo.InvariantCulture) / 1000);
        result.Add(processor);
      }
      return result;
    }

    /// <summary>The firmware's SMBIOS data as the kernel shows it (serial numbers are readable by root only).</summary>
    private static List<Dictionary<string, object>> Bios()
    {
      var result = new List<Dictionary<string, object>>();
      if (Directory.Exists(Dmi))
      {
        var bios = Instance();
        Set(bios, "Manufacturer", Read(Dmi + "bios_vendor"));
        Set(bios, "SMBIOSBIOSVersion", Read(Dmi + "bios_version"));
        Set(bios, "SerialNumber", Read(Dmi + "product_serial"));
        DateTime date;
        if (DateTime.TryParseExact(Read(Dmi + "bios_date"), "MM/dd/yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out date))
          bios["ReleaseDate"] = date.ToString("yyyyMMdd", CultureInfo.InvariantCulture) + "000000.000000+000";
        result.Add(bios);
      }
      return result;
    }

    private static List<Dictionary<string, object>> BaseBoard()
    {
      var result = new List<Dictionary<string, object>>();
      if (Directory.Exists(Dmi))
      {
        var board = Instance();
        Set(board, "Manufacturer", Read(Dmi + "board_vendor"));
        Set(board, "Model", Read(Dmi + "board_name"));
        Set(board, "SerialNumber", Read(Dmi + "board_serial"));
        result.Add(board);
      }
      return result;
    }

    /// <summary>The machine itself; its model from SMBIOS, or from the device tree on boards without SMBIOS.</summary>
    private static List<Dictionary<string, object>> ComputerSystem()
    {
      var system = Instance();
      Set(system, "Model", Read(Dmi + "product_name") ?? Read("/sys/firmware/devicetree/base/model"));
      return new List<Dictionary<string, object>> { system };
    }

    /// <summary>The block devices backed by hardware (those of /sys/block with a device: not loop, ram or zram).</summary>
    private static List<Dictionary<string, object>> DiskDrives()
    {
      var result = new List<Dictionary<string, object>>();
      foreach (string dir in Entries("/sys/block"))
      {
        if (!Directory.Exists(dir + "/device")) continue;
        var disk = Instance();
        Set(disk, "Model", Read(dir + "/device/model"));
        Set(disk, "Manufacturer", Read(dir + "/device/vendor"));
        uint? signature = MbrSignature("/dev/" + Path.GetFileName(dir));
        if (signature != null) disk["Signature"] = signature.Value;
        result.Add(disk);
      }
      return result;
    }

    /// <summary>The disk signature of an MBR-partitioned disk (none for GPT), when the disk is readable.</summary>
    private static uint? MbrSignature(string device)
    {
      try
      {
        var sector = new byte[512];
        using (var stream = File.OpenRead(device))
        {
          if (stream.Read(sector, 0, 512) != 512) return null;
        }
        bool mbr = sector[510] == 0x55 && sector[511] == 0xAA && sector[446 + 4] != 0xEE;
        return mbr ? BitConverter.ToUInt32(sector, 440) : (uint?)null;
      }
      catch (Exception)
      {
        return null;
      }
    }

    /// <summary>The graphics cards of /sys/class/drm; names from the PCI ID list when it is installed.</summary>
    private static List<Dictionary<string, object>> VideoControllers()
    {
      var result = new List<Dictionary<string, object>>();
      foreach (string dir in Entries("/sys/class/drm"))
      {
        string name = Path.GetFileName(dir);
        if (!name.StartsWith("card") || !name.Substring(4).All(char.IsDigit)) continue;
        string device = dir + "/device/";
        var video = Instance();
        string driver = (Read(device + "uevent") ?? "").Split('\n').FirstOrDefault(l => l.StartsWith("DRIVER="))?.Substring(7);
        if (driver != null) Set(video, "DriverVersion", Read("/sys/module/" + driver + "/version"));
        Set(video, "Name", PciName(Read(device + "vendor"), Read(device + "device")));
        string vram = Read(device + "mem_info_vram_total");
        if (vram != null) video["AdapterRAM"] = (uint)Math.Min(ulong.Parse(vram, CultureInfo.InvariantCulture), uint.MaxValue);
        result.Add(video);
      }
      return result;
    }

    /// <summary>"Vendor Device" from pci.ids for IDs such as "0x10de"; null without the list or the IDs.</summary>
    private static string PciName(string vendorId, string deviceId)
    {
      string list = new[] { "/usr/share/misc/pci.ids", "/usr/share/hwdata/pci.ids" }.FirstOrDefault(File.Exists);
      if (list == null || vendorId == null || deviceId == null) return null;
      string vendor = vendorId.Substring(2).ToLowerInvariant() + "  ";
      string device = "\t" + deviceId.Substring(2).ToLowerInvariant() + "  ";
      string vendorName = null;
      foreach (string line in File.ReadLines(list))
      {
        if (vendorName == null)
        {
          if (line.StartsWith(vendor)) vendorName = line.Substring(vendor.Length);
        }
        else if (line.StartsWith(device))
          return vendorName + " " + line.Substring(device.Length);
        else if (line.Length > 0 && line[0] != '\t' && line[0] != '#')
          return null;
      }
      return null;
    }

    /// <summary>The network interfaces but loopback, by interface index; IP-enabled when the interface is up.</summary>
    private static List<Dictionary<string, object>> NetworkAdapters()
    {
      var result = new List<Dictionary<string, object>>();
      foreach (string dir in Entries("/sys/class/net").OrderBy(d => int.Parse(Read(d + "/ifindex") ?? "0", CultureInfo.InvariantCulture)))
      {
        if (Read(dir + "/type") == ArphrdLoopback) continue;
        var adapter = Instance();
        Set(adapter, "MACAddress", Read(dir + "/address")?.ToUpperInvariant());
        string flags = Read(dir + "/flags");
        adapter["IPEnabled"] = flags != null && (Convert.ToInt32(flags, 16) & IffUp) != 0;
        result.Add(adapter);
      }
      return result;
    }

    /// <summary>The root file system as drive C:, its serial number from the file system's ID (statfs f_fsid).</summary>
    private static List<Dictionary<string, object>> LogicalDisks()
    {
      var disk = Instance();
      disk["DeviceID"] = "C:";
      Set(disk, "VolumeSerialNumber", FileSystemId("/"));
      return new List<Dictionary<string, object>> { disk };
    }

    [DllImport("libc", EntryPoint = "statfs")]
    private static extern int StatFs(string path, [Out] byte[] buffer);

    /// <summary>f_fsid's two words folded to the 8 hex digits of a Windows volume serial; null when unknown.</summary>
    private static string FileSystemId(string path)
    {
      const int FsidOffset = 56; // in struct statfs of 64-bit Linux
      var buffer = new byte[256];
      if (IntPtr.Size != 8 || StatFs(path, buffer) != 0) return null;
      uint id = BitConverter.ToUInt32(buffer, FsidOffset) ^ BitConverter.ToUInt32(buffer, FsidOffset + 4);
      return id == 0 ? null : id.ToString("X8");
    }

    private static Dictionary<string, object> Instance()
    {
      return new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
    }

    private static void Set(Dictionary<string, object> instance, string property, string value)
    {
      if (!string.IsNullOrEmpty(value)) instance[property] = value;
    }

    /// <summary>The value of a "name : value" line of the text (as /proc files write them), or null.</summary>
    private static string Field(string text, string name)
    {
      if (text == null) return null;
      foreach (string line in text.Split('\n'))
      {
        int colon = line.IndexOf(':');
        if (colon > 0 && line.Substring(0, colon).Trim() == name) return line.Substring(colon + 1).Trim();
      }
      return null;
    }

    /// <summary>The directory's entries (for /sys, links to directories), by name.</summary>
    private static IEnumerable<string> Entries(string directory)
    {
      if (!Directory.Exists(directory)) return new string[0];
      return Directory.GetFileSystemEntries(directory).OrderBy(e => e, StringComparer.Ordinal);
    }

    /// <summary>The file's text trimmed (of the NULs of device-tree strings too), or null when unreadable or empty.</summary>
    private static string Read(string path)
    {
      try
      {
        string text = File.ReadAllText(path).Trim().TrimEnd('\0');
        return text.Length == 0 ? null : text;
      }
      catch (Exception)
      {
        return null;
      }
    }
  }
}
