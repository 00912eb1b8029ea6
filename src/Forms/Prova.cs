/*
 * Lets the user list, add, edit and remove events held as Businesslogic.Prova records. Loading
 * runs on a BackgroundWorker: bg_DoWork fetches the records through DBFactory, and
 * bg_RunWorkerCompleted fills the two-column list and dic on the UI thread. The context menu opens
 * two text boxes, for name and location, for a new or a selected event, and idToUpdate tells
 * button2_Click which one to save. After a save or a confirmed removal the list reloads from the
 * database.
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
    /// Dialog that lists, adds, edits and removes events; the main window reloads its event combo
    /// after it closes.
    /// </summary>
    public class Prova : Form
    {
        private ListView listView1;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private Button button2;
        private TextBox textBox1;
        private TextBox textBox2;
        private ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem adicionarToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem editarToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem removerToolStripMenuItem;
        /// <summary>
        /// bg_DoWork swaps in a new list on the worker thread, and the completed handler reads it
        /// afterwards.
        /// </summary>
        private List<Businesslogic.Prova> provas = new List<Businesslogic.Prova>();
        /// <summary>
        /// Maps each listed ID to the Prova object shown, so edits and removals work on the full
        /// record rather than on the row text.
        /// </summary>
        private Dictionary<int, Businesslogic.Prova> dic = new Dictionary<int, Businesslogic.Prova>();
        /// <summary>
        /// Holds the ID of the event being edited; -1 means the text boxes add a new one.
        /// </summary>
        private int idToUpdate = -1;
        private IContainer components = null;

        public Prova()
        {
            InitializeComponent();
        }

        private void Prova_Load(object sender, EventArgs e)
        {
            refreshGrid();
        }

        private void refreshGrid()
        {
            var worker = new BackgroundWorker();
            worker.DoWork += bg_DoWork;
            worker.RunWorkerCompleted += bg_RunWorkerCompleted;
            worker.RunWorkerAsync();
        }

        private void bg_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            fillListView(provas);
        }

        /// <summary>
        /// Runs on a worker thread, so it only loads data; the list view is filled in the completed
        /// handler on the UI thread.
        /// </summary>
        private void bg_DoWork(object sender, DoWorkEventArgs e)
        {
            var dB = new DBFactory();
            provas = dB.retrieveProvas();
        }

        /// <summary>
        /// The ID goes in a third subitem with no column header, so it stays hidden but can map a
        /// row back to its entry in dic.
        /// </summary>
        private void fillListView(List<Businesslogic.Prova> provas)
        {
            listView1.Items.Clear();
            dic.Clear();
            foreach (var item in provas)
            {
                var listViewItem = new ListViewItem(item.Nome);
                listViewItem.SubItems.Add(item.Localizacao);
                listViewItem.SubItems.Add(item.ID.ToString());
                listView1.Items.Add(listViewItem);
                // Dictionary.Add throws ArgumentException if two events share an ID.
                dic.Add(item.ID, item);
            }
        }

        private void button2_Click(object sender, EventArgs e)
        {
            // Checked before either branch, so both adding and editing need a non-blank name; the
            // location may be left empty.
            if (textBox1.Text.Trim().Length == 0)
            {
                System.Windows.Forms.MessageBox.Show("Introduza uma descrição");
                return;
            }
            var dB = new DBFactory();
            if (idToUpdate > -1)
            {
                // The entry read from the database keeps its estado.
                var p = dic[idToUpdate];
                // The object in dic is changed in place before updateProva, so it holds the new
                // text even before the reload replaces it.
                p.Nome = textBox1.Text;
                p.Localizacao = textBox2.Text;
                dB.updateProva(p);
                idToUpdate = -1;
            }
            else
            {
                var p = new Businesslogic.Prova();
                p.Nome = textBox1.Text;
                p.Localizacao = textBox2.Text;
                // New events always start in the ACTIVO state, stored as that enum member's int
                // value.
                p.EstadoID = (int)Estado.EstadoID.ACTIVO;
                dB.insertProva(p);
            }
            // Both paths leave edit mode here and then reload.
            button2.Visible = false;
            textBox1.Visible = false;
            textBox2.Visible = false;
            refreshGrid();
        }

        private void adicionarToolStripMenuItem_Click(object sender, EventArgs e)
        {
            idToUpdate = -1;
            button2.Visible = true;
            textBox1.Visible = true;
            textBox2.Visible = true;
            // Both boxes are emptied so text from an earlier edit does not carry into a new event.
            textBox1.Text = string.Empty;
            textBox2.Text = string.Empty;
        }

        private void editarToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (listView1.SelectedItems.Count > 0)
            {
                // Columns as fillListView writes them: 0 name, 1 location, 2 hidden ID. For a row
                // "Evento A | Local A | 12", idToUpdate becomes 12.
                idToUpdate = int.Parse(listView1.SelectedItems[0].SubItems[2].Text);
                textBox1.Text = listView1.SelectedItems[0].SubItems[0].Text;
                textBox2.Text = listView1.SelectedItems[0].SubItems[1].Text;
                button2.Visible = true;
                textBox1.Visible = true;
                textBox2.Visible = true;
            }
        }

        private void removerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Requires exactly one selected row; with MultiSelect off, that is any selection at
            // all.
            if (listView1.SelectedItems.Count == 1)
            {
                // Nothing is deleted unless the user answers Yes.
                if (MessageBox.Show("Confirma operação?", "Confirmação", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == System.Windows.Forms.DialogResult.Yes)
                {
                    var dB = new DBFactory();
                    // deleteProva receives the whole Prova from dic, looked up through the ID in
                    // the hidden third subitem.
                    dB.deleteProva(dic[int.Parse(listView1.SelectedItems[0].SubItems[2].Text)]);
                    // Reloads so the removed event's row and dic entry disappear.
                    refreshGrid();
                }
            }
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
            listView1 = new ListView();
            columnHeader1 = new ColumnHeader();
            columnHeader2 = new ColumnHeader();
            button2 = new Button();
            textBox1 = new TextBox();
            textBox2 = new TextBox();
            contextMenuStrip1 = new ContextMenuStrip(components);
            adicionarToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            editarToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            removerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            contextMenuStrip1.SuspendLayout();
            SuspendLayout();

            // listView1
            listView1.Columns.AddRange(new ColumnHeader[] { columnHeader1, columnHeader2 });
            listView1.ContextMenuStrip = contextMenuStrip1;
            listView1.FullRowSelect = true;
            listView1.Location = new Point(12, 12);
            listView1.MultiSelect = false;
            listView1.Name = "listView1";
            listView1.Size = new Size(320, 184);
            listView1.TabIndex = 2;
            listView1.UseCompatibleStateImageBehavior = false;
            listView1.View = View.Details;

            // columnHeader1
            columnHeader1.Text = "Nome";
            columnHeader1.Width = 160;

            // columnHeader2
            columnHeader2.Text = "Localização";
            columnHeader2.Width = 140;

            // button2
            button2.Location = new Point(292, 202);
            button2.Name = "button2";
            button2.Size = new Size(40, 23);
            button2.TabIndex = 7;
            button2.Text = "save";
            button2.UseVisualStyleBackColor = true;
            button2.Visible = false;
            button2.Click += button2_Click;

            // textBox1
            textBox1.Location = new Point(12, 202);
            textBox1.Name = "textBox1";
            textBox1.Size = new Size(150, 20);
            textBox1.TabIndex = 8;
            textBox1.Visible = false;

            // textBox2
            textBox2.Location = new Point(168, 202);
            textBox2.Name = "textBox2";
            textBox2.Size = new Size(118, 20);
            textBox2.TabIndex = 9;
            textBox2.Visible = false;

            // contextMenuStrip1
            contextMenuStrip1.Items.AddRange(new ToolStripItem[] { adicionarToolStripMenuItem, editarToolStripMenuItem, removerToolStripMenuItem });
            contextMenuStrip1.Name = "contextMenuStrip1";
            contextMenuStrip1.Size = new Size(126, 70);

            // adicionarToolStripMenuItem
            adicionarToolStripMenuItem.Name = "adicionarToolStripMenuItem";
            adicionarToolStripMenuItem.Size = new Size(152, 22);
            adicionarToolStripMenuItem.Text = "Adicionar";
            adicionarToolStripMenuItem.Click += adicionarToolStripMenuItem_Click;

            // editarToolStripMenuItem
            editarToolStripMenuItem.Name = "editarToolStripMenuItem";
            editarToolStripMenuItem.Size = new Size(152, 22);
            editarToolStripMenuItem.Text = "Editar";
            editarToolStripMenuItem.Click += editarToolStripMenuItem_Click;

            // removerToolStripMenuItem
            removerToolStripMenuItem.Name = "removerToolStripMenuItem";
            removerToolStripMenuItem.Size = new Size(152, 22);
            removerToolStripMenuItem.Text = "Remover";
            removerToolStripMenuItem.Click += removerToolStripMenuItem_Click;

            // Prova
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(343, 229);
            Controls.Add(button2);
            Controls.Add(textBox2);
            Controls.Add(textBox1);
            Controls.Add(listView1);
            Name = "Prova";
            Text = "Provas";
            Load += Prova_Load;
            contextMenuStrip1.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
