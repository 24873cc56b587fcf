// Stand-in for FullAuditedEntity<TKey> of Volo.Abp.Ddd.Domain, which the registry does not serve;
// of the audit members it holds only IsDeleted, the one the module sets.
namespace Volo.Abp.Domain.Entities.Auditing;

public abstract class FullAuditedEntity<TKey> : Entity<TKey>
{
    public virtual bool IsDeleted { get; set; }

    protected FullAuditedEntity()
    {
    }

    protected FullAuditedEntity(TKey id) : base(id)
    {
    }
}
