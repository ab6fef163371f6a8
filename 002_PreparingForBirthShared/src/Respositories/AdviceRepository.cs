/*
 * Parses a JSON document's "Sections" array into AdviceSection objects once, in the constructor,
 * and serves them from memory. Article lookup flattens every section's Articles and returns the
 * first definition whose ContentId matches, or null when none does.
 */
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using PreparingForBirth.Shared.Models.PracticalAdvice;

namespace PreparingForBirth.Shared.Respositories
{
    public class AdviceRepository
    {
        private readonly List<AdviceSection> _sections;

        public AdviceRepository(string json)
        {
            var results = JObject.Parse(json)["Sections"].Children().ToList();

            _sections = new List<AdviceSection>();

            foreach (var result in results.Select(result => JsonConvert.DeserializeObject<AdviceSection>(result.ToString())))
            {
                _sections.Add(result);
            }
        }

        public List<AdviceSection> GetArticleSections()
        {
            // Returns the internal list itself, so changes a caller makes to it affect later
            // lookups.
            return _sections;
        }

        public ArticleDefinition GetArticleDefinitionByContentId(string contentId)
        {
            return _sections.SelectMany(section => section.Articles).FirstOrDefault(articleDef => articleDef.ContentId == contentId);
        }
    }
}
