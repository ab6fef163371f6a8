/*
 * Titled group of article definitions with no behaviour of its own.
 */
using System.Collections.Generic;

namespace PreparingForBirth.Shared.Models.PracticalAdvice
{
    public class AdviceSection
    {
        public string Title { get; set; }
        public List<ArticleDefinition> Articles { get; set; }
    }
}
