/*
 * Keeps the current question set in one static field for the whole process.
 */
using K12AdapterLibrary.Models;

namespace K12AdapterLibrary.DataCache
{
    public class QuestionCache
    {
        public static QuestionInfo CurrentQuestion;
    }
}
