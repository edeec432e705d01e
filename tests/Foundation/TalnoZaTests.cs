using System;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using Bridevan.Biblioteca.DatabaseLib.Factories;
using Caldazo.Academy.Lib.Security;
using Caldazo.Text.Validators;
using FirebirdSql.Data.FirebirdClient;
using TalnoZa;
using TalnoZa.KurupiText;
using TalnoZa.KurupiText.Data.TextBox;
using TalnoZa.KurupiText.NotificationStates;
using TalnoZa.ListView;
using TalnoZa.Security;
using TalnoZa.Shared.Popup;
using Xunit;
using ComboBoxItem = TalnoZa.ComboBox.ComboBoxItem;

namespace Caldazo.Tests.Foundation
{
    /// <summary>
    /// The TalnoZa control library (030). BlebsGen comes from 001's source until 001 joins the
    /// build (see Tests.csproj).
    /// </summary>
    public class TalnoZaTests
    {
        private const int WM_KEYDOWN = 0x0100;

        public TalnoZaTests()
        {
            // As Program.Main does before any control is created.
            Registration.Instance.SetRegistration(BlebsGen.Generate());
        }

        /// <summary>
        /// The token BlebsGen.Generate makes, for the minute of another time.
        /// </summary>
        private static byte[] TokenMadeAt(DateTime time)
        {
            long ticks = new DateTime(time.Year, time.Month, time.Day, time.Hour, time.Minute, 0).Ticks;
            var seed = new byte[32];
            using (var writer = new BinaryWriter(new MemoryStream(seed)))
                for (int i = 0; i < 4; i++)
                    writer.Write(ticks);
            var key = new StringBuilder();
            foreach (byte b in Enumerable.Reverse(seed))
                key.AppendFormat("{0:X2}", b);
            var output = new MemoryStream();
            new Safer(key.ToString()).EncryptStream(new MemoryStream(seed), output);
            return output.ToArray();
        }

        [Fact]
        public void Registration_accepts_the_programs_own_token_only()
        {
            try
            {
                Registration.Instance.SetRegistration(null);
                Assert.False(Registration.Instance.IsValid);
                Assert.Throws<InvalidProgramException>(() => new QueryKurupiTextBox());

                Registration.Instance.SetRegistration(BlebsGen.Generate());
                Assert.True(Registration.Instance.IsValid);

                byte[] wrong = BlebsGen.Generate();
                wrong[3] ^= 0x40;
                Registration.Instance.SetRegistration(wrong);
                Assert.False(Registration.Instance.IsValid);

                Registration.Instance.SetRegistration(TokenMadeAt(DateTime.Now.AddMinutes(-10)));
                Assert.False(Registration.Instance.IsValid);

                // Made just before the turn of the minute.
                Registration.Instance.SetRegistration(TokenMadeAt(DateTime.Now.AddMinutes(-1)));
                Assert.True(Registration.Instance.IsValid);
                using (new QueryKurupiTextBox())
                {
                }
            }
            finally
            {
                Registration.Instance.SetRegistration(BlebsGen.Generate());
            }
        }

        [Fact]
        public void Safer_matches_the_published_SK128_vector()
        {
            // SAFER SK-128, 10 rounds, key 01..08 00..00, plaintext 01..08.
            var block = new byte[] { 1, 2, 3, 4, 5, 6, 7, 8 };
            var safer = new Safer("01020304050607080000000000000000");
            safer.EncryptBlock(block);
            Assert.Equal(new byte[] { 0xFF, 0x78, 0x11, 0xE4, 0xB3, 0xA7, 0x2E, 0x71 }, block);
            safer.DecryptBlock(block);
            Assert.Equal(new byte[] { 1, 2, 3, 4, 5, 6, 7, 8 }, block);
        }

        private static void PressKey(Control control, Keys key)
        {
            // The key as the window procedure receives it.
            var args = new object[] { Message.Create(control.Handle, WM_KEYDOWN, (IntPtr)key, IntPtr.Zero) };
            typeof(Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, args);
        }

