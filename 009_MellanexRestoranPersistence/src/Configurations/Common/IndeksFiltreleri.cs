namespace Mellanex.Restoran.Persistence.Configurations.Common
{
    /// <summary>
    /// Kısmi (filtreli) indekslerde kullanılan ham SQL koşulları.
    /// </summary>
    public static class IndeksFiltreleri
    {
        /// <summary>
        /// Raw SQL uses the quoted column name, so renaming the column requires changing this text.
        /// </summary>
        public const string Silinmemis = "\"RowIsDeleted\" = false";

        /// <summary>
        /// The precondition is inserted without parentheses, so an OR inside it needs its own.
        /// </summary>
        public static string VeSilinmemis(string onKosul) => onKosul + " AND " + Silinmemis;
    }
}
