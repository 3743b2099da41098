/*
 * Converts between hex text, character strings, integers and byte arrays, and joins or slices byte
 * arrays. Every method is static and keeps no state, so calls can come in any order. Hex2ASCII
 * builds on Hex2Bytes, and the rest stand alone. The integer helpers use two byte orders:
 * Int2Bytes (both overloads) and Bytes2Int put the most significant byte first, while
 * UInt32ToBytes and Uint32Arr2Bytes put the least significant byte first.
 */
using System;
using System.Text;
using System.Globalization;

namespace imx6ullDownload.Utils
{
    /// <summary>
    /// 描述：类型转换
    /// </summary>
    class DataConvert
    {
        /// <summary>
        /// 十六进制转字节
        /// </summary>
        /// <param name="hex">空格隔开的十六进制字符串</param>
        /// <returns></returns>
        public static byte[] Hex2Bytes(string hex)
        {
            // Only spaces are removed, so "0A FF" reads as "0AFF". Any other separator or a
            // non-hex digit makes Convert.ToByte throw.
            hex = hex.Replace(" ", "");
            // The array gets one byte per pair of digits. With an odd digit count, the last lone
            // digit makes Substring throw rather than being dropped.
            byte[] data = new byte[hex.Length / 2];
            for (int i = 0, j = 0; j < hex.Length; i++, j += 2)
            {
                data[i] = Convert.ToByte(hex.Substring(j, 2), 16);//将一个十六进制字符串转换成一个byte类型并返回之。
            }
            return data;
        }

        /// <summary>
        /// 字节转十六进制
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static string Bytes2Hex(byte[] data)
        {
            // The builder capacity leaves room for three characters per byte, but the output has
            // no separators. For example, {0x0A, 0xFF} gives "0AFF".
            StringBuilder builder = new StringBuilder(data.Length * 3);
            foreach (byte b in data)
            {
                // Convert.ToString gives lowercase digits without a leading zero. The padding
                // fixes the width at two, and ToUpper below makes the letters uppercase.
                builder.Append(Convert.ToString(b, 16).PadLeft(2, '0'));
            }
            return builder.ToString().ToUpper();
        }

        /// <summary>
        /// 十六进制转字符串（每字节一个字符）
        /// </summary>
        /// <param name="hexstring"></param>
        /// <returns></returns>
        public static string Hex2ASCII(string hexstring)
        {
            // Each byte becomes the char with the same code, so "41 42" gives "AB". Bytes above
            // 0x7F map to chars U+0080 to U+00FF, not to any code page.
            byte[] b = Hex2Bytes(hexstring);
            string ret = "";
            for (int i = 0; i < b.Length; i++)
            {
                ret += b[i].ToString() + " ";
            }
            // The bytes pass through space-separated decimal text and are split back into one
            // entry per byte. Empty input therefore yields an empty string.
            string[] ss = ret.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            char[] c = new char[ss.Length];
            for (int i = 0; i < c.Length; i++)
            {
                int m = Convert.ToInt32(ss[i]);
                c[i] = Convert.ToChar(m);
            }
            return new string(c);
        }

        /// <summary>
        /// 字节数组转字符串（系统默认编码）
        /// </summary>
        /// <param name="bytes"></param>
        /// <returns></returns>
        public static string Bytes2String(byte[] bytes)
        {
            // Bytes2String and String2Bytes without an encoding both use Encoding.Default, so text
            // must be read back with the same encoding that wrote it.
            return Encoding.Default.GetString(bytes);
        }

        /// <summary>
        /// 字节数组转字符串
        /// </summary>
        /// <param name="bytes"></param>
        /// <param name="encode"></param>
        /// <returns></returns>
        public static string Bytes2String(byte[] bytes, Encoding encode)
        {
            return encode.GetString(bytes);
        }

        /// <summary>
        /// 字符串转字节数组（系统默认编码）
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static byte[] String2Bytes(string str)
        {
            return Encoding.Default.GetBytes(str);
        }


        /// <summary>
        /// 按指定编码方式将字符串转换为字节数组
        /// </summary>
        /// <param name="str"></param>
        /// <param name="encode"></param>
        /// <returns></returns>
        public static byte[] String2Bytes(string str, Encoding encode)
        {
            return encode.GetBytes(str);
        }
         

        /// <summary>
        /// 将整数转换成byte数组
        /// </summary>
        /// <param name="i"></param>
        /// <returns></returns>
        public static byte[] Int2Bytes(int i)
        {
            // The result is big-endian: 0x12345678 gives {0x12, 0x34, 0x56, 0x78}.
            return new byte[] {(byte)((i >> 24) & 0xFF),
                               (byte)((i >> 16) & 0xFF),
                               (byte)((i >> 8) & 0xFF),
                               (byte)(i & 0xFF)};
        }

        public static byte[] UInt32ToBytes(uint i)
        {
            // The result is little-endian, the reverse of Int2Bytes: 0x12345678 gives {0x78, 0x56,
            // 0x34, 0x12}.
            return new byte[] {(byte)((i) & 0xFF),
                               (byte)((i >> 8) & 0xFF),
                               (byte)((i >> 16) & 0xFF),
                               (byte)((i >> 24) & 0xFF),};
        }

        public static byte[] Uint32Arr2Bytes(UInt32[] arr)
        {
            // Each element takes four consecutive little-endian bytes, so {1, 2} gives 01 00 00 00
            // 02 00 00 00.
            byte[] tempbyte = new byte[arr.Length * 4];

            int cnt = 0;
            for (int i = 0; i < arr.Length; i++)
            {
                tempbyte[cnt++] = (byte)(arr[i] & 0xFF);
                tempbyte[cnt++] = (byte)((arr[i] >> 8) & 0xFF);
                tempbyte[cnt++] = (byte)((arr[i] >> 16) & 0xFF);
                tempbyte[cnt++] = (byte)((arr[i] >> 24) & 0xFF);
            }
            return tempbyte;
        }


