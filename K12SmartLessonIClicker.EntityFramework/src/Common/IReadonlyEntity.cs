namespace K12SmartLessonIClicker.EntityFramework.Common
{
    /// <summary>
    /// 只读对象标识：a row that can be read by its Id.
    /// </summary>
    public interface IReadonlyEntity
    {
        long Id { get; set; }
    }
}
