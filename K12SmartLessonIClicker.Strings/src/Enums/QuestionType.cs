using System.ComponentModel;

namespace K12SmartLessonIClicker.Enums
{
    /// <summary>
    /// 题目/题组类型。The int value is stored in Tb_QusetionGroup.QType and compared with the question
    /// Type (0 single, 1 multiple, 2 judgement), so the names of one kind share one value.
    /// </summary>
    public enum QuestionType
    {
        [Description("选择题")]
        SingleSelection = 0,
        [Description("选择题")]
        Choice = SingleSelection,
        [Description("选择题")]
        Select = SingleSelection,
        [Description("选择题")]
        单选组 = SingleSelection,

        [Description("多选题")]
        MultipleSelection = 1,

        [Description("判断题")]
        Judgment = 2,
        [Description("判断题")]
        Judge = Judgment,
        [Description("判断题")]
        判断组 = Judgment,

        [Description("主观题")]
        Fill = 3,
        [Description("主观题")]
        主观文档组 = Fill,

        [Description("混合题")]
        Actity = 4,
        [Description("混合题")]
        混合组 = Actity,
    }
}
