/*
 * Tests the user branch repository against a SQLite file: lookup, loading of details, sorting and
 * paging. The constructor registers services through the EF Core module and points the context at
 * a new temporary file. It then creates the schema, seeds two links for one user and resolves the
 * repository. xUnit builds a new instance for each test, so each test reads its own freshly seeded
 * file.
 */
#:project ../src/Ixtetor.Vcp.BranchManagement
#:package Microsoft.EntityFrameworkCore.Sqlite@10.0.15
#:package xunit.v3@3.2.2
#:property PublishAot=false
using Ixtetor.Vcp.BranchManagement.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace Ixtetor.Vcp.BranchManagement;

public class UserBranchRepositoryTests
{
    readonly IUserBranchRepository repository;
    readonly Guid userId = Guid.NewGuid();
    readonly UserBranch newer;

    public UserBranchRepositoryTests()
    {
        var services = new ServiceCollection();
        new VcpBranchManagementEntityFrameworkCoreModule().ConfigureServices(new(services));
        // Replaces the context options after the module has registered them. Path.GetTempFileName
        // creates an empty file, and EnsureCreated then adds the tables to it.
        services.ConfigureDbContext<BranchManagementDbContext>(o => o.UseSqlite($"Data Source={Path.GetTempFileName()}"));
        var provider = services.BuildServiceProvider();
        var db = provider.GetRequiredService<BranchManagementDbContext>();
        db.Database.EnsureCreated();
        newer = new() { UserId = userId, Branch = new() { Name = "Newer" } };
        // Older is dated one day back, while newer keeps its default of DateTime.Now. Ascending
        // CreationTime therefore gives older then newer, and descending gives newer first. Each
        // Branch is inserted through its navigation, which fills BranchId.
        db.AddRange(new UserBranch { UserId = userId, Branch = new() { Name = "Older" }, CreationTime = DateTime.Now.AddDays(-1) }, newer);
        db.SaveChanges();
        // Detaches the seeded entities so results come from the database. Otherwise tracked
        // instances could fill Branch even without an include.
        db.ChangeTracker.Clear();
        repository = provider.GetRequiredService<IUserBranchRepository>();
    }

    [Fact]
    public async Task FindAsync_finds_the_user_in_a_branch_with_that_branch()
    {
        // includeDetails defaults to true here, so the loaded Branch name is checked.
        var found = await repository.FindAsync(userId, newer.BranchId);
        Assert.Equal(newer.Id, found.Id);
        Assert.Equal("Newer", found.Branch?.Name);
        // A user with no link to this branch is expected to give null.
        Assert.Null(await repository.FindAsync(Guid.NewGuid(), newer.BranchId));
    }

    [Fact]
    public async Task GetListAsync_sorts_and_pages_the_users_branches()
    {
        // With no sorting given, the test expects older to come first, so skipping one row leaves
        // only newer.
        Assert.Equal(newer.Id, (await repository.GetListAsync(userId, skipCount: 1)).Single().Id);
        // Sorting descending by CreationTime and taking one result leaves newer.
        Assert.Equal(newer.Id, (await repository.GetListAsync(userId, "CreationTime desc", 1)).Single().Id);
    }
}
