/*
 * Keyless row of the category drop-down view, only read and sorted by SeqAllCategory.
 */
using Microsoft.EntityFrameworkCore;

namespace Portfolio.Entities
{
    [Keyless]
    public class CategoriesDropDownListV
    {
        public int ArticleCategoryID { get; set; }
        public string Name { get; set; }
        public int SeqAllCategory { get; set; }
    }
}
