/*
 * Tests for the rules behind the screens. UI tests step through the main window with Sql-seeded
 * data, and the data tests call DBFactory directly. Each message box a test expects is answered by
 * an OnNextDialog handler that is registered before the action that raises it. When shown is
 * passed to Press, the box's text is collected there so the assertions can check exactly which
 * messages appeared.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Bralalin.Db;
using Bralalin.Forms;
using Xunit;
using static BralalinTests.Ui;

namespace BralalinTests
{
    /// <summary>
    /// The rules that the jobs rest on: sort steps, the flips, the competitor lookup, and what
    /// the screens refuse or ask.
    /// </summary>
    public class RuleTests : UiTest
    {
        [Fact]
        public void PlusAndMinusMoveTheSortByTheNumberBoxStep()
        {
            int prova, etapa;
            Seed(out prova, out etapa);
            var marco = SeedMarco(prova, etapa, Unique("M"), 20, true);
            var main = OpenAt(prova, true);
            var listView3 = Get<ListView>(main, "listView3");
            // The step is set to 3, so each click moves the sort by 3 and not by 1.
            Get<NumericUpDown>(main, "numericUpDown1").Value = 3;
            Until(() => listView3.Items.Count == 1);
            listView3.Items[0].Selected = true;
            Click(main, "button1");
            // Plus moves the sort from 20 to 23.
            Assert.Equal(23, Sql("select sort from m2e where marcoid = @0", marco));
            Settle();
            // After the reload settles, the row is selected again so that minus acts on it.
            listView3.Items[0].Selected = true;
            Click(main, "button2");
            // Minus takes the sort back from 23 to 20.
            Assert.Equal(20, Sql("select sort from m2e where marcoid = @0", marco));
        }

        [Fact]
        public void ActivarDesactivarFlipsActivoBothWays()
        {
            int prova, etapa;
            Seed(out prova, out etapa);
            var marco = SeedMarco(prova, etapa, Unique("M"), 5, true);
            var main = OpenAt(prova, true);
            var listView3 = Get<ListView>(main, "listView3");
            // The checkpoint was seeded active, so the first flip should give false and the second
            // true.
            foreach (var expected in new[] { false, true })
            {
                Until(() => listView3.Items.Count == 1);
                // The list is reloaded after each flip, so the loop waits and reselects before
                // clicking again.
                Settle();
                listView3.Items[0].Selected = true;
                Click(main, "activarDesactivarToolStripMenuItem");
                Assert.Equal(expected, Sql("select activo from m2e where marcoid = @0", marco));
            }
        }

        [Fact]
        public void AlterarEstadoFlipsBetween2And4()
        {
            int prova, etapa;
            Seed(out prova, out etapa);
            SeedEntrant(prova);
            var main = OpenAt(prova, false);
            var listView4 = Get<ListView>(main, "listView4");
            // The entrant starts as Activo, so two flips go to Inactivo and then back.
            foreach (var expected in new[] { "Inactivo", "Activo" })
            {
                Until(() => listView4.Items.Count == 1);
                Settle();
                listView4.Items[0].Selected = true;
                Click(main, "alterarEstadoToolStripMenuItem");
                // The estado text is polled because the flip only shows after the list reloads.
                Until(() => listView4.Items.Count == 1 && listView4.Items[0].SubItems[1].Text == expected);
            }
            // After the two flips, the stored estado is back at 2.
            Assert.Equal(2, Sql("select estado from participante where provaid = @0", prova));
        }

        [Fact]
        public void FindConcorrenteCreatesAMissingCompetitorAndFindsItAfter()
        {
            string nome = Unique("C");
            var db = new DBFactory();
            // The first lookup has no row to find, so it inserts one and returns its positive id.
            int created = db.findConcorrente(nome);
            Assert.True(created > 0);
            Assert.Equal(created, db.findConcorrente(nome));
            // The second lookup found the existing row and did not insert a second one.
            Assert.Equal(1L, Sql("select count(*) from concorrente where nome = @0", nome));
        }

        [Fact]
        public void LinkInsertsThatFailReturnFalse()
        {
            int prova, etapa;
            Seed(out prova, out etapa);
            int marco = System.Convert.ToInt32(SeedMarco(prova, etapa, Unique("M"), 5, true));
            SeedEntrant(prova);
            var entrant = new Participante
            {
                VeiculoID = System.Convert.ToInt32(Sql("select veiculoid from participante where provaid = @0", prova)),
                ConcorrenteID = System.Convert.ToInt32(Sql("select concorrentid from participante where provaid = @0", prova))
            };
            var db = new DBFactory();
            var shown = new List<string>();
            // Each call inserts a link that already exists for the seeded event, stage, checkpoint
            // or entrant.
            foreach (var insertExisting in new System.Func<bool>[] {
                () => db.updateC2p(prova, new List<Categoria> { new Categoria { ID = 3 } }),
                () => db.updateE2c(prova, 3, new List<Etapa> { new Etapa { ID = etapa } }),
                () => db.updateM2e(prova, 3, etapa, new List<M2e> { new M2e { MarcoID = marco } }),
                () => db.updateParticipante(prova, 3, new List<Participante> { entrant }) })
            {
                // The box is answered before each call, because the failure shows an error before
                // the call returns false.
                OnNextDialog(box => Press(box, "OK", shown));
                Assert.False(insertExisting());
            }
            // All four failures reported a duplicate key.
            Assert.Equal(4, shown.FindAll(text => text != null && text.StartsWith("Duplicate entry")).Count);
        }

        [Fact]
        public void DialogsRefuseEmptyText()
        {
            var shown = new List<string>();
            // EtapaForm and Prova are each shown modally, and the handler registered just before
            // drives them.
            foreach (var dialog in new Form[] { new EtapaForm(), new Prova() })
            {
                OnNextDialog(form =>
                {
                    Settle();
                    Click(form, "adicionarToolStripMenuItem");
                    // A single space counts as empty text.
                    Get<TextBox>(form, "textBox1").Text = " ";
                    OnNextDialog(box => Press(box, "OK", shown));
                    Click(form, "button2");
                    form.Close();
                });
                dialog.ShowDialog();
            }
            Assert.Equal(2, shown.FindAll(text => text == "Introduza uma descrição").Count);
            // Neither table received a row with blank text.
            Assert.Equal(0L, Sql("select count(*) from etapa where trim(nome) = ''"));
            Assert.Equal(0L, Sql("select count(*) from prova where trim(nome) = ''"));
        }

        [Fact]
        public void GerirEtapaAsksForACategoryFirst()
        {
            int prova, etapa;
            Seed(out prova, out etapa);
            var main = OpenMain();
            // The event is chosen but no category is, which is the case this test needs.
            Get<ComboBox>(main, "cbProvas").SelectedValue = prova;
            Settle();
            var shown = new List<string>();
            OnNextDialog(box => Press(box, "OK", shown));
            Click(main, "btnGerirEtapa");
            Assert.Contains("Seleccione primeiro uma categoria", shown);
            // The refusal leaves the stages list hidden.
            Assert.False(Get<ListView>(main, "listView2").Visible);
        }

        [Fact]
        public void RemovingAsksAndDeletesOnlyOnYes()
        {
            string nome = Unique("Prova");
            Sql("insert into prova (nome, localizacao, estadoID) values (@0, '', 2)", nome);
            var shown = new List<string>();
            var left = new List<object>();
            OnNextDialog(dialog =>
            {
                var list = Get<ListView>(dialog, "listView1");
                // Answering No first and then Yes shows that only the confirmed removal deletes
                // the row.
                foreach (var answer in new[] { "No", "Yes" })
                {
                    Until(() => Item(list, nome) != null);
                    Item(list, nome).Selected = true;
                    OnNextDialog(box => Press(box, answer, shown));
                    Click(dialog, "removerToolStripMenuItem");
                    // The count is taken after each answer, which gives 1 after No and 0 after
                    // Yes.
                    left.Add(Sql("select count(*) from prova where nome = @0", nome));
                }
                dialog.Close();
            });
            // ShowDialog blocks until the handler above closes the dialog, so the assertions that
            // follow see both answers.
            new Prova().ShowDialog();
            Assert.Contains("Confirma operação?", shown);
            Assert.Equal(new object[] { 1L, 0L }, left);
        }
    }
}
