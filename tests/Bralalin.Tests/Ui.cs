using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Bralalin.Db;
using MySql.Data.MySqlClient;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BralalinTests
{
    /// <summary>
    /// Closes what a test left open, once the refreshes it started have ended.
    /// </summary>
    public abstract class UiTest : IDisposable
    {
        public void Dispose()
        {
            Ui.Settle();
            foreach (var form in Application.OpenForms.Cast<Form>().ToList())
                form.Dispose();
        }
    }

    /// <summary>
    /// Drives the program's own forms as a user would, and seeds the test database.
    /// </summary>
    static class Ui
    {
        public static T Get<T>(object form, string field)
        {
            return (T)form.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(form);
        }

        /// <summary>
        /// Pumps messages until the condition holds: worker results reach a form only then.
        /// </summary>
        public static void Until(Func<bool> done)
        {
            var watch = Stopwatch.StartNew();
            while (!done())
            {
                Assert.True(watch.ElapsedMilliseconds < 15000, "timed out waiting for the screen");
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        /// <summary>
        /// Pumps messages for a while, so that refreshes already started have finished.
        /// </summary>
        public static void Settle()
        {
            var watch = Stopwatch.StartNew();
            Until(() => watch.ElapsedMilliseconds > 700);
        }

        /// <summary>
        /// Answers the next modal form that opens (a dialog or a message box) from inside its
        /// modal loop, which blocks the caller until the form is closed. Stopping the returned
        /// timer cancels the wait.
        /// </summary>
        public static System.Windows.Forms.Timer OnNextDialog(Action<Form> answer)
        {
            var before = Application.OpenForms.Cast<Form>().ToList();
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                var form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal && !before.Contains(f));
                if (form == null)
                    return;
                timer.Stop();
                answer(form);
            };
            timer.Start();
            return timer;
        }

        /// <summary>
        /// Clicks the button with this text, as on a message box; the shown text is kept in it.
        /// </summary>
        public static void Press(Form form, string button, List<string> shown = null)
        {
            if (shown != null)
                shown.AddRange(form.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance)
                    .Where(f => f.FieldType == typeof(string)).Select(f => (string)f.GetValue(form)));
            form.Controls.OfType<Button>().First(b => b.Text == button).PerformClick();
        }

        public static void Click(object form, string control)
        {
            var item = Get<object>(form, control);
            if (item is ToolStripItem)
                ((ToolStripItem)item).PerformClick();
            else
                ((Button)item).PerformClick();
        }

        public static ListViewItem Item(ListView list, string text)
        {
            return list.Items.Cast<ListViewItem>().FirstOrDefault(i => i.Text == text);
        }

        public static List<string> Texts(ListView list)
        {
            return list.Items.Cast<ListViewItem>().Select(i => i.Text).ToList();
        }

        /// <summary>
        /// In a dialog shaped like VeiculoForm: creates an entry, renames it, chooses Editar and then
        /// Adicionar to add the first name again, and ticks the renamed entry and confirms.
        /// </summary>
        public static void CreateRenameAndTick(Form dialog, string nome, string novo)
        {
            var list = Get<ListView>(dialog, "listView1");
            var textBox1 = Get<TextBox>(dialog, "textBox1");
            Click(dialog, "adicionarToolStripMenuItem");
            textBox1.Text = nome;
            Click(dialog, "button2");
            Until(() => Item(list, nome) != null);
            Item(list, nome).Selected = true;
            Click(dialog, "editarToolStripMenuItem");
            textBox1.Text = novo;
            Click(dialog, "button2");
            Until(() => Item(list, novo) != null);
            Item(list, novo).Selected = true;
            Click(dialog, "editarToolStripMenuItem");
            Click(dialog, "adicionarToolStripMenuItem");
            textBox1.Text = nome;
            Click(dialog, "button2");
            Until(() => Item(list, nome) != null);
            Item(list, novo).Checked = true;
            Click(dialog, "button1");
        }

        public static object Sql(string sql, params object[] values)
        {
            using (var connection = new MySqlConnection(new DBHelper().ConnectionString))
            {
                connection.Open();
                var command = new MySqlCommand(sql, connection);
                for (int i = 0; i < values.Length; i++)
                    command.Parameters.AddWithValue("@" + i, values[i]);
                var result = command.ExecuteScalar();
                return command.LastInsertedId > 0 ? command.LastInsertedId : result;
            }
        }

        public static string Unique(string name)
        {
            return name + " " + Guid.NewGuid().ToString("N").Substring(0, 6);
        }

        /// <summary>
        /// Opens the main window as Program does and waits for its connection check to end green.
        /// </summary>
        public static Bralalin.Bralalin OpenMain()
        {
            var main = new Bralalin.Bralalin();
            main.Show();
            var btnDB = Get<Button>(main, "btnDB");
            Until(() => btnDB.Enabled && btnDB.BackColor == Color.Green);
            Settle();
            return main;
        }

        /// <summary>
        /// Seeds a new event with category Carros (id 3) and a new stage linked to it.
        /// </summary>
        public static void Seed(out int prova, out int etapa)
        {
            prova = Convert.ToInt32(Sql("insert into prova (nome, localizacao, estadoID) values (@0, '', 2)", Unique("Prova")));
            etapa = Convert.ToInt32(Sql("insert into etapa (nome) values (@0)", Unique("Etapa")));
            Sql("insert into c2p (provaid, categoriaid) values (@0, 3)", prova);
            Sql("insert into e2c (provaid, categoriaid, etapaid) values (@0, 3, @1)", prova, etapa);
        }

        /// <summary>
        /// Seeds a checkpoint linked to the event's stage; returns its id.
        /// </summary>
        public static object SeedMarco(int prova, int etapa, string nome, int sort, bool activo)
        {
            var marco = Sql("insert into marco (descricao) values (@0)", nome);
            Sql("insert into m2e values (@0, 3, @1, @2, @3, @4)", prova, etapa, marco, sort, activo);
            return marco;
        }

        /// <summary>
        /// Seeds an active entrant of the event, with a vehicle and a competitor of their own.
        /// </summary>
        public static void SeedEntrant(int prova)
        {
            var veiculo = Sql("insert into veiculo (nome) values (@0)", Unique("V"));
            var concorrente = Sql("insert into concorrente (nome) values (@0)", Unique("C"));
            Sql("insert into participante values (@0, 3, @1, @2, 2)", prova, veiculo, concorrente);
        }

        /// <summary>
        /// Opens the main window and selects the event, its one category and, when asked, its
        /// one stage.
        /// </summary>
        public static Bralalin.Bralalin OpenAt(int prova, bool selectStage)
        {
            var main = OpenMain();
            var cbCategorias = Get<ComboBox>(main, "cbCategorias");
            var cbEtapas = Get<ComboBox>(main, "cbEtapas");
            Get<ComboBox>(main, "cbProvas").SelectedValue = prova;
            Until(() => cbCategorias.Items.Count == 2);
            // Refreshes share the window's lists, so a user waits for one before the next.
            Settle();
            cbCategorias.SelectedIndex = 1;
            Until(() => cbEtapas.Items.Count == 2);
            Settle();
            if (selectStage)
            {
                cbEtapas.SelectedIndex = 1;
                Settle();
            }
            return main;
        }
    }
}
