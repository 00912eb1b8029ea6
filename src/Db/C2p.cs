/*
 * Data holder that pairs a ProvaID with a CategoriaID. The categoria's name travels alongside as
 * text, set independently of its ID.
 */
namespace Bralalin.Db
{
    public class C2p
    {
        private int provaId;
        private int categoriaId;
        private string categoria;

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
    }
}
