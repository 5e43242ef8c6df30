using System.Collections.Generic;

namespace K12SmartLessonIClicker.Web.CloudModels
{
    /// <summary>
    /// question/save 的 data_json：上传的练习内容
    /// </summary>
    public class CloudAddExerciseModel
    {
        public string name { get; set; }
        public string score { get; set; }
        public object[] contexts { get; set; }
        public object[] categories { get; set; }
        public int questionOrderMode { get; set; }
        public string course { get; set; }
        public List<Section> sections { get; set; }
        public int questionCount { get; set; }
    }

    /// <summary>
    /// 大题
    /// </summary>
    public class Section
    {
        public string category { get; set; }
        public bool multiSelect { get; set; }
        public string order { get; set; }
        public string body { get; set; }
        public string score { get; set; }
        public int beginQuestionOrder { get; set; }
        public bool additional { get; set; }
        public bool optional { get; set; }
        public string optionalScore { get; set; }
        public int optionalChooseNum { get; set; }
        public List<Question> questions { get; set; }
    }

    /// <summary>
    /// 小题
    /// </summary>
    public class Question
    {
        public string uuid { get; set; }
        public string category { get; set; }
        public string order { get; set; }
        public string body { get; set; }
        public string analysis { get; set; }
        public string bodyUrl { get; set; }
        public string analysisUrl { get; set; }
        public string score { get; set; }
        public int contextId { get; set; }
        public int optionNum { get; set; }
        public string correct { get; set; }
        public string missingScore { get; set; }
        public int itemNum { get; set; }
        public object[] itemMark { get; set; }
        public int wordsNum { get; set; }
        public string course { get; set; }
        public int complexity { get; set; }
        public object[] knowledgePoint { get; set; }
        public Coursestandard courseStandard { get; set; }
    }

    /// <summary>
    /// 课标（上传时为空对象）
    /// </summary>
    public class Coursestandard
    {
    }
}
