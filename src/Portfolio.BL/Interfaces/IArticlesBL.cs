/*
 * Contract for the article business layer that ArticlesBL implements: article inserts, updates,
 * deletes and lookups, filtered and sorted grid search, and lookup maps for status, active and
 * page-size values.
 */
using Portfolio.Entities;
using System.Collections.Generic;
using System.Linq;

namespace Portfolio.BL.Interfaces {
    public interface IArticlesBL {
        /// <summary>
        /// Takes the same sort key and direction strings as ReturnArticleBySearch, which sorts
        /// through this method.
        /// </summary>
        IList<ArtilcesGridV> SortBy(IQueryable<ArtilcesGridV> source, string sortExpression, string sortDirection);
        void UpdateArticle(ArticleT Article);
        ArtilcesGridV ReturnArticleById(int idArticle);
        IList<ArtilcesGridV> ReturnArticleBySearch(string title, int? idCategory, int? status, bool? active, string sortExpression, string sortDirection);
        IList<ArticleT> ReturnArticleByIDIDArticle(int? idCategory);
        void DeleteArticle(ArticleT Article);
        int InsertArticle(ArticleT Article);        
        IDictionary<int, string> ReturnStatusEnum();
        IDictionary<int, string> ReturnActiveEnum();
        IDictionary<int, string> ReturnPageSizeEnum();

    }
}
