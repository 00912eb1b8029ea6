/*
 * Data holder that ties an etapa to a categoria within a prova, using three numeric IDs. The
 * categoria and etapa names are carried as text next to their IDs. Nothing here keeps a name in
 * step with its ID, since each is set on its own.
 */
namespace Bralalin.Db
{
    public class E2c
    {
        private int provaId;
        private int categoriaId;
        private string categoria;
        private int etapaId;
        private string etapa;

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
    }
}
