/*
 * Contract for getting category dropdown-list rows, implemented by CategoriesBL.
 */
using System.Collections.Generic;
using Portfolio.Entities;

namespace Portfolio.BL.Interfaces
{
    public interface ICategoriesBL
    {
        IList<CategoriesDropDownListV> ReturnCategoriesDDL();
    }
}
