/*
 * Carries one class that a teacher teaches: class, grade and course ids with their names, a header
 * image path and SelectedTime, as IClassHomeService lists and updates them.
 */
using System;

namespace K12SmartLessonIClicker.AppService.ClassHome.Dto
{
    public class TeacherClassDto
    {
      public int Id { get; set; }
      public int ClassId { get; set; }
      public string ClassName { get; set; }
      public string GradeName { get; set; }
      public int CourseId { get; set; }
      public string CourseName { get; set; }
      public int GradeId { get; set; }
      public string HeaderImagePath { get; set; }
      public DateTime SelectedTime { get; set; }

    }
}
