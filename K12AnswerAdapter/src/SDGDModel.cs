using System.Collections.Generic;

namespace K12AnswerAdapter
{
    /// <summary>
    /// 提交互批结果
    /// </summary>
    public class SDGDModel : BaseModel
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
        /// 被批改学生的学号（只在第0页）
        /// </summary>
        public string StudentNum { get; set; }
        /// <summary>
        /// 批改结果（旧版）
        /// </summary>
        public List<string> CorrectResult { get; set; }
        /// <summary>
        /// 原始结果字节（新版）
        /// </summary>
        public List<byte> Result { get; set; }

        public SDGDModel()
        {
            Cmd = 0x06;
        }
    }
}
