/*
 * Fetches category dropdown rows by handing the instance's own context to a new categories
 * repository and returning what GetCategoriesByActiveFlag yields.
 */
using System.Collections.Generic;
using Portfolio.BL.Interfaces;
using Portfolio.Entities;
using Portfolio.Repository.Interfaces;
using Portfolio.Repository;

namespace Portfolio.BL.Categories
{
    public class CategoriesBL : ICategoriesBL
    {
        private Portfolio3Entities _context = new Portfolio3Entities();
        private IList<CategoriesDropDownListV> _categoriesDDL;
        private ICategoriesRepository _categoriesRepository;

        public IList<CategoriesDropDownListV> ReturnCategoriesDDL()
        {
            // Each call replaces the repository field, but every repository built here shares the
            // one context created with this instance.
            _categoriesRepository = new Repository.Categories.CategoriesRepository(_context);
            _categoriesDDL = _categoriesRepository.GetCategoriesByActiveFlag();

            return _categoriesDDL;
        }

    }
}
