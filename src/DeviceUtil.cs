using System;
using System.Collections.Generic;
using System.Management;

namespace imx6ullDownload.Utils
{
    /// <summary>
    /// 描述：设备检测
    /// </summary>
    public class DeviceUtil
    {
        /// <summary>
        /// Returns only the entries whose MediaType contains "Removable". Any failure returns null
        /// rather than an empty array, so callers must tell the two apart.
        /// </summary>
        public static DeviceProp[] MulGetHardwareInfo(HardwareEnum hardType)
        {
            List<DeviceProp> devPropLst = new List<DeviceProp>();
            try
            {
                // hardType's name is used directly as the WMI class name in the WQL query.
                using (ManagementObjectSearcher mos = new ManagementObjectSearcher("select * from " + hardType.ToString()))
                {
                    foreach (ManagementObject mo in mos.Get())
                    {
                        // An object with a null MediaType is not taken as removable.
                        if (Convert.ToString(mo.Properties["MediaType"].Value).Contains("Removable"))
                        {
                            // Size is read as text and parsed; a null Size (no medium) counts as 0.
                            long size = long.Parse( mo.Properties["Size"].Value?.ToString() ?? "0");
                            // Size is shown in GiB with two decimals: 16106127360 bytes gives
                            // "15.00GB".
                            string strSize = string.Format("{0:f2}GB", (size / (1024 * 1024 * 1024.0)));
                            devPropLst.Add(new DeviceProp(mo.Properties["Name"].Value?.ToString(),
                                mo.Properties["MediaType"].Value.ToString(),
                                mo.Properties["Caption"].Value?.ToString() + "(" + strSize + ")",
                                size
                                ));
                        }
                    }
                    mos.Dispose();
                }
                return devPropLst.ToArray();
            }
            catch
            {
                return null;
            }
            finally
            {
                devPropLst = null;
            }
        }

        /// <summary>
        /// 多设备Win32属性值返回
        /// </summary>
        /// <param name="hardType"></param>
        /// <param name="propKey"></param>
        /// <returns></returns>
        public static string[] MulGetHardwareInfo(HardwareEnum hardType, string propKey)
        {
            // Uses the same removable-media filter as the overload above, but returns one
            // property's text per device.
            List<string> devPropLst = new List<string>();
            try
            {
                using (ManagementObjectSearcher mos = new ManagementObjectSearcher("select * from " + hardType.ToString()))
                {
                    foreach (ManagementObject mo in mos.Get())
                    {
                        if (Convert.ToString(mo.Properties["MediaType"].Value).Contains("Removable"))
                        {
                            // An unknown propKey throws and makes the whole call return null; a null
                            // value for it gives null in that device's place.
                            devPropLst.Add(mo.Properties[propKey].Value?.ToString());
                        }
                    }
                    mos.Dispose();
                }
                return devPropLst.ToArray();
            }
            catch
            {
                return null;
            }
            finally
            {
                devPropLst = null;
            }
        }
    }
}
