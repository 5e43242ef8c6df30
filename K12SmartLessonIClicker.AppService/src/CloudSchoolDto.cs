/*
 * Carries one school of the current account. SchoolService fills it from Tb_School rows, and Kid
 * is not set there.
 */
using System;

namespace K12SmartLessonIClicker.AppService
{
    public class CloudSchoolDto
    {
        public long Id { get; set; }

        public string SchoolName { set; get; }

        public string TeacherName { set; get; }

        public string Kid { set; get; }

        public string LocationAvatar { get; set; }

        public DateTime SelectTime { set; get; }
    }
}