        /// <summary>
        /// 将整数转换成byte数组
        /// </summary>
        /// <param name="i"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        public static byte[] Int2Bytes(int i, int count)
        {
            // A count of zero or less gives null rather than an empty array.
            if (count <= 0) return null;

            byte[] tempbyte = new byte[] { (byte)((i >> 24) & 0xFF),
                               (byte)((i >> 16) & 0xFF),
                               (byte)((i >> 8) & 0xFF),
                               (byte)(i & 0xFF) };
            byte[] need = new byte[count];
            // The method keeps the last count bytes of the big-endian form, meaning the low-order
            // ones. For 0x12345678 with count 2, the result is {0x56, 0x78}. A count above 4 makes
            // the source index negative, and Array.Copy throws.
            Array.Copy(tempbyte, 4 - count, need, 0, count);
            return need;
        }

        /// <summary>
        /// 将byte数组转换成int型数字
        /// </summary>
        /// <param name="bytes"></param>
        /// <returns></returns>
        public static int Bytes2Int(byte[] bytes)
        {
            // The method accepts between one and four bytes, read most significant first. For
            // example, {0x01, 0x02} gives 258.
            if (bytes.Length > 4 || bytes.Length < 1) throw new Exception("请输入长度在1~4的字节数组");

            int value = 0;
            for (int i = 0; i < bytes.Length; i++)
            {
                // The first byte is shifted furthest left. With four bytes and a first byte of
                // 0x80 or more, the sign bit is set and the result is negative.
                value |= ((bytes[i] & 0xFF) << ((bytes.Length - i - 1) * 8));
            }

            return value;
        }

        /// <summary>
        /// 整数转串
        /// </summary>
        /// <param name="i"></param>
        /// <returns></returns>
        public static string Int2String(int i)
        {
            return Convert.ToString(i);
        }

        /// <summary>
        /// 串转整数
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static int String2Int(string str)
        {
            // Convert.ToInt32 returns 0 for a null string and throws on text that is not a decimal
            // number.
            return Convert.ToInt32(str);
        }

        #region 字符串与16进制字符串互转
        /// <summary>
        /// 字符串转16进制字符串
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public static string String2Hex(string input)
        {
            char[] values = input.ToCharArray();
            StringBuilder builder = new StringBuilder(input.Length * 3);

            foreach (char c in values)
            {
                // 将字符通过Unicode编码转换成数字，再将10进制数字转换成16进制字符
                int temp = Convert.ToInt32(c);
                // Each char's UTF-16 code is written with at least two digits, so "A" gives "41".
                // A char above 0xFF gives three or four digits, which leaves the output without a
                // fixed width per char.
                builder.Append(Convert.ToString(temp, 16).PadLeft(2, '0'));
            }
            return builder.ToString().ToUpper();
        }
        #endregion

        #region 字节与十六进制字符串互转
        /// <summary>
        /// 字节转16进制字符串
        /// </summary>
        /// <param name="b"></param>
        /// <returns></returns>
        public static string Byte2Hex(byte b)
        {
            // "X" formats in uppercase without padding, so 0x05 first becomes "5" and is then
            // padded to "05".
            string s = String.Format("{0:X}", b);
            if (s.Length < 2)
            {
                s = "0" + s;
            }
            return s;
        }

        /// <summary>
        /// 十六进制字符串转字节
        /// </summary>
        /// <param name="hex"></param>
        /// <returns></returns>
        public static byte Hex2Byte(string hex)
        {
            // NumberStyles.HexNumber accepts bare hex digits with surrounding whitespace. It does
            // not accept a "0x" prefix or a sign.
            return (byte)int.Parse(hex, NumberStyles.HexNumber);
        }
        #endregion

        #region 数组合并
        /// <summary>
        ///  合并两个数组
        /// </summary>
        /// <param name="origin"></param>
        /// <param name="appendBytes"></param>
        /// <returns></returns>
        public static byte[] Append(byte[] origin, byte[] appendBytes)
        {
            // When either array is null or empty, the other array is returned itself rather than a
            // copy. When both are null, the result is null.
            if (origin == null || origin.Length == 0)
            {
                return appendBytes;
            }
            else if (appendBytes == null || appendBytes.Length == 0)
            {
                return origin;
            }
            byte[] nb = new byte[origin.Length + appendBytes.Length];
            Array.Copy(origin, 0, nb, 0, origin.Length);
            Array.Copy(appendBytes, 0, nb, origin.Length, appendBytes.Length);
            return nb;
        }
        #endregion

        #region 数组截取
        /// <summary>
        /// 截取字节数组
        /// </summary>
        /// <param name="origin"></param>
        /// <param name="index"></param>
        /// <param name="len"></param>
        /// <returns></returns>
        public static byte[] SubBytes(byte[] origin, int index, int len)
        {
            // Null marks each case with nothing to return: a non-positive length, a null source,
            // or a start index at or past the end.
            if (len <= 0) return null;
            if (origin == null) return null;
            // A negative start index is clamped to 0.
            if (index <= 0) index = 0;
            if (index >= origin.Length) return null;
            // A length running past the end is cut short. For example, with a 10-byte source,
            // index 8 and length 5 give 2 bytes.
            if (index + len > origin.Length) len = origin.Length - index;
            byte[] nb = new byte[len];
            Array.Copy(origin, index, nb, 0, len);
            return nb;
        }
        #endregion
    }
}
