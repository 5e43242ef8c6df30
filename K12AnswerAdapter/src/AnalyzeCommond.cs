/*
 * Turns raw byte frames from the network card into typed result models, and decodes stored answer
 * bytes into answer strings. Analyza_BASE_CMD reads the opcode in the first byte and hands the
 * frame to one Analyze_CMD_* parser. For four opcodes it picks the _NEW layout when flag is true.
 * Each parser fills a new model from fixed byte offsets inside a try block, so a frame that is too
 * short gives back a model with Status false rather than throwing. Options are read from each byte
 * most significant bit first, and the AnalyzeAnswer overloads decode single answer bytes by
 * question type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;

namespace K12AnswerAdapter
{
    /// <summary>
    /// Holds no fields; every member is static and depends only on its arguments and the Common
    /// helpers, so calls need no set order.
    /// </summary>
    public class AnalyzeCommond
    {
        #region 解析网卡返回的数据
        /// <summary>
        /// 解析数据
        /// </summary>
        /// <param name="address"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        public static BaseModel Analyza_BASE_CMD(byte[] address, byte[] data, bool flag = false)
        {

            // The opcode is read outside any try block, so a null or empty data array throws here
            // instead of producing an error model; callers must pass at least one byte.
            if (data[0] == 0xFF)
            {
                return Analyze_CMD_ACKO(address, data);
            }
            else if (data[0] == 0xFE)
            {
                return Analyze_CMD_ACKE(address, data);
            }
            else if (data[0] == 0x03)
            {
                // flag only matters for opcodes 0x03, 0x06, 0x08 and 0x0A, where true selects the
                // _NEW parser for that opcode's newer layout; every other opcode has a single
                // parser and ignores flag.
                return flag == true ? Analyze_CMD_SDWK_NEW(address, data) : Analyze_CMD_SDWK(address, data);

            }
            else if (data[0] == 0x06)
            {
                return flag == true ? Analyze_CMD_SDGD_NEW(address, data) : Analyze_CMD_SDGD(address, data);

            }
            else if (data[0] == 0x08)
            {
                return flag == true ? Analyze_CMD_SDCM_NEW(address, data) : Analyze_CMD_SDCM(address, data);

            }
            else if (data[0] == 0x0A)
            {
                return flag == true ? Analyze_CMD_SDEX_NEW(address, data) : Analyze_CMD_SDEX(address, data);
            }
            else if (data[0] == 0x0E)
            {
                return Analyze_CMD_SDBI(address, data);
            }
            else if (data[0] == 0x11)
            {
                return Analyze_CMD_RESI(address, data);
            }
            else if (data[0] == 0x16)
            {
                return Analyze_CMD_REUI(address, data);
            }
            else if (data[0] == 0x18)
            {
                return Analyze_CMD_FDBI(address, data);
            }
            else if (data[0] == 0x22)
            {
                return Analyze_CMD_CNSG(address, data);
            }
            else if (data[0] == 0x26)
            {
                return Analyze_CMD_WCHR(address, data);
            }
            else if (data[0] == 0x30)
            {
                return Analyze_CMD_DVOL(address, data);
            }
            // Unknown opcodes give null, so callers must null-check; a non-null result is one of
            // the derived model types and must be type-tested or cast to reach its fields.
            return null;
        }


        /// <summary>
        /// 解析确认命令
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static ACKOModel Analyze_CMD_ACKO(byte[] address, byte[] data)
        {
            // The model is created before the try so the catch can still mark it failed and return
            // it.
            ACKOModel model = new ACKOModel();
            try
            {
                // The address array is assigned by reference, not copied, so later writes to the
                // caller's buffer show through the model.
                model.MacAddress = address;
                // Cmd takes the second byte, because the first is always the 0xFF marker that
                // routed the frame here.
                model.Cmd = data[1];
                model.Status = true;
                // Only when that second byte is 0x0C does the frame carry text, decoded as GBK
                // from byte 2 to the end; for any other value Name is not set.
                if (model.Cmd == 0x0C)
                {
                    model.Name = Common.ByteConvertToString(data.Skip(2).ToArray(), "gbk");
                }
            }
            catch (Exception e)
            {
                // Any parse failure, such as a frame shorter than two bytes, ends here: the stack
                // trace goes to debug output and the model returns with Status false and a message
                // ending in the frame as space-separated hex.
                Debug.WriteLine(e.StackTrace);
                model.Status = false;
                model.ErrorMsg = "[解析ACKO错误]" + e.Message + Environment.NewLine + Common.ByteConvertToHexStr(data, ' ');
            }

            return model;
        }

        /// <summary>
        /// 解析错误命令
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static ACKEModel Analyze_CMD_ACKE(byte[] address, byte[] data)
        {
            ACKEModel model = new ACKEModel();
            try
            {
                model.MacAddress = address;
                model.Cmd = data[1];
                // Layout is 0xFE, the command byte at index 1 and a one-byte error code at index
                // 2; a two-byte frame throws on data[2] and falls into the catch.
                model.ErrorCode = Convert.ToInt32(data[2]);
                model.Status = true;
            }
            catch (Exception e)
            {
                Debug.WriteLine(e.StackTrace);
                model.Status = false;
                model.ErrorMsg = "[解析ACKE错误]" + e.Message + Environment.NewLine + Common.ByteConvertToHexStr(data, ' ');
            }
            return model;
        }

        /// <summary>
        /// 解析SDWK命令
        /// </summary>
        /// <param name="address"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        public static SDWKModel Analyze_CMD_SDWK(byte[] address, byte[] data)
        {
            SDWKModel model = new SDWKModel();
            try
            {
                model.MacAddress = address;
                // Old layout: opcode at 0, a 14-byte GBK name at 1..14, a question count at 15, a
                // page byte at 16, then one answer byte per question from 17 on.
                model.Cmd = data[0];
                model.WorkName = Common.ByteConvertToString(data.Skip(1).Take(14).ToArray(), "gbk");
                // Take never throws on a short frame, but First() does when the sequence is empty,
                // so a frame of 15 bytes or fewer fails at this read and lands in the catch.
                model.WorkCount = Convert.ToInt32(data.Skip(15).First());
                byte pageCode = data.Skip(16).First();
                // The page byte packs two 4-bit values, high nibble AllPage and low nibble Page;
                // for example 0x32 gives AllPage 3 and Page 2, so each ranges 0..15.
                model.AllPage = (pageCode & 0xF0) >> 4;
                model.Page = pageCode & 0x0F;
                model.Answers = new List<string>();

                // WorkCount does not bound this loop; every byte from index 17 to the end becomes
                // one entry in Answers.
                foreach (var item in data.Skip(17).ToArray())
                {
                    string answer = string.Empty;
                    // Padding to 8 digits keeps index 0 as bit 7, so bits 7 down to 2 map to A..F
                    // and bits 1 and 0 to "对" and "错"; 0xA0 (10100000) gives "A,C" and 0x03 gives
                    // "对,错".
                    string bs = Convert.ToString(item, 2).PadLeft(8, '0');

                    for (int i = 0; i < 8; i++)
                    {
                        int value = Convert.ToInt32(bs.Substring(i, 1));
                        if (i == 0 && value == 1)
                        {
                            answer += "A,";
                        }
                        else if (i == 1 && value == 1)
                        {
                            answer += "B,";
                        }
                        else if (i == 2 && value == 1)
                        {
                            answer += "C,";
                        }
                        else if (i == 3 && value == 1)
                        {
                            answer += "D,";
                        }
                        else if (i == 4 && value == 1)
                        {
                            answer += "E,";
                        }
                        else if (i == 5 && value == 1)
                        {
                            answer += "F,";
                        }
                        else if (i == 6 && value == 1)
                        {
                            answer += "对,";
                        }
                        else if (i == 7 && value == 1)
                        {
                            answer += "错,";
                        }
                    }

                    // Trim drops the trailing comma; a byte with no bits set leaves an empty
                    // string, which becomes "G" so each byte still adds one entry.
                    var curAnswer = answer.Trim(',');
                    if (string.IsNullOrEmpty(curAnswer))
                    {
                        curAnswer = "G";
                    }

                    model.Answers.Add(curAnswer);
                }
                model.Status = true;
            }
            catch (Exception e)
            {
                Debug.WriteLine(e.StackTrace);
                model.Status = false;
                model.ErrorMsg = "[解析SDWK错误]" + e.Message + Environment.NewLine + Common.ByteConvertToHexStr(data, ' ');
            }
            return model;
        }

        /// <summary>
        /// 解析SDWK命令 - 新版
        /// </summary>
        /// <param name="address"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        public static SDWKModel Analyze_CMD_SDWK_NEW(byte[] address, byte[] data)
        {
            SDWKModel model = new SDWKModel();
            try
            {
                model.MacAddress = address;
                // New layout: opcode at 0, course byte at 1, a 3-byte GBK name at 2..4, count at
                // 5, page byte at 6 split into nibbles as in the old layout, then result bytes
                // from 7.
                model.Cmd = data[0];
                model.Course = data[1];
                model.WorkName = Common.ByteConvertToString(data.Skip(2).Take(3).ToArray(), "gbk");
                model.WorkCount = Convert.ToInt32(data.Skip(5).First());
                byte pageCode = data.Skip(6).First();
                model.AllPage = (pageCode & 0xF0) >> 4;
                model.Page = pageCode & 0x0F;
                model.Result = new List<byte>();
                // The answer bytes are kept raw instead of being decoded into letters, so Answers
                // is not filled; AnalyzeAnswer can decode each byte once its question type is
                // known.
                model.Result.AddRange(data.Skip(7));
                model.Status = true;
            }
            catch (Exception e)
            {
                Debug.WriteLine(e.StackTrace);
                model.Status = false;
                model.ErrorMsg = "[解析SDWK错误]" + e.Message + Environment.NewLine + Common.ByteConvertToHexStr(data, ' ');
            }
            return model;
        }


        /// <summary>
        /// 解释SDGD命令
        /// </summary>
        /// <param name="address"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        public static SDGDModel Analyze_CMD_SDGD(byte[] address, byte[] data)
        {
            SDGDModel model = new SDGDModel();
            try
            {
                model.MacAddress = address;
                // index tracks the read position through a frame whose length varies by page, and
                // is advanced by each field's width right after that field is read.
                int index = 0;
                model.Cmd = data[index];
                index++;
                model.WorkName = Common.ByteConvertToString(data.Skip(index).Take(14).ToArray(), "gbk");
                index += 14;
                model.WorkCount = Convert.ToInt32(data.Skip(index).First());
                index++;
                byte pageCode = data.Skip(index).First();
                index++;
                model.AllPage = (pageCode & 0xF0) >> 4;
                model.Page = pageCode & 0x0F;

                // Only page 0 carries a 6-byte ASCII student number before the results, so results
                // start at index 23 there and at index 17 on other pages.
                if (model.Page == 0)
                {
                    model.StudentNum = Common.ByteConvertToString(data.Skip(index).Take(6).ToArray(), "us-ascii");
                    index += 6;
                }
                model.CorrectResult = new List<string>();

                foreach (var item in data.Skip(index))
                {
                    string sAnswer = string.Empty;
                    int resultCode = Convert.ToInt32(item);
                    // Each result byte decodes as 0x7F to "Y", 0x7E to "N", 0 to "0", and any
                    // other value to that value minus one; 0x05 gives "4", and 0x01 also gives
                    // "0".
                    if (resultCode == 0x7F)
                    {
                        sAnswer = "Y";
                    }
                    else if (resultCode == 0x7E)
                    {
                        sAnswer = "N";
                    }
                    else if (resultCode == 0)
                    {
                        sAnswer = "0";
                    }
                    else
                    {
                        sAnswer = (resultCode - 1).ToString();
                    }

                    model.CorrectResult.Add(sAnswer);
                }
                model.Status = true;
            }
            catch (Exception e)
            {
                Debug.WriteLine(e.StackTrace);
                model.Status = false;
                model.ErrorMsg = "[解析SDGD错误]" + e.Message + Environment.NewLine + Common.ByteConvertToHexStr(data, ' ');
            }
            return model;
        }

        public static SDGDModel Analyze_CMD_SDGD_NEW(byte[] address, byte[] data)
        {
            SDGDModel model = new SDGDModel();
            try
            {
                model.MacAddress = address;
                int index = 0;
                // index++ inside the indexer reads the byte and then advances, so the opcode comes
                // from index 0 and the course byte from index 1.
                model.Cmd = data[index++];
                model.Course = data[index++];
                model.WorkName = Common.ByteConvertToString(data.Skip(index).Take(3).ToArray(), "gbk");
                index += 3;
                model.WorkCount = Convert.ToInt32(data.Skip(index).First());
                index++;
                byte pageCode = data.Skip(index).First();
                index++;
                model.AllPage = (pageCode & 0xF0) >> 4;
                model.Page = pageCode & 0x0F;

                // Same page-0 rule as the old layout: with the student number, results start at
                // index 13, and without it at index 7.
                if (model.Page == 0)
                {
                    model.StudentNum = Common.ByteConvertToString(data.Skip(index).Take(6).ToArray(), "us-ascii");
                    index += 6;
                }
                model.Result = new List<byte>();

                // Result bytes are stored undecoded; this variant does not fill CorrectResult.
                model.Result.AddRange(data.Skip(index));               
                model.Status = true;
            }
            catch (Exception e)
            {
                Debug.WriteLine(e.StackTrace);
                model.Status = false;
                model.ErrorMsg = "[解析SDGD错误]" + e.Message + Environment.NewLine + Common.ByteConvertToHexStr(data, ' ');
            }
            return model;
        }

        /// <summary>
        /// 解释SDCM命令
        /// </summary>
        /// <param name="address"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        public static SDCMModel Analyze_CMD_SDCM(byte[] address, byte[] data)
        {
            SDCMModel model = new SDCMModel();
            try
            {
                model.MacAddress = address;
                // Layout: opcode, a 6-byte ASCII student number at 1..6, the question number at 7
                // and one result byte at 8; a frame under nine bytes fails at First() and goes to
                // the catch.
                model.Cmd = data[0];
                model.StudentNum = Common.ByteConvertToString(data.Skip(1).Take(6).ToArray(), "us-ascii");
                model.QuestionNo = Convert.ToInt32(data.Skip(7).First());
                byte resultCode = data.Skip(8).First();
                int iResultCode = Convert.ToInt32(resultCode);
                // Same mapping as the SDGD results: 0x7F is "Y", 0x7E is "N", 0 is "0", and any
                // other value is that value minus one, so 0x0B gives "10".
                if (iResultCode == 0x7F)
                {
                    model.CorrectResult = "Y";
                }
                else if (iResultCode == 0x7E)
                {
                    model.CorrectResult = "N";
                }
                else if (iResultCode == 0)
                {
                    model.CorrectResult = "0";
                }
                else
                {
                    model.CorrectResult = (iResultCode - 1).ToString();
                }
                model.Status = true;
            }
            catch (Exception e)
            {
                Debug.WriteLine(e.StackTrace);
                model.Status = false;
                model.ErrorMsg = "[解析SDCM错误]" + e.Message + Environment.NewLine + Common.ByteConvertToHexStr(data, ' ');
            }
            return model;
        }

        /// <summary>
        /// 解释SDCM命令 - 新版
        /// </summary>
        /// <param name="address"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        public static SDCMModel Analyze_CMD_SDCM_NEW(byte[] address, byte[] data)
        {
            SDCMModel model = new SDCMModel();
            try
            {
                model.MacAddress = address;
                model.Cmd = data[0];
                model.StudentNum = Common.ByteConvertToString(data.Skip(1).Take(6).ToArray(), "us-ascii");
                model.QuestionNo = Convert.ToInt32(data.Skip(7).First());
                byte resultCode = data.Skip(8).First();
                string answer = string.Empty;
                int iResultCode = Convert.ToInt32(resultCode);
                // Unlike the older parser, the top bit of the result byte marks an added half, and
                // the low seven bits hold the value plus one.
                string bs = Convert.ToString(resultCode, 2).PadLeft(8, '0');
                if (iResultCode == 0x7F)
                {
                    answer = "Y";
                }
                else if (iResultCode == 0x7E)
                {
                    answer = "N";
                }
                else if (iResultCode == 0)
                {
                    answer = "0";
                }
                else
                {
                    // For example 0x05 (00000101) gives n 5 and "4", while 0x85 (10000101) gives n
                    // 5 with the half bit set, so 4 + 0.5 is formatted as a double, "4.5" under a
                    // culture with a dot separator; 0xFF gives 126.5.
                    int n = Convert.ToInt32(bs.Substring(1, 7), 2);
                    if (bs.Substring(0, 1) == "0")
                    {
                        answer = (n - 1).ToString();
                    }
                    else
                    {
                        answer = (n - 1 + 0.5).ToString();
                    }
                }

                model.CorrectResult = answer;
                model.Status = true;
            }
            catch (Exception e)
            {
                // A failure in this parser sets Status false and writes the trace to debug output;
                // ErrorMsg is not set here.
                Debug.WriteLine(e.StackTrace);
                model.Status = false;
            }
            return model;
        }

        /// <summary>
        /// 解析SDEX命令
        /// </summary>
        /// <param name="address"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        public static SDEXModel Analyze_CMD_SDEX(byte[] address, byte[] data)
        {
            SDEXModel model = new SDEXModel();
            try
            {
                model.MacAddress = address;
                model.Cmd = data[0];
                // Only the second byte is read: it holds one question's options as bits, most
                // significant first, mapped to A..F, "对" and "错" as in SDWK; 0x48 (01001000) gives
                // "B,E".
                string bs = Convert.ToString(data[1], 2).PadLeft(8, '0');
                string answer = string.Empty;
                for (int i = 0; i < 8; i++)
                {
                    int value = Convert.ToInt32(bs.Substring(i, 1));
                    if (i == 0 && value == 1)
                    {
                        answer += "A,";
                    }
                    else if (i == 1 && value == 1)
                    {
                        answer += "B,";
                    }
                    else if (i == 2 && value == 1)
                    {
                        answer += "C,";
                    }
                    else if (i == 3 && value == 1)
                    {
                        answer += "D,";
                    }
                    else if (i == 4 && value == 1)
                    {
                        answer += "E,";
                    }
                    else if (i == 5 && value == 1)
                    {
                        answer += "F,";
                    }
                    else if (i == 6 && value == 1)
                    {
                        answer += "对,";
                    }
                    else if (i == 7 && value == 1)
                    {
                        answer += "错,";
                    }
                }
                // Unlike SDWK, an empty selection stays an empty string instead of becoming "G".
                model.Answer = answer.Trim(',');
                model.Status = true;
            }
            catch (Exception e)
            {
                Debug.WriteLine(e.StackTrace);
                model.Status = false;
                model.ErrorMsg = "[解析SDEX错误]" + e.Message + Environment.NewLine + Common.ByteConvertToHexStr(data, ' ');
            }
            return model;
        }


        /// <summary>
        /// 解析SDEX命令 - 新版
        /// </summary>
        /// <param name="address"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        public static SDEXModel Analyze_CMD_SDEX_NEW(byte[] address, byte[] data)
        {
            SDEXModel model = new SDEXModel();
            try
            {
                model.MacAddress = address;
                model.Cmd = data[0];
                // The option byte is kept raw as Result; a one-byte frame fails on data[1] and
                // lands in the catch.
                model.Result = data[1];
                model.Status = true;
            }
            catch (Exception e)
            {
                Debug.WriteLine(e.StackTrace);
                model.Status = false;
                model.ErrorMsg = "[解析SDEX错误]" + e.Message + Environment.NewLine + Common.ByteConvertToHexStr(data, ' ');
            }
            return model;
        }

        /// <summary>
        /// 解析SDBI命令
        /// </summary>
        /// <param name="address"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        public static SDBIModel Analyze_CMD_SDBI(byte[] address, byte[] data)
        {
            SDBIModel model = new SDBIModel();
            try
            {
                model.MacAddress = address;
                // Fixed layout: 12-byte serial at 1..12, 6-byte address at 13..18, 8-byte ASCII
                // date at 19..26, 11-byte ASCII version at 27..37, channel at 38, 8-byte ASCII
                // name at 39..46, 2-byte power at 47..48, repeat time at 49.
                model.Cmd = data[0];
                // The serial, and the power below, are rendered as space-separated hex text rather
                // than decoded, so every byte value is kept exactly.
                model.BaseSN = Common.ByteConvertToHexStr(data.Skip(1).Take(12).ToArray(), ' ');
                model.Address = data.Skip(13).Take(6).ToArray();
                model.ProductionDate = Common.ByteConvertToString(data.Skip(19).Take(8).ToArray(), "us-ascii");
                model.Version = Common.ByteConvertToString(data.Skip(27).Take(11).ToArray(), "us-ascii");
                model.Channel = Convert.ToInt32(data.Skip(38).Take(1).First());
                model.BaseName = Common.ByteConvertToString(data.Skip(39).Take(8).ToArray(), "us-ascii");
                model.BasePower = Common.ByteConvertToHexStr(data.Skip(47).Take(2).ToArray(), ' ');
                // The First() reads at offsets 38 and 49 are what reject a short frame; the fields
                // read before them through Take are only cut short.
                model.RepeatTime = Convert.ToInt32(data.Skip(49).First());
                model.Status = true;
            }
            catch (Exception e)
            {
                Debug.WriteLine(e.StackTrace);
                model.Status = false;
                model.ErrorMsg = "[解析SDBI错误]" + e.Message + Environment.NewLine + Common.ByteConvertToHexStr(data, ' ');
            }
            return model;
        }

        /// <summary>
        /// 解析RESI命令
        /// </summary>
        /// <param name="address"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        public static RESIModel Analyze_CMD_RESI(byte[] address, byte[] data)
        {
            RESIModel model = new RESIModel();
            try
            {
                model.MacAddress = address;
                model.Cmd = data[0];
                // Layout: 13-byte ASCII serial at 1..13, 6-byte address at 14..19, 8-byte ASCII
                // date at 20..27; Take never throws, so a short frame passes shorter or empty
                // arrays on instead of failing here.
                model.DeviceSN = Common.ByteConvertToString(data.Skip(1).Take(13).ToArray(), "us-ascii");
                model.Address = data.Skip(14).Take(6).ToArray();
                model.ProductionDate = Common.ByteConvertToString(data.Skip(20).Take(8).ToArray(), "us-ascii");
                model.Status = true;
            }
            catch (Exception e)
            {
                Debug.WriteLine(e.StackTrace);
                model.Status = false;
                model.ErrorMsg = "[解析RESI错误]" + e.Message + Environment.NewLine + Common.ByteConvertToHexStr(data, ' ');
            }
            return model;
        }

        /// <summary>
        /// 解析REUI命令
        /// </summary>
        /// <param name="address"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        public static REUIModel Analyze_CMD_REUI(byte[] address, byte[] data)
        {
            REUIModel model = new REUIModel();
            try
            {
                model.MacAddress = address;
                model.Cmd = data[0];
                // Layout: 6-byte ASCII student number at 1..6 and an 18-byte ASCII card id at
                // 7..24, then an 8-byte GBK name at 25..32, room for four double-byte characters.
                model.StudentNum = Common.ByteConvertToString(data.Skip(1).Take(6).ToArray(), "us-ascii");
                model.StudentCardId = Common.ByteConvertToString(data.Skip(7).Take(18).ToArray(), "us-ascii");
                model.StudentName = Common.ByteConvertToString(data.Skip(25).Take(8).ToArray(), "gbk");
                model.Status = true;
            }
            catch (Exception e)
            {
                Debug.WriteLine(e.StackTrace);
                model.Status = false;
                model.ErrorMsg = "[解析REUI错误]" + e.Message + Environment.NewLine + Common.ByteConvertToHexStr(data, ' ');
            }
            return model;
        }

        /// <summary>
        /// 解析FDBI命令
        /// </summary>
        /// <param name="address"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        public static FDBIModel Analyze_CMD_FDBI(byte[] address, byte[] data)
        {
            FDBIModel model = new FDBIModel();
            try
            {
                model.MacAddress = address;
                // Only the opcode is read; any payload after it is ignored.
                model.Cmd = data[0];
                model.Status = true;
            }
            catch (Exception e)
            {
                Debug.WriteLine(e.StackTrace);
                model.Status = false;
                model.ErrorMsg = "[解析FDBI错误]" + e.Message + Environment.NewLine + Common.ByteConvertToHexStr(data, ' ');
            }
            return model;
        }
        /// <summary>
        /// 解析CNSG命令
        /// </summary>
        /// <param name="address"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        public static CNSGModel Analyze_CMD_CNSG(byte[] address, byte[] data)
        {
            CNSGModel model = new CNSGModel();
            try
            {
                model.MacAddress = address;
                model.Cmd = data[0];
                // Layout: 13-byte ASCII serial at 1..13, then a 6-byte ASCII student number at
                // 14..19.
                model.DeviceSN = Common.ByteConvertToString(data.Skip(1).Take(13).ToArray(), "us-ascii");
                model.StudentNum = Common.ByteConvertToString(data.Skip(14).Take(6).ToArray(), "us-ascii");
                model.Status = true;
            }
            catch (Exception e)
            {
                Debug.WriteLine(e.StackTrace);
                model.Status = false;
                model.ErrorMsg = "[解析CNSG错误]" + e.Message + Environment.NewLine + Common.ByteConvertToHexStr(data, ' ');
            }
            return model;
        }
        /// <summary>
        /// 解析WCHR命令
        /// </summary>
        /// <param name="address"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        public static WCHRModel Analyze_CMD_WCHR(byte[] address, byte[] data)
        {
            WCHRModel model = new WCHRModel();
            try
            {
                model.MacAddress = address;
                model.Cmd = data[0];
                // The second byte becomes DataId, an int from 0 to 255; a one-byte frame fails
                // here and lands in the catch.
                model.DataId = Convert.ToInt32(data[1]);
                model.Status = true;
            }
            catch (Exception e)
            {
                Debug.WriteLine(e.StackTrace);
                model.Status = false;
                model.ErrorMsg = "[解析WCHR错误]" + e.Message + Environment.NewLine + Common.ByteConvertToHexStr(data, ' ');
            }
            return model;
        }
        /// <summary>
        /// 解析DVOL命令
        /// </summary>
        /// <param name="address"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        public static DVOLModel Analyze_CMD_DVOL(byte[] address, byte[] data)
        {
            DVOLModel model = new DVOLModel();
            try
            {
                model.MacAddress = address;
                // Only the opcode is read; any payload after it is ignored.
                model.Cmd = data[0];
                model.Status = true;
            }
            catch (Exception e)
            {
                Debug.WriteLine(e.StackTrace);
                model.Status = false;
                model.ErrorMsg = "[解析DVOL错误]" + e.Message + Environment.NewLine + Common.ByteConvertToHexStr(data, ' ');
            }
            return model;
        }

        #endregion
        #region 解析答案

        #region 单个答案
        /// <summary>
        /// 解析存储的单个答案值
        /// </summary>
        /// <param name="data"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public static string[] AnalyzeAnswer(byte[] data, int[] type)
        {
            List<string> N = new List<string>();
            // Bytes and types are paired by position; a null argument or differing lengths return
            // an empty array instead of throwing.
            if (data == null || type == null || data.Length != type.Length)
                return N.ToArray();

            for (int i = 0; i < data.Length; i++)
            {
                string ans = AnalyzeAnswer(data[i], type[i]);
                N.Add(ans);
            }
            return N.ToArray();
        }

        /// <summary>
        /// type 3 decodes a number, type 2 a Y/N pair, and every other type value, including 0, 1
        /// or negatives, a multiple choice from A to H.
        /// </summary>
        public static string AnalyzeAnswer(byte data, int type)
        {
            string Answer = string.Empty;
            int resultCode = Convert.ToInt32(data);
            // d is the byte as 8 binary digits, most significant first, so d[0] is bit 7 and d[7]
            // is bit 0.
            string d = Convert.ToString(data, 2).PadLeft(8, '0');
            if (type == 3)
            {
                if (resultCode == 0x7F)
                {
                    Answer = "Y";
                }
                else if (resultCode == 0x7E)
                {
                    Answer = "N";
                }
                else if (resultCode == 0)
                {
                    // Unlike the SDGD and SDCM parsers, zero decodes to an empty string here, not
                    // "0".
                    Answer = "";
                }
                else
                {
                    // For example 0x0A (00001010) gives n 10 and "9", while 0x8A sets the half bit
                    // and gives 9 + 0.5, "9.5" with a dot separator.
                    int n = Convert.ToInt32(d.Substring(1, 7), 2);
                    if (d.Substring(0, 1) == "0")//整数
                    {
                        Answer = (n - 1).ToString();
                    }
                    else//小数
                    {
                        Answer = (n - 1 + 0.5).ToString();
                    }
                }
            }
            else if (type == 2)
            {
                // ElementAt(6) is bit 1 (0x02) and ElementAt(7) is bit 0 (0x01); if both are set
                // "Y" wins, and all other bits are ignored.
                if (d.ElementAt(6) == '1')
                {
                    Answer = "Y";
                }
                else if (d.ElementAt(7) == '1')
                {
                    Answer = "N";
                }
                else
                {
                    Answer = "";
                }
            }
            else//多选
            {
                // Bits 7 down to 0 map to A..H, so 0x90 (10010000) gives "A,D" and 0 gives an
                // empty string; unlike the frame parsers, bits 1 and 0 become G and H rather than
                // "对" and "错".
                for (int i = 0; i < 8; i++)
                {
                    int value = Convert.ToInt32(d.Substring(i, 1));
                    if (i == 0 && value == 1)
                    {
                        Answer += "A,";
                    }
                    else if (i == 1 && value == 1)
                    {
                        Answer += "B,";
                    }
                    else if (i == 2 && value == 1)
                    {
                        Answer += "C,";
                    }
                    else if (i == 3 && value == 1)
                    {
                        Answer += "D,";
                    }
                    else if (i == 4 && value == 1)
                    {
                        Answer += "E,";
                    }
                    else if (i == 5 && value == 1)
                    {
                        Answer += "F,";
                    }
                    else if (i == 6 && value == 1)
                    {
                        Answer += "G,";
                    }
                    else if (i == 7 && value == 1)
                    {
                        Answer += "H,";
                    }
                }
                Answer = Answer.Trim(',');
            }
            return Answer;
        }

        #endregion
        #endregion
    }
}
