/*
 * Data holder that places a marco under an etapa, a categoria and a prova. Each level is given
 * both as a numeric ID and as its name in text. No property derives one half of a pair from the
 * other, so whoever fills the object sets both.
 */
namespace Bralalin.Db
{
    public class M2e
    {
        private int provaId;
        private int categoriaId;
        private string categoria;
        private int etapaId;
        private string etapa;
        private int marcoId;
        private string marco;
        /// <summary>
        /// Stored exactly as assigned; nothing in this class orders records by it.
        /// </summary>
        private int sort;
        /// <summary>
        /// A plain flag with no effect inside this class.
        /// </summary>
        private bool activo;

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

        public int EtapaID
        {
            get { return etapaId; }
            set { etapaId = value; }
        }

        public string Etapa
        {
            get { return etapa; }
            set { etapa = value; }
        }

        public int MarcoID
        {
            get { return marcoId; }
            set { marcoId = value; }
        }

        public string Marco
        {
            get { return marco; }
            set { marco = value; }
        }

        public int Sort
        {
            get { return sort; }
            set { sort = value; }
        }

        public bool Activo
        {
            get { return activo; }
            set { activo = value; }
        }
    }
}
