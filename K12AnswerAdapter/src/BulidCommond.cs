/*
 * Builds the byte packets sent to answer devices. Each static method checks its arguments and
 * fills a payload whose byte 0 holds the payload length minus one and whose byte 1 holds an
 * opcode. It then passes the target address and the payload to Common.BuildCommand and returns
 * that result unchanged. The outcome is reported through the out status, and when any check fails
 * the method returns null without building anything. The methods share no state and can be called
 * in any order; only Bulid_CMD_CMDL_NEW calls another member, CorrcetTypeByte. Text fields are
 * encoded through Common.StringConvertToByte as gbk, gb2312 or us-ascii, and a field shorter than
 * its slot is left zero-padded.
 */
using System;
using System.Linq;
using System.Text;

namespace K12AnswerAdapter
{
    /// <summary>
    /// Every builder follows one pattern. Status starts as CMD_OK and each later check may
    /// overwrite it, so when several checks fail the last one decides the code: a bad address plus
    /// a bad name reports CMD_ERROR_DATA. The checks do not stop early. Where a builder takes
    /// mac_address, a null value throws NullReferenceException on its Length, except in
    /// Bulid_CMD_DLHZ, which catches it.
    /// </summary>
    public class BulidCommond
    {
        /// <summary>
        /// Acknowledgement packet with the three-byte payload [2, 0xFF, command_id].
        /// </summary>
        public static byte[] Bulid_CMD_ACKO(out BulidCmdStatus status, byte[] mac_address, byte command_id)
        {
            status = BulidCmdStatus.CMD_OK;
            if (mac_address.Length != 6) status = BulidCmdStatus.CMD_ERROR_ADDRESS;
            if (status != BulidCmdStatus.CMD_OK) return null;
            byte[] data = new byte[3];
            data[0] = (byte)(data.Length - 1);
            data[1] = 0xFF;
            data[2] = command_id;
            byte[] pkg = Common.BuildCommand(mac_address, data);
            return pkg;
        }

        /// <summary>
        /// Error acknowledgement with the four-byte payload [3, 0xFE, command_id, error_code].
        /// </summary>
        public static byte[] Bulid_CMD_ACKE(out BulidCmdStatus status, byte[] mac_address, byte command_id, byte error_code)
        {

            status = BulidCmdStatus.CMD_OK;
            if (mac_address.Length != 6) status = BulidCmdStatus.CMD_ERROR_ADDRESS;
            if (status != BulidCmdStatus.CMD_OK) return null;
            byte[] data = new byte[4];
            data[0] = (byte)(data.Length - 1);
            data[1] = (byte)0xFE;
            data[2] = command_id;
            data[3] = error_code;
            byte[] pkg = Common.BuildCommand(mac_address, data);
            return pkg;
        }

        /// <summary>
        /// Two-byte payload [1, 0x21] that carries nothing beyond the address.
        /// </summary>
        public static byte[] Bulid_CMD_SIGC(out BulidCmdStatus status, byte[] mac_address)
        {
            status = BulidCmdStatus.CMD_OK;
            if (mac_address.Length != 6) status = BulidCmdStatus.CMD_ERROR_ADDRESS;
            if (status != BulidCmdStatus.CMD_OK) return null;
            byte[] data = new byte[2];
            data[0] = (byte)(data.Length - 1);
            data[1] = 0x21;
            byte[] pkg = Common.BuildCommand(mac_address, data);
            return pkg;
        }

        /// <summary>
        /// Work download with opcode 0x01. The name fills bytes 2–15 (at most 14 gbk bytes), the
        /// answer count goes at 16 and the answers start at 17, followed by uFlag and startNum as
        /// the last two bytes. A startNum below 255 stores one bit per answer; 255 or more stores
        /// one byte per answer.
        /// </summary>
        public static byte[] Bulid_CMD_WKDL(out BulidCmdStatus status, byte[] mac_address, string work_name, byte[] works, int uFlag, int startNum)
        {
            status = BulidCmdStatus.CMD_OK;
            if (mac_address.Length != 6) status = BulidCmdStatus.CMD_ERROR_ADDRESS;
            if (works.Length < 1 || works.Length > 100)
                status = BulidCmdStatus.CMD_ERROR_DATA;
            byte[] workNameArray = Common.StringConvertToByte(work_name, "gbk");
            if (workNameArray.Length > 14)
                status = BulidCmdStatus.CMD_ERROR_DATA;
            if (status != BulidCmdStatus.CMD_OK) return null;
            int len = 0;
            // Example: 10 answers with startNum 0 need ceil(10/8) = 2 bit bytes, so len = 17+2+2 =
            // 21 and data[0] = 20. With startNum 255 the same answers take 10 bytes and len = 29.
            if (startNum < 255)
                len = 17 + (int)Math.Ceiling(works.Length / 8.0) + 2;
            else
                len = 17 + works.Length + 2;
            byte[] data = new byte[len];
            data[0] = (byte)(len - 1);
            data[1] = 0x01;
            //截取作业名称
            Array.Copy(workNameArray, 0, data, 2, workNameArray.Length);
            //写入长度
            data[16] = (byte)works.Length;
            // bit counts down from 8 to 1 and one is the byte offset past index 17. Together they
            // place each answer at bit position (bit-1), starting with the most significant bit.
            byte bit = 8;
            byte one = 0x00;
            //写入作业答案
            if (startNum < 255)
            {
                for (int i = 0; i < works.Length; )
                {
                    // Answers are added into a zeroed byte, not ORed, so each value is expected to
                    // be 0 or 1. The first answer lands at 0x80 and the eighth at 0x01, after
                    // which bit resets and one moves to the next byte.
                    data[17 + one] += (byte)(works[i++] << (bit - 1));
                    bit--;
                    if (bit == 0)
                    {
                        bit = 8;
                        one++;
                    }
                }
                // A partial last byte leaves one pointing at it, so it is advanced here. With 10
                // answers one ends at 2, which puts uFlag at data[19] and startNum at data[20].
                if (works.Length % 8 > 0)
                {
                    one++;
                }
            }
            else
            {
                foreach (byte answer in works)
                {
                    data[17 + one] = answer;
                    one++;
                }
            }


            // Convert.ToByte throws OverflowException for a uFlag or startNum outside 0–255,
            // whereas the plain casts used elsewhere keep only the low eight bits.
            data[17 + one] = Convert.ToByte(uFlag);
            one++;
            data[17 + one] = Convert.ToByte(startNum);
            byte[] pkg = Common.BuildCommand(mac_address, data);
            return pkg;

        }

