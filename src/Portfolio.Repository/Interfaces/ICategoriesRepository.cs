/*
 * Contract for reading the category rows that feed a drop-down list.
 */
using System.Collections.Generic;
using Portfolio.Entities;

namespace Portfolio.Repository.Interfaces
{
    public interface ICategoriesRepository
    {
        IList<CategoriesDropDownListV> GetCategoriesByActiveFlag();
    }
}
