/*
 * Builds a small /sys/block-like tree of three disks under the temp folder and points
 * SYS_BLOCK_DIR at it, so that ManagementObjectSearcher.Get reads these folders. Each fact then
 * checks what DeviceUtil lists for the removable disks. Dispose clears the variable and deletes
 * the tree.
 */
using System;
using System.IO;
using Xunit;

namespace imx6ullDownload.Utils.Tests
{
    /// <summary>
    /// One test per DeviceUtil job, on a /sys/block-like folder that SYS_BLOCK_DIR points at
    /// </summary>
    public class DeviceUtilTests : IDisposable
    {
        /// <summary>
        /// xUnit makes a new instance for each test, so each test gets its own random folder.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

        public DeviceUtilTests()
        {
            // sda is not removable, so it must not appear in any result.
            AddDisk("sda", "0", "500118192", "Fixed Disk");
            // The model text carries spaces and a newline, and ReadText trims them to "SD Card
            // Reader".
            AddDisk("sdb", "1", "31457280", " SD Card Reader \n");
            // Without a model file, Caption falls back to the folder name, "sdc".
            AddDisk("sdc", "1", "2097152", null);
            Environment.SetEnvironmentVariable("SYS_BLOCK_DIR", dir);
        }

        private void AddDisk(string name, string removable, string size, string model)
        {
            Directory.CreateDirectory(Path.Combine(dir, name, "device"));
            File.WriteAllText(Path.Combine(dir, name, "removable"), removable + "\n");
            File.WriteAllText(Path.Combine(dir, name, "size"), size + "\n");
            if (model != null)
            {
                File.WriteAllText(Path.Combine(dir, name, "device", "model"), model);
            }
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("SYS_BLOCK_DIR", null);
            Directory.Delete(dir, true);
        }

        [Fact]
        public void ListsRemovableDisks()
        {
            DeviceProp[] disks = DeviceUtil.MulGetHardwareInfo(HardwareEnum.Win32_DiskDrive);
            Assert.Equal(2, disks.Length);
            Assert.Equal("/dev/sdb", disks[0].Name);
            Assert.Equal("Removable Media", disks[0].MediaType);
            // 31457280 sectors × 512 = 16106127360 bytes, and dividing by 1024³ gives 15.00GB.
            Assert.Equal(16106127360L, disks[0].Size);
            Assert.Equal("SD Card Reader(15.00GB)", disks[0].Desc);
            Assert.Equal("sdc(1.00GB)", disks[1].Desc);

            // A drive with no medium has a null Size; it is listed with 0 and the others stay.
            AddDisk("sdd", "1", "0", null);
            // sdd sorts after sdc, so it comes third.
            Assert.Equal("sdd(0.00GB)", DeviceUtil.MulGetHardwareInfo(HardwareEnum.Win32_DiskDrive)[2].Desc);

            Environment.SetEnvironmentVariable("SYS_BLOCK_DIR", Path.Combine(dir, "missing"));
            // Directory.GetDirectories throws on a missing folder, and DeviceUtil is expected to
            // turn that into null.
            Assert.Null(DeviceUtil.MulGetHardwareInfo(HardwareEnum.Win32_DiskDrive));
        }

        [Fact]
        public void GivesOnePropertyOfEachRemovableDisk()
        {
            Assert.Equal(new[] { "SD Card Reader", "sdc" }, DeviceUtil.MulGetHardwareInfo(HardwareEnum.Win32_DiskDrive, "Caption"));
            // Properties throws on an unknown key, which is expected to make the whole result
            // null.
            Assert.Null(DeviceUtil.MulGetHardwareInfo(HardwareEnum.Win32_DiskDrive, "NoSuchProperty"));

            Environment.SetEnvironmentVariable("SYS_BLOCK_DIR", Path.Combine(dir, "missing"));
            Assert.Null(DeviceUtil.MulGetHardwareInfo(HardwareEnum.Win32_DiskDrive, "Caption"));
        }
    }
}
