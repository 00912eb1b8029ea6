using System;
using System.Data;
using System.Windows.Forms;
using Bralalin.Db;
using MySql.Data.MySqlClient;

namespace Bralalin
{
    /// <summary>
    /// Data set behind the event combo: its prova table holds each event's id and nome.
    /// </summary>
    public class MyBralalinDataSet : DataSet
    {
        public MyBralalinDataSet()
        {
            DataTable table = Tables.Add("prova");
            table.Columns.Add("id", typeof(int));
            table.Columns.Add("nome", typeof(string));
        }

        public DataTable prova
        {
            get { return Tables["prova"]; }
        }
    }
}

namespace Bralalin.MyBralalinDataSetTableAdapters
{
    public class provaTableAdapter
    {
        private bool clearBeforeFill;

        public bool ClearBeforeFill
        {
            get { return clearBeforeFill; }
            set { clearBeforeFill = value; }
        }

        /// <summary>
        /// Reads the events into the table, highest id first as in DBFactory.retrieveProvas. Like
        /// DBFactory, it shows an exception to the user and returns 0 rows.
        /// </summary>
        public int Fill(DataTable dataTable)
        {
            if (ClearBeforeFill)
                dataTable.Clear();
            try
            {
                MySqlDataAdapter adapter = new MySqlDataAdapter("select id, nome from prova order by id desc", new DBHelper().ConnectionString);
                return adapter.Fill(dataTable);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return 0;
            }
        }
    }
}
