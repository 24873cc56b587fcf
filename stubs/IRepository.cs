// Stand-in for IRepository<TEntity, TKey> of Volo.Abp.Ddd.Domain, which the registry does not serve.
using System.Threading.Tasks;

namespace Volo.Abp.Domain.Repositories;

public interface IRepository<TEntity, TKey> where TEntity : class
{
    /// <summary>
    /// Stores the entity and returns it.
    /// </summary>
    Task<TEntity> InsertAsync(TEntity entity);
}
