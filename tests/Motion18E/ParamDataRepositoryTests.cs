/*
 * Checks the two SQLite parameter repositories and the new-project dialog, each test against a
 * fresh database file. The repository is constructed before any rows are inserted, so the plain
 * SQL inserts rely on the tables that constructing it sets up. Fill opens a new connection for
 * each statement and binds its values as $p0, $p1 and so on. Dispose clears the connection pools
 * before deleting the file.
 */
using Microsoft.Data.Sqlite;
using Motion18E.Dialog;
using Motion18E.Repositories;
using Prism.Services.Dialogs;
using Xunit;

namespace Tests.Motion18E
{
    public class ParamDataRepositoryTests : IDisposable
    {
        /// <summary>
        /// Each of these tables gets one row of defaults, so each matching getter is expected to
        /// return exactly one row.
        /// </summary>
        private static readonly string[] AllRowTables = ["ChannelAndTriggers", "ErrorSignals", "WarningSignals", "Localizations", "Faults"];
        /// <summary>
        /// A new GUID name in the temp folder keeps tests from sharing a database.
        /// </summary>
        private readonly string _file = Path.Combine(Path.GetTempPath(), $"{Guid.NewGuid()}.db");

        public void Dispose()
        {
            // Pooled connections can keep the file open, which could make the delete fail.
            SqliteConnection.ClearAllPools();
            File.Delete(_file);
        }

        private void Fill(string sql, params object?[] values)
        {
            using var connection = new SqliteConnection($"Data Source={_file}");
            connection.Open();
            using var command = connection.CreateCommand();
            command.CommandText = sql;
            for (var i = 0; i < values.Length; i++)
                command.Parameters.AddWithValue($"$p{i}", values[i] ?? DBNull.Value);
            command.ExecuteNonQuery();
        }

        private void FillVersionsParametersAndAllRowTables(string baseVersion)
        {
            // The base version goes in twice and 01.00 once, which gives the duplicate and the
            // counts checked below.
            foreach (var version in new[] { baseVersion, "01.00", baseVersion })
                Fill("INSERT INTO UpgradeVersionParameters (version, code) VALUES ($p0, 'U')", version);
            // Three parameters carry the base version; P2 has a null minimum, and P4 alone belongs
            // to 01.00.
            foreach (var (code, minimum, group, version) in new[] { ("P1", 1.5, "Motor", baseVersion), ("P2", (double?)null, "Motor", baseVersion), ("P3", 0.0, "Drive", baseVersion), ("P4", 0.0, "Motor", "01.00") })
                Fill("INSERT INTO Parameters (code, minimum, \"group\", version) VALUES ($p0, $p1, $p2, $p3)", code, minimum, group, version);
            foreach (var table in AllRowTables)
                Fill($"INSERT INTO {table} DEFAULT VALUES");
        }

        [Fact]
        public void M18EGivesRowsByVersionReferenceAndGroup()
        {
            var repository = new M18EParamDataRepository(_file);
            FillVersionsParametersAndAllRowTables("02.21");
            Fill("INSERT INTO Controllers (driveReference, driveName, nominalOutputCurrent) VALUES ($p0, $p1, $p2)", "D1", "Drive one", 2.5);
            Fill("INSERT INTO Motors (motorRef, ratedPower) VALUES ($p0, $p1)", "M1", 0.75);

            // The duplicate base version comes back once, and the list is ascending rather than in
            // insertion order.
            Assert.Equal(["01.00", "02.21"], repository.GetVersions());
            var byVersion = repository.GetUpgradeVersionParametersDic();
            // 02.21 has two upgrade parameters because it was inserted twice, while 01.00 has one.
            Assert.Equal([2, 1], new[] { byVersion["02.21"].Count, byVersion["01.00"].Count });
            Assert.Single(repository.GetParametersByVersion("01.00"));
            // P1, P2 and P3 carry the base version; P4 at 01.00 is not counted.
            Assert.Equal(3, repository.GetBaseParameters().Count);

            var infos = repository.GetParameterInfos();
            // Only base-version rows are grouped, so P4 is missing from Motor, and Motor comes
            // before Drive, so the groups are not sorted by name.
            Assert.Equal(["Motor", "Drive"], infos.Select(info => info.Title));
            Assert.Equal(["P1", "P2"], infos[0].Data.Select(parameter => parameter.Code));
            // A null minimum is shown as empty text and 1.5 as 1.5.
            Assert.Equal(["1.5", ""], infos[0].Data.Select(parameter => parameter.MinValue));

            Assert.Null(repository.GetControllerByRef("D2"));
            // Nine values in a fixed column order, with unset columns as empty strings; the
            // reference, name and current fill positions one, two and four.
            Assert.Equal(["D1", "Drive one", "", "2.5", "", "", "", "", ""], repository.GetControllerParameterStringArray(repository.GetControllerByRef("D1")));
            Assert.Null(repository.GetMotorByRef("M2"));
            // Only the first two motor values, reference and rated power, are checked.
            Assert.Equal(["M1", "0.75"], repository.GetMotorParameterStringArray(repository.GetMotorByRef("M1")).Take(2));
            Assert.Equal([1, 1, 1, 1, 1], new[] { repository.GetScopeChannelAndTriggers().Count, repository.GetErrorSignals().Count,
                repository.GetWarningSignals().Count, repository.GetLocalizationStrings().Count, repository.GetFaults().Count });
        }

