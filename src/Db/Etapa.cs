/*
 * Data holder for one etapa, an ID and a name; EtapaForm lists these and indexes them by ID.
 */
namespace Bralalin.Db
{
    public class Etapa
    {
        private int id;
        private string nome;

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
    }
}
