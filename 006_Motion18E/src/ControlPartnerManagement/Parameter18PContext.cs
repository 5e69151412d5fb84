using Microsoft.EntityFrameworkCore;
using System.Linq;
using System.Reflection;

namespace ControlPartnerManagement
{
    public class Parameter18PContext : DbContext
    {
        public DbSet<Motion18E.Model._18P.ChannelAndTrigger> ChannelAndTriggers { get; set; }
        public DbSet<Motion18E.Model._18P.Controller> Controllers { get; set; }
        public DbSet<Motion18E.Model._18P.ErrorSignal> ErrorSignals { get; set; }
        public DbSet<Motion18E.Model._18P.Fault> Faults { get; set; }
        public DbSet<Motion18E.Model._18P.Localization> Localizations { get; set; }
        public DbSet<Motion18E.Model._18P.Motor> Motors { get; set; }
        public DbSet<Motion18E.Model._18P.Parameter> Parameters { get; set; }
        public DbSet<Motion18E.Model._18P.Revision> Revisions { get; set; }
        public DbSet<Motion18E.Model._18P.UpgradeVersionParameter> UpgradeVersionParameters { get; set; }
        public DbSet<Motion18E.Model._18P.WarningSignal> WarningSignals { get; set; }

        private readonly string _databasePath;

        /// <param name="databasePath">the database file; its tables are created when it is new</param>
        public Parameter18PContext(string databasePath)
        {
            _databasePath = databasePath;
            Database.EnsureCreated();
        }

        protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder)
            => optionsBuilder.UseSqlite($"Data Source={_databasePath}");

        /// <summary>
        /// Every entity is read-only and keyless, each DbSet a table of its name, each private field a column of its name
        /// </summary>
        protected override void OnModelCreating(ModelBuilder modelBuilder)
        {
            foreach (var type in modelBuilder.Model.GetEntityTypes().Select(entity => entity.ClrType).ToList())
            {
                var entity = modelBuilder.Entity(type).HasNoKey();
                foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.NonPublic))
                    entity.Property(field.FieldType, field.Name).IsRequired(false);
            }
        }
    }
}