        [Fact]
        public void M18PGivesRowsByItsOwnFields()
        {
            var repository = new M18PParamDataRepository(_file);
            FillVersionsParametersAndAllRowTables("02.03");
            // This repository's Controllers table has different columns from the M18E one, here
            // driveRef and axisCount.
            Fill("INSERT INTO Controllers (driveRef, axisCount) VALUES ($p0, $p1)", "P1", 2);

            Assert.Equal(["01.00", "02.03"], repository.GetVersions());
            Assert.Equal(["Motor", "Drive"], repository.GetParameterInfos().Select(info => info.Title));
            Assert.Null(repository.GetControllerByRef("P2"));
            // Ten values here, with axisCount last as text.
            Assert.Equal(["P1", "", "", "", "", "", "", "", "", "2"], repository.GetControllerParameterStringArray(repository.GetControllerByRef("P1")));
            Assert.Equal([1, 1, 1, 1, 1], new[] { repository.GetScopeChannelAndTriggers().Count, repository.GetErrorSignals().Count,
                repository.GetWarningSignals().Count, repository.GetLocalizationStrings().Count, repository.GetFaults().Count });
        }

        [Fact]
        public void NewProjectDialogListsMotorsByFamilyAndSubmitsTheChosenReferences()
        {
            // Rows are added after the dialog is constructed, so the constructor does not fill the
            // lists checked below.
            var dialog = new NewProjectDialogViewModelOf18E(new M18EParamDataRepository(_file));
            foreach (var version in new[] { "02.21", "01.00" })
                Fill("INSERT INTO UpgradeVersionParameters (version) VALUES ($p0)", version);
            Fill("INSERT INTO Controllers (driveReference) VALUES ($p0)", "D1");
            // The references fall into the families BEH and BCH; the family list puts BEH first,
            // as inserted, not sorted by name.
            foreach (var motor in new[] { "BEH1", "BCH1", "BCH2" })
                Fill("INSERT INTO Motors (motorRef) VALUES ($p0)", motor);
            IDialogResult? result = null;
            dialog.RequestClose += closed => result = closed;

            dialog.OnDialogOpened(new DialogParameters { { "dialogTitle", "New project" }, { "confirmBtnContent", "Create" } });
            Assert.Equal(["New project", "Create"], new[] { dialog.Title, dialog.ConfirmBtnContent });
            Assert.Equal(["01.00", "02.21"], dialog.Versions);
            Assert.Equal(["BEH", "BCH"], dialog.MotorFamilyList);
            // Choosing a family refills CurMotorList with that family's motors only.
            dialog.MotorFamilySelectedItem = "BCH";
            Assert.Equal(["BCH1", "BCH2"], dialog.CurMotorList.Select(motor => motor.MotorRef));
            dialog.MotorFamilySelectedItem = "BEH";
            Assert.Equal(["BEH1"], dialog.CurMotorList.Select(motor => motor.MotorRef));

            dialog.VersionSelectedItem = "02.21";
            dialog.DriveParamSelectedItem = dialog.DriveParams.Single();
            dialog.MotorParamSelectedItem = dialog.CurMotorList.Single();
            // Submit closes with OK and passes the chosen version, drive and motor under firmVer,
            // driveRef and motorRef.
            dialog.SubmitCommand.Execute(null);
            Assert.Equal(ButtonResult.OK, result!.Result);
            Assert.Equal(["02.21", "D1", "BEH1"], new[] { "firmVer", "driveRef", "motorRef" }.Select(result.Parameters.GetValue<string>));
        }
    }
}
