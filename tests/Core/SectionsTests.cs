using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using Bridevan.Biblioteca.DatabaseLib.Factories;
using Caldazo.Academy.Lib.Sections.Inputs;
using Caldazo.Academy.Lib.Sections.SubSections;
using Caldazo.Academy.Lib.Singleton;
using FirebirdSql.Data.FirebirdClient;
using Xunit;

namespace Caldazo.Tests.Core
{
    /// <summary>
    /// 001's section framework on a database each test creates: an input control saving its record
    /// through the permission check, and the access-profile permission tree.
    /// </summary>
    public class SectionsTests : IDisposable
    {
        private readonly string _connectionString;

        public SectionsTests()
        {
            string folder = Environment.GetEnvironmentVariable("CALDAZO_DB_DIR");
            if (string.IsNullOrEmpty(folder))
                folder = "/tmp/caldazo-db";
            Directory.CreateDirectory(folder);
            string path = Path.Combine(folder, "sections_" + Guid.NewGuid().ToString("N") + ".fdb");
            _connectionString = "ServerType=0;User=SYSDBA;Password=masterkey;Dialect=3;DataSource=127.0.0.1;Port=3050;Database=" + path +
                                ";Connection lifetime=120;Pooling=true;MinPoolSize=0;MaxPoolSize=50;Packet Size=8192;";
            // As Program.Main does before any screen is built.
            TalnoZa.Security.Registration.Instance.SetRegistration(Caldazo.Academy.Lib.Security.BlebsGen.Generate());
            FbConnection.CreateDatabase(_connectionString, 4096, false, true);
            FactoryManager.Instance.InstallFactory(_connectionString);

            CreateTable("PERSON", "ID BIGINT NOT NULL PRIMARY KEY, CODE BIGINT, NAME VARCHAR(250), MAIL VARCHAR(250)");
            CreateTable("EMPLOYEE", "ID BIGINT NOT NULL PRIMARY KEY, PERSON_ID BIGINT, OFFICE_ID BIGINT, STATUS INTEGER");
            CreateTable("USE_CASE", "ID BIGINT NOT NULL PRIMARY KEY, DESCRIPTION VARCHAR(250)");
            CreateTable("REL_EMPLOYEE_ACCESS_PROFILE", "ID BIGINT NOT NULL PRIMARY KEY, EMPLOYEE_ID BIGINT, ACCESS_PROFILE_ID BIGINT");
            CreateTable("REL_ACCESS_PROFILE_USE_CASE", "ID BIGINT NOT NULL PRIMARY KEY, ACCESS_PROFILE_ID BIGINT, USE_CASE_ID BIGINT");
            CreateTable("REL_DENIED_PROFILE_USE_CASE", "ID BIGINT NOT NULL PRIMARY KEY, ACCESS_PROFILE_ID BIGINT, USE_CASE_ID BIGINT");
            CreateTable("PERMISSION_HISTORY", "ID BIGINT NOT NULL PRIMARY KEY, EMPLOYEE_NAME VARCHAR(250), PERMISSION_STATUS INTEGER, PERMISSION_DATE TIMESTAMP");
            CreateTable("DISTRICT", "ID BIGINT NOT NULL PRIMARY KEY, DESCRIPTION VARCHAR(250)");
            CreateTable("SCHEDULE_CONFIG_ITEM", "ID BIGINT NOT NULL PRIMARY KEY, SCHEDULE_CONFIG_ID BIGINT, INITIAL_TIMETABLE TIMESTAMP, FINAL_TIMETABLE TIMESTAMP, DAY_OF_WEEK INTEGER");
        }

        private static void CreateTable(string table, string columns)
        {
            // Firebird names are at most 31 characters: long tables get their initials, as the schema does (REAP_ID_GEN).
            string name = table.Length > 20 ? string.Concat(table.Split('_').Select(word => word[0])) : table;
            DataObjectRow.ExecuteNonQuery("CREATE TABLE " + table + " (" + columns + ")");
            DataObjectRow.ExecuteNonQuery("CREATE GENERATOR " + name + "_ID_GEN");
            DataObjectRow.ExecuteNonQuery("CREATE TRIGGER BI_" + name + "_ID FOR " + table + " ACTIVE BEFORE INSERT POSITION 0 AS BEGIN " +
                                          "IF (NEW.ID IS NULL) THEN NEW.ID = GEN_ID(" + name + "_ID_GEN, 1); END");
        }

