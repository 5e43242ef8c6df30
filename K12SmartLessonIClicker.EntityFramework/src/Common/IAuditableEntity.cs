/*
 * Contract for types that expose settable creation and update timestamps; Entity implements it.
 */
using System;

namespace K12SmartLessonIClicker.EntityFramework.Common
{
    public interface IAuditableEntity
    {
        /// <summary>
        /// 对象创建时间
        /// </summary>
        DateTime CreateTime { get; set; }

        /// <summary>
        /// 对象修改时间
        /// </summary>
        DateTime UpdateTime { get; set; }
    }
}
