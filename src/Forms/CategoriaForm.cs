/*
 * Loads categories from the database off the UI thread, lists them as tickable rows and, on
 * confirmation, copies the ticked ones into save before closing. Load starts a BackgroundWorker
 * whose DoWork fills the categorias field; the completion handler then rebuilds both the ListView
 * and the ID lookup dictionary. The Adicionar click maps each ticked row back to its category
 * through that dictionary.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Bralalin.Db;

namespace Bralalin.Forms
{
    /// <summary>
    /// Dialog whose caller reads the confirmed categories from save after it closes. Categories are
    /// only picked here: the program has no way to create or rename one.
    /// </summary>
    public class CategoriaForm : Form
    {
        private Button button1;
        private ListView listView1;
        private ColumnHeader columnHeader2;
        /// <summary>
        /// Assigned on the worker thread and read in the completion handler, which BackgroundWorker
        /// raises on the UI thread after DoWork returns.
        /// </summary>
        private List<Categoria> categorias = new List<Categoria>();
        /// <summary>
        /// Rebuilt on every fill; Add throws if two categories share an ID.
        /// </summary>
        private Dictionary<int, Categoria> dic = new Dictionary<int, Categoria>();
        public List<Categoria> save = new List<Categoria>();
        private IContainer components = null;

        public CategoriaForm()
        {
            InitializeComponent();
        }

        private void CategoriaForm_Load(object sender, EventArgs e)
        {
            var worker = new BackgroundWorker();
            worker.DoWork += bg_DoWork;
            worker.RunWorkerCompleted += bg_RunWorkerCompleted;
            worker.RunWorkerAsync();
            // Clearing here means a reused form instance starts each showing with no earlier
            // picks.
            save.Clear();
        }

        private void bg_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // If DoWork threw, this still runs and redraws whatever the field held before, an
            // empty list on first load.
            fillListView(categorias);
        }

        private void bg_DoWork(object sender, DoWorkEventArgs e)
        {
            var dB = new DBFactory();
            categorias = dB.retrieveCategorias();
        }

        private void fillListView(List<Categoria> categorias)
        {
            listView1.Items.Clear();
            dic.Clear();
            foreach (var item in categorias)
            {
                var listViewItem = new ListViewItem(item.Nome);
                listViewItem.SubItems.Add(item.ID.ToString());
                listView1.Items.Add(listViewItem);
                dic.Add(item.ID, item);
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem item in listView1.CheckedItems)
            {
                // Recovers the category through the ID kept in the hidden subitem.
                save.Add(dic[int.Parse(item.SubItems[1].Text)]);
            }
            // Confirming before the list loads, or with nothing ticked, leaves save empty.
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
            button1 = new Button();
            listView1 = new ListView();
            columnHeader2 = new ColumnHeader();
            SuspendLayout();

            // button1
            button1.Location = new Point(257, 202);
            button1.Name = "button1";
            button1.Size = new Size(75, 23);
            button1.TabIndex = 1;
            button1.Text = "Adicionar";
            button1.UseVisualStyleBackColor = true;
            button1.Click += button1_Click;

            // listView1
            listView1.CheckBoxes = true;
            listView1.Columns.AddRange(new ColumnHeader[] { columnHeader2 });
            listView1.FullRowSelect = true;
            listView1.Location = new Point(12, 12);
            listView1.Name = "listView1";
            listView1.Size = new Size(320, 184);
            listView1.TabIndex = 2;
            listView1.UseCompatibleStateImageBehavior = false;
            listView1.View = View.Details;

            // columnHeader2
            columnHeader2.Text = "Nome";
            columnHeader2.Width = 232;

            // CategoriaForm
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(343, 229);
            Controls.Add(listView1);
            Controls.Add(button1);
            Name = "CategoriaForm";
            Text = "Categorias";
            Load += CategoriaForm_Load;
            ResumeLayout(false);
        }
    }
}