        /// <summary>
        /// 创建新的下发作业数据包（每4个按字节来计算）
        /// </summary>
        public static byte[] Bulid_CMD_WKDL_NEW(out BulidCmdStatus status, byte[] mac_address, string work_name, byte[] works, int update, int startNum)
        {
            // Two-bit variant of the work download with opcode 0x01. The name is encoded as
            // gb2312, and the limit of 76 answers caps the answer area at 19 bytes.
            status = BulidCmdStatus.CMD_OK;
            if (mac_address.Length != 6) status = BulidCmdStatus.CMD_ERROR_ADDRESS;
            if (works.Length < 1 || works.Length > 76)
                status = BulidCmdStatus.CMD_ERROR_DATA;
            byte[] workNameArray = Common.StringConvertToByte(work_name, "gb2312");
            if (workNameArray.Length > 14)
                status = BulidCmdStatus.CMD_ERROR_DATA;
            if (status != BulidCmdStatus.CMD_OK) return null;
            // Example: 6 answers give ceil(6/4) = 2 bytes, so len = 17+2+2 = 21. 76 answers give
            // 19 bytes and len = 38.
            int len = 0;
            len = 17 + (int)Math.Ceiling(works.Length / 4.0) + 2;//每4个字节算1位
            byte[] data = new byte[len];
            data[0] = (byte)(len - 1);
            data[1] = 0x01;
            //截取作业名称
            Array.Copy(workNameArray, 0, data, 2, workNameArray.Length);
            //写入长度
            data[16] = (byte)works.Length;
            byte bit = 8;
            byte one = 0x00;
            //写入作业答案
            for (int i = 0; i < works.Length; )
            {
                // Each answer occupies two bits: the first at bits 7–6 (shift 6), then 5–4, 3–2
                // and 1–0. Values are summed into the byte, so each must fit in 0–3 or it spills
                // into the neighbouring slot.
                data[17 + one] += (byte)(works[i++] << (bit - 2));
                bit -= 2;
                if (bit == 0)
                {
                    bit = 8;
                    one++;
                }
            }
            // As in the one-bit builder, a partial final byte moves one past it before update and
            // startNum are written.
            if (works.Length % 4 > 0)
            {
                one++;
            }

            data[17 + one] = Convert.ToByte(update);
            one++;
            data[17 + one] = Convert.ToByte(startNum);
            byte[] pkg = Common.BuildCommand(mac_address, data);
            return pkg;

        }
        /// <summary>
        /// 创建简易下发作业数据包
        /// </summary>
        /// <param name="course">课程编码【特殊码作为课程码保留】</param>
        /// <param name="work_name">作业名称【3码】</param>
        /// <param name="works">作业答案【不定长】只有那设置得分的时可以点对多，其他情况一对一，所以作业不能作为数组有改造的必要</param>
        public static byte[] Bulid_CMD_WKDL_NEW_NEW(out BulidCmdStatus status, byte[] mac_address,int course, string work_name, int count, byte[] works)
        {

            // Short-form work download with opcode 0x01. A fixed seven-byte header [len-1, 0x01,
            // course, three name bytes, count] is followed by works copied byte for byte, so the
            // caller must pass answers that are already packed.
            status = BulidCmdStatus.CMD_OK;
            if (mac_address.Length != 6) status = BulidCmdStatus.CMD_ERROR_ADDRESS;
            if (works.Length < 1 || works.Length > 100)
                status = BulidCmdStatus.CMD_ERROR_DATA;
            byte[] workNameArray = Common.StringConvertToByte(work_name, "us-ascii");
            if (workNameArray.Length > 3)
                status = BulidCmdStatus.CMD_ERROR_DATA;
            if (status != BulidCmdStatus.CMD_OK) return null;
            int len = 0;
            //序列号【1】+命令【1】+课程类型【1】+作业命名【3】+作业数量【1】+作业内容【不定】
            //课程类型是用来区分多次作业
            //作业内容不定长，但是是2位为一组点对点答案，0一个选项，1两个选项以此类推到3，其中特殊模式下点对多采用终端循环监测有效作答直到时间结束
            len = 1 + 1 + 1 + 3 + 1 + works.Length;
            
            // Example: 5 answer bytes give len = 12 and data[0] = 11, with the works filling
            // indices 7–11.
            byte[] data = new byte[len];
            int x = 0;
            //包含校验长度
            data[x++] = (byte)(len - 1);
            //包含按键命令
            data[x++] = 0x01;
            // The byte casts keep only the low eight bits of course and count, and count is not
            // compared with works.Length.
            data[x++] = (byte)course;
            //截取作业名称
            Array.Copy(workNameArray, 0, data, x, workNameArray.Length);
            // x always advances over the full three-byte name slot, so count sits at index 6 and a
            // name shorter than three bytes is zero-padded.
            x += 3;
            //写入长度
            data[x++] = (byte)count;
            //写入作业答案
            Array.Copy(works, 0, data, x, works.Length);
           

            // ToArray (LINQ) hands BuildCommand a copy of data rather than data itself.
            byte[] pkg = Common.BuildCommand(mac_address, data.ToArray());
            return pkg;

        }

