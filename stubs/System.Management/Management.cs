// A stand-in for Windows' WMI on machines that have none: only the members that DeviceUtil calls.
// "select * from Win32_DiskDrive" is answered from this machine's block devices in /sys/block,
// or in the folder that the environment variable SYS_BLOCK_DIR names.
using System.Collections.Generic;
using System.IO;

namespace System.Management
{
    /// <summary>
    /// Runs a WMI query; only Win32_DiskDrive is known
    /// </summary>
    public class ManagementObjectSearcher : IDisposable
    {
        private readonly string queryString;

        /// <summary>
        /// Keeps the query for Get
        /// </summary>
        /// <param name="queryString">"select * from " and the class name</param>
        public ManagementObjectSearcher(string queryString)
        {
            this.queryString = queryString;
        }

        /// <summary>
        /// One disk per folder of the block device folder, in name order. An unknown class throws,
        /// as WMI refuses it, and so does a folder that does not exist.
        /// </summary>
        /// <returns></returns>
        public List<ManagementObject> Get()
        {
            if (!string.Equals(queryString, "select * from Win32_DiskDrive", StringComparison.OrdinalIgnoreCase))
            {
                throw new NotSupportedException("Invalid class: " + queryString);
            }
            string[] dirs = Directory.GetDirectories(Environment.GetEnvironmentVariable("SYS_BLOCK_DIR") ?? "/sys/block");
            Array.Sort(dirs, StringComparer.Ordinal);
            List<ManagementObject> disks = new List<ManagementObject>();
            foreach (string dir in dirs)
            {
                string name = Path.GetFileName(dir);
                ManagementObject disk = new ManagementObject();
                disk.Properties["Name"] = new PropertyData("/dev/" + name);
                disk.Properties["MediaType"] = new PropertyData(ReadText(dir, "removable") == "1" ? "Removable Media" : "Fixed hard disk media");
                long sectors = long.Parse(ReadText(dir, "size"));
                // As in WMI, a drive with no medium in it (0 sectors) has no Size.
                disk.Properties["Size"] = new PropertyData(sectors == 0 ? null : (object)(sectors * 512));
                disk.Properties["Caption"] = new PropertyData(ReadText(dir, "device/model") ?? name);
                disks.Add(disk);
            }
            return disks;
        }

        /// <summary>
        /// The trimmed text of a file of the device's folder, or null where it is missing
        /// </summary>
        private static string ReadText(string dir, string file)
        {
            string path = Path.Combine(dir, file);
            return File.Exists(path) ? File.ReadAllText(path).Trim() : null;
        }

        /// <summary>
        /// Holds nothing to free
        /// </summary>
        public void Dispose()
        {
        }
    }

    /// <summary>
    /// One object of a query's result; a property name it does not have throws
    /// </summary>
    public class ManagementObject
    {
        /// <summary>
        /// The object's properties by name
        /// </summary>
        public Dictionary<string, PropertyData> Properties { get; } = new Dictionary<string, PropertyData>();
    }

    /// <summary>
    /// One property's value
    /// </summary>
    public class PropertyData
    {
        /// <summary>
        /// Holds the value
        /// </summary>
        public PropertyData(object value)
        {
            Value = value;
        }

        /// <summary>
        /// The value
        /// </summary>
        public object Value { get; }
    }
}
