// Stand-in for Entity<TKey> of Volo.Abp.Ddd.Domain, which the registry does not serve.
namespace Volo.Abp.Domain.Entities;

public abstract class Entity<TKey>
{
    public virtual TKey Id { get; protected set; }

    protected Entity()
    {
    }

    protected Entity(TKey id)
    {
        Id = id;
    }
}