        /// <summary>
        /// A section's side panel (mhcInsert, mhcEdit, mhcFilter) closed with its screen while it
        /// opens stops moving, and the shared timer goes on without it.
        /// </summary>
        [Fact]
        public void MotionHiddenContainer_closed_while_it_opens_stops_moving()
        {
            Exception error = null;
            System.Threading.ThreadExceptionEventHandler caught = (sender, e) => error = e.Exception;
            Application.ThreadException += caught;
            try
            {
                var form = new Form();
                var container = new MotionHiddenContainer { InnerControl = new Panel { Height = 200 } };
                form.Controls.Add(container);
                form.Show();
                container.Expanded = true;
                form.Dispose();
                for (var until = DateTime.Now.AddSeconds(1); DateTime.Now < until && error == null; System.Threading.Thread.Sleep(10))
                {
                    try
                    {
                        Application.DoEvents();
                    }
                    catch (Exception e)
                    {
                        error = e;
                    }
                }
                Assert.Null(error);
            }
            finally
            {
                Application.ThreadException -= caught;
            }
        }

        [Fact]
        public void KurupiTextBox_filters_its_items_as_text_is_typed_and_selects_from_the_list()
        {
            using (var form = new Form())
            {
                var box = new KurupiTextBox();
                form.Controls.Add(box);
                box.Items.Add(new KurupiTextItem("Maria Souza", 1));
                box.Items.Add(new KurupiTextItem("Mario Lima", 2));
                box.Items.Add(new KurupiTextItem("Paulo Costa", 3));
                int selectionChanges = 0;
                box.SelectionChanged += (sender, e) => selectionChanges++;

                form.Show();
                box.Focus();
                Application.DoEvents();
                box.Text = "mar";
                Application.DoEvents();

                PopupContainer popup = Application.OpenForms.OfType<PopupContainer>().Single(p => p.Visible);
                ItemsResultsControl list = popup.Controls.OfType<ItemsResultsControl>().Single();
                Assert.Equal(new[] { "Maria Souza", "Mario Lima" }, list.Items.Select(item => item.ToString()));
                Assert.Null(box.SelectedItem);

                PressKey(box, Keys.Down);
                PressKey(box, Keys.Down);
                Assert.Equal(1, list.OverIndex);
                PressKey(box, Keys.Return);
                Application.DoEvents();

                Assert.Equal(1, selectionChanges);
                Assert.Equal("Mario Lima", box.SelectedItem.Text);
                Assert.Equal(2, box.SelectedValue);
                Assert.Equal("Mario Lima", box.Text);
                Assert.False(popup.Visible);
            }
        }

        [Fact]
        public void QueryKurupiTextBox_searches_its_query_in_the_database_as_text_is_typed()
        {
            string[] names = { "Maria Souza", "Mário Lima", "Paulo Costa", "Marcos Dias", "Ana Maria" };
            TypeMarInQueryBox(names, "SELECT ID, NAME FROM PERSON WHERE STATUS = ?", (box, list) =>
            {
                Assert.Equal(new[] { "Ana Maria", "Maria Souza", "Mário Lima" }, list.Items.Select(item => item.ToString()).OrderBy(n => n));

                PressKey(box, Keys.Down);
                PressKey(box, Keys.Return);
                Application.DoEvents();

                Assert.Equal(list.Items.First().ToString(), box.SelectedText);
                Assert.Equal((Array.IndexOf(names, box.SelectedText) + 1).ToString(), box.SelectedValue);
            });
        }

        [Fact]
        public void QueryKurupiTextBox_searches_a_grouped_query_one_item_per_group()
        {
            string[] names = { "Maria Souza", "Maria Souza", "Paulo Costa", "Marcos Dias", "Ana Maria" };
            TypeMarInQueryBox(names, "SELECT MIN(ID) AS ID, NAME FROM PERSON WHERE STATUS = ? GROUP BY NAME", (box, list) =>
                Assert.Equal(new[] { "Ana Maria", "Maria Souza" }, list.Items.Select(item => item.ToString()).OrderBy(n => n)));
        }

