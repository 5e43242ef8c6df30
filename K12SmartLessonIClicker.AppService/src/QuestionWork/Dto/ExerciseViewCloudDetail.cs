/*
 * Pairs a question Id with its record detail text.
 */
using System;

namespace K12SmartLessonIClicker.AppService.QuestionWork.Dto
{
   public class ExerciseViewCloudDetail
    {
        public int QuestionId { get; set; }
        public String RecordJsonDetail { get; set; }

    }
}
