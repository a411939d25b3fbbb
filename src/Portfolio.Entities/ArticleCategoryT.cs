/*
 * Category table row keyed by ArticleCategoryID. ArticleCategoryIDID links to the parent (null for
 * top level), SeqCategory orders siblings and SeqAllCategory orders all categories, as the
 * repository's max and sort queries use them.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Portfolio.Entities
{
    public class ArticleCategoryT
    {
        [Key]
        public int ArticleCategoryID { get; set; }
        public int? ArticleCategoryIDID { get; set; }
        public string Name { get; set; }
        public int DepthLevel { get; set; }
        public int SeqCategory { get; set; }
        public int SeqAllCategory { get; set; }
        public int Status { get; set; }
        public bool ActiveFlag { get; set; }
        public DateTime ModifiedDate { get; set; }
    }
}
