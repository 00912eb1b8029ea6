/*
 * Data holder for one entry in a prova. It records the categoria the entry runs in, the
 * concorrente, the veiculo and its estado. Each of these is kept both as a numeric ID and as
 * display text, in two independent fields. Code that sets an ID must also set the matching text
 * itself, because nothing here derives one from the other.
 */
namespace Bralalin.Db
{
    public class Participante
    {
        private int provaId;
        private int categoriaId;
        private string categoria;
        private int concorrenteId;
        private string concorrente;
        private int veiculoId;
        private string veiculo;
        /// <summary>
        /// Paired with estado below in the same way as the estado fields of Businesslogic.Prova.
        /// </summary>
        private int estadoId;
        private string estado;

        public int ProvaID
        {
            get { return provaId; }
            set { provaId = value; }
        }

        public int CategoriaID
        {
            get { return categoriaId; }
            set { categoriaId = value; }
        }

        public string Categoria
        {
            get { return categoria; }
            set { categoria = value; }
        }

        public int ConcorrenteID
        {
            get { return concorrenteId; }
            set { concorrenteId = value; }
        }

        public string Concorrente
        {
            get { return concorrente; }
            set { concorrente = value; }
        }

        public int VeiculoID
        {
            get { return veiculoId; }
            set { veiculoId = value; }
        }

        public string Veiculo
        {
            get { return veiculo; }
            set { veiculo = value; }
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
