/*
 * Contract for article storage: insert returns the new ArticleID, single lookups and searches
 * return grid view rows, and the category query returns table rows.
 */
using System.Collections.Generic;
using Portfolio.Entities;

namespace Portfolio.Repository.Interfaces
{
    public interface IArticlesRepository
    {
        int InsertArticle(ArticleT pArticle);
        void UpdateArticle(ArticleT pArticle);
        void DeleteArticle(ArticleT pArticle);
        ArtilcesGridV GetArticleByIdArticle(int pArticleID);
        IList<ArtilcesGridV> GetArticleBySearch(string pTitle, int? pArticleCategoryID, int? pStatus, bool? pActive);
        List<ArticleT> GetArticlesByArticleCategoriesID(int? pArticleCategoryID);
    }
}
