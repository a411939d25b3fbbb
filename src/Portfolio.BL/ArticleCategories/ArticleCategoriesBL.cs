/*
 * Business logic for article categories. It loads single categories and filtered, sorted grid rows
 * through ArticleCategoriesRepository. It also reorders categories by swapping a category's block
 * of rows with the neighbouring block in the flat SeqAllCategory order. Reads go through one
 * repository created in the constructor, while each group of writes opens its own
 * ArticleCategoryOperRepository. Several methods overwrite the shared _articleCategory field, so
 * the ArticleCategory property reflects whichever of them ran last. Every public method catches
 * all exceptions, stores a dictionary message followed by the exception text in
 * InformationException, and returns null, 0 or false where a value is expected.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Portfolio.BL.Common;
using Portfolio.BL.Dictionary;
using Portfolio.Entities;
using Portfolio.Repository.ArticleCategories;

namespace Portfolio.BL.ArticleCategories
{
    /// <summary>
    /// Failures are reported through the inherited InformationException rather than thrown, so
    /// callers must check that property after each call.
    /// </summary>
    public class ArticleCategoriesBL : InformationUser
    {
        #region Pole

        /// <summary>
        /// Read repository shared by all methods except ReturnDDLArticleCategoryEnabled, which
        /// opens its own.
        /// </summary>
        private ArticleCategoriesRepository _articleCategoriesRepository;
        /// <summary>
        /// Starts as an empty ArticleCategoryT, so ArticleCategory is never null before the first
        /// load. SetArticleCategoryById, SetListDetailsViewArticleCategoryById,
        /// ReturnMaxSeqArticleCategoryById and both reorder methods replace it.
        /// </summary>
        private ArticleCategoryT _articleCategory;
        /// <summary>
        /// Accumulates categories across calls to SetListDetailsViewArticleCategoryById. Nothing in
        /// this class clears it.
        /// </summary>
        private List<ArticleCategoryT> _listDetailsViewArticleCategory;

        #endregion

        #region Konstruktor

        public ArticleCategoriesBL()
        {
            _articleCategoriesRepository = new ArticleCategoriesRepository();
            _articleCategory = new ArticleCategoryT();
            _listDetailsViewArticleCategory = new List<ArticleCategoryT>();
        }

        #endregion

        #region Właściwości
        public ArticleCategoryT ArticleCategory { get { return _articleCategory; } }
        public List<ArticleCategoryT> ListDetailsViewArticleCategory { get { return _listDetailsViewArticleCategory; } }

        #endregion

        #region Publiczne

        /// <summary>
        /// Pobiera wybraną kategorię 
        /// </summary>
        /// <param name="pArticleCategoryID"></param>
        public void SetArticleCategoryById(int pArticleCategoryID)
        {
            try
            {
                // An id of 0 is ignored and keeps whatever category was loaded before, which may
                // be the initial empty one.
                if (pArticleCategoryID != 0)
                {
                    _articleCategory = _articleCategoriesRepository.GetArticleCategoryByIdCategory(pArticleCategoryID);
                }
            }
            catch (Exception e)
            {
                InformationException = InformationUserDictionary.Instance.GetInformationExceptionText(1) + e.Message;
            }
        }

        /// <summary>
        /// Queries the repository with the filters, sorts the rows in memory, then marks rows at
        /// DepthLevel 1 with a prefix. On any error it returns null.
        /// </summary>
        public List<ArtcileCategoriesGridV> ReturnListGridArticleCategoriesBySearch(string pTitle, int? pCategoryIDID, int? pStatus, bool? pActive, string pSortExpression, string pSortDirection)
        {
            try
            {
                // AsQueryable over the repository's list gives an in-memory query, so SortBy's
                // OrderBy runs as LINQ to Objects.
                List<ArtcileCategoriesGridV> artcileCategoriesGridV =
                    SortBy(_articleCategoriesRepository.GetArticleCategoriesBySearch(pTitle, pCategoryIDID, pStatus, pActive).AsQueryable(),
                           pSortExpression, pSortDirection);

                foreach (ArtcileCategoriesGridV artcileCategory in artcileCategoriesGridV)
                {
                    // The prefix is added after sorting, so a sort by Name orders on the raw
                    // names. The returned objects are changed in place.
                    if (artcileCategory.DepthLevel == 1)
                    {
                        artcileCategory.Name = "-  " + artcileCategory.Name;
                    }

                }

                return artcileCategoriesGridV;
            }
            catch (Exception e)
            {
                InformationException = InformationUserDictionary.Instance.GetInformationExceptionText(1) + e.Message;
                return null;
            }
        }

        /// <summary>
        /// Each non-zero id appends one more entry. Calling it twice with the same id adds the
        /// category twice.
        /// </summary>
        public void SetListDetailsViewArticleCategoryById(int pArticleCategoryID)
        {
            try
            {
                if (pArticleCategoryID != 0)
                {
                    _articleCategory = _articleCategoriesRepository.GetArticleCategoryByIdCategory(pArticleCategoryID);
                    // The same object is both kept in _articleCategory and added to the list, so
                    // later edits through ArticleCategory show up in the list entry too.
                    _listDetailsViewArticleCategory.Add(_articleCategory);   
                }
            }
            catch (Exception e)
            {
                InformationException = InformationUserDictionary.Instance.GetInformationExceptionText(1) + e.Message;
            }
        }

        #endregion


        #region Prywatne metody

        /// <summary>
        /// Any pSortExpression other than the six listed values, including null, leaves the
        /// repository's order unchanged. Any pSortDirection other than "Descending", including
        /// null, sorts ascending.
        /// </summary>
        private List<ArtcileCategoriesGridV> SortBy(IQueryable<ArtcileCategoriesGridV> pSource, string pSortExpression, string pSortDirection)
        {
            switch (pSortExpression)
            {
                case "Name":
                    if (pSortDirection == "Descending")
                    {
                        pSource = pSource.OrderByDescending(p => p.Name);
                    }
                    else
                    {
                        pSource = pSource.OrderBy(p => p.Name);
                    }
                    break;

                case "ParentName":
                    if (pSortDirection == "Descending")
                    {
                        pSource = pSource.OrderByDescending(p => p.ParentName);
                    }
                    else
                    {
                        pSource = pSource.OrderBy(p => p.ParentName);
                    }
                    break;

                case "SeqAllCategory":
                    if (pSortDirection == "Descending")
                    {
                        pSource = pSource.OrderByDescending(p => p.SeqAllCategory);
                    }
                    else
                    {
                        pSource = pSource.OrderBy(p => p.SeqAllCategory);
                    }
                    break;

                case "Status":
                    if (pSortDirection == "Descending")
                    {
                        pSource = pSource.OrderByDescending(p => p.Status);
                    }
                    else
                    {
                        pSource = pSource.OrderBy(p => p.Status);
                    }
                    break;

                case "ActiveFlag":
                    if (pSortDirection == "Descending")
                    {
                        pSource = pSource.OrderByDescending(p => p.ActiveFlag);
                    }
                    else
                    {
                        pSource = pSource.OrderBy(p => p.ActiveFlag);
                    }
                    break;

                case "ModifiedDate":
                    if (pSortDirection == "Descending")
                    {
                        pSource = pSource.OrderByDescending(p => p.ModifiedDate);
                    }
                    else
                    {
                        pSource = pSource.OrderBy(p => p.ModifiedDate);
                    }
                    break;


            }
            // ToList materializes the query once, so the caller gets a concrete list it can
            // modify.
            return pSource.ToList();
        }

        #endregion

        /// <summary>
        /// Loads the category, fetches the list the repository returns for its ArticleCategoryIDID,
        /// and returns the largest SeqCategory in that list. Errors return 0.
        /// </summary>
        public int ReturnMaxSeqArticleCategoryById(int pArticleCategoryID)
        {
            List<ArticleCategoryT> listArticleCategories = new List<ArticleCategoryT>();

            try
            {
                _articleCategory = _articleCategoriesRepository.GetArticleCategoryByIdCategory(pArticleCategoryID);
                listArticleCategories = _articleCategoriesRepository.GetArticleCategoriesByIDIDCategoryIsNull(_articleCategory.ArticleCategoryIDID);

                // Max on an empty list of a value type throws InvalidOperationException. That
                // lands in the catch below, which records the message under key 3 and returns 0.
                return listArticleCategories.Max(x => x.SeqCategory);
            }
            catch (Exception e)
            {
                InformationException = InformationUserDictionary.Instance.GetInformationExceptionText(3) + e.Message;
                return 0;
            }
        }

        /// <summary>
        /// Metoda zmienia kolejność artykułów i podartykułów
        /// </summary>
        /// <param name="pArticleCategoryID">ArticleCategoryID wybranej kategorii</param>
        public void UpSeqArticleCategory(int pArticleCategoryID)
        {
            try
            {
                // Loads the selected category and the rows the repository returns for its
                // ArticleCategoryID. Those rows move together with the category as its block.
                _articleCategory = _articleCategoriesRepository.GetArticleCategoryByIdCategory(pArticleCategoryID);
                List<ArticleCategoryT> listArticleCategories = _articleCategoriesRepository.GetArticleCategoriesByIDIDCategoryIsNull(_articleCategory.ArticleCategoryID);
                List<ArticleCategoryT> listArticleCategoriesTemp;


                // Takes the row placed directly above the selected one in the flat SeqAllCategory
                // order.
                ArticleCategoryT previousArticleCategory = _articleCategoriesRepository.GetArticleCategoryBySeqAll(_articleCategory.SeqAllCategory - 1);

                // If that row belongs to a different parent than the selected category, it is the
                // last child of the neighbouring block, so the code climbs to that child's parent
                // and swaps with the whole block. A row with no ArticleCategoryIDID, or one with
                // the same parent, is used as it is.
                if (previousArticleCategory.ArticleCategoryIDID.HasValue && previousArticleCategory.ArticleCategoryIDID != _articleCategory.ArticleCategoryIDID)
                {
                    previousArticleCategory =
                        _articleCategoriesRepository.GetArticleCategoryByIdCategory((int)previousArticleCategory.ArticleCategoryIDID);
                }

                // Example: the previous block has its head at 3 with children at 4 and 5, and the
                // selected head is at 6 with a child at 7. Here Temp has 2 rows and the selected
                // list has 1.
                listArticleCategoriesTemp = _articleCategoriesRepository.GetArticleCategoriesByIDIDCategoryIsNull(previousArticleCategory.ArticleCategoryID);



                //Zmieniam dzieci w 1-szym artykule w dół
                using (var _articleCategoryOperRepository = new ArticleCategoryOperRepository())
                {
                    foreach (var childArticleCategory in listArticleCategories)
                    {
                        // Shifts the selected block up by the size of the previous block, which is
                        // its child count plus its head. In the example the child moves from 7 to
                        // 7-2-1=4.
                        childArticleCategory.SeqAllCategory = childArticleCategory.SeqAllCategory - listArticleCategoriesTemp.Count -1;
                        _articleCategoryOperRepository.UpdateArticleCategory(childArticleCategory);   
                    };
                }

                //Zmieniam 1-szy artykuł w dół
                _articleCategory.SeqAllCategory = _articleCategory.SeqAllCategory - listArticleCategoriesTemp.Count - 1;
                // The head moves from 6 to 3. SeqCategory, the position among siblings, drops by
                // one.
                _articleCategory.SeqCategory = _articleCategory.SeqCategory - 1;
                using (var _articleCategoryOperRepository = new ArticleCategoryOperRepository())
                {
                    // this.ArticleCategory is the same object as _articleCategory, so this writes
                    // the values just changed.
                    _articleCategoryOperRepository.UpdateArticleCategory(this.ArticleCategory);   
                }

                //Zmieniam dzieci w 2-gim artykule w góre
                using (var _articleCategoryOperRepository = new ArticleCategoryOperRepository())
                {
                    foreach (var childArticleCategory in listArticleCategoriesTemp)
                    {
                        // Shifts the previous block down by the size of the selected block. In the
                        // example its children move from 4 and 5 to 6 and 7.
                        childArticleCategory.SeqAllCategory = childArticleCategory.SeqAllCategory + listArticleCategories.Count + 1;
                        _articleCategoryOperRepository.UpdateArticleCategory(childArticleCategory);   
                    };
                }

                //Zmieniam 2-gi artykuł w górę
                previousArticleCategory.SeqAllCategory = previousArticleCategory.SeqAllCategory + listArticleCategories.Count + 1;
                // The previous head moves from 3 to 3+1+1=5, giving the final order 3, 4, 5, 6, 7
                // with the two blocks swapped.
                previousArticleCategory.SeqCategory = previousArticleCategory.SeqCategory + 1;
                using (var _articleCategoryOperRepository = new ArticleCategoryOperRepository())
                {
                    _articleCategoryOperRepository.UpdateArticleCategory(previousArticleCategory);   
                }
            }
            catch (Exception e)
            {
                InformationException = InformationUserDictionary.Instance.GetInformationExceptionText(7) + e.Message;
            }
        }

        /// <summary>
        /// Metoda zmienia kolejność artykułów i podartykułów
        /// </summary>
        /// <param name="pArticleCategoryID">ArticleCategoryID wybranej kategorii</param>
        public void DownSeqArticleCategory(int pArticleCategoryID)
        {
            try
            {
                // This mirrors UpSeqArticleCategory, but the neighbour is the block that starts
                // right after the selected one.
                _articleCategory = _articleCategoriesRepository.GetArticleCategoryByIdCategory(pArticleCategoryID);
                List<ArticleCategoryT> listArticleCategories = _articleCategoriesRepository.GetArticleCategoriesByIDIDCategoryIsNull(_articleCategory.ArticleCategoryID);
                List<ArticleCategoryT> listArticleCategoriesTemp;

                // The next block's head sits just past the selected block. Example: the selected
                // head is at 3 with children at 4 and 5, so this looks up 3+2+1=6, where the next
                // head sits with its child at 7.
                ArticleCategoryT nextArticleCategory = _articleCategoriesRepository.GetArticleCategoryBySeqAll(_articleCategory.SeqAllCategory + listArticleCategories.Count + 1);
                listArticleCategoriesTemp = _articleCategoriesRepository.GetArticleCategoriesByIDIDCategoryIsNull(nextArticleCategory.ArticleCategoryID);

                //Zmieniam dzieci w 1-szym artykule w góre
                using (var _articleCategoryOperRepository = new ArticleCategoryOperRepository())
                {
                    foreach (var childArticleCategory in listArticleCategories)
                    {
                        // In the example the selected children move from 4 and 5 to 6 and 7, and
                        // the selected head moves from 3 to 5.
                        childArticleCategory.SeqAllCategory = childArticleCategory.SeqAllCategory + listArticleCategoriesTemp.Count + 1;
                        _articleCategoryOperRepository.UpdateArticleCategory(childArticleCategory);   
                    };
                }

                //Zmieniam 1-szy artykuł w góre
                _articleCategory.SeqAllCategory = _articleCategory.SeqAllCategory + listArticleCategoriesTemp.Count + 1;
                _articleCategory.SeqCategory = _articleCategory.SeqCategory + 1;
                using (var _articleCategoryOperRepository = new ArticleCategoryOperRepository())
                {
                    _articleCategoryOperRepository.UpdateArticleCategory(this.ArticleCategory);   
                }

                //Zmieniam dzieci w 2-gim artykule w dół
                using (var _articleCategoryOperRepository = new ArticleCategoryOperRepository())
                {
                    foreach (var childArticleCategory in listArticleCategoriesTemp)
                    {
                        // The next block moves up by the selected block's size. Its child goes
                        // from 7 to 4 and its head, below, from 6 to 3.
                        childArticleCategory.SeqAllCategory = childArticleCategory.SeqAllCategory - listArticleCategories.Count - 1;
                        _articleCategoryOperRepository.UpdateArticleCategory(childArticleCategory);   
                    };
                }

                //Zmieniam 2-gi artykuł w dół
                nextArticleCategory.SeqAllCategory = nextArticleCategory.SeqAllCategory - listArticleCategories.Count - 1;
                nextArticleCategory.SeqCategory = nextArticleCategory.SeqCategory - 1;
                using (var _articleCategoryOperRepository = new ArticleCategoryOperRepository())
                {
                    _articleCategoryOperRepository.UpdateArticleCategory(nextArticleCategory);   
                }
            }
            catch (Exception e)
            {
                InformationException = InformationUserDictionary.Instance.GetInformationExceptionText(7) + e.Message;
            }


        }

        /// <summary>
        /// Returns true only when the category has no children. Both a child count above zero and
        /// any error give false.
        /// </summary>
        public bool ReturnDDLArticleCategoryEnabled(int pArticleCategoryID)
        {
            try
            {
                // This local repository hides the field of the same name and is disposed when the
                // block ends.
                using (var _articleCategoriesRepository = new ArticleCategoriesRepository())
                {
                    if (_articleCategoriesRepository.GetCountArticleCategoryChildByArticleCategoryID(pArticleCategoryID) > 0)
                    {
                        return false;
                    }

                    return true;
                }
            }
            catch (Exception e)
            {
                InformationException = InformationUserDictionary.Instance.GetInformationExceptionText(7) + e.Message;
                return false;
            }
        }
    }
}
