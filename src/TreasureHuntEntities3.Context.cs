/*
 * Entity Framework context bound to the configured connection string TreasureHuntEntities3. It
 * blocks code-first model building in the same way as Runner1. It has no Runners or Shouts sets,
 * so runner queries must use Runner1.
 */
namespace WcfServiceLibrary1
{
    using System.Data.Entity;
    using System.Data.Entity.Infrastructure;
    
    public class TreasureHuntEntities3 : DbContext
    {
        public TreasureHuntEntities3()
            : base("name=TreasureHuntEntities3")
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
    }
}
