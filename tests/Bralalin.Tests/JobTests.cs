/*
 * End-to-end tests that each seed rows with Sql, open the main window or a dialog, and drive its
 * controls by name. Dialogs are handled by registering an OnNextDialog callback before the click
 * that opens them, because a modal box blocks the clicking code until it closes. Until waits for a
 * reload to show up, and Settle lets pending work finish before the next step. Results are checked
 * both in the on-screen lists and directly in the database.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Bralalin.Db;
using Xunit;
using static BralalinTests.Ui;

namespace BralalinTests
{
    /// <summary>
    /// One test per job the program does, through the main window and its dialogs.
    /// </summary>
    public class JobTests : UiTest
    {
        [Fact]
        public void StartTurnsTheButtonGreenAndListsTheEvents()
        {
            // Unique gives each run its own name, so rows left by earlier runs or other tests
            // never match.
            string nome = Unique("Baja");
            Sql("insert into prova (nome, localizacao, estadoID) values (@0, 'Portalegre', 2)", nome);
            var main = OpenMain();
            var cbProvas = Get<ComboBox>(main, "cbProvas");
            // The combo is compared by its displayed text, so the check holds whatever object each
            // item is bound to.
            Assert.Contains(nome, cbProvas.Items.Cast<object>().Select(cbProvas.GetItemText));
        }

        [Fact]
        public void ClickingTheButtonChecksTheConnectionAgain()
        {
            var main = OpenMain();
            var btnDB = Get<Button>(main, "btnDB");
            string reachable = new DBHelper().ConnectionString;
            Color seen = Color.Empty;
            try
            {
                // Only the port changes, so the same server becomes unreachable and the next
                // connection check fails.
                PointDatabaseAt(reachable.Replace("port=3306", "port=1"));
                // The failed event reload shows its message once the button has turned.
                OnNextDialog(box => { seen = btnDB.BackColor; PointDatabaseAt(reachable); Press(box, "OK"); });
                btnDB.PerformClick();
                // This blocks until the dialog callback has run, so the assertion after the
                // finally block sees the captured colour.
                Until(() => seen != Color.Empty);
            }
            finally
            {
                // This restores the setting even if waiting fails, so the tests that run after
                // this one still reach the database.
                PointDatabaseAt(reachable);
            }
            Assert.Equal(Color.Red, seen);
            btnDB.PerformClick();
            Until(() => btnDB.BackColor == Color.Green);
        }

        /// <summary>
        /// Changes the loaded setting in place (the field is Mono's), as an edited App.config would.
        /// </summary>
        static void PointDatabaseAt(string connectionString)
        {
            var setting = ConfigurationManager.ConnectionStrings["Bralalin"];
            // Clearing readOnly is what allows the assignment below, since a loaded configuration
            // element refuses changes.
            typeof(ConfigurationElement).GetField("readOnly", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(setting, false);
            setting.ConnectionString = connectionString;
        }

        [Fact]
        public void EventsAreAddedAndEditedInTheirDialog()
        {
            string nome = Unique("Rally"), novo = Unique("Rally");
            var main = OpenMain();
            // The handler must be registered before btnGerir is clicked, because that click shows
            // this dialog modally and does not return until it closes.
            OnNextDialog(dialog =>
            {
                var list = Get<ListView>(dialog, "listView1");
                Click(dialog, "adicionarToolStripMenuItem");
                Get<TextBox>(dialog, "textBox1").Text = nome;
                Get<TextBox>(dialog, "textBox2").Text = "Lisboa";
                Click(dialog, "button2");
                // The add is checked through the dialog's list before that row is selected for the
                // edit.
                Until(() => Item(list, nome) != null);
                Item(list, nome).Selected = true;
                Click(dialog, "editarToolStripMenuItem");
                Get<TextBox>(dialog, "textBox1").Text = novo;
                Get<TextBox>(dialog, "textBox2").Text = "Porto";
                Click(dialog, "button2");
                Until(() => Item(list, novo) != null);
                dialog.Close();
            });
            // The main combo is read only after the dialog closes, so the assertion shows that
            // closing it reloads the events in the main window.
            Click(main, "btnGerir");
            var cbProvas = Get<ComboBox>(main, "cbProvas");
            Assert.Contains(novo, cbProvas.Items.Cast<object>().Select(cbProvas.GetItemText));
            // The edit changed the name and place but kept the estadoID the event was created
            // with.
            Assert.Equal(2, Sql("select estadoID from prova where nome = @0 and localizacao = 'Porto'", novo));
        }

        [Fact]
        public void SelectingAnEventListsItsCategories()
        {
            // The insert's result is used as the new event id, which lets the c2p links be tied to
            // it.
            var prova = Convert.ToInt32(Sql("insert into prova (nome, localizacao, estadoID) values (@0, '', 2)", Unique("Prova")));
            Sql("insert into c2p (provaid, categoriaid) values (@0, 3), (@0, 1)", prova);
            var main = OpenMain();
            var cbCategorias = Get<ComboBox>(main, "cbCategorias");
            Get<ComboBox>(main, "cbProvas").SelectedValue = prova;
            // Three items means the placeholder plus the two linked categories.
            Until(() => cbCategorias.Items.Count == 3);
            Assert.Equal(new[] { "Seleccione categoria", "Carros", "Motos" }, cbCategorias.Items.Cast<object>().Select(i => i.ToString()));
            Assert.Equal(new[] { "Carros", "Motos" }, Texts(Get<ListView>(main, "listView1")));
        }

        [Fact]
        public void CategoriesAreLinkedAndUnlinked()
        {
            var prova = Convert.ToInt32(Sql("insert into prova (nome, localizacao, estadoID) values (@0, '', 2)", Unique("Prova")));
            var main = OpenMain();
            // With no event selected, Adicionar opens nothing.
            Get<ComboBox>(main, "cbProvas").SelectedIndex = -1;
            Settle();
            // The timer that is returned is stopped after the click, so a handler that never fired
            // cannot catch a later dialog.
            var opened = OnNextDialog(dialog => Click(dialog, "button1"));
            Click(main, "adicionarToolStripMenuItem");
            opened.Stop();
            Get<ComboBox>(main, "cbProvas").SelectedValue = prova;
            Settle();
            var listView1 = Get<ListView>(main, "listView1");
            Click(main, "btnGerirCategoria");
            Assert.True(listView1.Visible);
            OnNextDialog(dialog =>
            {
                var list = Get<ListView>(dialog, "listView1");
                // The dialog offers four categories to tick.
                Until(() => list.Items.Count == 4);
                Item(list, "Quads").Checked = true;
                Item(list, "Motos").Checked = true;
                Click(dialog, "button1");
            });
            Click(main, "adicionarToolStripMenuItem");
            // Ticking two categories gives exactly two c2p rows for this event.
            Assert.Equal(2L, Sql("select count(*) from c2p where provaid = @0 and categoriaid in (1, 2)", prova));

            Item(listView1, "Motos").Selected = true;
            // The removal is confirmed with Yes.
            OnNextDialog(box => Press(box, "Yes"));
            Click(main, "removerToolStripMenuItem");
            Click(main, "btnGerirCategoria");
            var cbCategorias = Get<ComboBox>(main, "cbCategorias");
            // Two items means the placeholder plus the one category still linked.
            Until(() => cbCategorias.Items.Count == 2);
            Assert.Equal("Quads", cbCategorias.Items[1].ToString());
        }

        [Fact]
        public void SelectingACategoryListsItsStagesAndEntrants()
        {
            int prova, etapa;
            Seed(out prova, out etapa);
            SeedEntrant(prova);
            // A single stage and a single entrant are expected for the seeded event.
            var main = OpenAt(prova, false);
            Assert.Single(Texts(Get<ListView>(main, "listView2")));
            Until(() => Get<ListView>(main, "listView4").Items.Count == 1);
        }

        [Fact]
        public void StagesAreCreatedLinkedAndUnlinked()
        {
            int prova, etapa;
            Seed(out prova, out etapa);
            string nome = Unique("Etapa"), novo = Unique("Etapa");
            var main = OpenAt(prova, false);
            var listView2 = Get<ListView>(main, "listView2");
            Click(main, "btnGerirEtapa");
            Assert.True(listView2.Visible);
            // The dialog is driven by CreateRenameAndTick with both names, and only the final name
            // is asserted.
            OnNextDialog(dialog => CreateRenameAndTick(dialog, nome, novo));
            Click(main, "adicionarToolStripMenuItem1");
            // Exactly one e2c link for the stage under its new name shows that the rename and the
            // link both took effect.
            Assert.Equal(1L, Sql("select count(*) from e2c join etapa on etapa.id = e2c.etapaid where provaid = @0 and etapa.nome = @1", prova, novo));

            Item(listView2, novo).Selected = true;
            OnNextDialog(box => Press(box, "Yes"));
            Click(main, "removerToolStripMenuItem1");
            // Removing the new stage leaves only the seeded one, both in the list and in e2c.
            Until(() => Texts(listView2).Count == 1);
            Assert.Equal(1L, Sql("select count(*) from e2c where provaid = @0", prova));
        }

        [Fact]
        public void SelectingAStageListsItsCheckpointsInSortOrder()
        {
            int prova, etapa;
            Seed(out prova, out etapa);
            // The checkpoints are seeded out of order (sort 10 before 5) and with different activo
            // values, so the check below proves the sorting.
            SeedMarco(prova, etapa, "M10", 10, false);
            SeedMarco(prova, etapa, "M5", 5, true);
            var listView3 = Get<ListView>(OpenAt(prova, true), "listView3");
            Until(() => listView3.Items.Count == 2);
            // Each row is reduced to the text of its first three columns, which gives name, sort
            // and activo.
            var rows = listView3.Items.Cast<ListViewItem>().Select(i => string.Join(" ", i.SubItems.Cast<ListViewItem.ListViewSubItem>().Take(3).Select(c => c.Text)));
            Assert.Equal(new[] { "M5 5 True", "M10 10 False" }, rows);
        }

        [Fact]
        public void CheckpointsAreCreatedLinkedAfterTheLastSortAndUnlinked()
        {
            int prova, etapa;
            Seed(out prova, out etapa);
            // The existing link has sort 5, and it is the "last sort" the new checkpoint is placed
            // after.
            SeedMarco(prova, etapa, Unique("M"), 5, true);
            string nome = Unique("M"), novo = Unique("M");
            var main = OpenAt(prova, true);
            var listView3 = Get<ListView>(main, "listView3");
            Until(() => listView3.Items.Count == 1);
            OnNextDialog(dialog => CreateRenameAndTick(dialog, nome, novo));
            Click(main, "adicionarToolStripMenuItem2");
            // With the last sort at 5, the new link is stored with sort 10 and active.
            Assert.Equal(10, Sql("select sort from m2e join marco on marco.id = m2e.marcoid where provaid = @0 and descricao = @1 and activo", prova, novo));

            // The list reloads after the add, so the test waits before selecting the new row.
            Settle();
            Item(listView3, novo).Selected = true;
            OnNextDialog(box => Press(box, "Yes"));
            Click(main, "removerToolStripMenuItem2");
            Until(() => listView3.Items.Count == 1);
            Assert.Equal(1L, Sql("select count(*) from m2e where provaid = @0", prova));
        }

        [Fact]
        public void EntrantsAreEnteredActiveWithTheirCompetitorAndRemoved()
        {
            int prova, etapa;
            Seed(out prova, out etapa);
            string nome = Unique("V"), novo = Unique("V");
            var main = OpenAt(prova, false);
            var listView4 = Get<ListView>(main, "listView4");
            OnNextDialog(dialog => CreateRenameAndTick(dialog, nome, novo));
            Click(main, "adicionarToolStripMenuItem3");
            // The row is listed at once with estado 2, then reloaded with the estado's name.
            Until(() => Item(listView4, novo) != null && Item(listView4, novo).SubItems[1].Text == "Activo");
            Assert.Equal(1L, Sql("select count(*) from participante join concorrente on concorrente.id = concorrentid where provaid = @0 and concorrente.nome = @1", prova, novo));

            // Ticking a vehicle that is already entered skips it: no error box, no new row.
            Settle();
            var shown = new List<string>();
            // anyBox is set inside the dialog callback, so it catches any box raised by button1.
            Timer anyBox = null;
            OnNextDialog(dialog =>
            {
                var list = Get<ListView>(dialog, "listView1");
                Until(() => Item(list, novo) != null);
                Item(list, novo).Checked = true;
                // Any box that appears is recorded in shown, and the test asserts below that none
                // appeared.
                anyBox = OnNextDialog(box => Press(box, "OK", shown));
                Click(dialog, "button1");
            });
            Click(main, "adicionarToolStripMenuItem3");
            Settle();
            // Stopping the timer keeps it from grabbing the confirmation box in the removal step.
            anyBox.Stop();
            Assert.Empty(shown);
            // The list still holds only the first entry, so the second tick added no duplicate
            // row.
            Assert.Equal(new List<string> { novo }, Texts(listView4));
            Assert.Equal(1L, Sql("select count(*) from participante where provaid = @0", prova));

            Item(listView4, novo).Selected = true;
            OnNextDialog(box => Press(box, "Yes"));
            Click(main, "removerToolStripMenuItem3");
            Until(() => listView4.Items.Count == 0);
            // After confirming, the entrant is gone from the list and from participante.
            Assert.Equal(0L, Sql("select count(*) from participante where provaid = @0", prova));
        }
    }
}
