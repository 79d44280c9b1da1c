/*
 * Maps the MCN tables and links them only through foreign-key id properties, with no navigation
 * properties. There are two chains: the catalog (album, plan, item, exam, question) and the
 * per-user copies of it (user album, user plan, user item, exam history). Each per-user row points
 * at its user, at its user-side parent and at the catalog row it stands for.
 */
using Microsoft.EntityFrameworkCore;
using QuaviNia.XTime.MCN.Plan;
using QuaviNia.XTime.MCN.User;

namespace QuaviNia.XTime.MCN.EntityFrameworkCore;

/// <summary>
/// The MCN database. Each parent id is a foreign key that cascades on delete.
/// </summary>
public class MCNDbContext : DbContext
{
    public DbSet<UserInfos> UserInfos { get; set; }

    public DbSet<PlanAlbums> PlanAlbums { get; set; }

    public DbSet<Plans> Plans { get; set; }

    public DbSet<PlanItems> PlanItems { get; set; }

    public DbSet<Exams> Exams { get; set; }

    public DbSet<ExamQuestions> ExamQuestions { get; set; }

    public DbSet<UserPlanAlbums> UserPlanAlbums { get; set; }

    public DbSet<UserPlans> UserPlans { get; set; }

    public DbSet<UserPlanItems> UserPlanItems { get; set; }

    public DbSet<UserExamHistories> UserExamHistories { get; set; }

    public MCNDbContext(DbContextOptions<MCNDbContext> options)
        : base(options)
    {
    }

    protected override void OnModelCreating(ModelBuilder builder)
    {
        // The base call keeps the DbContext's default model building before the relationships are
        // added.
        base.OnModelCreating(builder);

        // HasOne<T>().WithMany() with no navigation defines each relationship through the id
        // alone. With cascading, deleting a PlanAlbums row removes its Plans, then their
        // PlanItems, Exams and ExamQuestions in turn.
        builder.Entity<Plans>().HasOne<PlanAlbums>().WithMany().HasForeignKey(x => x.PlanAlbumId);
        builder.Entity<PlanItems>().HasOne<Plans>().WithMany().HasForeignKey(x => x.PlanId);
        builder.Entity<Exams>().HasOne<PlanItems>().WithMany().HasForeignKey(x => x.PlanItemId);
        builder.Entity<ExamQuestions>().HasOne<Exams>().WithMany().HasForeignKey(x => x.ExamId);
        builder.Entity<UserPlanAlbums>(b =>
        {
            // A user album assignment goes away when either its user or its catalog album is
            // deleted.
            b.HasOne<UserInfos>().WithMany().HasForeignKey(x => x.UserId);
            b.HasOne<PlanAlbums>().WithMany().HasForeignKey(x => x.PlanAlbumId);
        });
        builder.Entity<UserPlans>(b =>
        {
            b.HasOne<UserInfos>().WithMany().HasForeignKey(x => x.UserId);
            // Because UserPlans hangs from both UserPlanAlbums and Plans, deleting either the
            // user's assignment or the catalog plan removes the user's plan and, through it, its
            // UserPlanItems.
            b.HasOne<UserPlanAlbums>().WithMany().HasForeignKey(x => x.UserPlanAlbumId);
            b.HasOne<Plans>().WithMany().HasForeignKey(x => x.PlanId);
        });
        builder.Entity<UserPlanItems>(b =>
        {
            b.HasOne<UserInfos>().WithMany().HasForeignKey(x => x.UserId);
            b.HasOne<UserPlans>().WithMany().HasForeignKey(x => x.UserPlanId);
            b.HasOne<PlanItems>().WithMany().HasForeignKey(x => x.PlanItemId);
        });
        builder.Entity<UserExamHistories>(b =>
        {
            b.HasOne<UserInfos>().WithMany().HasForeignKey(x => x.UserId);
            // An exam history row is removed when its user, its user plan item or the exam is
            // deleted, so deleting a catalog exam also clears answer history for it.
            b.HasOne<UserPlanItems>().WithMany().HasForeignKey(x => x.UserPlanItemId);
            b.HasOne<Exams>().WithMany().HasForeignKey(x => x.ExamId);
        });
    }
}
