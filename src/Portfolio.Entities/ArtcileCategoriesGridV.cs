/*
 * One read-only row of the category grid view, keyless so EF Core only queries it.
 * ArticleCategoryIDID is the parent's ArticleCategoryID, null at top level, and a null ParentName
 * is printed as "-".
 */
using System;
using Microsoft.EntityFrameworkCore;

namespace Portfolio.Entities
{
    [Keyless]
    public class ArtcileCategoriesGridV
    {
        public int ArticleCategoryID { get; set; }
        public int? ArticleCategoryIDID { get; set; }
        public string Name { get; set; }
        public string ParentName { get; set; }
        public int DepthLevel { get; set; }
        public int SeqAllCategory { get; set; }
        public int Status { get; set; }
        public bool ActiveFlag { get; set; }
        public DateTime ModifiedDate { get; set; }
    }
}