        /// <summary>
        /// 擦除作业
        /// </summary>
        public static byte[] Bulid_CMD_CLWK(out BulidCmdStatus status, byte[] mac_address, string work_name)
        {
            // Clear-work packet with opcode 0x02. It is a 16-byte payload with data[0] = 15, and
            // bytes 2–15 carry the zero-padded gbk name.
            status = BulidCmdStatus.CMD_OK;
            if (mac_address.Length != 6) status = BulidCmdStatus.CMD_ERROR_ADDRESS;
            byte[] workNameArray = Common.StringConvertToByte(work_name, "gbk");
            if (workNameArray.Length > 14)
                status = BulidCmdStatus.CMD_ERROR_DATA;
            if (status != BulidCmdStatus.CMD_OK) return null;
            byte[] data = new byte[16];
            data[0] = (byte)(data.Length - 1);
            data[1] = 0x02;
            Array.Copy(workNameArray, 0, data, 2, workNameArray.Length);
            byte[] pkg = Common.BuildCommand(mac_address, data);
            return pkg;

        }

        /// <summary>
        /// 新擦除作业【删除】
        /// </summary>
        public static byte[] Bulid_CMD_CLWK_NEW(out BulidCmdStatus status, byte[] mac_address,int course, string work_name)
        {
            // Short-form clear-work packet with the six bytes [5, 0x02, course, three us-ascii
            // name bytes].
            status = BulidCmdStatus.CMD_OK;
            if (mac_address.Length != 6) status = BulidCmdStatus.CMD_ERROR_ADDRESS;
            byte[] workNameArray = Common.StringConvertToByte(work_name, "us-ascii");
            if (workNameArray.Length > 3)
                status = BulidCmdStatus.CMD_ERROR_DATA;
            if (status != BulidCmdStatus.CMD_OK) return null;
            byte[] data = new byte[3+3];
            int x = 0;
            //包含校验长度
            data[x++] = (byte)(data.Length - 1);
            //包含命令【2】表示擦除作业
            data[x++] = 0x02;
            data[x++] = (byte)course;
            //作业名称
            Array.Copy(workNameArray, 0, data, x, workNameArray.Length);
            byte[] pkg = Common.BuildCommand(mac_address, data);
            return pkg;

        }

        /// <summary>
        /// Opcode 0x04 packet in two shapes chosen by startNum. When startNum is 0xFF, 1–100
        /// answers are appended one byte each after the 19-byte header. For any other value 1–19
        /// answers are accepted, but only their count is written.
        /// </summary>
        public static byte[] Bulid_CMD_GDDL(out BulidCmdStatus status, byte[] mac_address, string work_name, byte[] works, int uFlag, int startNum)
        {
            status = BulidCmdStatus.CMD_OK;
            if (mac_address.Length != 6) status = BulidCmdStatus.CMD_ERROR_ADDRESS;
            byte[] workNameArray = Common.StringConvertToByte(work_name, "gbk");
            if (workNameArray.Length > 14)
                status = BulidCmdStatus.CMD_ERROR_DATA;
            if (startNum == 0xFF)
            {
                if (works.Count() < 1 || works.Count() > 100)
                    status = BulidCmdStatus.CMD_ERROR_DATA;
            }
            else
            {
                if (works.Count() < 1 || works.Count() > 19)
                    status = BulidCmdStatus.CMD_ERROR_DATA;
            }
            if (status != BulidCmdStatus.CMD_OK) return null;
            // Example: startNum 0xFF with 5 answers gives len = 24, data[0] = 23 and answers at
            // 19–23. Any other startNum keeps len = 19 whatever the answer count.
            int len = 19;
            if (startNum == 0xFF)
            {
                len = 19 + works.Length;
            }
            byte[] data = new byte[len];
            data[0] = (byte)(data.Length - 1);
            data[1] = 0x04;
            Array.Copy(workNameArray, 0, data, 2, workNameArray.Length);
            data[16] = (byte)works.Count();
            // found is a running index that is pre-incremented, so uFlag goes to 17, startNum to
            // 18 and the answers start at 19.
            byte found = 16;

            data[++found] = Convert.ToByte(uFlag);
            data[++found] = Convert.ToByte(startNum);

            if (startNum == 0xFF)
            {
                foreach (byte answer in works)
                {
                    data[++found] = answer;
                }
            }

            byte[] pkg = Common.BuildCommand(mac_address, data);
            return pkg;
        }

