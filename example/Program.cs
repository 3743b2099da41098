using System;
using imx6ullDownload.Utils;

namespace Example
{
    /// <summary>
    /// Lists the removable disks, or one property of each when a property name is given
    /// </summary>
    class Program
    {
        static void Main(string[] args)
        {
            string[] lines;
            if (args.Length == 0)
            {
                DeviceProp[] disks = DeviceUtil.MulGetHardwareInfo(HardwareEnum.Win32_DiskDrive);
                lines = disks == null ? null : Array.ConvertAll(disks, d => d.Name + "  " + d.Desc);
            }
            else
            {
                lines = DeviceUtil.MulGetHardwareInfo(HardwareEnum.Win32_DiskDrive, args[0]);
            }
            // DeviceUtil gives null when the query fails, and an empty array when no disk is removable.
            if (lines == null)
            {
                Console.WriteLine("The disk query failed.");
            }
            else if (lines.Length == 0)
            {
                Console.WriteLine("No removable disk found.");
            }
            foreach (string line in lines ?? new string[0])
            {
                Console.WriteLine(line);
            }
        }
    }
}
