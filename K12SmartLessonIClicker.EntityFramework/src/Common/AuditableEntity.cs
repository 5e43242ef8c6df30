/*
 * Carries creation and update timestamps but implements no interface and sets neither value.
 */
using System;

namespace K12SmartLessonIClicker.EntityFramework.Common
{
    public class AuditableEntity
    {
        public DateTime CreateTime { get; set; }
        public DateTime UpdateTime { get; set; }
    }
}