        /// <summary>
        /// Opcode 0x04 packet with one bit per answer. The gb2312 name fills 2–15, the count goes
        /// at 16, update at 17, startNum at 18, and the packed answers start at 19.
        /// </summary>
        public static byte[] Bulid_CMD_GDDL_NEW(out BulidCmdStatus status, byte[] mac_address, string work_name, byte[] works, int update, int startNum)
        {
            status = BulidCmdStatus.CMD_OK;
            if (mac_address.Length != 6) status = BulidCmdStatus.CMD_ERROR_ADDRESS;
            byte[] workNameArray = Common.StringConvertToByte(work_name, "gb2312");
            if (workNameArray.Length > 14)
                status = BulidCmdStatus.CMD_ERROR_DATA;

            if (works.Length < 1 || works.Length > 100)
                status = BulidCmdStatus.CMD_ERROR_DATA;

            if (status != BulidCmdStatus.CMD_OK) return null;
            int len = 18;
            // Example: 10 answers give len = 19 + ceil(10/8) = 21 and data[0] = 20. The first
            // eight answers fill data[19] from its top bit down, and the last two take the top two
            // bits of data[20].
            len = 19 + (int)Math.Ceiling(works.Length / 8.0);
            byte[] data = new byte[len];
            data[0] = (byte)(data.Length - 1);
            data[1] = 0x04;
            Array.Copy(workNameArray, 0, data, 2, workNameArray.Length);
            data[16] = (byte)works.Count();
            byte bits = 16;

            data[++bits] = Convert.ToByte(update);
            data[++bits] = Convert.ToByte(startNum);
            // bits is used as a byte index, and this increment moves it past startNum to the first
            // answer byte. bit counts the positions still free in that byte.
            bits++;
            byte bit = 8;
            for (int i = 0; i < works.Length; )
            {
                // As in the one-bit work builder, answers are summed into the byte, so any value
                // other than 0 or 1 overlaps the neighbouring positions.
                data[bits] += (byte)(works[i++] << (bit - 1));
                bit--;
                if (bit == 0)
                {
                    bit = 8;
                    bits++;
                }
            }

            byte[] pkg = Common.BuildCommand(mac_address, data);
            return pkg;
        }

        /// <summary>
        ///  下发简易习题
        /// </summary>
        /// <param name="course">课程编码【特殊码作为课程码保留】</param>
        /// <param name="work_name">习题名称【3码】</param>
        /// <param name="count">习题数量</param>
        /// <param name="works">习题内容【不定长】只有那设置得分的时可以点对多，其他情况一对一，所以习题不能作为数组有改造的必要</param>
        public static byte[] Bulid_CMD_GDDL_NEW_NEW(out BulidCmdStatus status, byte[] mac_address, int course, string work_name, int count, byte[] works)
        {
            // Short form of opcode 0x04. It uses the same seven-byte header and byte-for-byte
            // works copy as the short work download, with course at index 2 and count at index 6.
            status = BulidCmdStatus.CMD_OK;
            if (mac_address.Length != 6) status = BulidCmdStatus.CMD_ERROR_ADDRESS;

            if (works.Length < 1 || works.Length > 100)
                status = BulidCmdStatus.CMD_ERROR_DATA;
            byte[] workNameArray = Common.StringConvertToByte(work_name, "us-ascii");
            if (workNameArray.Length > 3)
                status = BulidCmdStatus.CMD_ERROR_DATA;
            if (status != BulidCmdStatus.CMD_OK) return null;
            var len = 0;
            //序列号【1】+命令【1】+课程编码【1】+习题名称【3】+习题数量【1】+习题内容【X】
            //课程类型是用来区分多次作业
            //习题内容不定长，但是是2位为一组点对点答案，0一个选项，1两个选项以此类推到3，其中特殊模式下点对多采用终端循环监测有效作答直到时间结束
            len = 1 + 1 + 1 + 3 + 1 + works.Length;

            // Example: 3 answer bytes give len = 10 and data[0] = 9.
            byte[] data = new byte[len];
            int x = 0;
            //包含校验长度
            data[x++] = (byte)(data.Length - 1);
            //包含按键命令
            data[x++] = 0x04;
            data[x++] = (byte)course;
            //截取作业名称
            Array.Copy(workNameArray, 0, data, x, workNameArray.Length);
            x += 3;
            //写入长度
            data[x++] = (byte)count;
            //写入作业答案
            Array.Copy(works, 0, data, x, works.Length);


            byte[] pkg = Common.BuildCommand(mac_address, data.ToArray());
            return pkg;

        }

