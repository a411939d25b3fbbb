/*
 * Keyless article row for a menu item, matched on ArticleCategoryID with the lowest ArticleID
 * picked first.
 */
using Microsoft.EntityFrameworkCore;

namespace Portfolio.Entities
{
    [Keyless]
    public class MenuTopArticleV
    {
        public int ArticleID { get; set; }
        public int ArticleCategoryID { get; set; }
        public string Title { get; set; }
        public string SubTitle { get; set; }
    }
}
