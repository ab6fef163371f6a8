/*
 * SQLite-mapped item within an organiser list, with an Index value and completion and Deleted
 * flags.
 */
using SQLite.Net.Attributes;

namespace PreparingForBirth.Shared.Models.MyOrganiser
{
    [Table("MyOrganiserListItem")]
    public class MyOrganiserListItem : BaseModel
    {
        /// <summary>
        /// Adds a database index on ListId, which speeds up queries by list.
        /// </summary>
        [Indexed]
        public int ListId { get; set; }

        public string ContentId { get; set; }
        public string Title { get; set; }
        public string Notes { get; set; }
        public int Index { get; set; }
        public bool Completed { get; set; }
        public bool Deleted { get; set; }
    }
}
