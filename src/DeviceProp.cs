namespace imx6ullDownload.Utils
{
    /// <summary>
    /// Holds one disk entry as listed by DeviceUtil. Desc carries the caption with a readable size,
    /// and Size keeps the raw byte count.
    /// </summary>
    public class DeviceProp
    {
        /// <summary>
        /// 名称
        /// </summary>
        public string Name
        {
            get;
            set;
        }
        /// <summary>
        /// 介质
        /// </summary>
        public string MediaType
        {
            get;
            set;
        }
        /// <summary>
        /// 描述
        /// </summary>
        public string Desc
        {
            get;
            set;
        }
        /// <summary>
        /// 磁盘大小
        /// </summary>
        public long Size
        {
            get;
            set;
        }

        /// <summary>
        /// 默认构造
        /// </summary>
        public DeviceProp() { }

        /// <summary>
        /// 自定义构造
        /// </summary>
        /// <param name="name"></param>
        /// <param name="mediaType"></param>
        /// <param name="desc"></param>
        /// <param name="size"></param>
        public DeviceProp(string name, string mediaType, string desc, long size)
        {
            this.Name = name;
            this.MediaType = mediaType;
            this.Desc = desc;
            this.Size = size;
        }
    }
}
