/*
 * Stores and reads articles for IArticlesRepository, on either a context it creates and disposes
 * itself or one passed in by the caller, who then keeps ownership. Writes save at once; reads come
 * from the article grid view or the article table.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Portfolio.Entities;
using Portfolio.Repository.Interfaces;

namespace Portfolio.Repository.Articles
{
    public class ArticlesRepository : IArticlesRepository, IDisposable
    {
        #region Pole

        private Portfolio3Entities _context;
        private bool _ownContext;

        #endregion

        #region Konstruktor

        /// <summary>
        /// The chained constructor stores the new context first, then the flag marks it as owned so
        /// Dispose releases it.
        /// </summary>
        public ArticlesRepository() : this(new Portfolio3Entities())
        {
            _ownContext = true;
        }

        public ArticlesRepository(Portfolio3Entities pContext)
        {
            _context = pContext;
        }

        #endregion

        #region Publiczne

        /// <summary>
        /// Dodaje artykuł i zwraca jego ArticleID
        /// </summary>
        public int InsertArticle(ArticleT pArticle)
        {
            _context.ArticleT.Add(pArticle);
            _context.SaveChanges();
            // SaveChanges writes the generated key back into pArticle, and clearing tracking
            // afterwards leaves that value in place.
            return pArticle.ArticleID;
        }

        public void UpdateArticle(ArticleT pArticle)
        {
            _context.ArticleT.Update(pArticle);
            _context.SaveChanges();
        }

        public void DeleteArticle(ArticleT pArticle)
        {
            _context.ArticleT.Remove(pArticle);
            _context.SaveChanges();
        }

        public ArtilcesGridV GetArticleByIdArticle(int pArticleID)
        {
            // Returns null when no grid row has this ID.
            return _context.ArtilcesGridV.FirstOrDefault(x => x.ArticleID == pArticleID);
        }

        /// <summary>
        /// Wiersze siatki artykułów; pusty filtr nie ogranicza wyników
        /// </summary>
        public IList<ArtilcesGridV> GetArticleBySearch(string pTitle, int? pArticleCategoryID, int? pStatus, bool? pActive)
        {
            return _context.ArtilcesGridV
                .Where(x => (string.IsNullOrEmpty(pTitle) || x.Title.Contains(pTitle))
                            && (pArticleCategoryID == null || x.ArticleCategoryID == pArticleCategoryID)
                            && (pStatus == null || x.Status == pStatus)
                            && (pActive == null || x.ActiveFlag == pActive))
                .OrderBy(x => x.ArticleID).ToList();
        }

        public List<ArticleT> GetArticlesByArticleCategoriesID(int? pArticleCategoryID)
        {
            // ArticleCategoryID is not nullable, so a null argument matches no row and gives an
            // empty list.
            return _context.ArticleT.Where(x => x.ArticleCategoryID == pArticleCategoryID).OrderBy(x => x.ArticleID).ToList();
        }

        public void Dispose()
        {
            // A context passed in is left open for its owner.
            if (_ownContext)
            {
                _context.Dispose();
            }
        }

        #endregion
    }
}
