/*
 * Generic data access over LogoContext for the Bll classes. Each write stages its change on the
 * entity's DbSet and calls Save at once, which returns the SaveChanges count and empties the
 * change tracker. Each read goes through Sorgu, untracked and with optional includes by navigation
 * name.
 */
using ManagementDataAccess.Models;
using Microsoft.EntityFrameworkCore;
using System.Linq.Expressions;

namespace ManagementBusiness.Repository
{
    /// <summary>
    /// Bll sınıflarının ortak veri erişimi: her örnek kendi LogoContext'i ile çalışır, yazma işlemleri hemen kaydedilir.
    /// </summary>
    public class Repository<T> : IRepository<T> where T : class
    {
        /// <summary>
        /// One context per repository instance, so saves made through two instances are separate
        /// SaveChanges calls and do not form one transaction.
        /// </summary>
        protected LogoContext context = new LogoContext();

        public int Add(T entity)
        {
            context.Set<T>().Add(entity);
            return Save();
        }

        public int InsertAll(List<T> entities)
        {
            context.Set<T>().AddRange(entities);
            return Save();
        }

        public int Update(T entity)
        {
            // Update attaches the detached entity as Modified, so all of its columns are written,
            // not only the changed ones.
            context.Set<T>().Update(entity);
            return Save();
        }

        public int UpdateAll(List<T> entities)
        {
            context.Set<T>().UpdateRange(entities);
            return Save();
        }

        public int Delete(T entity)
        {
            context.Set<T>().Remove(entity);
            return Save();
        }

        public int DeleteAll(List<T> entities)
        {
            context.Set<T>().RemoveRange(entities);
            return Save();
        }

        /// <summary>
        /// Matching rows are loaded untracked and then removed together; if nothing matches,
        /// nothing is saved and 0 is returned.
        /// </summary>
        public int DeleteAll(Expression<Func<T, bool>> expression) => DeleteAll(GetAll(expression));

        public int DeleteQuery(int id)
        {
            // Find is given an int, so an entity whose key has another type makes it throw; a
            // missing id returns 0 without saving.
            var entity = context.Set<T>().Find(id);
            return entity == null ? 0 : Delete(entity);
        }

        public long Count() => context.Set<T>().LongCount();

        public long Count(Expression<Func<T, bool>> expression) => context.Set<T>().LongCount(expression);

        public DbSet<T> GetDbSet() => context.Set<T>();

        public List<T> GetAll() => Sorgu(null).ToList();

        public List<T> GetAll(Expression<Func<T, bool>> expression) => Sorgu(null).Where(expression).ToList();

        public List<T> GetAll(Expression<Func<T, bool>> expression, List<IncludeProperty> includes)
            => Sorgu(includes).Where(expression).ToList();

        public T GetSingle(Expression<Func<T, bool>> expression) => Sorgu(null).FirstOrDefault(expression);

        public T GetSingleQuery(int id, List<IncludeProperty> includes)
        {
            // Only the first key column is compared, read as int; for an entity keyed on Id this
            // becomes e => EF.Property<int>(e, "Id") == id.
            var anahtar = context.Model.FindEntityType(typeof(T))!.FindPrimaryKey()!.Properties[0].Name;
            return Sorgu(includes).FirstOrDefault(e => EF.Property<int>(e, anahtar) == id);
        }

        /// <summary>
        /// Kaydeder ve izlenen kayıtları bırakır: okunan/gelen bir kaydın sonraki Update/Delete'i çakışmaz.
        /// </summary>
        public int Save()
        {
            var sonuc = context.SaveChanges();
            context.ChangeTracker.Clear();
            return sonuc;
        }

        private IQueryable<T> Sorgu(List<IncludeProperty> includes)
        {
            IQueryable<T> sorgu = context.Set<T>().AsNoTracking();
            // A null list means no includes; a name that is not a navigation of T fails when the
            // query runs.
            foreach (var include in includes ?? new List<IncludeProperty>())
            {
                sorgu = sorgu.Include(include.Name);
            }
            return sorgu;
        }
    }
}
