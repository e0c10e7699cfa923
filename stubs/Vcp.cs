// A stand-in for the Vcp framework: the members this module calls, on EF Core and Microsoft DI.
// It has no module loader, generic repositories, model conventions or object extensions.
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Microsoft.Extensions.DependencyInjection;
using Ixtetor.Vcp.EntityFrameworkCore;
using Ixtetor.Vcp.Modularity;

namespace Ixtetor.Vcp
{
    public static class Check
    {
        public static T NotNull<T>(T value, string parameterName) => value ?? throw new ArgumentNullException(parameterName);
        public static bool IsNullOrEmpty(this string? value) => string.IsNullOrEmpty(value);
        public static IQueryable<T> PageBy<T>(this IQueryable<T> query, int skipCount, int maxResultCount) =>
            query.Skip(skipCount).Take(maxResultCount);
    }
}

namespace Ixtetor.Vcp.Data
{
    public class ConnectionStringNameAttribute(string name) : Attribute;
}

namespace Ixtetor.Vcp.MultiBranches
{
    public class IgnoreMultiBranchesAttribute : Attribute;
}

namespace Ixtetor.Vcp.Modularity
{
    public class VcpModule
    {
        public virtual void ConfigureServices(ServiceConfigurationContext context) { }
    }

    public record ServiceConfigurationContext(IServiceCollection Services);

    public class DependsOnAttribute(params Type[] dependedTypes) : Attribute;
}

namespace Ixtetor.Vcp.EntityFrameworkCore
{
    public interface IEfCoreDbContext
    {
        DbSet<TEntity> Set<TEntity>() where TEntity : class;
    }

    public interface IDbContextProvider<TDbContext>
    {
        TDbContext GetDbContext();
    }

    public class DbContextProvider<TDbContext>(TDbContext dbContext) : IDbContextProvider<TDbContext>
    {
        public TDbContext GetDbContext() => dbContext;
    }

    public class VcpEntityFrameworkCoreModule : VcpModule;

    public static class VcpEfCoreServiceCollectionExtensions
    {
        public static void AddVcpDbContext<TDbContext>(this IServiceCollection services, Action<IServiceCollection> options)
            where TDbContext : DbContext
        {
            services.AddDbContext<TDbContext>();
            foreach (var type in typeof(TDbContext).GetInterfaces().Where(typeof(IEfCoreDbContext).IsAssignableFrom))
                services.AddScoped(type, provider => provider.GetRequiredService<TDbContext>());
            services.AddTransient(typeof(IDbContextProvider<>), typeof(DbContextProvider<>));
            options(services);
        }

        public static void AddDefaultRepositories<TDbContext>(this IServiceCollection services, bool includeAllEntities = false) { }
    }
}

namespace Ixtetor.Vcp.EntityFrameworkCore.Modeling
{
    public static class VcpModelBuilderExtensions
    {
        public static void ConfigureByConvention(this EntityTypeBuilder builder) { }
        public static void ApplyObjectExtensionMappings(this EntityTypeBuilder builder) { }
        public static void TryConfigureObjectExtensions<TDbContext>(this ModelBuilder builder) { }
    }
}

namespace Ixtetor.Vcp.Domain.Repositories.EntityFrameworkCore
{
    public class EfCoreRepository<TDbContext, TEntity, TKey>(IDbContextProvider<TDbContext> dbContextProvider)
        where TDbContext : IEfCoreDbContext where TEntity : class
    {
        protected IQueryable<TEntity> GetQueryable() => dbContextProvider.GetDbContext().Set<TEntity>();
        protected Task<DbSet<TEntity>> GetDbSetAsync() => Task.FromResult(dbContextProvider.GetDbContext().Set<TEntity>());
        protected Task<IQueryable<TEntity>> GetQueryableAsync() => Task.FromResult(GetQueryable());
        protected CancellationToken GetCancellationToken(CancellationToken cancellationToken) => cancellationToken;
        public virtual IQueryable<TEntity> WithDetails() => GetQueryable();
        public virtual Task<IQueryable<TEntity>> WithDetailsAsync() => GetQueryableAsync();
    }
}
