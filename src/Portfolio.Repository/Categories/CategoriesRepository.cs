/*
 * Reads the category drop-down view on a context supplied by the caller, who also disposes it, and
 * returns all rows in SeqAllCategory order.
 */
using System.Collections.Generic;
using System.Linq;
using Portfolio.Entities;
using Portfolio.Repository.Interfaces;

namespace Portfolio.Repository.Categories
{
    public class CategoriesRepository : ICategoriesRepository
    {
        private Portfolio3Entities _context;

        public CategoriesRepository(Portfolio3Entities pContext)
        {
            _context = pContext;
        }

        /// <summary>
        /// Widoczne kategorie artykułów
        /// </summary>
        public IList<CategoriesDropDownListV> GetCategoriesByActiveFlag()
        {
            return _context.CategoriesDropDownListV.OrderBy(x => x.SeqAllCategory).ToList();
        }
    }
}
