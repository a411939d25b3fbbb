/*
 * Serves article reads and writes by wrapping ArticlesRepository, sorts search results in memory
 * for a grid, and supplies lookup maps for status, active and page-size choices. Every repository
 * call goes through a new ArticlesRepository built on the single Portfolio3Entities context
 * created with the instance, so all calls on one ArticlesBL share that context.
 */
using Portfolio.BL.Dictionary;
using Portfolio.BL.Enumerations;
using Portfolio.BL.Interfaces;
using Portfolio.Entities;
using Portfolio.Repository.Articles;
using Portfolio.Repository.Interfaces;
using System.Collections.Generic;
using System.Linq;

namespace Portfolio.BL.Articles {
    public class ArticlesBL : IArticlesBL{

        private IArticlesRepository _articlesRepository;
        /// <summary>
        /// Created once per ArticlesBL and passed to each repository, so it lives as long as this
        /// object.
        /// </summary>
        private Portfolio3Entities _context = new Portfolio3Entities();
        private IList<ArtilcesGridV> _listArticles;

        public void UpdateArticle(ArticleT Article) {
            _articlesRepository = new ArticlesRepository(_context);
            _articlesRepository.UpdateArticle(Article);

        }

        public int InsertArticle(ArticleT Article) {
            _articlesRepository = new ArticlesRepository(_context);
            return _articlesRepository.InsertArticle(Article);
        }

        public ArtilcesGridV ReturnArticleById(int idArticle){
            _articlesRepository = new ArticlesRepository(_context);
            return _articlesRepository.GetArticleByIdArticle(idArticle);

        }


        /// <summary>
        /// Sort keys must match exactly, including case, and the key "Subtitle" sorts by SubTitle.
        /// A direction of "Descending" returns a descending list at once; any other direction sorts
        /// ascending, and an unrecognized key returns the rows in source order.
        /// </summary>
        public IList<ArtilcesGridV> SortBy(IQueryable<ArtilcesGridV> source, string sortExpression, string sortDirection){

            switch (sortExpression)
            {
                case ("Subtitle"):{
                    if (sortDirection == "Descending"){
                        return source.OrderByDescending(p => p.SubTitle).ToList();
                    }
                    source = source.OrderBy(p => p.SubTitle);
                    break;}
                     
                case ("Title"):{
                     if (sortDirection == "Descending")
                         return source.OrderByDescending(p => p.Title).ToList();
                     source = source.OrderBy(p => p.Title);
                     break;
                }
                case ("NameCategory"):{
                     if (sortDirection == "Descending")
                         return source.OrderByDescending(p => p.NameCategory).ToList();
                     source = source.OrderBy(p => p.NameCategory);
                     break;
                }
                case ("SeqArticleCategory"):{
                    if (sortDirection == "Descending")
                        return source.OrderByDescending(p => p.SeqArticleCategory).ToList();
                    source = source.OrderBy(p => p.SeqArticleCategory);
                     break;
                }

                case ("Status"): {
                    if (sortDirection == "Descending")
                        return source.OrderByDescending(p => p.Status).ToList();
                    source = source.OrderBy(p => p.Status);
                     break;

                   }

                case ("ActiveFlag"): {
                    if (sortDirection == "Descending")
                        return source.OrderByDescending(p => p.ActiveFlag).ToList();
                    source = source.OrderBy(p => p.ActiveFlag);
                     break;
                       }

                case ("ModifiedDate"):
                  {
                   if (sortDirection == "Descending")
                       return source.OrderByDescending(p => p.ModifiedDate).ToList();
                   source = source.OrderBy(p => p.ModifiedDate);
                   break;
                       }

                default:
                break;
            }

             // Reached for ascending sorts and for unknown keys; ToList runs the query.
             return source.ToList<ArtilcesGridV>(); 
        }
        public void DeleteArticle(ArticleT Article)
        {
            _articlesRepository = new ArticlesRepository(_context);
            _articlesRepository.DeleteArticle(Article);
          }

    public IList<ArtilcesGridV> ReturnArticleBySearch(string title, int? idCategory, int? status, bool? active,string sortExpression, string sortDirection){
        _articlesRepository = new ArticlesRepository(_context);
        // The repository's list is kept in _listArticles and wrapped with AsQueryable, so sorting
        // runs in memory over rows already loaded rather than in the database.
        _listArticles = _articlesRepository.GetArticleBySearch(title,idCategory,status,active);

        return SortBy(_listArticles.AsQueryable(), sortExpression, sortDirection);

}
    public IList<ArticleT> ReturnArticleByIDIDArticle(int? idCategory) {
        _articlesRepository = new ArticlesRepository(_context);
        // The parameter is passed on as the category ID for the article lookup.
        return _articlesRepository.GetArticlesByArticleCategoriesID(idCategory);
    }

    /// <summary>
    /// Returns the int-to-string map that Enumeration.GetAll builds for StatusEnum; the two methods
    /// below do the same for ActiveEnum and PageSizeEnum.
    /// </summary>
    public IDictionary<int, string> ReturnStatusEnum()
    {
       return Enumeration.GetAll<StatusEnum>();

    }
    public IDictionary<int, string> ReturnActiveEnum()
    {

        return Enumeration.GetAll<ActiveEnum>();
    }

    public IDictionary<int, string> ReturnPageSizeEnum()
    {

        return Enumeration.GetAll<PageSizeEnum>();

    }
}
}