        public void Dispose()
        {
            IntelliConnection.ClearAllConnection();
            FbConnection.ClearAllPools();
            FbConnection.DropDatabase(_connectionString);
        }

        /// <summary>Profile 1 holds these use cases; the last one is also denied.</summary>
        private static long GrantProfile(params string[] useCases)
        {
            long last = 0;
            foreach (string useCase in useCases)
            {
                DataObjectRow.ExecuteNonQuery("INSERT INTO USE_CASE (DESCRIPTION) VALUES (?)", useCase);
                last = Convert.ToInt64(DataObjectRow.ExecuteScalar("SELECT ID FROM USE_CASE WHERE DESCRIPTION = ?", useCase));
                DataObjectRow.ExecuteNonQuery("INSERT INTO REL_ACCESS_PROFILE_USE_CASE (ACCESS_PROFILE_ID, USE_CASE_ID) VALUES (?, ?)", 1L, last);
            }
            return last;
        }

        /// <summary>A logged-in employee of profile 1 who confirmed the password a moment ago.</summary>
        private static void LogIn()
        {
            DataObjectRow.ExecuteNonQuery("INSERT INTO PERSON (CODE, NAME, MAIL) VALUES (?, ?, ?)", 1L, "Secretária", "secretaria@academia.example");
            long personId = Convert.ToInt64(DataObjectRow.ExecuteScalar("SELECT ID FROM PERSON WHERE CODE = 1"));
            DataObjectRow.ExecuteNonQuery("INSERT INTO EMPLOYEE (PERSON_ID, OFFICE_ID, STATUS) VALUES (?, ?, ?)", personId, 1L, 1);
            long employeeId = Convert.ToInt64(DataObjectRow.ExecuteScalar("SELECT ID FROM EMPLOYEE WHERE PERSON_ID = ?", personId));
            DataObjectRow.ExecuteNonQuery("INSERT INTO REL_EMPLOYEE_ACCESS_PROFILE (EMPLOYEE_ID, ACCESS_PROFILE_ID) VALUES (?, ?)", employeeId, 1L);
            CurrentUser.Instance.PersonId = personId;
            CurrentUser.Instance.AccessProfileId = new List<long> { 1L };
            CurrentUser.Instance.SetSessionPermissonPassword(personId, DateTime.Now);
        }

        [Fact]
        public void InputControlInsertsItsRecordOnConfirm()
        {
            GrantProfile(@"Secretaria\Bairros\Inserir");
            LogIn();

            using (var form = new Form())
            {
                var input = new DistrictInputControl { InputRole = InputControl.InputRoles.Insert, Dock = DockStyle.Fill };
                form.Controls.Add(input);
                form.Show();
                input.DistrictText = "jardim das flores";

                input.ConfirmButton.PerformClick();
                Application.DoEvents();

                Assert.Equal("Jardim das Flores", Convert.ToString(DataObjectRow.ExecuteScalar("SELECT DESCRIPTION FROM DISTRICT")));
                Assert.Equal(string.Empty, input.DistrictText);
                Assert.Equal(1, Convert.ToInt32(DataObjectRow.ExecuteScalar("SELECT PERMISSION_STATUS FROM PERMISSION_HISTORY")));
            }
        }

