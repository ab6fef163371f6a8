/*
 * SQLite-mapped organiser list with a title, hint, list type and Index value. Items point back to
 * it through MyOrganiserListItem.ListId.
 */
using SQLite.Net.Attributes;

namespace PreparingForBirth.Shared.Models.MyOrganiser
{
    public enum MyOrganiserListType
    {
        List,
        Notes,
        CustomList,
        /// <summary>
        /// Both has the same value as CustomList, so a stored value cannot tell them apart.
        /// </summary>
        Both = CustomList
    }

    [Table("MyOrganiserList")]
    public class MyOrganiserList : BaseModel
    {
        public string Title { get; set; }
        public string ContentId { get; set; }
        public string Hint { get; set; }
        public MyOrganiserListType ListType { get; set; }
        public int Index { get; set; }
        public bool Deleted { get; set; }
    }
}
