/*
 * Deserializes each supplied JSON string into an Article once, at construction, and then answers
 * all reads from that in-memory list.
 */
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using PreparingForBirth.Shared.Models.PracticalAdvice;

namespace PreparingForBirth.Shared.Respositories
{
    public class ArticleRepository
    {
        private readonly List<Article> _articles;

        public ArticleRepository(IEnumerable<string> jsonArticles)
        {
            _articles = new List<Article>();

            // create Article objects from json
            foreach (var o in jsonArticles.Select(JsonConvert.DeserializeObject<Article>))
            {
                _articles.Add(o);
            }
        }

        /// <summary>
        /// Returns the repository's own list, not a copy, so changes a caller makes to it are seen
        /// by later lookups.
        /// </summary>
        public List<Article> GetArticles()
        {
            return _articles;
        }

        public Article GetArticleByContentId(string contentId)
        {
            return _articles.FirstOrDefault(o => o.ContentId.Equals(contentId));
        }
    }
}