        /// <summary>
        /// Opcode 0x05 packet carrying only the gbk name in a 16-byte payload, laid out like the
        /// clear-work packet.
        /// </summary>
        public static byte[] Bulid_CMD_RCGD(out BulidCmdStatus status, byte[] mac_address, string work_name)
        {
            status = BulidCmdStatus.CMD_OK;
            if (mac_address.Length != 6) status = BulidCmdStatus.CMD_ERROR_ADDRESS;
            byte[] workNameArray = Common.StringConvertToByte(work_name, "gbk");
            if (workNameArray.Length > 14)
                status = BulidCmdStatus.CMD_ERROR_DATA;
            if (status != BulidCmdStatus.CMD_OK) return null;
            byte[] data = new byte[16];
            data[0] = (byte)(data.Length - 1);
            data[1] = 0x05;
            Array.Copy(workNameArray, 0, data, 2, workNameArray.Length);
            byte[] pkg = Common.BuildCommand(mac_address, data);
            return pkg;

        }

        /// <summary>
        /// 新的批改作业
        /// </summary>
        public static byte[] Bulid_CMD_RCGD_NEW(out BulidCmdStatus status, byte[] mac_address,int course, string work_name)
        {
            // Six-byte short form [5, 0x05, course, three name bytes]; it carries no answers.
            status = BulidCmdStatus.CMD_OK;
            if (mac_address.Length != 6) status = BulidCmdStatus.CMD_ERROR_ADDRESS;
            byte[] workNameArray = Common.StringConvertToByte(work_name, "us-ascii");
            if (workNameArray.Length > 3)
                status = BulidCmdStatus.CMD_ERROR_DATA;
            if (status != BulidCmdStatus.CMD_OK) return null;
            byte[] data = new byte[3 + 3];
            int x = 0;
            //包含校验长度
            data[x++] = (byte)(data.Length - 1);
            //包含命令[5批改]，批改的时候不需要传答案过去，学生端会自动上传答案批改
            data[x++] = 0x05;
            data[x++] = (byte)course;
            Array.Copy(workNameArray, 0, data, x, workNameArray.Length);
            byte[] pkg = Common.BuildCommand(mac_address, data);
            return pkg;
        }

        /// <summary>
        /// 创建下发测验的命令
        /// </summary>
        /// <param name="check">校验方式:0不批改 1批改 2全部提交</param>
        /// <param name="work_no">测验号【位置号？】</param>
        public static byte[] Bulid_CMD_CMDL(out BulidCmdStatus status, byte[] mac_address, int check, int work_no, string time)
        {

            // Opcode 0x07 packet of ten bytes: check at 2, work_no at 3 (checked to lie in 0–255),
            // and up to six us-ascii time characters at 4–9.
            status = BulidCmdStatus.CMD_OK;
            if (mac_address.Length != 6) status = BulidCmdStatus.CMD_ERROR_ADDRESS;
            if (work_no < 0 || work_no > 255)
                status = BulidCmdStatus.CMD_ERROR_DATA;
            byte[] timeArray = Common.StringConvertToByte(time, "us-ascii");
            if (timeArray.Length > 6)
                status = BulidCmdStatus.CMD_ERROR_DATA;
            if (status != BulidCmdStatus.CMD_OK) return null;
            byte[] data = new byte[10];
            data[0] = (byte)(data.Length - 1);
            data[1] = 0x07;
            // check has no range check, and the cast keeps only its low byte.
            data[2] = (byte)check;
            data[3] = (byte)work_no;
            Array.Copy(timeArray, 0, data, 4, timeArray.Length);
            byte[] pkg = Common.BuildCommand(mac_address, data);
            return pkg;
        }

        /// <summary>
        /// 创建下发课堂练习命令【新课程】
        /// </summary>
        /// <param name="qtype">批改类型【0自由批改】【1必须批改】</param>
        /// <param name="ctype">提交类型【0自由提交】【1必须提交】</param>
        public static byte[] Bulid_CMD_CMDL_NEW(out BulidCmdStatus status, byte[] mac_address, int qtype, int ctype, int work_no, string time)
        {
            // Same ten-byte 0x07 layout as Bulid_CMD_CMDL, except that byte 2 packs qtype and
            // ctype into one byte through CorrcetTypeByte.
            status = BulidCmdStatus.CMD_OK;
            if (mac_address.Length != 6) status = BulidCmdStatus.CMD_ERROR_ADDRESS;
            if (work_no < 0 || work_no > 255)
                status = BulidCmdStatus.CMD_ERROR_DATA;
            byte[] timeArray = Common.StringConvertToByte(time, "us-ascii");
            if (timeArray.Length > 6)
                status = BulidCmdStatus.CMD_ERROR_DATA;
            if (status != BulidCmdStatus.CMD_OK) return null;
            byte[] data = new byte[10];
            data[0] = (byte)(data.Length - 1);
            data[1] = 0x07;
            data[2] = CorrcetTypeByte(qtype, ctype);
            data[3] = (byte)work_no;
            Array.Copy(timeArray, 0, data, 4, timeArray.Length);
            byte[] pkg = Common.BuildCommand(mac_address, data);
            return pkg;
        }

