/*
 * Entity Framework context that connects through the configured connection string named Runner1
 * and gives access to the Runners set, among others. OnModelCreating throws
 * UnintentionalCodeFirstException, so the model must come from database-first mapping metadata
 * rather than code-first conventions.
 */
namespace WcfServiceLibrary1
{
    using System.Data.Entity;
    using System.Data.Entity.Infrastructure;
    
    public class Runner1 : DbContext
    {
        public Runner1()
            : base("name=Runner1")
        {
        }
    
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            throw new UnintentionalCodeFirstException();
        }
    
        public virtual DbSet<Session> Sessions { get; set; }
        public virtual DbSet<tblGeoLocation> tblGeoLocations { get; set; }
        public virtual DbSet<tblGeoType> tblGeoTypes { get; set; }
        public virtual DbSet<tblSession> tblSessions { get; set; }
        public virtual DbSet<tblUser> tblUsers { get; set; }
        public virtual DbSet<Runner> Runners { get; set; }
        public virtual DbSet<Shout> Shouts { get; set; }
    }
}