        /// <summary>
        /// A database of its own with a PERSON table of these names (the fourth one inactive), and a
        /// QueryKurupiTextBox on that query (status 1) in which "mar" is typed; check gets the box and its
        /// open result list.
        /// </summary>
        private static void TypeMarInQueryBox(string[] names, string querySql, Action<QueryKurupiTextBox, ItemsResultsControl> check)
        {
            string folder = Environment.GetEnvironmentVariable("CALDAZO_DB_DIR");
            if (string.IsNullOrEmpty(folder))
                folder = "/tmp/caldazo-db";
            Directory.CreateDirectory(folder);
            string connectionString = "ServerType=0;User=SYSDBA;Password=masterkey;Dialect=3;DataSource=127.0.0.1;Port=3050;Database=" +
                                      Path.Combine(folder, "talnoza_" + Guid.NewGuid().ToString("N") + ".fdb") +
                                      ";Connection lifetime=120;Pooling=true;MinPoolSize=0;MaxPoolSize=50;Packet Size=8192;";
            FbConnection.CreateDatabase(connectionString, 4096, false, true);
            try
            {
                FactoryManager.Instance.InstallFactory(connectionString);
                DataObjectRow.ExecuteNonQuery("CREATE TABLE PERSON (ID INTEGER NOT NULL PRIMARY KEY, NAME VARCHAR(100), STATUS SMALLINT)");
                for (int i = 0; i < names.Length; i++)
                    DataObjectRow.ExecuteNonQuery("INSERT INTO PERSON (ID, NAME, STATUS) VALUES (?, ?, ?)", i + 1, names[i], i == 3 ? 0 : 1);

                using (var form = new Form())
                {
                    var box = new QueryKurupiTextBox { DataFieldText = "NAME", DataFieldValue = "ID" };
                    box.QuerySQL = querySql;
                    box.QueryParams.Add(1);
                    form.Controls.Add(box);
                    form.Show();
                    box.Focus();
                    Application.DoEvents();
                    box.Text = "mar";
                    Application.DoEvents();

                    ItemsResultsControl list = Application.OpenForms.OfType<PopupContainer>().Single(p => p.Visible)
                                                          .Controls.OfType<ItemsResultsControl>().Single();
                    check(box, list);
                }
            }
            finally
            {
                IntelliConnection.ClearAllConnection();
                FbConnection.ClearAllPools();
                FbConnection.DropDatabase(connectionString);
            }
        }

        private static DataSet Deals()
        {
            var table = new DataTable("DEAL");
            table.Columns.Add("ID", typeof(long));
            table.Columns.Add("NAME", typeof(string));
            table.Columns.Add("DEAL_DATE", typeof(DateTime));
            table.Rows.Add(1L, "Mensalidade", new DateTime(2024, 3, 5));
            table.Rows.Add(2L, "Matrícula", DBNull.Value);
            var dataSet = new DataSet();
            dataSet.Tables.Add(table);
            return dataSet;
        }

        [Fact]
        public void DataListView_fills_one_item_per_row_with_the_column_formats()
        {
            using (var list = new DataListView())
            {
                list.AddColumnField("NAME", "Descrição", 120);
                list.AddColumnField("DEAL_DATE", "Vencimento", "{0:dd/MM/yyyy}", 80, HorizontalAlignment.Left);
                list.SelectFirstRowOnFill = true;
                int filled = 0;
                list.ItemFill += (sender, e) =>
                    {
                        filled++;
                        Assert.Same(e.Row, e.Item.Tag);
                    };
                DataSet dataSet = Deals();

                list.DataSource = dataSet;

                Assert.Equal(2, filled);
                Assert.Equal(new[] { "Descrição", "Vencimento" }, list.Columns.Cast<ColumnHeader>().Select(c => c.Text));
                Assert.Equal("Mensalidade", list.Items[0].Text);
                Assert.Equal("05/03/2024", list.Items[0].SubItems[1].Text);
                Assert.Equal("", list.Items[1].SubItems[1].Text);
                Assert.Same(dataSet.Tables[0].Rows[1], list.Items[1].Tag);
                Assert.True(list.Items[0].Selected);
                Assert.Equal("05/03/2024", list.Items[0].SubItems["DEAL_DATE"].Text);
            }

            // With an icon field the list leads with the icon column, and its callers write the fields
            // from SubItems[1] on (TableSectionControl.SetImageIcon, as the Catracas section does).
            using (var list = new DataListView())
            {
                list.AddColumnField("NAME", "Descrição", 120);
                list.AddColumnField("DEAL_DATE", "Vencimento", "{0:dd/MM/yyyy}", 80, HorizontalAlignment.Left);
                list.IconField = "NO_FIELD";
                list.ItemFill += (sender, e) => e.Item.SubItems[2].Text = "Vencida";

                list.DataSource = Deals();

                Assert.Equal(new[] { "", "Descrição", "Vencimento" }, list.Columns.Cast<ColumnHeader>().Select(c => c.Text));
                Assert.Equal(new[] { "", "Mensalidade", "Vencida" }, list.Items[0].SubItems.Cast<ListViewItem.ListViewSubItem>().Select(i => i.Text));
            }
        }

