/*
 * Lists vehicles from the database in a checkable list, lets the user add or rename one through a
 * hidden text box and save button, and on confirm gathers the checked vehicles into save. A
 * background worker loads the data, and its completion rebuilds the list and an ID-keyed
 * dictionary. Each click maps a row back to its vehicle through the ID kept in the row's second
 * sub-item.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Bralalin.Db;

namespace Bralalin.Forms
{
    public class VeiculoForm : Form
    {
        private Button button1;
        private ListView listView1;
        private ColumnHeader columnHeader2;
        private Button button2;
        private TextBox textBox1;
        private ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem adicionarToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem editarToolStripMenuItem;
        private List<Veiculo> veiculos = new List<Veiculo>();
        /// <summary>
        /// Maps each listed ID to its vehicle so clicks can recover the object from a row; it is
        /// rebuilt on every refill.
        /// </summary>
        private Dictionary<int, Veiculo> dic = new Dictionary<int, Veiculo>();
        /// <summary>
        /// Emptied on load and on every refill, so it holds only what the last confirm collected.
        /// </summary>
        public List<Veiculo> save = new List<Veiculo>();
        /// <summary>
        /// -1 means save adds a new vehicle; any other value is the ID of the row being renamed.
        /// </summary>
        private int idToUpdate = -1;
        private IContainer components = null;

        public VeiculoForm()
        {
            InitializeComponent();
        }

        private void VeiculoForm_Load(object sender, EventArgs e)
        {
            refreshGrid();
            save.Clear();
        }

        private void refreshGrid()
        {
            // The query runs off the UI thread; RunWorkerCompleted then refills the controls on
            // the thread that owns them.
            var worker = new BackgroundWorker();
            worker.DoWork += bg_DoWork;
            worker.RunWorkerCompleted += bg_RunWorkerCompleted;
            worker.RunWorkerAsync();
        }

        private void bg_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            fillListView(veiculos);
        }

        private void bg_DoWork(object sender, DoWorkEventArgs e)
        {
            var dB = new DBFactory();
            veiculos.Clear();
            veiculos = dB.retrieveVeiculos();
        }

        private void fillListView(List<Veiculo> veiculos)
        {
            listView1.Items.Clear();
            dic.Clear();
            save.Clear();
            foreach (var item in veiculos)
            {
                var listViewItem = new ListViewItem(item.Nome);
                // The ID sits in a sub-item with no column, so it stays hidden. For example, row
                // "Carro" with "7" resolves to dic[7]. A repeated ID makes Add throw.
                listViewItem.SubItems.Add(item.ID.ToString());
                listView1.Items.Add(listViewItem);
                dic.Add(item.ID, item);
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            var dB = new DBFactory();

            foreach (ListViewItem item in listView1.CheckedItems)
            {
                var veiculo = dic[int.Parse(item.SubItems[1].Text)];
                // The competitor ID is looked up by name at confirm time.
                veiculo.ConcorrenteID = dB.findConcorrente(veiculo.Nome);
                save.Add(veiculo);
            }
            Close();
        }

        private void button2_Click(object sender, EventArgs e)
        {
            var dB = new DBFactory();
            // Edit mode renames the stored ID with the text as typed.
            if (idToUpdate > -1)
            {
                button2.Visible = false;
                textBox1.Visible = false;
                button1.Visible = true;
                dB.updateVeiculo(idToUpdate, textBox1.Text);
                idToUpdate = -1;

            }
            else
            {
                // Adding needs non-blank text; otherwise the inputs stay open.
                if (textBox1.Text.Trim().Length > 0)
                {
                    dB.addVeiculo(textBox1.Text);
                    button2.Visible = false;
                    textBox1.Visible = false;
                    button1.Visible = true;
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show("Introduza uma descrição");
                }

            }
            // Reloads in every case, so changes show once the worker completes.
            refreshGrid();

        }

        private void adicionarToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Drops any pending edit so that save adds.
            idToUpdate = -1;
            button2.Visible = true;
            textBox1.Visible = true;
            button1.Visible = false;
            textBox1.Text = string.Empty;
        }

        private void editarToolStripMenuItem_Click(object sender, EventArgs e)
        {

            // Only the first selected row is edited.
            if (listView1.SelectedItems.Count > 0)
            {
                idToUpdate = int.Parse(listView1.SelectedItems[0].SubItems[1].Text);
                textBox1.Text = listView1.SelectedItems[0].SubItems[0].Text;
                button2.Visible = true;
                textBox1.Visible = true;
                button1.Visible = false;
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
            button1 = new Button();
            listView1 = new ListView();
            columnHeader2 = new ColumnHeader();
            button2 = new Button();
            textBox1 = new TextBox();
            contextMenuStrip1 = new ContextMenuStrip(components);
            adicionarToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            editarToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            contextMenuStrip1.SuspendLayout();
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
            listView1.ContextMenuStrip = contextMenuStrip1;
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

            // button2
            button2.Location = new Point(211, 202);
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
            textBox1.Size = new Size(193, 20);
            textBox1.TabIndex = 8;
            textBox1.Visible = false;

            // contextMenuStrip1
            contextMenuStrip1.Items.AddRange(new ToolStripItem[] { adicionarToolStripMenuItem, editarToolStripMenuItem });
            contextMenuStrip1.Name = "contextMenuStrip1";
            contextMenuStrip1.Size = new Size(126, 48);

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

            // VeiculoForm
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(343, 229);
            Controls.Add(button2);
            Controls.Add(textBox1);
            Controls.Add(listView1);
            Controls.Add(button1);
            Name = "VeiculoForm";
            Text = "Veiculos";
            Load += VeiculoForm_Load;
            contextMenuStrip1.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