        public static byte[] Bulid_CMD_EXDL(out BulidCmdStatus status, byte[] mac_address, byte work, int number, string time)
        {
            // Opcode 0x09 packet: work at 2, number at 3, and time at 4–9. Convert.ToByte throws
            // when number is outside 0–255.
            status = BulidCmdStatus.CMD_OK;
            if (mac_address.Length != 6) status = BulidCmdStatus.CMD_ERROR_ADDRESS;
            byte[] timeArray = Common.StringConvertToByte(time, "us-ascii");
            if (timeArray.Length > 6)
                status = BulidCmdStatus.CMD_ERROR_DATA;
            if (status != BulidCmdStatus.CMD_OK) return null;
            byte[] data = new byte[10];
            data[0] = (byte)(data.Length - 1);
            data[1] = 0x09;
            data[2] = (byte)work;
            data[3] = Convert.ToByte(number);
            Array.Copy(timeArray, 0, data, 4, timeArray.Length);
            byte[] pkg = Common.BuildCommand(mac_address, data);
            return pkg;
        }

        public static byte[] Bulid_CMD_HOME(out BulidCmdStatus status, byte[] mac_address)
        {
            // Two-byte opcode 0x12 packet.
            status = BulidCmdStatus.CMD_OK;
            if (mac_address.Length != 6) status = BulidCmdStatus.CMD_ERROR_ADDRESS;
            if (status != BulidCmdStatus.CMD_OK) return null;
            byte[] data = new byte[2];
            data[0] = (byte)(data.Length - 1);
            data[1] = 0x12;
            byte[] pkg = Common.BuildCommand(mac_address, data);
            return pkg;
        }

        public static byte[] Bulid_CMD_GTBI(out BulidCmdStatus status)
        {
            // Takes no address; BuildCommand receives a newly allocated six-byte array instead.
            status = BulidCmdStatus.CMD_OK;
            if (status != BulidCmdStatus.CMD_OK) return null;
            byte[] data = new byte[2];
            data[0] = (byte)(data.Length - 1);
            data[1] = 0x0d;
            byte[] mac_address = new byte[6];
            byte[] pkg = Common.BuildCommand(mac_address, data);
            return pkg;
        }

        public static byte[] Bulid_CMD_STBC(out BulidCmdStatus status, byte channel, byte[] power)
        {
            // channel must be 0–31, and power must be non-null with at most two bytes. Two bytes
            // are then copied from power into indices 3–4.
            status = BulidCmdStatus.CMD_OK;
            if (channel < 0 || channel > 31) status = BulidCmdStatus.CMD_ERROR_DATA;
            if (power == null || power.Length < 0 || power.Length > 2)
                status = BulidCmdStatus.CMD_ERROR_DATA;
            if (status != BulidCmdStatus.CMD_OK) return null;
            byte[] data = new byte[5];
            data[0] = (byte)(data.Length - 1);
            data[1] = 0x0f;
            data[2] = (byte)channel;
            Array.Copy(power, 0, data, 3, 2);
            // As in Bulid_CMD_GTBI, the packet is built with a newly allocated six-byte address.
            byte[] mac_address = new byte[6];
            byte[] pkg = Common.BuildCommand(mac_address, data);
            return pkg;
        }

        public static byte[] Bulid_CMD_STBI(out BulidCmdStatus status, byte[] mac_address, string production_date, string base_name, int repeatTime)
        {
            // Opcode 0x20 packet of 25 bytes. The target address is also copied into the payload
            // at 2–7, the date must be exactly 8 us-ascii bytes at 8–15, the base name up to 8
            // bytes goes at 16–23, and repeatTime (1–30) goes at 24.
            status = BulidCmdStatus.CMD_OK;
            if (mac_address.Length != 6) status = BulidCmdStatus.CMD_ERROR_ADDRESS;
            byte[] dateArray = Common.StringConvertToByte(production_date, "us-ascii");
            if (dateArray.Length != 8) status = BulidCmdStatus.CMD_ERROR_DATA;
            byte[] baseNameArray = Common.StringConvertToByte(base_name, "us-ascii");
            if (baseNameArray.Length > 8) status = BulidCmdStatus.CMD_ERROR_DATA;
            if (repeatTime < 1 || repeatTime > 30) status = BulidCmdStatus.CMD_ERROR_DATA;
            if (status != BulidCmdStatus.CMD_OK) return null;
            byte[] data = new byte[25];
            data[0] = (byte)(data.Length - 1);
            data[1] = 0x20;
            Array.Copy(mac_address, 0, data, 2, 6);
            Array.Copy(dateArray, 0, data, 8, dateArray.Length);
            Array.Copy(baseNameArray, 0, data, 16, baseNameArray.Length);
            data[24] = Convert.ToByte(repeatTime);
            byte[] pkg = Common.BuildCommand(mac_address, data);
            return pkg;
        }

        public static byte[] Bulid_CMD_GTSI(out BulidCmdStatus status, byte[] mac_address)
        {
            // Two-byte opcode 0x10 packet.
            status = BulidCmdStatus.CMD_OK;
            if (mac_address.Length != 6) status = BulidCmdStatus.CMD_ERROR_ADDRESS;
            if (status != BulidCmdStatus.CMD_OK) return null;
            byte[] data = new byte[2];
            data[0] = (byte)(data.Length - 1);
            data[1] = 0x10;
            byte[] pkg = Common.BuildCommand(mac_address, data);
            return pkg;
        }

