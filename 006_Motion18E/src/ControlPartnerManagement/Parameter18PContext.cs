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
    }
}
