/*
 * Gives the category drop-down lists, for forms and for search, by passing each call straight to
 * ArticleCategoriesDDLRepository. Each method catches any exception, stores the key-2 error text
 * plus the exception message in InformationException, and returns null. Callers should check for
 * null and then read that property.
 */
using System;
using System.Collections.Generic;
using Portfolio.BL.Common;
using Portfolio.BL.Dictionary;
using Portfolio.Entities;
using Portfolio.Repository.ArticleCategories;

namespace Portfolio.BL.ArticleCategories
{
    public class ArticleCategoriesDDLBL : InformationUser
    {
        #region Pole

        private ArticleCategoriesDDLRepository _articleCategoriesDDLRepository;

        #endregion

        #region Konstruktor

        public ArticleCategoriesDDLBL()
        {
            _articleCategoriesDDLRepository = new ArticleCategoriesDDLRepository();
        }

        #endregion

        #region Publiczne

        public List<ArticleCategoriesDDLFormV> ReturnArticleCategoriesDDLForm()
        {
            try
            {
                return _articleCategoriesDDLRepository.GetArticleCategoriesDDLForm();
            }
            catch (Exception e)
            {
                InformationException = InformationUserDictionary.Instance.GetInformationExceptionText(2) + e.Message;
                return null;
            }
        }

        /// <summary>
        /// The argument goes unchanged to the repository's
        /// GetArticleCategoriesDDLFormByNotArticleCategoryID, and its result is returned as it is.
        /// </summary>
        public List<ArticleCategoriesDDLFormV> ReturnArticleCategoriesDDLFormByNotArticleCategoryID(int pArticleCategoryID)
        {
            try
            {
                return _articleCategoriesDDLRepository.GetArticleCategoriesDDLFormByNotArticleCategoryID(pArticleCategoryID);
            }
            catch (Exception e)
            {
                InformationException = InformationUserDictionary.Instance.GetInformationExceptionText(2) + e.Message;
                return null;
            }
        }

        public List<ArticleCategoriesDDLSearchV> ReturnArticleCategoriesDDLSearch()
        {
            try
            {
                return _articleCategoriesDDLRepository.GetArticleCategoriesDDLSearch();
            }
            catch (Exception e)
            {
                InformationException = InformationUserDictionary.Instance.GetInformationExceptionText(2) + e.Message;
                return null;
            }
        }

        #endregion
    }
}
