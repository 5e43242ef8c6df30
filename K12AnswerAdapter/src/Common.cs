using System;
using System.Linq;
using System.Text;

namespace K12AnswerAdapter
{
    /// <summary>
    /// 报文组包、编码转换和字模工具
    /// </summary>
    public class Common
    {
        /// <summary>
        /// 组成一个64字节的报文：A0 E0 地址(6) data(data[0]为其后字节数) CRC8(data) DE AF，其余补0，
        /// 与基站上行报文的格式相同
        /// </summary>
        public static byte[] BuildCommand(byte[] mac_address, byte[] data)
        {
            byte[] pkg = new byte[64];
            pkg[0] = 0xA0;
            pkg[1] = 0xE0;
            Array.Copy(mac_address, 0, pkg, 2, 6);
            Array.Copy(data, 0, pkg, 8, data.Length);
            pkg[8 + data.Length] = new CRC8Calc(CRC8_POLY.CRC8_CCITT).Checksum(data);
            pkg[9 + data.Length] = 0xDE;
            pkg[10 + data.Length] = 0xAF;
            return pkg;
        }

        public static byte[] StringConvertToByte(string str, string encoding)
        {
            return Encoding.GetEncoding(encoding).GetBytes(str);
        }

        /// <summary>
        /// 字节转字符串，去掉定长字段末尾补的0
        /// </summary>
        public static string ByteConvertToString(byte[] data, string encoding)
        {
            return Encoding.GetEncoding(encoding).GetString(data).TrimEnd('\0');
        }

        public static string ByteConvertToHexStr(byte[] data, char split)
        {
            return string.Join(split.ToString(), data.Select(p => p.ToString("X2")));
        }

        /// <summary>
        /// 两个字节数组内容相同；有一个为空（null或长度0）时不相同
        /// </summary>
        public static bool CompareBytes(byte[] data1, byte[] data2)
        {
            if (data1 == null || data2 == null || data1.Length == 0)
            {
                return false;
            }
            return data1.SequenceEqual(data2);
        }

        /// <summary>
        /// flag 为 false：取姓名中答题器字库没有、要下载字模的字（GBK有而GB2312没有的生僻字）；
        /// flag 为 true：取整个姓名，去掉GBK编码不了的字
        /// </summary>
        public static string GetConvertFontName(string name, bool flag)
        {
            StringBuilder sb = new StringBuilder();
            foreach (char c in name)
            {
                byte[] code = StringConvertToByte(c.ToString(), "gbk");
                bool unknown = code.Length == 1 && code[0] == 0x3F && c != '?';
                bool rare = code.Length == 2 && (code[0] < 0xA1 || code[1] < 0xA1);
                if (flag ? !unknown : rare)
                {
                    sb.Append(c);
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// 从 GBK 16x16 点阵字库（gbk.dzk）取一个字的32字节字模（逐行，每行2字节，高位在左）
        /// </summary>
        public static byte[] FindMatrixFromGBK(string oneChar)
        {
            byte[] code = StringConvertToByte(oneChar, "gbk");
            int high = code[0] - 0x81;
            int low = code[1] < 0x80 ? code[1] - 0x40 : code[1] - 0x41;
            byte[] matrix = new byte[32];
            Array.Copy(BaseManager.GetInstance().FontLib, (high * 190 + low) * 32, matrix, 0, 32);
            return matrix;
        }

        /// <summary>
        /// 逐行字模转成答题器用的逐列字模：每列2字节（上8点、下8点），高位在上
        /// </summary>
        public static byte[] ColPositiveMatrix(byte[] matrix)
        {
            byte[] result = new byte[32];
            for (int x = 0; x < 16; x++)
            {
                for (int y = 0; y < 16; y++)
                {
                    if ((matrix[y * 2 + x / 8] & (0x80 >> (x % 8))) != 0)
                    {
                        result[x * 2 + y / 8] |= (byte)(0x80 >> (y % 8));
                    }
                }
            }
            return result;
        }
    }
}
