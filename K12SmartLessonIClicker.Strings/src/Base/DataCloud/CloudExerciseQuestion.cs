namespace K12SmartLessonIClicker.Strings.Base.DataCloud
{
    /// <summary>
    /// 试卷描述实体   "我的练习"-下载-根节点
    /// </summary>
    public class CloudExerciseQuestionJson
    {
        /// <summary>
        /// 试卷名称
        /// </summary>
        public string name { get; set; }

        /// <summary>
        /// 课程名称
        /// </summary>
        public string course { get; set; }

        /// <summary>
        /// 试卷总分
        /// </summary>
        public string score { get; set; }

        /// <summary>
        /// 大题数量
        /// </summary>
        public int sectionNum { get; set; }

        /// <summary>
        /// 题目数量
        /// </summary>
        public int questionNum { get; set; }

        /// <summary>
        /// 是否存在同一题干，true不存在
        /// </summary>
        public bool existStem { get; set; }

        /// <summary>
        /// 试卷描述实体的数组形式  小节数量
        /// </summary>
        public CloudExerciseQuestionSection[] sections { get; set; }

        /// <summary>
        /// 上下文件数组: 如果下载资源类型是上下文形式时
        /// </summary>
        public CloudExerciseQuestionContext[] contexts { get; set; }

    }

    /// <summary>
    /// "我的练习"-下载-第二级
    /// </summary>
    public class CloudExerciseQuestionSection
    {
        /// <summary>
        /// 试卷描述实体的数组形式  小节数量
        /// </summary>
        public CloudExerciseQuestionItem[] questions { get; set; }

        /// <summary>
        /// 大题题型
        /// </summary>
        public string category { get; set; }

        /// <summary>
        /// 是否为附加题
        /// </summary>
        public bool isAdditionalQuestions { get; set; }

        /// <summary>
        /// 是否有可选下载小题
        /// </summary>
        public bool hasOptionalQuestion { get; set; }

        /// <summary>
        /// 题序
        /// </summary>
        public string order { get; set; }

        /// <summary>
        /// 不定项题数量
        /// </summary>
        public int questionNum { get; set; }

        /// <summary>
        /// 不定向题总分
        /// </summary>
        public string score { get; set; }

        /// <summary>
        /// 选多个选项得分需不需要每一个选项都打分
        /// </summary>
        public bool isEachSelectScore { get; set; }

        /// <summary>
        /// 每选对一个选项增加的分数
        /// </summary>
        public string eachSelectScore { get; set; }

        /// <summary>
        /// 起始题号
        /// </summary>
        public int beginQuestionNum { get; set; }

        /// <summary>
        /// 题干
        /// </summary>
        public string body { get; set; }


    }

    /// <summary>
    /// "我的练习"-下载-第三级
    /// </summary>
    public class CloudExerciseQuestionItem
    {
        /// <summary>
        /// 题目唯一码, 包括选项的uuid， 每个选择题选项唯一
        /// </summary>
        public string uuid { get; set; }

        /// <summary>
        /// 题目题型
        /// </summary>
        public string category { get; set; }

        /// <summary>
        /// 排序序号
        /// </summary>
        public int order { get; set; }

        /// <summary>
        /// 题干
        /// </summary>
        public string body { get; set; }

        /// <summary>
        /// 解析
        /// </summary>
        public string analysis { get; set; }

        /// <summary>
        /// 题干URL
        /// </summary>
        public string bodyUrl { get; set; }

        /// <summary>
        /// 解析URL
        /// </summary>
        public string analysisUrl { get; set; }

        /// <summary>
        /// 共有题干Id
        /// </summary>
        public int contextId { get; set; }

        /// <summary>
        /// 单题分数
        /// </summary>
        public string score { get; set; }

        /// <summary>
        /// 选项数量
        /// </summary>
        public int optionNum { get; set; }

        /// <summary>
        /// 正确选项 A.   B.   C.    D.  E.  F.  G.  AB
        /// </summary>
        public string correct { get; set; }

        /// <summary>
        /// 不定项漏选分数
        /// </summary>
        public string missingScore { get; set; }

    }

    /// <summary>
    /// "我的练习"-下载-第三级  上下文
    /// </summary>
    public class CloudExerciseQuestionContext
    {
        /// <summary>
        /// 上下文文件Id
        /// </summary>
        public int contextId { get; set; }

        /// <summary>
        /// 上下文内容
        /// </summary>
        public string content { get; set; }

        /// <summary>
        /// 上下文URL
        /// </summary>
        public string contentUrl { get; set; }


    }

}
