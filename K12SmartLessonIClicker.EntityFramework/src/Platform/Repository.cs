using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;

namespace K12SmartLessonIClicker.Data.Platform
{
    /// <summary>
    /// 通用仓储：queries return tracked rows, and changes wait for IUnitOfWork.Commit().
    /// </summary>
    public class Repository<T> where T : class
    {
        private readonly DbContext _context;
        private readonly DbSet<T> _set;

        public Repository(DbContext context)
        {
            _context = context;
            _set = context.Set<T>();
        }

        public IQueryable<T> GetAll()
        {
            return _set;
        }

        public IQueryable<T> AsQueryable()
        {
            return _set;
        }

        public IEnumerable<T> Get(Expression<Func<T, bool>> filter = null, Func<IQueryable<T>, IOrderedQueryable<T>> orderBy = null, string includeProperties = "")
        {
            IQueryable<T> query = _set;
            if (filter != null)
            {
                query = query.Where(filter);
            }
            foreach (var property in (includeProperties ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                query = query.Include(property.Trim());
            }
            return orderBy != null ? orderBy(query).ToList() : query.ToList();
        }

        public IQueryable<T> Find(Expression<Func<T, bool>> predicate)
        {
            return _set.Where(predicate);
        }

        public IEnumerable<T> FindAsNoTracking(Expression<Func<T, bool>> predicate)
        {
            return _set.AsNoTracking().Where(predicate).ToList();
        }

        /// <summary>
        /// The first row that matches, or null when none does.
        /// </summary>
        public T First(Expression<Func<T, bool>> predicate)
        {
            return _set.FirstOrDefault(predicate);
        }

        public T GetById(object id)
        {
            return _set.Find(id);
        }

        public T Add(T entity)
        {
            return _set.Add(entity);
        }

        public IEnumerable<T> Add(params T[] entities)
        {
            return _set.AddRange(entities);
        }

        public void Update(T entity)
        {
            _context.Entry(entity).State = EntityState.Modified;
        }

        public void Delete(T entity)
        {
            if (_context.Entry(entity).State == EntityState.Detached)
            {
                _set.Attach(entity);
            }
            _set.Remove(entity);
        }

        public void Delete(object id)
        {
            var entity = _set.Find(id);
            if (entity != null)
            {
                Delete(entity);
            }
        }
    }
}
