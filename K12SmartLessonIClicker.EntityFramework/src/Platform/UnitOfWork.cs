using System.Data.Entity;

namespace K12SmartLessonIClicker.Data.Platform
{
    /// <summary>
    /// 工作单元：the context is the program's single DbContext, so every repository sees and saves the
    /// same tracked rows.
    /// </summary>
    public class UnitOfWork : IUnitOfWork
    {
        private readonly DbContext _context;

        public UnitOfWork(DbContext context)
        {
            _context = context;
        }

        public Repository<T> Repository<T>() where T : class
        {
            return new Repository<T>(_context);
        }

        public int Commit()
        {
            return _context.SaveChanges();
        }
    }
}
