/*
 * Keyless read-only row of the article grid view, pairing an article with its category name in
 * NameCategory. Searches filter on Title, category, Status and ActiveFlag and sort by ArticleID.
 */
using System;
using Microsoft.EntityFrameworkCore;

namespace Portfolio.Entities
{
    [Keyless]
    public class ArtilcesGridV
    {
        public int ArticleID { get; set; }
        public int ArticleCategoryID { get; set; }
        public string Title { get; set; }
        public string SubTitle { get; set; }
        public string NameCategory { get; set; }
        public int SeqArticleCategory { get; set; }
        public int Status { get; set; }
        public bool ActiveFlag { get; set; }
        public DateTime ModifiedDate { get; set; }
    }
}