        [Fact]
        public void InputControlRenamesItsRecordTwiceInARow()
        {
            GrantProfile(@"Secretaria\Bairros\Alterar");
            LogIn();
            DataObjectRow.ExecuteNonQuery("INSERT INTO DISTRICT (DESCRIPTION) VALUES (?)", "Centro");
            var district = new DataTable();
            district.Columns.Add("ID", typeof(long));
            district.Rows.Add(Convert.ToInt64(DataObjectRow.ExecuteScalar("SELECT ID FROM DISTRICT")));

            using (var form = new Form())
            {
                var input = new DistrictInputControl { InputRole = InputControl.InputRoles.Edit, Dock = DockStyle.Fill };
                input.InputDataRow = district.Rows[0];
                form.Controls.Add(input);
                form.Show();
                Application.DoEvents();

                input.DistrictText = "Centro Velho";
                input.ConfirmButton.PerformClick();
                input.DistrictText = "Centro Histórico";
                input.ConfirmButton.PerformClick();
                Application.DoEvents();

                Assert.Equal(new[] { "Centro Histórico" }, DataObjectRow.DataSource("SELECT DESCRIPTION FROM DISTRICT").Tables[0].Rows.Cast<DataRow>().Select(row => (string)row["DESCRIPTION"]).ToArray());
            }
        }

        [Fact]
        public void ScheduleSlotAsksForADayOfTheListAndSavesTheChosenOne()
        {
            GrantProfile(@"Área Comum\Configuração de Agendas\Inserir");
            LogIn();

            using (var form = new Form())
            {
                var input = new ScheduleConfigItemInputControl { InputRole = InputControl.InputRoles.Insert, ScheduleConfigId = 7, Dock = DockStyle.Fill };
                form.Controls.Add(input);
                form.Show();
                input.Controls.Find("htbInitialTimetable", true).Single().Text = "08:00";
                input.Controls.Find("htbFinalTimetable", true).Single().Text = "09:00";
                var day = (TalnoZa.HyperTextBox)input.Controls.Find("htbDayOfWeek", true).Single();
                // Typed: set through Text, the box would refuse text that is not in its list.
                day.SelectedText = "Feriado";

                // A typed day that is no item of the list is refused with a message.
                input.ConfirmButton.PerformClick();
                Assert.True(input.MessageBoxVisible);
                Assert.Equal(0, Convert.ToInt32(DataObjectRow.ExecuteScalar("SELECT COUNT(*) FROM SCHEDULE_CONFIG_ITEM")));

                day.SelectedItem = day.Items[1];
                input.ConfirmButton.PerformClick();
                Application.DoEvents();

                Assert.Equal(Convert.ToInt32(day.Items[1].Tag) + ";7", Convert.ToString(DataObjectRow.ExecuteScalar("SELECT DAY_OF_WEEK || ';' || SCHEDULE_CONFIG_ID FROM SCHEDULE_CONFIG_ITEM")));
            }
        }

        [Fact]
        public void AccessProfileUseCasesShowAsACheckedTree()
        {
            DataObjectRow.ExecuteNonQuery("INSERT INTO USE_CASE (DESCRIPTION) VALUES (?)", @"Secretaria\Alunos\Remover");
            DataObjectRow.ExecuteNonQuery("INSERT INTO USE_CASE (DESCRIPTION) VALUES (?)", @"Musculação\Fichas");
            GrantProfile("Secretaria", @"Secretaria\Alunos", @"Secretaria\Alunos\Inserir");

            var useCases = new UseCaseSubTableControl("Secretaria", null);
            try
            {
                var profile = new DataTable();
                profile.Columns.Add("ID", typeof(long));
                profile.Rows.Add(1L);
                useCases.Row = profile.Rows[0];

                var tree = (TreeView)useCases.Controls.Find("treeViewCtrl", true).Single();
                for (int i = 0; i < 100 && tree.Nodes.Count == 0; i++)
                    Thread.Sleep(100);

                TreeNode root = tree.Nodes.Cast<TreeNode>().Single();
                Assert.Equal("Secretaria", root.Text);
                TreeNode pupils = root.Nodes.Cast<TreeNode>().Single();
                Assert.Equal("Alunos", pupils.Text);
                Assert.Equal(new[] { "Inserir", "Remover" }, pupils.Nodes.Cast<TreeNode>().Select(n => n.Text).OrderBy(t => t).ToArray());
                Assert.True(root.Checked && pupils.Checked);
                Assert.True(pupils.Nodes.Cast<TreeNode>().Single(n => n.Text == "Inserir").Checked);
                Assert.False(pupils.Nodes.Cast<TreeNode>().Single(n => n.Text == "Remover").Checked);
            }
            finally
            {
                useCases.Terminate();
            }
        }
    }
}
