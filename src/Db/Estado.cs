namespace Bralalin.Db
{
    /// <summary>
    /// The ids of the estado table's rows: 2 is Activo, 4 Inactivo (toggleEstado flips between them).
    /// </summary>
    public class Estado
    {
        public enum EstadoID
        {
            ACTIVO = 2
        }
    }
}
