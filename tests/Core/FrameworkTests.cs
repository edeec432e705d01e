using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using Bridevan.Biblioteca.DatabaseLib.Factories;
using Caldazo.Academy.Lib.Security;
using Caldazo.Academy.Lib.Sections;
using Caldazo.Academy.Lib.Sections.Dialogs;
using Caldazo.Academy.Lib.Sections.Filters;
using Caldazo.Academy.Lib.Sections.Inputs;
using Caldazo.Academy.Lib.Singleton;
using FirebirdSql.Data.FirebirdClient;
using TalnoZa.Security;
using Xunit;

namespace Caldazo.Tests.Core
{
    /// <summary>
    /// 001's section framework as the screens use it: an input control saving through the fast
    /// input dialog, and a table section searching through its filter panel.
    /// </summary>
    public class FrameworkTests
    {
        /// <summary>
        /// xUnit runs this constructor before each test, so the registration is in place before any
        /// control is built.
        /// </summary>
        public FrameworkTests()
        {
            // As Program.Main does before any screen is built.
            Registration.Instance.SetRegistration(BlebsGen.Generate());
        }

        /// <summary>A list screen as the modules write one: it queries with the filter's text while the filter is open.</summary>
        private class SearchSection : TableSectionControl
        {
            public readonly GenericFilterControl Filter = new GenericFilterControl();
            public readonly List<string> Queries = new List<string>();

            public SearchSection()
            {
                HasUseStarted = true;
                FilterControl = Filter;
            }

            public bool FilterExpanded
            {
                get { return mhcFilter.Expanded; }
            }

            /// <summary>
            /// Each query records the filter's text, or an empty string when no filter applies.
            /// Queries therefore shows both how often and with what text the table was queried.
            /// </summary>
            protected override int OnTableUpdateRequest(int offset, int length, bool hasFilter)
            {
                Queries.Add(hasFilter ? Filter.FilterText : string.Empty);
                return 1;
            }
        }

        /// <summary>
        /// DoEvents pumps this thread's messages so the form can lay out and show the filter. After
        /// 10 s it gives up without failing, and the assert that follows reports the failure.
        /// </summary>
        private static void WaitFor(Func<bool> condition)
        {
            var watch = Stopwatch.StartNew();
            while (!condition() && watch.ElapsedMilliseconds < 10000)
                Application.DoEvents();
        }

        [Fact]
        public void FilterPanelSearchesTheTableByItsText()
        {
            // The form is shown because a WinForms control reports Visible only when all its
            // parents are visible too.
            using (var form = new Form())
            {
                var section = new SearchSection { Dock = DockStyle.Fill };
                form.Controls.Add(section);
                form.Show();

                // Ctrl+F opens the filter; the table is queried again only when the search is asked for.
                section.SolveShortcut(section, new KeyEventArgs(Keys.Control | Keys.F));
                WaitFor(() => section.FilterExpanded && section.Filter.Visible && section.Filter.Parent.Visible);
                // Opening the filter alone starts no query.
                Assert.Empty(section.Queries);

                // Example: "  joão silva " is queried as "joão silva", with the outer spaces
                // trimmed and the case kept.
                section.Filter.Controls.OfType<TextBox>().Single().Text = "  joão silva ";
                section.SolveShortcut(section, new KeyEventArgs(Keys.F3));

                // This is asserted without WaitFor, so the query asked for by F3 runs before
                // SolveShortcut returns.
                Assert.Equal(new[] { "joão silva" }, section.Queries);
            }
        }

