/*
 * Plain data holder for one event record: a numeric ID, a name, a location, and a state given both
 * as a numeric ID and as text. The Forms.Prova dialog fills Nome and Localizacao from its text
 * boxes, and sets EstadoID only for new records.
 */
namespace Bralalin.Businesslogic
{
    public class Prova
    {
        private int id;
        private string nome;
        private string localizacao;
        private int estadoId;
        private string estado;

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

        public string Localizacao
        {
            get { return localizacao; }
            set { localizacao = value; }
        }

        public int EstadoID
        {
            get { return estadoId; }
            set { estadoId = value; }
        }

        public string Estado
        {
            get { return estado; }
            set { estado = value; }
        }
    }
}
