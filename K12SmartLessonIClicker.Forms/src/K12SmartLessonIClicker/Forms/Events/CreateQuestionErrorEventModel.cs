/*
 * Event payload pairing an error message with an error kind; it implements IEventData, so it can
 * travel over the event bus. The constructor sets both values, and both remain writable
 * afterwards.
 */
using K12AdapterLibrary.EventBus;

namespace K12SmartLessonIClicker.Forms.Events
{
    /// <summary>
    /// 创建答题统一方法错误信息类
    /// </summary>
    public class CreateQuestionErrorEventModel : IEventData
    {
        public CreateQuestionErrorEventModel(string errorMsg, ErrorType type)
        {
            ErrorMsg = errorMsg;
            Type = type;
        }
        /// <summary>
        /// message
        /// </summary>
        public string ErrorMsg { get; set; }
        /// <summary>
        /// type
        /// </summary>
        public ErrorType Type { get; set; }

        /// <summary>
        /// The members take implicit values from 0 in declaration order, so reordering them changes
        /// their numbers.
        /// </summary>
        public enum ErrorType
        {
            SmallThanMinValue,
            BigThanMaxValue,
            NullInput,
            QuestionNoChanged,
        }
    }
}
