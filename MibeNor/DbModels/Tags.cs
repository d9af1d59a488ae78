/*
 * SQLite table row holding one tag name, keyed by an auto-incremented integer id.
 */
using SQLite;

namespace MibeNor.DbModels
{
    internal class Tags
    {
        [PrimaryKey]
        [AutoIncrement]
        [NotNull]
        [Column("id")]
        public int Id { get; set; }

        public string Name { get; set; }
        
    }
}
