/*
 * Entity Framework Core context over a SQLite file holding 18E data. Its tables mirror the 18P
 * context, and it uses the same MapEntities call for mapping. The constructor keeps the path and
 * creates the schema only when the database is new, and OnConfiguring builds the connection string
 * from that path.
 */
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using Motion18E.Model._18E;
using Motion18E.Repositories;
using Motion18E.ViewModels;

namespace Motion18E.Model
{
    public class Parameter18EContext:DbContext
    {
        public DbSet<ChannelAndTrigger> ChannelAndTriggers { get; set; }
        public DbSet<Controller> Controllers { get; set; }
        public DbSet<ErrorSignal> ErrorSignals { get; set; }
        public DbSet<Fault> Faults { get; set; }
        public DbSet<Localization> Localizations { get; set; }
        public DbSet<Motor> Motors { get; set; }
        public DbSet<Parameter> Parameters { get; set; }
        public DbSet<Revision> Revisions { get; set; }
        public DbSet<UpgradeVersionParameter> UpgradeVersionParameters { get; set; }
        public DbSet<WarningSignal> WarningSignals { get; set; }

        private readonly string _databasePath;

        /// <param name="databasePath">the database file; its tables are created when it is new</param>
        public Parameter18EContext(string databasePath)
        {
            // Set before EnsureCreated, which configures the context and so needs the path in
            // OnConfiguring.
            _databasePath = databasePath;
            // Does nothing to an existing database; only a missing one gets its file and tables
            // created.
            Database.EnsureCreated();
        }

        protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder)
            => optionsBuilder.UseSqlite(new SqliteConnectionStringBuilder { DataSource = _databasePath }.ToString());

        protected override void OnModelCreating(ModelBuilder modelBuilder)
            => Motion18E.Repositories.BaseDataMethodLibrary.MapEntities(modelBuilder);
    }
}
