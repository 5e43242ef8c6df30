/*
 * Holds one page of work submitted by a device, with opcode 0x03 set by the constructor, and turns
 * it into a single log line through ToString.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace K12AnswerAdapter
{
    /// <summary>
    ///赠送作业
    /// </summary>
    public class SDWKModel: BaseModel
    {
        /// <summary>
        /// 课程类型
        /// </summary>
        public int Course { get; set; }
        /// <summary>
        /// 作业名称
        /// </summary>
        public string WorkName { get; set; }
        /// <summary>
        /// 作业数量
        /// </summary>
        public int WorkCount { get; set; }
        /// <summary>
        /// 总共页数
        /// </summary>
        public int AllPage { get; set; }
        /// <summary>
        /// 当前页数
        /// </summary>
        public int Page { get; set; }
        /// <summary>
        /// 新的作业答案结构，每个2个对应答案的长度
        /// </summary>
        public List<string> Answers { get; set; }

        public List<byte> Result { get; set; }
        public SDWKModel()
        {
            Cmd = 0x03;
        }

        /// <summary>
        /// 赠送作业输出
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder("[提交作业]");
            // MacAddress is printed as hex bytes separated by spaces, using
            // Common.ByteConvertToHexStr.
            sb.Append(string.Format("-[IP:{0}]",Common.ByteConvertToHexStr(MacAddress,' ')));
            sb.Append(string.Format("-[名称:{0}]", WorkName));
            sb.Append(string.Format("-[题目总数量:{0}]", WorkCount));
            sb.Append(string.Format("-[总页数:{0}]", AllPage));
            sb.Append(string.Format("-[当前页:{0}]", Page));
            // When Answers is null an empty answer field is printed instead, so ToString works
            // before any answers are set.
            if (Answers != null)
            {
                sb.Append(string.Format("-[答案:{0}]", string.Join(",", Answers.ToArray())));
            }
            else
            {
                sb.Append("-[答案:]");
            }
            return sb.ToString();
        }

    }
}