        public static byte[] Bulid_CMD_STNO(out BulidCmdStatus status, byte[] mac_address, string stno, string idno, string name)
        {
            // Opcode 0x0b packet of 34 bytes, each field zero-padded: student number (at most 6
            // bytes) at 2–7, id (at most 18) at 8–25, and name (at most 8 gbk bytes) at 26–33.
            status = BulidCmdStatus.CMD_OK;
            if (mac_address.Length != 6) status = BulidCmdStatus.CMD_ERROR_ADDRESS;
            // Encoding.ASCII turns characters outside ASCII into '?'. Such input therefore counts
            // as one byte per character and passes the length check instead of failing.
            byte[] snoArray = Encoding.ASCII.GetBytes(stno);
            byte[] idArray = Encoding.ASCII.GetBytes(idno);
            if (snoArray.Length > 6 || idArray.Length > 18)
                status = BulidCmdStatus.CMD_ERROR_DATA;
            // The eight-byte limit applies to the bytes produced after Common.GetConvertFontName,
            // not to the raw name.
            byte[] nameArray = Common.StringConvertToByte(Common.GetConvertFontName(name, true), "gbk");
            if (nameArray.Length > 8)
                status = BulidCmdStatus.CMD_ERROR_DATA;
            if (status != BulidCmdStatus.CMD_OK) return null;
            byte[] data = new byte[2 + 6 + 18 + 8];
            data[0] = (byte)(data.Length - 1);
            data[1] = 0x0b;
            Array.Copy(snoArray, 0, data, 2, snoArray.Length);
            Array.Copy(idArray, 0, data, 2 + 6, idArray.Length);
            Array.Copy(nameArray, 0, data, 2 + 6 + 18, nameArray.Length);
            byte[] pkg = Common.BuildCommand(mac_address, data);
            return pkg;
        }

        public static byte[] Bulid_CMD_DLHZ(out BulidCmdStatus status, byte[] mac_address, string name)
        {
            // The only builder wrapped in try/catch. Any exception, including a null argument or a
            // failing font lookup, ends with CMD_ERROR_DATA, a stack trace on the debug output,
            // and a null return.
            try
            {
                status = BulidCmdStatus.CMD_OK;
                if (mac_address.Length != 6) status = BulidCmdStatus.CMD_ERROR_ADDRESS;
                // Exactly one character is accepted. Two gbk bytes are copied to indices 2–3, so
                // an encoding shorter than two bytes makes Array.Copy throw, and the catch handles
                // it.
                if (name.Length != 1) status = BulidCmdStatus.CMD_ERROR_DATA;
                if (status != BulidCmdStatus.CMD_OK) return null;
                byte[] data = null;
                byte[] nameArray = Common.StringConvertToByte(name, "gbk");
                byte[] font_matrix = Common.FindMatrixFromGBK(name);
                font_matrix = Common.ColPositiveMatrix(font_matrix);
                // The matrix from Common.ColPositiveMatrix must be non-null and exactly 32 bytes.
                // It fills indices 4–35 of the 36-byte payload, whose data[0] is 35.
                if (font_matrix != null && font_matrix.Length == 32)
                {
                    data = new byte[36];
                    data[0] = (byte)(data.Length - 1);
                    data[1] = 0x0c;
                    Array.Copy(nameArray, 0, data, 2, 2);
                    Array.Copy(font_matrix, 0, data, 4, 32);
                }
                else
                {
                    status = BulidCmdStatus.CMD_ERROR_DATA;
                    return null;
                }
                byte[] pkg = Common.BuildCommand(mac_address, data);
                return pkg;
            }
            catch (Exception ex)
            {
                status = BulidCmdStatus.CMD_ERROR_DATA;
                System.Diagnostics.Debug.WriteLine(ex.StackTrace);
                return null;
            }
        }

        public static byte[] Bulid_CMD_GTUI(out BulidCmdStatus status, byte[] mac_address)
        {
            // Two-byte opcode 0x15 packet.
            status = BulidCmdStatus.CMD_OK;
            if (mac_address.Length != 6) status = BulidCmdStatus.CMD_ERROR_ADDRESS;
            if (status != BulidCmdStatus.CMD_OK) return null;
            byte[] data = new byte[2];
            data[0] = (byte)(data.Length - 1);
            data[1] = 0x15;
            byte[] pkg = Common.BuildCommand(mac_address, data);
            return pkg;
        }

