/*
 * Title and body pair for a tip teaser, with no behaviour.
 */
namespace PreparingForBirth.Shared.Models.Tips
{
    public class TipTeaser
    {
        public string Title { get; set; }
        public string Body { get; set; }

        public TipTeaser()
        {
        }
    }
}
