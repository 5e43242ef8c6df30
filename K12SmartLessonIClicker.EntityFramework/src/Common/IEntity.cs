/*
 * Contract for anything identified by a settable long Id key.
 */
namespace K12SmartLessonIClicker.EntityFramework.Common
{
    public interface IEntity
    {
        /// <summary>
        /// 标识字段
        /// </summary>
        long Id { get; set; }
    }
}
