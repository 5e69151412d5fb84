/*
 * Entity Framework Core context over a SQLite file holding 18P data: channels and triggers,
 * controllers, error and warning signals, faults, localizations, motors, parameters, revisions and
 * upgrade-version parameters. The constructor stores the file path and creates the schema when the
 * database is new. OnConfiguring turns that path into the connection string, and the entity
 * mapping is handed to a shared library method.
 */
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;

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
            // Must be assigned before EnsureCreated, because that call configures the context and
            // so reads the path in OnConfiguring.
            _databasePath = databasePath;
            // Creates the file and tables only when the database does not exist yet; an existing
            // file is opened with its schema left unchanged.
            Database.EnsureCreated();
        }

        /// <summary>
        /// The builder writes a proper "Data Source=" entry, quoting the path when it needs it.
        /// </summary>
        protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder)
            => optionsBuilder.UseSqlite(new SqliteConnectionStringBuilder { DataSource = _databasePath }.ToString());

        protected override void OnModelCreating(ModelBuilder modelBuilder)
            => Motion18E.Repositories.BaseDataMethodLibrary.MapEntities(modelBuilder);
    }
}
