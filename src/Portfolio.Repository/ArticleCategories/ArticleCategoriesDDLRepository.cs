/*
 * Reads the category drop-down views through a context the instance creates for itself, each list
 * sorted by SeqAllCategory. The form list can leave out one category so that it is not offered as
 * its own parent.
 */
using System.Collections.Generic;
using System.Linq;
using Portfolio.Entities;

namespace Portfolio.Repository.ArticleCategories
{
    public class ArticleCategoriesDDLRepository
    {
        private Portfolio3Entities _context = new Portfolio3Entities();

        public List<ArticleCategoriesDDLFormV> GetArticleCategoriesDDLForm()
        {
            return _context.ArticleCategoriesDDLFormV.OrderBy(x => x.SeqAllCategory).ToList();
        }

        /// <summary>
        /// Kategorie nadrzędne bez wybranej kategorii (kategoria nie jest swoją nadrzędną)
        /// </summary>
        public List<ArticleCategoriesDDLFormV> GetArticleCategoriesDDLFormByNotArticleCategoryID(int pArticleCategoryID)
        {
            // Only the given category is left out; its descendants stay in the list.
            return _context.ArticleCategoriesDDLFormV.Where(x => x.ArticleCategoryID != pArticleCategoryID).OrderBy(x => x.SeqAllCategory).ToList();
        }

        public List<ArticleCategoriesDDLSearchV> GetArticleCategoriesDDLSearch()
        {
            return _context.ArticleCategoriesDDLSearchV.OrderBy(x => x.SeqAllCategory).ToList();
        }
    }
}
