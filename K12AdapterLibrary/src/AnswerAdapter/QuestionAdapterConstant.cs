/*
 * Holds a question and title in static properties anyone may set.
 */
using K12AdapterLibrary.Models;

namespace K12AdapterLibrary.AnswerAdapter
{
    public class QuestionAdapterConstant
    {
        public static SendQuestion Question { get; set; }

        public static string Title { get; set; }
    }
}
