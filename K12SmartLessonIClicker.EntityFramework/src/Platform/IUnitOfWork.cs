namespace K12SmartLessonIClicker.Data.Platform
{
    /// <summary>
    /// 工作单元：hands out repositories over one shared context and saves their changes together.
    /// </summary>
    public interface IUnitOfWork
    {
        Repository<T> Repository<T>() where T : class;

        /// <summary>
        /// Saves every tracked change and returns the number of rows written.
        /// </summary>
        int Commit();
    }
}
