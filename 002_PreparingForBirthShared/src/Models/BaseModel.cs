/*
 * Gives derived models an auto-incrementing integer primary key named Id.
 */
using SQLite.Net.Attributes;

namespace PreparingForBirth.Shared.Models
{
    public class BaseModel
    {
        [PrimaryKey, AutoIncrement]
        public int Id { get; set; }
    }
}
