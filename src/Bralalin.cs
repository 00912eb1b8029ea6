/*
 * Windows Forms main window that checks the database connection on a background worker and then
 * drives cascading selections: prova, then categoria, then etapa. For each level it lets the user
 * manage the linked categories, etapas, marcos and participating vehicles. Each reload goes
 * through a trio of methods. A "...GUI" method reads the current combo selections on the UI thread
 * and starts a BackgroundWorker. Its DoWork handler parses the IDs and calls a refresh method that
 * queries DBFactory and replaces a list and a dictionary keyed by ID. Its RunWorkerCompleted
 * handler rebuilds the list view and combo from that list. Context-menu edits write through
 * DBFactory and then trigger a reload. List view rows carry their IDs in subitems beyond the
 * visible columns, and the handlers parse them back.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Bralalin.Db;
using Bralalin.Forms;

namespace Bralalin
{
    public partial class Bralalin : Form
    {

        /// <summary>
        /// Written by bw_DoWork on the worker thread and read in bw_RunWorkerCompleted, which
        /// BackgroundWorker raises only after DoWork has returned, so the completed handler sees
        /// that run's result.
        /// </summary>
        private bool sucessConnection = false;
        /// <summary>
        /// Categories linked to the current prova, replaced wholesale by refreshC2P and read by
        /// bw_SelectProvaCompleted.
        /// </summary>
        private List<C2p> c2p = new List<C2p>();
        /// <summary>
        /// Etapas for the current prova and categoria, replaced by refreshE2C and read by
        /// bw_selectC2pCompleted.
        /// </summary>
        private List<E2c> e2c = new List<E2c>();
        /// <summary>
        /// Marcos for the current prova, categoria and etapa, replaced by refreshMarco and read by
        /// bw_selectEtapaCompleted.
        /// </summary>
        private List<M2e> marc = new List<M2e>();
        /// <summary>
        /// Participating vehicles for the current prova and categoria, replaced by
        /// refreshParticipante and read by bw_selectVeiculoCompleted.
        /// </summary>
        private List<Participante> participante = new List<Participante>();
        /// <summary>
        /// The dictionaries index the lists above by CategoriaID, EtapaID, MarcoID and VeiculoID.
        /// The remove handlers use them to turn a row's ID subitem back into the stored object.
        /// </summary>
        private Dictionary<int, C2p> dic = new Dictionary<int, C2p>();
        private Dictionary<int, E2c> dicE2c = new Dictionary<int, E2c>();
        private Dictionary<int, M2e> dicMarc = new Dictionary<int, M2e>();
        private Dictionary<int, Participante> dicPart = new Dictionary<int, Participante>();

        public Bralalin()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Disables btnDB while the first connection check runs; bw_RunWorkerCompleted enables it
        /// again whatever the outcome.
        /// </summary>
        private void SafetyLock_Load(object sender, EventArgs e)
        {
            BackgroundWorker bw = new BackgroundWorker();
            bw.WorkerSupportsCancellation = true;
            bw.WorkerReportsProgress = true;
            bw.DoWork += new DoWorkEventHandler(bw_DoWork);
            bw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bw_RunWorkerCompleted);

            if (!bw.IsBusy)
            {
                btnDB.Enabled = false;
                bw.RunWorkerAsync();
            }
        }

        /// <summary>
        /// Runs on the UI thread after bw_DoWork. The button colour and image show the result, and
        /// the prova table is filled even when the check failed.
        /// </summary>
        private void bw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (sucessConnection)
            {
                btnDB.BackColor = Color.Green;
                btnDB.BackgroundImage = Properties.Resources.connect;
            }
            else
            {
                btnDB.BackColor = Color.Red;
                btnDB.BackgroundImage = Properties.Resources.disconnect;
            }
            btnDB.Enabled = true;
            
            // Filling the prova table updates provaBindingSource, which is the DataSource of
            // cbProvas, so the prova combo gets its rows here. Categories are then loaded for
            // whichever prova ends up selected.
            this.provaTableAdapter1.Fill(this.myBralalinDataSet.prova);
            this.refreshCategoriasGUI();
        }

        /// <summary>
        /// Runs on a thread-pool thread. The result goes into the field rather than into e.Result,
        /// so bw_RunWorkerCompleted reads it from there.
        /// </summary>
        private void bw_DoWork(object sender, DoWorkEventArgs e)
        {
            DBHelper db = new DBHelper();
            this.sucessConnection = db.tryConnect();
        }

        /// <summary>
        /// Repeats the connection check with a fresh worker wired to the same two handlers, so the
        /// button and the prova list are redrawn afterwards.
        /// </summary>
        private void btnDB_Click(object sender, EventArgs e)
        {
            BackgroundWorker bw = new BackgroundWorker();
            bw.WorkerSupportsCancellation = true;
            bw.WorkerReportsProgress = true;
            bw.DoWork += new DoWorkEventHandler(bw_DoWork);
            bw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bw_RunWorkerCompleted);

            if (!bw.IsBusy)
            {
                bw.RunWorkerAsync();
            }
        }

        /// <summary>
        /// ShowDialog blocks until the Prova form closes. Only then is the prova table refilled and
        /// are the categories and etapas reloaded, so edits made in that form appear.
        /// </summary>
        private void btnGerir_Click(object sender, EventArgs e)
        {
            new Forms.Prova().ShowDialog(this);
            this.provaTableAdapter1.Fill(this.myBralalinDataSet.prova);
            this.refreshCategoriasGUI();
            this.refreshEtapasGUI();
        }

        /// <summary>
        /// A new prova invalidates both dependent levels, so categories and etapas are both
        /// reloaded.
        /// </summary>
        private void cbProvas_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.refreshCategoriasGUI();
            this.refreshEtapasGUI();
        }
        #region Queries UI Callback
        /// <summary>
        /// SelectedValue is the "id" column of the selected prova row, because ValueMember is "id".
        /// With no selection, 0 is sent to bw_selectProva.
        /// </summary>
        private void refreshCategoriasGUI()
        {
            BackgroundWorker bw = new BackgroundWorker();
            bw.WorkerSupportsCancellation = true;
            bw.WorkerReportsProgress = true;
            bw.DoWork += new DoWorkEventHandler(bw_selectProva);
            bw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bw_SelectProvaCompleted);
            // The (int) cast unboxes, so the id column must hold Int32 values. The value is read
            // here because DoWork runs off the UI thread.
            bw.RunWorkerAsync(cbProvas.SelectedValue != null ? (int)cbProvas.SelectedValue : 0);
            
        }
        /// <summary>
        /// The category ID comes from the Item's Value string, which is "0" for the placeholder
        /// row. It travels as a string inside the argument array, and bw_selectC2p parses it.
        /// </summary>
        private void refreshEtapasGUI()
        {
            BackgroundWorker bw = new BackgroundWorker();
            bw.WorkerSupportsCancellation = true;
            bw.WorkerReportsProgress = true;
            bw.DoWork += new DoWorkEventHandler(bw_selectC2p);
            bw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bw_selectC2pCompleted);
            Item selItem = (Item)cbCategorias.SelectedItem;
            string catID = selItem != null ?  selItem.Value : "0";
            bw.RunWorkerAsync(new object[] { cbProvas.SelectedValue != null ? (int)cbProvas.SelectedValue : 0, catID });

        }

        /// <summary>
        /// Same arguments as refreshEtapasGUI, but the worker pair loads participants into
        /// listView4.
        /// </summary>
        private void refreshVeiculosGUI()
        {
            BackgroundWorker bw = new BackgroundWorker();
            bw.WorkerSupportsCancellation = true;
            bw.WorkerReportsProgress = true;
            bw.DoWork += new DoWorkEventHandler(bw_selectVeiculo);
            bw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bw_selectVeiculoCompleted);
            Item selItem = (Item)cbCategorias.SelectedItem;
            string catID = selItem != null ? selItem.Value : "0";
            bw.RunWorkerAsync(new object[] { cbProvas.SelectedValue != null ? (int)cbProvas.SelectedValue : 0, catID });

        }

        /// <summary>
        /// Passes three IDs: prova, categoria and etapa. Both combo items are read here on the UI
        /// thread, and either one falls back to "0" when nothing is selected.
        /// </summary>
        private void refreshMarcosGUI()
        {
            BackgroundWorker bw = new BackgroundWorker();
            bw.WorkerSupportsCancellation = true;
            bw.WorkerReportsProgress = true;
            bw.DoWork += new DoWorkEventHandler(bw_selectEtapa);
            bw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bw_selectEtapaCompleted);
            Item selItem = (Item)cbCategorias.SelectedItem;
            string catID = selItem != null ? selItem.Value : "0";
            selItem = (Item)cbEtapas.SelectedItem;
            string etaID = selItem != null ? selItem.Value : "0";
            bw.RunWorkerAsync(new object[] { cbProvas.SelectedValue != null ? (int)cbProvas.SelectedValue : 0, catID, etaID });
        }
        #endregion 
        /// <summary>
        /// Called on the worker thread from bw_selectEtapa and directly on the UI thread from
        /// adicionarToolStripMenuItem2_Click.
        /// </summary>
        private void refreshMarco(int provaID, int categoriaID, int etapaID)
        {
            DBFactory dbF = new DBFactory();
            // New lists are built and then assigned, so a refresh running at the same time never
            // sees them half filled. bw_selectEtapaCompleted reads whatever list this assigns.
            List<M2e> marc = dbF.retrieveMarco(provaID, categoriaID, etapaID);
            Dictionary<int, M2e> dicMarc = new Dictionary<int, M2e>();
            // Dictionary.Add throws ArgumentException if the query returns two rows with the same
            // MarcoID.
            foreach (M2e m2 in marc)
                dicMarc.Add(m2.MarcoID, m2);
            this.marc = marc;
            this.dicMarc = dicMarc;
        }
        /// <summary>
        /// Called from bw_selectC2p and from adicionarToolStripMenuItem1_Click. Two rows with the
        /// same EtapaID make the Add below throw.
        /// </summary>
        private void refreshE2C(int provaID, int categoriaID)
        {
            DBFactory dbF = new DBFactory();
            List<E2c> e2c = dbF.retrieveE2c(provaID, categoriaID);
            Dictionary<int, E2c> dicE2c = new Dictionary<int, E2c>();
            foreach (E2c e in e2c)
                dicE2c.Add(e.EtapaID, e);
            this.e2c = e2c;
            this.dicE2c = dicE2c;
        }
        /// <summary>
        /// Called from bw_selectProva and from adicionarToolStripMenuItem_Click. Two rows with the
        /// same CategoriaID make the Add below throw.
        /// </summary>
        private void refreshC2P(int provaID)
        {
            DBFactory dbF = new DBFactory();
            List<C2p> c2p = dbF.retrieveC2p(provaID);
            Dictionary<int, C2p> dic = new Dictionary<int, C2p>();
            foreach (C2p c in c2p)
                dic.Add(c.CategoriaID, c);
            this.c2p = c2p;
            this.dic = dic;
        }
        /// <summary>
        /// Keyed by VeiculoID only, so a vehicle returned twice for the same prova and categoria,
        /// for example with two ConcorrenteID values, makes Add throw.
        /// </summary>
        private void refreshParticipante(int provaID, int categoriaID)
        {

            DBFactory dbF = new DBFactory();
            List<Participante> participante = dbF.retrieveParticipante(provaID, categoriaID);
            Dictionary<int, Participante> dicPart = new Dictionary<int, Participante>();
            foreach (Participante p in participante)
                dicPart.Add(p.VeiculoID, p);
            this.participante = participante;
            this.dicPart = dicPart;
        }
        #region Queries WorkersDef
        private void bw_selectProva(object sender, DoWorkEventArgs e)
        {
            // The argument is a boxed int. ToString followed by int.Parse turns it back into an
            // int, and a null argument becomes 0.
            int provaID = e.Argument != null ? int.Parse(e.Argument.ToString()) : 0;
            this.refreshC2P(provaID);
        }
        /// <summary>
        /// Rebuilds listView1 and cbCategorias from c2p. Subitem 1 holds ProvaID and subitem 2
        /// holds CategoriaID, which removerToolStripMenuItem_Click reads back.
        /// </summary>
        private void bw_SelectProvaCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            listView1.Items.Clear();
            cbCategorias.Items.Clear();
            // Index 0 is a placeholder whose Value is "0". Several handlers check for
            // SelectedIndex <= 0 or a Value of 0 to tell that no real category is chosen.
            cbCategorias.Items.Insert(0,new Item("Seleccione categoria","0"));
            foreach (C2p c in c2p)
            {
                ListViewItem lv = new ListViewItem(c.Categoria);
                lv.SubItems.Add(c.ProvaID.ToString());
                lv.SubItems.Add(c.CategoriaID.ToString());
                listView1.Items.Add(lv);
                cbCategorias.Items.Add(new Item(c.Categoria, c.CategoriaID.ToString()));
            }
            // After Clear the index is -1, so setting it to 0 raises
            // cbCategorias_SelectedIndexChanged. That reloads etapas and vehicles for the
            // placeholder category 0.
            cbCategorias.SelectedIndex = 0;
        }


        private void bw_selectC2p(object sender, DoWorkEventArgs e)
        {
            // The array is {provaID as int, categoriaID as string}, built by refreshEtapasGUI or
            // refreshVeiculosGUI. ToString plus int.Parse handles both element types.
            object[] eArgs = (object[])e.Argument;
            int provaID = eArgs != null ? int.Parse(eArgs[0].ToString()) : 0;
            int categoriaID = eArgs != null ? int.Parse(eArgs[1].ToString()) : 0;
            this.refreshE2C(provaID, categoriaID);
        }
        /// <summary>
        /// Subitems 1 to 3 hold ProvaID, CategoriaID and EtapaID; removerToolStripMenuItem1_Click
        /// reads subitems 2 and 3. Setting SelectedIndex to 0 on the placeholder raises
        /// cbEtapas_SelectedIndexChanged, which reloads the marcos for etapa 0.
        /// </summary>
        private void bw_selectC2pCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            listView2.Items.Clear();
            cbEtapas.Items.Clear();
            cbEtapas.Items.Insert(0, new Item("Seleccione etapa","0"));
            foreach (E2c ee in e2c)
            {
                ListViewItem lv = new ListViewItem(ee.Etapa);
                lv.SubItems.Add(ee.ProvaID.ToString());
                lv.SubItems.Add(ee.CategoriaID.ToString());
                lv.SubItems.Add(ee.EtapaID.ToString());
                listView2.Items.Add(lv);
                cbEtapas.Items.Add(new Item(ee.Etapa, ee.EtapaID.ToString()));
            }
            cbEtapas.SelectedIndex = 0;
        }

        private void bw_selectVeiculo(object sender, DoWorkEventArgs e)
        {
            object[] eArgs = (object[])e.Argument;
            int provaID = eArgs != null ? int.Parse(eArgs[0].ToString()) : 0;
            int categoriaID = eArgs != null ? int.Parse(eArgs[1].ToString()) : 0;
            this.refreshParticipante(provaID, categoriaID);
        }
        /// <summary>
        /// The visible columns are Veiculo and Activo. Subitems 2 to 5 hold ProvaID, CategoriaID,
        /// VeiculoID and ConcorrenteID, which the remove and state-toggle handlers parse back.
        /// </summary>
        private void bw_selectVeiculoCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            listView4.Items.Clear();
            foreach (Participante p in participante)
            {
                ListViewItem lv = new ListViewItem(p.Veiculo);
                lv.SubItems.Add(p.Estado.ToString());
                lv.SubItems.Add(p.ProvaID.ToString());
                lv.SubItems.Add(p.CategoriaID.ToString());
                lv.SubItems.Add(p.VeiculoID.ToString());
                lv.SubItems.Add(p.ConcorrenteID.ToString());
                listView4.Items.Add(lv);
            }
        }
        /// <summary>
        /// Expects the three-element array from refreshMarcosGUI: prova, categoria and etapa.
        /// </summary>
        private void bw_selectEtapa(object sender, DoWorkEventArgs e)
        {
            object[] eArgs = (object[])e.Argument;
            
            int provaID = eArgs != null ? int.Parse(eArgs[0].ToString()) : 0;
            int categoriaID = eArgs != null ? int.Parse(eArgs[1].ToString()) : 0;
            int etapaID = eArgs != null ? int.Parse(eArgs[2].ToString()) : 0;
            this.refreshMarco(provaID,categoriaID,etapaID);
        }
        /// <summary>
        /// The visible columns are Marco, Sort and Activo. Subitems 3 to 6 hold ProvaID,
        /// CategoriaID, EtapaID and MarcoID, which the activate, sort and remove handlers read
        /// back.
        /// </summary>
        private void bw_selectEtapaCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            listView3.Items.Clear();
            foreach (M2e mm in marc)
            {
                ListViewItem lv = new ListViewItem(mm.Marco);
                lv.SubItems.Add(mm.Sort.ToString());
                lv.SubItems.Add(mm.Activo.ToString());
                lv.SubItems.Add(mm.ProvaID.ToString());
                lv.SubItems.Add(mm.CategoriaID.ToString());
                lv.SubItems.Add(mm.EtapaID.ToString());
                lv.SubItems.Add(mm.MarcoID.ToString());
                listView3.Items.Add(lv);
            }
        }
        #endregion
        /// <summary>
        /// Takes the categories chosen in CategoriaForm after it closes. Only those whose name is
        /// not already in listView1 are added to the view and sent to updateC2p. For example, with
        /// rows "A" and "B" and a choice of "B" and "C", only "C" is written.
        /// </summary>
        private void adicionarToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Categories are linked to the selected event, so nothing happens without one.
            if (cbProvas.SelectedValue == null)
                return;
            CategoriaForm cf = new CategoriaForm();
            cf.ShowDialog();
            List<Categoria> lcat = cf.save;
            List<Categoria> lC2p = new List<Categoria>();
            foreach (Categoria cat in lcat)
            {
                ListViewItem lv = new ListViewItem(cat.Nome);
                lv.SubItems.Add(cbProvas.SelectedValue.ToString());
                lv.SubItems.Add(cat.ID.ToString());
                bool exists = false;
                foreach (ListViewItem l in listView1.Items)
                {
                    // Matches on the exact, case-sensitive display text, and scans every row
                    // because the loop does not break.
                    if (l.Text == lv.Text) exists = true;
                }
                if (!exists)
                {
                    listView1.Items.Add(lv);
                    lC2p.Add(cat);
                }
            }

            DBFactory dbF = new DBFactory();
            dbF.updateC2p((int)this.cbProvas.SelectedValue, lC2p);
            // Reloads c2p and dic on the UI thread. cbCategorias keeps its current items until the
            // next refreshCategoriasGUI.
            this.refreshC2P((int)cbProvas.SelectedValue);
        }

        /// <summary>
        /// Acts only on exactly one selected row after the user answers Yes. The categories are
        /// reloaded in every case, including No.
        /// </summary>
        private void removerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (this.listView1.SelectedItems.Count == 1)
            {
                if (MessageBox.Show("Confirma operação?", "Confirmação", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == System.Windows.Forms.DialogResult.Yes)
                {
                    DBFactory dbF = new DBFactory();
                    // Subitem 2 is the CategoriaID. If dic has no entry for it, the indexer throws
                    // KeyNotFoundException.
                    dbF.deleteC2p((int)this.cbProvas.SelectedValue, this.dic[int.Parse(this.listView1.SelectedItems[0].SubItems[2].Text)]);
                }
            }
            this.refreshCategoriasGUI();
        }

        /// <summary>
        /// The etapas loaded follow cbCategorias' selection, not the row picked in this list.
        /// </summary>
        private void listView1_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.refreshEtapasGUI();
        }

        /// <summary>
        /// Combo entry that shows Name, because ComboBox displays ToString, and keeps the ID as a
        /// string in Value. Callers int.Parse Value, with "0" for the placeholders.
        /// </summary>
        private class Item
        {
            public string Name;
            public string Value;

            public Item(string name, string value)
            {
                Name = name;
                Value = value;
            }

            public override string ToString()
            {
                return Name;
            }
        }
        private void cbCategorias_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Skips any call where either combo has no selection, so nothing is queried without
            // both IDs.
            if (cbCategorias.SelectedItem != null && cbProvas.SelectedValue!=null)
            {
                this.refreshEtapasGUI();
                this.refreshVeiculosGUI();
            }
        }

        /// <summary>
        /// The cast yields null when no category item is selected, and reading Value then throws. A
        /// Value of "0", the placeholder, shows a message instead.
        /// </summary>
        private void btnGerirEtapa_Click(object sender, EventArgs e)
        {
            if (int.Parse(((Item)cbCategorias.SelectedItem).Value) > 0)
            {
                listView2.Visible = !listView2.Visible;
                // The combo's visibility is always set to the opposite of the list's. When the
                // combo comes back into view, the etapas are reloaded so edits made in the list
                // show up.
                cbEtapas.Visible = !listView2.Visible;
                if (cbEtapas.Visible)
                {
                    this.refreshEtapasGUI();
                }
            }
            else
                MessageBox.Show("Seleccione primeiro uma categoria");

        }

        /// <summary>
        /// Both visibilities are flipped independently. The designer starts listView1 hidden and
        /// cbCategorias shown, so the two stay opposite, and going back to the combo reloads both
        /// levels.
        /// </summary>
        private void btnGerirCategoria_Click(object sender, EventArgs e)
        {
            listView1.Visible = !listView1.Visible;
            cbCategorias.Visible = !cbCategorias.Visible;
            if (cbCategorias.Visible)
            {
                this.refreshCategoriasGUI();
                this.refreshEtapasGUI();
            }
        }

        /// <summary>
        /// Same add pattern as categories, using EtapaForm: names already in listView2 are skipped.
        /// It needs a selected prova and a category Item, because both are read for each row and
        /// for the update.
        /// </summary>
        private void adicionarToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            EtapaForm ef = new EtapaForm();
            ef.ShowDialog();
            List<Etapa> eta = ef.save;
            List<Etapa> lE2c = new List<Etapa>();
            foreach (Etapa eee in eta)
            {
                ListViewItem lv = new ListViewItem(eee.Nome);
                lv.SubItems.Add(cbProvas.SelectedValue.ToString());
                lv.SubItems.Add(((Item)cbCategorias.SelectedItem).Value);
                lv.SubItems.Add(eee.ID.ToString());
                bool exists = false;
                foreach (ListViewItem l in listView2.Items)
                {
                    if (l.Text == lv.Text) exists = true;
                }
                if (!exists)
                {
                    listView2.Items.Add(lv);
                    lE2c.Add(eee);
                }
            }

            DBFactory dbF = new DBFactory();
            // Only the new etapas in lE2c are written. refreshE2C then reloads e2c and dicE2c on
            // the UI thread.
            dbF.updateE2c((int)this.cbProvas.SelectedValue,int.Parse(((Item)cbCategorias.SelectedItem).Value), lE2c);
            this.refreshE2C((int)this.cbProvas.SelectedValue, int.Parse(((Item)cbCategorias.SelectedItem).Value));
        }

        private void removerToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            if (this.listView2.SelectedItems.Count == 1)
            {
                if (MessageBox.Show("Confirma operação?", "Confirmação", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == System.Windows.Forms.DialogResult.Yes)
                {
                    DBFactory dbF = new DBFactory();
                    // Subitem 2 is CategoriaID and subitem 3 is EtapaID, which is the key into
                    // dicE2c. A missing key throws KeyNotFoundException.
                    dbF.deleteE2c((int)this.cbProvas.SelectedValue, int.Parse(this.listView2.SelectedItems[0].SubItems[2].Text), this.dicE2c[int.Parse(this.listView2.SelectedItems[0].SubItems[3].Text)]);
                }
            }
            this.refreshEtapasGUI();
        }

        /// <summary>
        /// Any etapa change, including the placeholder selection, reloads the marcos.
        /// </summary>
        private void cbEtapas_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.refreshMarcosGUI();
        }

        /// <summary>
        /// Returns when the placeholder is selected (index 0) or nothing is (-1). Otherwise the
        /// first selected row's IDs go to toggleActivar and the marcos are reloaded.
        /// </summary>
        private void activarDesactivarToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (cbEtapas.SelectedIndex <= 0)
                return;

            if (listView3.SelectedItems.Count > 0)
            {
                DBFactory dbF = new DBFactory();
                int provaID = int.Parse(listView3.SelectedItems[0].SubItems[3].Text);
                int categoriaID = int.Parse(listView3.SelectedItems[0].SubItems[4].Text);
                int etapaID = int.Parse(listView3.SelectedItems[0].SubItems[5].Text);
                int marcoID = int.Parse(listView3.SelectedItems[0].SubItems[6].Text);
                dbF.toggleActivar(provaID, categoriaID, etapaID, marcoID);

                this.refreshMarcosGUI();
            }
        }

        /// <summary>
        /// "+" button. It passes the row's IDs, the flag true and the step from numericUpDown1 (5
        /// by default) to updateSort. The (int) cast on the decimal value drops any fraction.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            if (listView3.SelectedItems.Count > 0)
            {
                DBFactory dbF = new DBFactory();
                int provaID = int.Parse(listView3.SelectedItems[0].SubItems[3].Text);
                int categoriaID = int.Parse(listView3.SelectedItems[0].SubItems[4].Text);
                int etapaID = int.Parse(listView3.SelectedItems[0].SubItems[5].Text);
                int marcoID = int.Parse(listView3.SelectedItems[0].SubItems[6].Text);
                dbF.updateSort(provaID, categoriaID, etapaID, marcoID,true,(int)numericUpDown1.Value);

                this.refreshMarcosGUI();
            }
        }

        /// <summary>
        /// "-" button. It is the same as button1_Click but passes false as the flag.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            if (listView3.SelectedItems.Count > 0)
            {
                DBFactory dbF = new DBFactory();
                int provaID = int.Parse(listView3.SelectedItems[0].SubItems[3].Text);
                int categoriaID = int.Parse(listView3.SelectedItems[0].SubItems[4].Text);
                int etapaID = int.Parse(listView3.SelectedItems[0].SubItems[5].Text);
                int marcoID = int.Parse(listView3.SelectedItems[0].SubItems[6].Text);
                dbF.updateSort(provaID, categoriaID, etapaID, marcoID, false, (int)numericUpDown1.Value);

                this.refreshMarcosGUI();
            }
        }
        


        /// <summary>
        /// Requires a real etapa. New marcos start as Activo and get Sort values continuing from
        /// the current row count in steps of 5.
        /// </summary>
        private void adicionarToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            if (cbEtapas.SelectedIndex <= 0)
                return;
            MarcoForm mf = new MarcoForm();
            mf.ShowDialog();
            List<Marco> mark = mf.save;
            List<M2e> lMark = new List<M2e>();
            int countRows = listView3.Items.Count;
            foreach (Marco ma in mark)
            {
                M2e m2 = new M2e();
                m2.Activo = true;
                // The increment happens before the duplicate check, so a skipped name still uses
                // up a number. With 3 rows and two chosen marcos, they get 20 and 25, and if the
                // first is a duplicate the second still gets 25.
                m2.Sort = ++countRows*5;
                m2.ProvaID = (int)cbProvas.SelectedValue;
                m2.CategoriaID = int.Parse(((Item)cbCategorias.SelectedItem).Value);
                m2.EtapaID = int.Parse(((Item)cbEtapas.SelectedItem).Value);
                m2.MarcoID = ma.ID;
                m2.Marco = ma.Nome;

                ListViewItem lv = new ListViewItem(m2.Marco);
                lv.SubItems.Add(m2.Sort.ToString());
                lv.SubItems.Add(m2.Activo.ToString());
                lv.SubItems.Add(m2.ProvaID.ToString());
                lv.SubItems.Add(m2.CategoriaID.ToString());
                lv.SubItems.Add(m2.EtapaID.ToString());
                lv.SubItems.Add(m2.MarcoID.ToString());

                bool exists = false;
                foreach (ListViewItem l in listView3.Items)
                {
                    if (l.Text == lv.Text) exists = true;
                }
                if (!exists)
                {
                    listView3.Items.Add(lv);
                    lMark.Add(m2);
                
                }
            }

            DBFactory dbF = new DBFactory();
            dbF.updateM2e((int)this.cbProvas.SelectedValue, int.Parse(((Item)cbCategorias.SelectedItem).Value), int.Parse(((Item)cbEtapas.SelectedItem).Value), lMark);
            // The synchronous refreshMarco updates marc and dicMarc at once. refreshMarcosGUI then
            // redraws listView3 from a fresh query on a worker.
            this.refreshMarco((int)this.cbProvas.SelectedValue, int.Parse(((Item)cbCategorias.SelectedItem).Value), int.Parse(((Item)cbEtapas.SelectedItem).Value));
            this.refreshMarcosGUI();
        }

        /// <summary>
        /// Needs a real etapa and exactly one selected row, and asks for confirmation. The marcos
        /// are reloaded whether or not anything was deleted.
        /// </summary>
        private void removerToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            if (cbEtapas.SelectedIndex <= 0)
                return;
            if (this.listView3.SelectedItems.Count == 1)
            {
                if (MessageBox.Show("Confirma operação?", "Confirmação", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == System.Windows.Forms.DialogResult.Yes)
                {
                    DBFactory dbF = new DBFactory();
                    int provaID = int.Parse(listView3.SelectedItems[0].SubItems[3].Text);
                    int categoriaID = int.Parse(listView3.SelectedItems[0].SubItems[4].Text);
                    int etapaID = int.Parse(listView3.SelectedItems[0].SubItems[5].Text);
                    int marcoID = int.Parse(listView3.SelectedItems[0].SubItems[6].Text);
                    dbF.deleteM2e(provaID, categoriaID, etapaID, marcoID);
                }
            }
            this.refreshMarcosGUI();
        }



        /// <summary>
        /// The placeholder category (index 0) blocks removal. Subitems 2 to 5 supply the four IDs
        /// that deleteParticipante needs.
        /// </summary>
        private void removerToolStripMenuItem3_Click(object sender, EventArgs e)
        {
            if (cbCategorias.SelectedIndex <= 0)
                return;
            if (this.listView4.SelectedItems.Count == 1)
            {
                if (MessageBox.Show("Confirma operação?", "Confirmação", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == System.Windows.Forms.DialogResult.Yes)
                {
                    DBFactory dbF = new DBFactory();
                    int provaID = int.Parse(listView4.SelectedItems[0].SubItems[2].Text);
                    int categoriaID = int.Parse(listView4.SelectedItems[0].SubItems[3].Text);
                    int veiculoID = int.Parse(listView4.SelectedItems[0].SubItems[4].Text);
                    int concorrenteID = int.Parse(listView4.SelectedItems[0].SubItems[5].Text);
                    dbF.deleteParticipante(provaID, categoriaID, veiculoID, concorrenteID);
                }
            }
            this.refreshVeiculosGUI();
        }

        /// <summary>
        /// Toggles the state of the first selected vehicle through toggleEstado and reloads
        /// listView4. The placeholder category blocks it.
        /// </summary>
        private void alterarEstadoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (cbCategorias.SelectedIndex <= 0)
                return;
            if (listView4.SelectedItems.Count > 0)
            {
                DBFactory dbF = new DBFactory();
                int provaID = int.Parse(listView4.SelectedItems[0].SubItems[2].Text);
                int categoriaID = int.Parse(listView4.SelectedItems[0].SubItems[3].Text);
                int veiculoID = int.Parse(listView4.SelectedItems[0].SubItems[4].Text);
                int concorrenteID = int.Parse(listView4.SelectedItems[0].SubItems[5].Text);
                dbF.toggleEstado(provaID, categoriaID, veiculoID, concorrenteID);

                this.refreshVeiculosGUI();
            }
        }

        /// <summary>
        /// New participants are created as ACTIVO for the selected prova and category, and only
        /// vehicles not yet listed are written by updateParticipante.
        /// </summary>
        private void adicionarToolStripMenuItem3_Click(object sender, EventArgs e)
        {
            if (cbCategorias.SelectedIndex <= 0)
                return;
            VeiculoForm vf = new VeiculoForm();
            vf.ShowDialog();
            List<Veiculo> veics = vf.save;
            List<Participante> lPart = new List<Participante>();
            foreach (Veiculo v in veics)
            {
                Participante p = new Participante();
                p.CategoriaID = int.Parse(((Item)cbCategorias.SelectedItem).Value);
                p.ProvaID = (int)cbProvas.SelectedValue;
                p.VeiculoID = v.ID;
                p.ConcorrenteID = v.ConcorrenteID;
                p.Veiculo = v.Nome;
                p.EstadoID = (int)Estado.EstadoID.ACTIVO;

                ListViewItem lv = new ListViewItem(p.Veiculo);
                // Here subitem 1 holds the numeric EstadoID, while bw_selectVeiculoCompleted
                // writes p.Estado. The refreshVeiculosGUI at the end rebuilds these rows from the
                // database.
                lv.SubItems.Add(p.EstadoID.ToString());
                lv.SubItems.Add(p.ProvaID.ToString());
                lv.SubItems.Add(p.CategoriaID.ToString());
                lv.SubItems.Add(p.VeiculoID.ToString());
                lv.SubItems.Add(p.ConcorrenteID.ToString());

                bool exists = false;
                // A vehicle already listed in listView4 by name is skipped.
                foreach (ListViewItem l in listView4.Items)
                {
                    if (l.Text == lv.Text) exists = true;
                }
                if (!exists)
                {
                    listView4.Items.Add(lv);
                    lPart.Add(p);

                }
            }

            DBFactory dbF = new DBFactory();
            dbF.updateParticipante((int)this.cbProvas.SelectedValue, int.Parse(((Item)cbCategorias.SelectedItem).Value), lPart);
            this.refreshParticipante((int)this.cbProvas.SelectedValue, int.Parse(((Item)cbCategorias.SelectedItem).Value));
            this.refreshVeiculosGUI();

        }

    }

}
