// Stand-in for EfCoreRepository<TDbContext, TEntity, TKey> of Volo.Abp.EntityFrameworkCore, which the
// registry does not serve. It hands the work to EF Core on the DbContext that the host registers.
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;

namespace Volo.Abp.Domain.Repositories.EntityFrameworkCore;

public class EfCoreRepository<TDbContext, TEntity, TKey> : IRepository<TEntity, TKey>
    where TDbContext : DbContext
    where TEntity : class
{
    private readonly TDbContext _dbContext;

    public EfCoreRepository(TDbContext dbContext)
    {
        _dbContext = dbContext;
    }

    protected Task<TDbContext> GetDbContextAsync()
    {
        return Task.FromResult(_dbContext);
    }

    protected Task<DbSet<TEntity>> GetDbSetAsync()
    {
        return Task.FromResult(_dbContext.Set<TEntity>());
    }

    public async Task<TEntity> InsertAsync(TEntity entity)
    {
        await _dbContext.Set<TEntity>().AddAsync(entity);
        await _dbContext.SaveChangesAsync();
        return entity;
    }
}