        public static byte[] Bulid_CMD_STDI(out BulidCmdStatus status, byte[] mac_address, byte[] new_address, string device_sn, string dateTime)
        {
            // Opcode 0x17 packet of 29 bytes: device_sn of exactly 13 us-ascii bytes at 2–14,
            // new_address at 15–20, and dateTime up to 8 bytes at 21–28. A new_address of the
            // wrong length reports CMD_ERROR_DATA, not CMD_ERROR_ADDRESS.
            status = BulidCmdStatus.CMD_OK;
            if (mac_address.Length != 6) status = BulidCmdStatus.CMD_ERROR_ADDRESS;
            if (new_address.Length != 6) status = BulidCmdStatus.CMD_ERROR_DATA;
            byte[] device_snArray = Common.StringConvertToByte(device_sn, "us-ascii");
            if (device_snArray.Length != 13) status = BulidCmdStatus.CMD_ERROR_DATA;
            byte[] dateTimeArray = Common.StringConvertToByte(dateTime, "us-ascii");
            if (dateTimeArray.Length > 8) status = BulidCmdStatus.CMD_ERROR_DATA;
            if (status != BulidCmdStatus.CMD_OK) return null;
            byte[] data = new byte[29];
            data[0] = (byte)(data.Length - 1);
            data[1] = 0x17;
            Array.Copy(device_snArray, 0, data, 2, device_snArray.Length);
            Array.Copy(new_address, 0, data, 15, 6);
            Array.Copy(dateTimeArray, 0, data, 21, dateTimeArray.Length);
            byte[] pkg = Common.BuildCommand(mac_address, data);
            return pkg;
        }

        public static byte[] Bulid_CMD_CSRS(out BulidCmdStatus status, byte[] mac_address, byte[] base_address, string base_name, int channel, int sign_status)
        {
            // Opcode 0x23 packet of 18 bytes: six bytes of base_address at 2–7, the base name up
            // to 8 bytes at 8–15, and channel and sign_status at 16–17. Those last two go through
            // Convert.ToByte, which throws outside 0–255.
            status = BulidCmdStatus.CMD_OK;
            if (mac_address.Length != 6) status = BulidCmdStatus.CMD_ERROR_ADDRESS;
            byte[] baseNameArray = Common.StringConvertToByte(base_name, "us-ascii");
            if (baseNameArray.Length > 8) status = BulidCmdStatus.CMD_ERROR_DATA;
            if (status != BulidCmdStatus.CMD_OK) return null;
            byte[] data = new byte[18];
            data[0] = (byte)(data.Length - 1);
            data[1] = 0x23;
            Array.Copy(base_address, 0, data, 2, 6);
            Array.Copy(baseNameArray, 0, data, 8, baseNameArray.Length);
            data[16] = Convert.ToByte(channel);
            data[17] = Convert.ToByte(sign_status);
            byte[] pkg = Common.BuildCommand(mac_address, data);
            return pkg;
        }

        public static byte[] Bulid_CMD_BDOK(out BulidCmdStatus status, byte[] mac_address)
        {
            // Two-byte opcode 0x24 packet.
            status = BulidCmdStatus.CMD_OK;
            if (mac_address.Length != 6) status = BulidCmdStatus.CMD_ERROR_ADDRESS;
            if (status != BulidCmdStatus.CMD_OK) return null;
            byte[] data = new byte[2];
            data[0] = (byte)(data.Length - 1);
            data[1] = 0x24;
            byte[] pkg = Common.BuildCommand(mac_address, data);
            return pkg;
        }

        public static byte[] Bulid_CMD_WCMD(out BulidCmdStatus status, byte[] mac_address, byte time)
        {
            // Three-byte opcode 0x25 packet carrying time at index 2.
            status = BulidCmdStatus.CMD_OK;
            if (mac_address.Length != 6) status = BulidCmdStatus.CMD_ERROR_ADDRESS;
            if (status != BulidCmdStatus.CMD_OK) return null;
            byte[] data = new byte[3];
            data[0] = (byte)(data.Length - 1);
            data[1] = 0x25;
            data[2] = time;
            byte[] pkg = Common.BuildCommand(mac_address, data);
            return pkg;
        }

        public static byte[] Bulid_CMD_RSCM(out BulidCmdStatus status, byte[] mac_address, byte[] repeateData)
        {
            // Repeats part of a 64-byte frame under opcode 0x29. repeateData[8] is read as a
            // length n, and bytes 9 through 8+n are copied in after the opcode.
            status = BulidCmdStatus.CMD_OK;
            if (mac_address.Length != 6) status = BulidCmdStatus.CMD_ERROR_ADDRESS;
            if (repeateData.Length != 64) status = BulidCmdStatus.CMD_ERROR_DATA;
            if (status != BulidCmdStatus.CMD_OK) return null;
            // Example: repeateData[8] = 5 gives a 7-byte payload with data[0] = 6, holding
            // repeateData[9..13]. Any value above 55 runs past the 64-byte source, and Array.Copy
            // throws.
            byte[] data = new byte[repeateData[8] + 2];
            data[0] = (byte)(data.Length - 1);
            data[1] = 0x29;
            Array.Copy(repeateData, 9, data, 2, repeateData[8]);
            byte[] pkg = Common.BuildCommand(mac_address, data);
            return pkg;
        }

        /// <summary>
        /// 校正两个数为字节
        /// </summary>
        public static byte CorrcetTypeByte(int value1, int value2)
        {
            // Builds an eight-character binary string, with value1 as the high nibble and value2
            // as the low nibble, then parses it back. For example, (1, 0) gives "00010000" = 0x10
            // and (2, 1) gives 0x21. PadLeft never shortens, so a value outside 0–15 lengthens the
            // string and either shifts the bits or makes Convert.ToByte throw OverflowException.
            string typeStatus = Convert.ToString(value1, 2).PadLeft(4, '0') + Convert.ToString(value2, 2).PadLeft(4, '0');
            return Convert.ToByte(typeStatus, 2);
        }
    }
}
