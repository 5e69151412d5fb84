/*
 * Reads the 18E parameter database through an EF Core context that is opened on a file path at
 * construction. Queries name their columns with EF.Property strings that must match the private
 * field names of the model classes. Grouping and string conversion are left to the static helpers
 * of BaseDataMethodLibrary. Every method runs its query on each call and returns a new result.
 */
using LogView.Logger;
using Microsoft.EntityFrameworkCore;
using Motion18E.Model;
using Motion18E.Model._18E;
using Motion18E.Repositories.IRepository;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using static Motion18E.Repositories.BaseDataMethodLibrary;

namespace Motion18E.Repositories
{
    internal class M18EParamDataRepository : IM18EParamDataRepository
    {
        private static readonly ICommonLogger _logger;

        /// <summary>
        /// Marks the parameters that count as the base set for GetBaseParameters and
        /// GetParameterInfos; if no stored version equals this string, both return empty.
        /// </summary>
        private const string baseParamVersion = "02.21";
        private readonly Parameter18EContext _context;

        /// <param name="databasePath">the parameter database, by default Parameter18E.db beside the program</param>
        public M18EParamDataRepository(string databasePath = null)
        {
            _context = new Parameter18EContext(databasePath ?? Path.Combine(AppContext.BaseDirectory, "Parameter18E.db"));
        }

        /// <summary>
        /// Versions come from the upgrade table and are deduplicated and sorted as strings, so
        /// "02.10" comes before "02.9".
        /// </summary>
        public List<string> GetVersions()
            => _context.UpgradeVersionParameters.Select(p => EF.Property<string>(p, "version")).Distinct().OrderBy(v => v).ToList();

        public List<Parameter> GetBaseParameters() => GetParametersByVersion(baseParamVersion);

        /// <summary>
        /// The match is exact: "2.21" finds no rows stored as "02.21".
        /// </summary>
        public List<Parameter> GetParametersByVersion(string version)
            => _context.Parameters.Where(p => EF.Property<string>(p, "version") == version).ToList();

        public List<UpgradeVersionParameter> GetUpgradeVersionParameters() => _context.UpgradeVersionParameters.ToList();

        /// <summary>
        /// GroupBy yields unique keys, so ToDictionary cannot meet a duplicate; a null version is
        /// read as an empty string and lands under the "" key.
        /// </summary>
        public Dictionary<string, List<UpgradeVersionParameter>> GetUpgradeVersionParametersDic()
            => GetUpgradeVersionParameters().GroupBy(p => FieldString(p, "version")).ToDictionary(g => g.Key, g => g.ToList());

        public List<Controller> GetControllers() => _context.Controllers.ToList();

        public List<Motor> GetMotors() => _context.Motors.ToList();

        /// <summary>
        /// This matches the driveReference column, while the 18P repository uses driveRef; with
        /// several matches, any one of them may be returned.
        /// </summary>
        public Controller GetControllerByRef(string driveRef)
            => _context.Controllers.FirstOrDefault(c => EF.Property<string>(c, "driveReference") == driveRef);

        public Motor GetMotorByRef(string motorRef)
            => _context.Motors.FirstOrDefault(m => EF.Property<string>(m, "motorRef") == motorRef);

        public List<ParameterInfo> GetParameterInfos() => ToParameterInfos(GetBaseParameters());

        public List<ChannelAndTrigger> GetScopeChannelAndTriggers() => _context.ChannelAndTriggers.ToList();

        public List<ErrorSignal> GetErrorSignals() => _context.ErrorSignals.ToList();

        public List<WarningSignal> GetWarningSignals() => _context.WarningSignals.ToList();

        public List<Localization> GetLocalizationStrings() => _context.Localizations.ToList();

        public List<Fault> GetFaults() => _context.Faults.ToList();

        /// <summary>
        /// The values are invariant-culture strings in declaration order, with null fields given as
        /// empty strings.
        /// </summary>
        public string[] GetControllerParameterStringArray(Controller controller) => FieldStrings(controller);

        public string[] GetMotorParameterStringArray(Motor motor) => FieldStrings(motor);
    }
}
