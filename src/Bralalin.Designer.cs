namespace Bralalin
{
    partial class Bralalin
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.btnDB = new System.Windows.Forms.Button();
            this.cbProvas = new System.Windows.Forms.ComboBox();
            this.provaBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.myBralalinDataSet = new global::Bralalin.MyBralalinDataSet();
            this.provaTableAdapter1 = new global::Bralalin.MyBralalinDataSetTableAdapters.provaTableAdapter();
            this.label1 = new System.Windows.Forms.Label();
            this.btnGerir = new System.Windows.Forms.Button();
            this.listView1 = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.adicionarToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.removerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.listView2 = new System.Windows.Forms.ListView();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.contextMenuStrip2 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.adicionarToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.removerToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.btnGerirCategoria = new System.Windows.Forms.Button();
            this.cbCategorias = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cbEtapas = new System.Windows.Forms.ComboBox();
            this.btnGerirEtapa = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.listView3 = new System.Windows.Forms.ListView();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.contextMenuStrip3 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.adicionarToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.removerToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.activarDesactivarToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.button1 = new System.Windows.Forms.Button();
            this.numericUpDown1 = new System.Windows.Forms.NumericUpDown();
            this.button2 = new System.Windows.Forms.Button();
            this.listView4 = new System.Windows.Forms.ListView();
            this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader8 = new System.Windows.Forms.ColumnHeader();
            this.contextMenuStrip4 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.adicionarToolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.removerToolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.alterarEstadoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.provaBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.myBralalinDataSet)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            this.contextMenuStrip2.SuspendLayout();
            this.contextMenuStrip3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).BeginInit();
            this.contextMenuStrip4.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnDB
            // 
            this.btnDB.BackgroundImage = global::Bralalin.Properties.Resources.disconnect;
            this.btnDB.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnDB.Location = new System.Drawing.Point(12, 12);
            this.btnDB.Name = "btnDB";
            this.btnDB.Size = new System.Drawing.Size(58, 54);
            this.btnDB.TabIndex = 1;
            this.btnDB.UseVisualStyleBackColor = true;
            this.btnDB.Click += new System.EventHandler(this.btnDB_Click);
            // 
            // cbProvas
            // 
            this.cbProvas.DataSource = this.provaBindingSource;
            this.cbProvas.DisplayMember = "nome";
            this.cbProvas.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbProvas.FormattingEnabled = true;
            this.cbProvas.Location = new System.Drawing.Point(145, 30);
            this.cbProvas.Name = "cbProvas";
            this.cbProvas.Size = new System.Drawing.Size(324, 21);
            this.cbProvas.TabIndex = 2;
            this.cbProvas.ValueMember = "id";
            this.cbProvas.SelectedIndexChanged += new System.EventHandler(this.cbProvas_SelectedIndexChanged);
            // 
            // provaBindingSource
            // 
            this.provaBindingSource.DataMember = "prova";
            this.provaBindingSource.DataSource = this.myBralalinDataSet;
            // 
            // myBralalinDataSet
            // 
            this.myBralalinDataSet.DataSetName = "MyBralalinDataSet";
            this.myBralalinDataSet.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // provaTableAdapter1
            // 
            this.provaTableAdapter1.ClearBeforeFill = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(101, 33);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(38, 13);
            this.label1.TabIndex = 3;
            this.label1.Text = "Prova:";
            // 
            // btnGerir
            // 
            this.btnGerir.Location = new System.Drawing.Point(475, 30);
            this.btnGerir.Name = "btnGerir";
            this.btnGerir.Size = new System.Drawing.Size(56, 23);
            this.btnGerir.TabIndex = 4;
            this.btnGerir.Text = "Gerir";
            this.btnGerir.UseVisualStyleBackColor = true;
            this.btnGerir.Click += new System.EventHandler(this.btnGerir_Click);
            // 
            // listView1
            // 
            this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
            this.listView1.ContextMenuStrip = this.contextMenuStrip1;
            this.listView1.FullRowSelect = true;
            this.listView1.Location = new System.Drawing.Point(547, 12);
            this.listView1.MultiSelect = false;
            this.listView1.Name = "listView1";
            this.listView1.SelectedIndexChanged += new System.EventHandler(this.listView1_SelectedIndexChanged);
            this.listView1.Size = new System.Drawing.Size(131, 97);
            this.listView1.TabIndex = 5;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = System.Windows.Forms.View.Details;
            this.listView1.Visible = false;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Categoria";
            this.columnHeader1.Width = 119;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.adicionarToolStripMenuItem,
            this.removerToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(126, 48);
            // 
            // adicionarToolStripMenuItem
            // 
            this.adicionarToolStripMenuItem.Name = "adicionarToolStripMenuItem";
            this.adicionarToolStripMenuItem.Size = new System.Drawing.Size(125, 22);
            this.adicionarToolStripMenuItem.Text = "Adicionar";
            this.adicionarToolStripMenuItem.Click += new System.EventHandler(this.adicionarToolStripMenuItem_Click);
            // 
            // removerToolStripMenuItem
            // 
            this.removerToolStripMenuItem.Name = "removerToolStripMenuItem";
            this.removerToolStripMenuItem.Size = new System.Drawing.Size(125, 22);
            this.removerToolStripMenuItem.Text = "Remover";
            this.removerToolStripMenuItem.Click += new System.EventHandler(this.removerToolStripMenuItem_Click);
            // 
            // listView2
            // 
            this.listView2.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader2});
            this.listView2.ContextMenuStrip = this.contextMenuStrip2;
            this.listView2.FullRowSelect = true;
            this.listView2.Location = new System.Drawing.Point(706, 12);
            this.listView2.MultiSelect = false;
            this.listView2.Name = "listView2";
            this.listView2.Size = new System.Drawing.Size(135, 97);
            this.listView2.TabIndex = 6;
            this.listView2.UseCompatibleStateImageBehavior = false;
            this.listView2.View = System.Windows.Forms.View.Details;
            this.listView2.Visible = false;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Etapa";
            this.columnHeader2.Width = 119;
            // 
            // contextMenuStrip2
            // 
            this.contextMenuStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.adicionarToolStripMenuItem1,
            this.removerToolStripMenuItem1});
            this.contextMenuStrip2.Name = "contextMenuStrip2";
            this.contextMenuStrip2.Size = new System.Drawing.Size(153, 70);
            // 
            // adicionarToolStripMenuItem1
            // 
            this.adicionarToolStripMenuItem1.Name = "adicionarToolStripMenuItem1";
            this.adicionarToolStripMenuItem1.Size = new System.Drawing.Size(152, 22);
            this.adicionarToolStripMenuItem1.Text = "Adicionar";
            this.adicionarToolStripMenuItem1.Click += new System.EventHandler(this.adicionarToolStripMenuItem1_Click);
            // 
            // removerToolStripMenuItem1
            // 
            this.removerToolStripMenuItem1.Name = "removerToolStripMenuItem1";
            this.removerToolStripMenuItem1.Size = new System.Drawing.Size(152, 22);
            this.removerToolStripMenuItem1.Text = "Remover";
            this.removerToolStripMenuItem1.Click += new System.EventHandler(this.removerToolStripMenuItem1_Click);
            // 
            // btnGerirCategoria
            // 
            this.btnGerirCategoria.Location = new System.Drawing.Point(475, 59);
            this.btnGerirCategoria.Name = "btnGerirCategoria";
            this.btnGerirCategoria.Size = new System.Drawing.Size(56, 23);
            this.btnGerirCategoria.TabIndex = 4;
            this.btnGerirCategoria.Text = "Gerir";
            this.btnGerirCategoria.UseVisualStyleBackColor = true;
            this.btnGerirCategoria.Click += new System.EventHandler(this.btnGerirCategoria_Click);
            // 
            // cbCategorias
            // 
            this.cbCategorias.DisplayMember = "nome";
            this.cbCategorias.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCategorias.FormattingEnabled = true;
            this.cbCategorias.Location = new System.Drawing.Point(145, 59);
            this.cbCategorias.Name = "cbCategorias";
            this.cbCategorias.Size = new System.Drawing.Size(324, 21);
            this.cbCategorias.TabIndex = 2;
            this.cbCategorias.ValueMember = "id";
            this.cbCategorias.SelectedIndexChanged += new System.EventHandler(this.cbCategorias_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(84, 64);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(55, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "Categoria:";
            // 
            // cbEtapas
            // 
            this.cbEtapas.DisplayMember = "nome";
            this.cbEtapas.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbEtapas.FormattingEnabled = true;
            this.cbEtapas.Location = new System.Drawing.Point(145, 88);
            this.cbEtapas.Name = "cbEtapas";
            this.cbEtapas.Size = new System.Drawing.Size(324, 21);
            this.cbEtapas.TabIndex = 2;
            this.cbEtapas.ValueMember = "id";
            this.cbEtapas.SelectedIndexChanged += new System.EventHandler(this.cbEtapas_SelectedIndexChanged);
            // 
            // btnGerirEtapa
            // 
            this.btnGerirEtapa.Location = new System.Drawing.Point(475, 86);
            this.btnGerirEtapa.Name = "btnGerirEtapa";
            this.btnGerirEtapa.Size = new System.Drawing.Size(56, 23);
            this.btnGerirEtapa.TabIndex = 4;
            this.btnGerirEtapa.Text = "Gerir";
            this.btnGerirEtapa.UseVisualStyleBackColor = true;
            this.btnGerirEtapa.Click += new System.EventHandler(this.btnGerirEtapa_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(101, 91);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(38, 13);
            this.label3.TabIndex = 7;
            this.label3.Text = "Etapa:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(4, 118);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(40, 13);
            this.label4.TabIndex = 7;
            this.label4.Text = "Marco:";
            // 
            // listView3
            // 
            this.listView3.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader3,
            this.columnHeader4,
            this.columnHeader5});
            this.listView3.ContextMenuStrip = this.contextMenuStrip3;
            this.listView3.FullRowSelect = true;
            this.listView3.Location = new System.Drawing.Point(50, 118);
            this.listView3.MultiSelect = false;
            this.listView3.Name = "listView3";
            this.listView3.Size = new System.Drawing.Size(260, 397);
            this.listView3.TabIndex = 6;
            this.listView3.UseCompatibleStateImageBehavior = false;
            this.listView3.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Marco";
            this.columnHeader3.Width = 119;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "Sort";
            // 
            // columnHeader5
            // 
            this.columnHeader5.Text = "Activo";
            // 
            // contextMenuStrip3
            // 
            this.contextMenuStrip3.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.adicionarToolStripMenuItem2,
            this.removerToolStripMenuItem2,
            this.activarDesactivarToolStripMenuItem});
            this.contextMenuStrip3.Name = "contextMenuStrip3";
            this.contextMenuStrip3.Size = new System.Drawing.Size(171, 70);
            // 
            // adicionarToolStripMenuItem2
            // 
            this.adicionarToolStripMenuItem2.Name = "adicionarToolStripMenuItem2";
            this.adicionarToolStripMenuItem2.Size = new System.Drawing.Size(170, 22);
            this.adicionarToolStripMenuItem2.Text = "Adicionar";
            this.adicionarToolStripMenuItem2.Click += new System.EventHandler(this.adicionarToolStripMenuItem2_Click);
            // 
            // removerToolStripMenuItem2
            // 
            this.removerToolStripMenuItem2.Name = "removerToolStripMenuItem2";
            this.removerToolStripMenuItem2.Size = new System.Drawing.Size(170, 22);
            this.removerToolStripMenuItem2.Text = "Remover";
            this.removerToolStripMenuItem2.Click += new System.EventHandler(this.removerToolStripMenuItem2_Click);
            // 
            // activarDesactivarToolStripMenuItem
            // 
            this.activarDesactivarToolStripMenuItem.Name = "activarDesactivarToolStripMenuItem";
            this.activarDesactivarToolStripMenuItem.Size = new System.Drawing.Size(170, 22);
            this.activarDesactivarToolStripMenuItem.Text = "Activar/Desactivar";
            this.activarDesactivarToolStripMenuItem.Click += new System.EventHandler(this.activarDesactivarToolStripMenuItem_Click);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(353, 257);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(31, 23);
            this.button1.TabIndex = 8;
            this.button1.Text = "+";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // numericUpDown1
            // 
            this.numericUpDown1.Location = new System.Drawing.Point(317, 273);
            this.numericUpDown1.Name = "numericUpDown1";
            this.numericUpDown1.Size = new System.Drawing.Size(30, 20);
            this.numericUpDown1.TabIndex = 9;
            this.numericUpDown1.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(353, 286);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(31, 23);
            this.button2.TabIndex = 8;
            this.button2.Text = "-";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // listView4
            // 
            this.listView4.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader6,
            this.columnHeader8});
            this.listView4.ContextMenuStrip = this.contextMenuStrip4;
            this.listView4.FullRowSelect = true;
            this.listView4.Location = new System.Drawing.Point(449, 118);
            this.listView4.MultiSelect = false;
            this.listView4.Name = "listView4";
            this.listView4.Size = new System.Drawing.Size(260, 397);
            this.listView4.TabIndex = 6;
            this.listView4.UseCompatibleStateImageBehavior = false;
            this.listView4.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader6
            // 
            this.columnHeader6.Text = "Veiculo";
            this.columnHeader6.Width = 119;
            // 
            // columnHeader8
            // 
            this.columnHeader8.Text = "Activo";
            // 
            // contextMenuStrip4
            // 
            this.contextMenuStrip4.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.adicionarToolStripMenuItem3,
            this.removerToolStripMenuItem3,
            this.alterarEstadoToolStripMenuItem});
            this.contextMenuStrip4.Name = "contextMenuStrip4";
            this.contextMenuStrip4.Size = new System.Drawing.Size(153, 92);
            // 
            // adicionarToolStripMenuItem3
            // 
            this.adicionarToolStripMenuItem3.Name = "adicionarToolStripMenuItem3";
            this.adicionarToolStripMenuItem3.Size = new System.Drawing.Size(152, 22);
            this.adicionarToolStripMenuItem3.Text = "Adicionar";
            this.adicionarToolStripMenuItem3.Click += new System.EventHandler(this.adicionarToolStripMenuItem3_Click);
            // 
            // removerToolStripMenuItem3
            // 
            this.removerToolStripMenuItem3.Name = "removerToolStripMenuItem3";
            this.removerToolStripMenuItem3.Size = new System.Drawing.Size(152, 22);
            this.removerToolStripMenuItem3.Text = "Remover";
            this.removerToolStripMenuItem3.Click += new System.EventHandler(this.removerToolStripMenuItem3_Click);
            // 
            // alterarEstadoToolStripMenuItem
            // 
            this.alterarEstadoToolStripMenuItem.Name = "alterarEstadoToolStripMenuItem";
            this.alterarEstadoToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.alterarEstadoToolStripMenuItem.Text = "Alterar estado";
            this.alterarEstadoToolStripMenuItem.Click += new System.EventHandler(this.alterarEstadoToolStripMenuItem_Click);
            // 
            // Bralalin
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(878, 527);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnGerir);
            this.Controls.Add(this.numericUpDown1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.btnGerirCategoria);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.btnGerirEtapa);
            this.Controls.Add(this.cbProvas);
            this.Controls.Add(this.cbCategorias);
            this.Controls.Add(this.cbEtapas);
            this.Controls.Add(this.btnDB);
            this.Controls.Add(this.listView1);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.listView3);
            this.Controls.Add(this.listView2);
            this.Controls.Add(this.listView4);
            this.Name = "Bralalin";
            this.Text = "SafetyLock";
            this.Load += new System.EventHandler(this.SafetyLock_Load);
            ((System.ComponentModel.ISupportInitialize)(this.provaBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.myBralalinDataSet)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.contextMenuStrip2.ResumeLayout(false);
            this.contextMenuStrip3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).EndInit();
            this.contextMenuStrip4.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btnDB;
        private System.Windows.Forms.ComboBox cbProvas;
        private global::Bralalin.MyBralalinDataSet myBralalinDataSet;
        private System.Windows.Forms.BindingSource provaBindingSource;
        private global::Bralalin.MyBralalinDataSetTableAdapters.provaTableAdapter provaTableAdapter1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnGerir;
        private System.Windows.Forms.ListView listView1;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem adicionarToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem removerToolStripMenuItem;
        private System.Windows.Forms.ListView listView2;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.Button btnGerirCategoria;
        private System.Windows.Forms.ComboBox cbCategorias;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cbEtapas;
        private System.Windows.Forms.Button btnGerirEtapa;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ListView listView3;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip2;
        private System.Windows.Forms.ToolStripMenuItem adicionarToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem removerToolStripMenuItem1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip3;
        private System.Windows.Forms.ToolStripMenuItem adicionarToolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem removerToolStripMenuItem2;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.ColumnHeader columnHeader5;
        private System.Windows.Forms.ToolStripMenuItem activarDesactivarToolStripMenuItem;
        private System.Windows.Forms.NumericUpDown numericUpDown1;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.ListView listView4;
        private System.Windows.Forms.ColumnHeader columnHeader6;
        private System.Windows.Forms.ColumnHeader columnHeader8;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip4;
        private System.Windows.Forms.ToolStripMenuItem adicionarToolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem removerToolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem alterarEstadoToolStripMenuItem;
    }
}
