/*
 * SQLite table row holding a stored push notification token, keyed by auto-incremented id.
 */
using SQLite;

namespace MibeNor.DbModels
{
    internal class NotificationToken
    {
        [PrimaryKey]
        [AutoIncrement]
        [NotNull]
        [Column("id")]
        public int Id { get; set; }

        public string Key { get; set; }
    }
}
