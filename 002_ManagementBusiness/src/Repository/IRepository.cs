/*
 * Declares a generic Entity Framework Core data-access contract: add, update and delete single
 * entities, lists or expression matches, count, and read by id or expression with include lists.
 */
using Microsoft.EntityFrameworkCore;
using System.Linq.Expressions;

namespace ManagementBusiness.Repository
{

    public interface IRepository<T> where T : class
    {
        int Add(T entity);
        int InsertAll(List<T> entities);
        int UpdateAll(List<T> entities);
        int DeleteAll(List<T> entities);
        int DeleteAll(Expression<Func<T, bool>> expression);
        long Count();
        long Count(Expression<Func<T, bool>> expression);
        int Delete(T entity);
        int DeleteQuery(int id);
        /// <summary>
        /// Exposes the underlying DbSet for queries beyond this contract.
        /// </summary>
        DbSet<T> GetDbSet();
        T GetSingleQuery(int id, List<IncludeProperty> includes);
        List<T> GetAll(Expression<Func<T, bool>> expression, List<IncludeProperty> includes);
        T GetSingle(Expression<Func<T, bool>> expression);
        int Update(T entity);
        int Save();
    }
}
