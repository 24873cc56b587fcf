// Stand-in for IRepository<TEntity, TKey> of Volo.Abp.Ddd.Domain, which the registry does not serve.
namespace Volo.Abp.Domain.Repositories;

public interface IRepository<TEntity, TKey> where TEntity : class
{
}