        [Fact]
        public void DataListView_inserts_and_updates_rows_in_the_list_and_its_table()
        {
            using (var list = new DataListView())
            {
                list.AddColumnField("NAME", "Descrição", 120);
                DataSet dataSet = Deals();
                list.DataSource = dataSet;

                var inserted = new DataObjectRow();
                inserted["ID"] = 3L;
                inserted["NAME"] = "Avaliação";
                list.InsertDataObjectRow(inserted);
                list.KeepCount(2);

                Assert.Equal(new[] { "Avaliação", "Mensalidade" }, list.Items.Cast<ListViewItem>().Select(i => i.Text));
                Assert.Equal(3L, ((DataRow)list.Items[0].Tag)["ID"]);
                Assert.Equal(3, dataSet.Tables[0].Rows.Count);

                DataRow changed = Deals().Tables[0].Rows[0];
                changed["NAME"] = "Mensalidade março";
                list.UpdateRow(1L, changed);

                Assert.Equal("Mensalidade março", list.Items[1].Text);
                Assert.Equal("Mensalidade março", dataSet.Tables[0].Rows[1]["NAME"]);
            }
        }

        [Fact]
        public void ConstantsList_finds_names_and_values_whatever_the_type_the_value_comes_in()
        {
            var status = new ConstantsList(
                new ConstantsList.NameValue("Ativo", (short)0),
                new ConstantsList.NameValue("Inativo", (short)1),
                new ConstantsList.NameValue("Domingo", DayOfWeek.Sunday + 10));

            Assert.Equal("Inativo", status.GetNameByValue(1L));
            Assert.Equal("Ativo", status.GetNameByValue("0"));
            Assert.Equal("Domingo", status.GetNameByValue(10));
            Assert.Equal(string.Empty, status.GetNameByValue(7));
            Assert.Equal((short)1, status.GetValueByName("inativo"));
            Assert.Null(status.GetValueByName("Bloqueado"));
            Assert.Equal(new[] { "Ativo", "Inativo", "Domingo" }, status.Names);
            Assert.Equal(new[] { "Ativo", "Inativo", "Domingo" }, status.GetNameValues().Select(nv => nv.Name));
        }

        [Fact]
        public void ComboBoxItem_selects_the_entry_of_a_value_or_else_of_the_default()
        {
            using (var combo = new ComboBox())
            {
                combo.Items.Add(new ComboBoxItem { Id = -1, Text = "Todos" });
                combo.Items.Add(new ComboBoxItem("Normal", 0));
                combo.Items.Add(new ComboBoxItem("Trancado", 1));

                ComboBoxItem.SelectItemByValue(combo, "1", 0);
                Assert.Equal("Trancado", combo.Text);

                ComboBoxItem.SelectItemByValue(combo, 42, 0);
                Assert.Equal("Normal", combo.Text);

                ComboBoxItem.SelectItemByValue(combo, null, -1);
                Assert.Equal("Todos", combo.Text);
            }
        }

        [Fact]
        public void Document_validators_accept_the_written_form_and_reject_others()
        {
            Assert.True(CPF.IsValid("529.982.247-25"));
            Assert.False(CPF.IsValid("52998224725"));
            Assert.Equal("529.982.247-25", CPF.ToCpf("52998224725"));
            Assert.True(CNPJ.IsValid("11.222.333/0001-81"));
            Assert.False(CNPJ.IsValid("11.222.333-0001/81"));
        }
    }
}
