/*
 * Writes categories through a context of its own, and each call saves at once.
 * Portfolio3Entities.SaveChanges clears tracking afterwards, so the same instance can later update
 * or delete another copy of a saved row without a key conflict.
 */
using System;
using Portfolio.Entities;

namespace Portfolio.Repository.ArticleCategories
{
    /// <summary>
    /// Zapis kategorii; zwraca liczbę zapisanych wierszy
    /// </summary>
    public class ArticleCategoryOperRepository : IDisposable
    {
        private Portfolio3Entities _context = new Portfolio3Entities();

        public int InsertArticleCategory(ArticleCategoryT pArticleCategory)
        {
            _context.ArticleCategoryT.Add(pArticleCategory);
            return _context.SaveChanges();
        }

        public int UpdateArticleCategory(ArticleCategoryT pArticleCategory)
        {
            _context.ArticleCategoryT.Update(pArticleCategory);
            return _context.SaveChanges();
        }

        public void DeleteArticleCategory(ArticleCategoryT pArticleCategory)
        {
            // Remove attaches the detached object as deleted, so only its key has to match a
            // stored row.
            _context.ArticleCategoryT.Remove(pArticleCategory);
            _context.SaveChanges();
        }

        public void Dispose()
        {
            _context.Dispose();
        }
    }
}
