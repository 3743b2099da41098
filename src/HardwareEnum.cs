namespace imx6ullDownload.Utils
{
    /// <summary>
    /// WMI classes that DeviceUtil can query; the member's name is the class name.
    /// </summary>
    public enum HardwareEnum
    {
        /// <summary>
        /// Disk drives, one object per disk
        /// </summary>
        Win32_DiskDrive
    }
}
