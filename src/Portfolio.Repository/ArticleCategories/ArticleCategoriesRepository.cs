/*
 * Read queries over category rows and the category grid view, each on a context the instance owns
 * and releases in Dispose. Besides lookups and filtered lists it supplies counts and maximum
 * sequence numbers, which give 0 on an empty set instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Portfolio.Entities;

namespace Portfolio.Repository.ArticleCategories
{
    public class ArticleCategoriesRepository : IDisposable
    {
        #region Pole

        private Portfolio3Entities _context = new Portfolio3Entities();

        #endregion

        #region Publiczne

        public ArticleCategoryT GetArticleCategoryByIdCategory(int pArticleCategoryID)
        {
            // Single throws when no category has this key.
            return _context.ArticleCategoryT.Single(x => x.ArticleCategoryID == pArticleCategoryID);
        }

        /// <summary>
        /// Wiersze siatki kategorii; pusty filtr nie ogranicza wyników
        /// </summary>
        public List<ArtcileCategoriesGridV> GetArticleCategoriesBySearch(string pTitle, int? pCategoryIDID, int? pStatus, bool? pActive)
        {
            // Each filter is skipped when null (or empty, for the name), so all-null arguments
            // return every row sorted by SeqAllCategory.
            return _context.ArtcileCategoriesGridV
                .Where(x => (string.IsNullOrEmpty(pTitle) || x.Name.Contains(pTitle))
                            && (pCategoryIDID == null || x.ArticleCategoryIDID == pCategoryIDID)
                            && (pStatus == null || x.Status == pStatus)
                            && (pActive == null || x.ActiveFlag == pActive))
                .OrderBy(x => x.SeqAllCategory).ToList();
        }

        /// <summary>
        /// Kategorie podrzędne wybranej kategorii, dla null kategorie najwyższego poziomu
        /// </summary>
        public List<ArticleCategoryT> GetArticleCategoriesByIDIDCategoryIsNull(int? pArticleCategoryIDID)
        {
            // EF Core makes the nullable comparison match NULL to NULL, which is how a null
            // argument selects the top-level rows.
            return _context.ArticleCategoryT.Where(x => x.ArticleCategoryIDID == pArticleCategoryIDID).OrderBy(x => x.SeqAllCategory).ToList();
        }

        public ArticleCategoryT GetArticleCategoryBySeqAll(int pSeqAllCategory)
        {
            // First throws when no row has this sequence number; with duplicates, the row is
            // whichever the database returns first.
            return _context.ArticleCategoryT.First(x => x.SeqAllCategory == pSeqAllCategory);
        }

        public int GetCountArticleCategoryChildByArticleCategoryID(int pArticleCategoryID)
        {
            // Counts direct children only, not deeper descendants.
            return _context.ArticleCategoryT.Count(x => x.ArticleCategoryIDID == pArticleCategoryID);
        }

        public int GetCountSeqAllArticleCategory()
        {
            return _context.ArticleCategoryT.Count();
        }

        /// <summary>
        /// Największa kolejność wśród kategorii podrzędnych (dla null wśród kategorii najwyższego poziomu), 0 gdy brak
        /// </summary>
        public int GetMaxSeqArticleCategoriesByIDIDCategory(int? pArticleCategoryIDID)
        {
            // The cast to int? lets Max return null when there are no rows, which becomes 0.
            // Children with SeqCategory 1, 2 and 3 give 3.
            return _context.ArticleCategoryT.Where(x => x.ArticleCategoryIDID == pArticleCategoryIDID).Max(x => (int?)x.SeqCategory) ?? 0;
        }

        /// <summary>
        /// Największa kolejność ogólna kategorii i jej podrzędnych (dla null wszystkich kategorii), 0 gdy brak
        /// </summary>
        public int GetMaxSeqAllArticleCategoriesByIDIDCategory(int? pArticleCategoryIDID)
        {
            // Covers the category itself and its direct children only. A category with
            // SeqAllCategory 4 and children at 5 and 6 gives 6, while a grandchild at 7 is not
            // counted.
            return _context.ArticleCategoryT
                .Where(x => pArticleCategoryIDID == null || x.ArticleCategoryID == pArticleCategoryIDID || x.ArticleCategoryIDID == pArticleCategoryIDID)
                .Max(x => (int?)x.SeqAllCategory) ?? 0;
        }

        public List<ArticleCategoryT> GetAll()
        {
            return _context.ArticleCategoryT.OrderBy(x => x.SeqAllCategory).ToList();
        }

        public void Dispose()
        {
            _context.Dispose();
        }

        #endregion
    }
}
