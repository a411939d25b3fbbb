/*
 * Article table row keyed by ArticleID, whose ArticleCategoryID holds the ArticleCategoryT key it
 * belongs to; the key is filled in when the insert is saved.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Portfolio.Entities
{
    public class ArticleT
    {
        [Key]
        public int ArticleID { get; set; }
        public int ArticleCategoryID { get; set; }
        public string Title { get; set; }
        public string SubTitle { get; set; }
        public int Status { get; set; }
        public bool ActiveFlag { get; set; }
        public DateTime ModifiedDate { get; set; }
    }
}