        [Fact]
        public void FastInputDialogClosesWhenItsInputSavesOrCancels()
        {
            string folder = Environment.GetEnvironmentVariable("CALDAZO_DB_DIR");
            if (string.IsNullOrEmpty(folder))
                folder = "/tmp/caldazo-db";
            Directory.CreateDirectory(folder);
            string connectionString = "ServerType=0;User=SYSDBA;Password=masterkey;Dialect=3;DataSource=127.0.0.1;Port=3050;Database=" +
                                      Path.Combine(folder, "framework_" + Guid.NewGuid().ToString("N") + ".fdb") + ";Pooling=true;";
            FbConnection.CreateDatabase(connectionString, 4096, false, true);
            try
            {
                FactoryManager.Instance.InstallFactory(connectionString);
                foreach (var table in new[]
                         {
                             "PERSON (ID BIGINT NOT NULL PRIMARY KEY, CODE BIGINT, NAME VARCHAR(250), MAIL VARCHAR(250))",
                             "EMPLOYEE (ID BIGINT NOT NULL PRIMARY KEY, PERSON_ID BIGINT, OFFICE_ID BIGINT, STATUS INTEGER)",
                             "USE_CASE (ID BIGINT NOT NULL PRIMARY KEY, DESCRIPTION VARCHAR(250))",
                             "REL_EMPLOYEE_ACCESS_PROFILE (ID BIGINT NOT NULL PRIMARY KEY, EMPLOYEE_ID BIGINT, ACCESS_PROFILE_ID BIGINT)",
                             "REL_ACCESS_PROFILE_USE_CASE (ID BIGINT NOT NULL PRIMARY KEY, ACCESS_PROFILE_ID BIGINT, USE_CASE_ID BIGINT)",
                             "REL_DENIED_PROFILE_USE_CASE (ID BIGINT NOT NULL PRIMARY KEY, ACCESS_PROFILE_ID BIGINT, USE_CASE_ID BIGINT)",
                             "PERMISSION_HISTORY (ID BIGINT NOT NULL PRIMARY KEY, EMPLOYEE_NAME VARCHAR(250), PERMISSION_STATUS INTEGER, PERMISSION_DATE TIMESTAMP)",
                             "DISTRICT (ID BIGINT NOT NULL PRIMARY KEY, DESCRIPTION VARCHAR(250))"
                         })
                {
                    // The table name is the text before the first space, so each entry needs a
                    // space right after the name.
                    string name = table.Substring(0, table.IndexOf(' '));
                    // Names over 20 characters are shortened to the first letter of each word. For
                    // example, REL_EMPLOYEE_ACCESS_PROFILE gives REAP_ID_GEN and BI_REAP_ID.
                    // PERMISSION_HISTORY (18 characters) is kept whole, and a 20-character name
                    // still gives a 27-character generator, within Firebird's 31.
                    string generator = name.Length > 20 ? string.Concat(name.Split('_').Select(word => word[0])) : name;
                    DataObjectRow.ExecuteNonQuery("CREATE TABLE " + table);
                    DataObjectRow.ExecuteNonQuery("CREATE GENERATOR " + generator + "_ID_GEN");
                    DataObjectRow.ExecuteNonQuery("CREATE TRIGGER BI_" + generator + "_ID FOR " + name + " ACTIVE BEFORE INSERT POSITION 0 AS BEGIN " +
                                                  "IF (NEW.ID IS NULL) THEN NEW.ID = GEN_ID(" + generator + "_ID_GEN, 1); END");
                }
                // The fixed IDs of 1 in the rows below hold only because every table is new, so
                // the first insert gets 1 from its generator.
                DataObjectRow.ExecuteNonQuery("INSERT INTO USE_CASE (DESCRIPTION) VALUES (?)", @"Secretaria\Bairros\Inserir");
                DataObjectRow.ExecuteNonQuery("INSERT INTO REL_ACCESS_PROFILE_USE_CASE (ACCESS_PROFILE_ID, USE_CASE_ID) VALUES (1, 1)");
                DataObjectRow.ExecuteNonQuery("INSERT INTO PERSON (CODE, NAME) VALUES (1, 'Secretária')");
                DataObjectRow.ExecuteNonQuery("INSERT INTO EMPLOYEE (PERSON_ID, OFFICE_ID, STATUS) VALUES (1, 1, 1)");
                DataObjectRow.ExecuteNonQuery("INSERT INTO REL_EMPLOYEE_ACCESS_PROFILE (EMPLOYEE_ID, ACCESS_PROFILE_ID) VALUES (1, 1)");
                CurrentUser.Instance.PersonId = 1L;
                CurrentUser.Instance.AccessProfileId = new List<long> { 1L };
                CurrentUser.Instance.SetSessionPermissonPassword(1L, DateTime.Now);

                // As DistrictSubTableControl inserts a district: the dialog ends with OK once the input saved it.
                using (var dialog = new DlgFastInputControlContainer { Text = "Inserir um novo bairro...", Description = "Os campos em negrito são de preenchimento obrigatório." })
                {
                    var input = new DistrictInputControl { InputRole = InputControl.InputRoles.Insert };
                    dialog.InnerControl = input;
                    // ShowDialog blocks until the dialog closes, so the input is driven from
                    // Shown, which runs inside the modal loop.
                    dialog.Shown += (sender, e) =>
                    {
                        input.DistrictText = "vila nova";
                        input.ConfirmButton.PerformClick();
                    };

                    Assert.Equal(DialogResult.OK, dialog.ShowDialog());
                    // "vila nova" is saved as "Vila Nova", with each word capitalised.
                    Assert.Equal("Vila Nova", Convert.ToString(DataObjectRow.ExecuteScalar("SELECT DESCRIPTION FROM DISTRICT")));
                }

                using (var dialog = new DlgFastInputControlContainer())
                {
                    var input = new DistrictInputControl { InputRole = InputControl.InputRoles.Insert };
                    dialog.InnerControl = input;
                    dialog.Shown += (sender, e) =>
                    {
                        input.DistrictText = "centro";
                        input.CancelButton.PerformClick();
                    };

                    Assert.Equal(DialogResult.Cancel, dialog.ShowDialog());
                    // Cancel saved nothing, so only the district from the first dialog remains.
                    Assert.Equal(1, Convert.ToInt32(DataObjectRow.ExecuteScalar("SELECT COUNT(*) FROM DISTRICT")));
                }
            }
            finally
            {
                // This runs even when an assert failed, so no database file is left attached or
                // behind.
                IntelliConnection.ClearAllConnection();
                FbConnection.ClearAllPools();
                FbConnection.DropDatabase(connectionString);
            }
        }
    }
}
