/*
 * Holds one vehicle's ID, name and competitor ID as plain read-write properties, with no checks on
 * any value.
 */
namespace Bralalin.Db
{
    public class Veiculo
    {
        private int id;
        private string nome;
        /// <summary>
        /// The form fills this from a lookup by name.
        /// </summary>
        private int concorrenteId;

        public int ID
        {
            get { return id; }
            set { id = value; }
        }

        public string Nome
        {
            get { return nome; }
            set { nome = value; }
        }

        public int ConcorrenteID
        {
            get { return concorrenteId; }
            set { concorrenteId = value; }
        }
    }
}
