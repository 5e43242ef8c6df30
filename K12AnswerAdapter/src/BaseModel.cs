using System;

namespace K12AnswerAdapter
{
    /// <summary>
    /// These are the fields shared by every message model. Cmd holds the command byte that each
    /// subclass sets in its constructor.
    /// </summary>
    public class BaseModel
    {
        //[基础数据]
        /// <summary>
        /// 操作码
        /// </summary>
        public Byte Cmd { get; set; }

        /// <summary>
        /// mac地址
        /// </summary>
        public byte[] MacAddress { get; set; }

        /// <summary>
        /// 结果集
        /// </summary>
        public byte[] ResultData { get; set; }

        /// <summary>
        ///操作状态
        /// </summary>
        public bool Status { get; set; }

        /// <summary>
        /// 结果信息
        /// </summary>
        public string ErrorMsg { get; set; }

    }
}
