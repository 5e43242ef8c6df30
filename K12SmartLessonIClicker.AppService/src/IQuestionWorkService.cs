/*
 * Saves one question-work view under a given package id and name, returning a long.
 */
using K12SmartLessonIClicker.AppService.QuestionWork.Dto;

namespace K12SmartLessonIClicker.AppService
{
    public interface IQuestionWorkService
    {
        long SaveQuestionWorkData(QuestionWorkView data, long packageId, string packageName);
    }
}
