/*
 * Maintains article categories as a two-level tree: depth 0 has no parent and depth 1 has a
 * parent. It keeps two orderings consistent: SeqAllCategory, one position across all categories,
 * and SeqCategory, the position among siblings sharing the same ArticleCategoryIDID. The
 * constructor loads the category being worked on, and UpdateArticleCategory and
 * DeleteArticleCategory use it as the old state when they shift other rows to open or close a slot
 * in SeqAllCategory. Reads go through ArticleCategoriesRepository and each write through a
 * short-lived ArticleCategoryOperRepository. Failures are caught rather than thrown, and the
 * outcome is reported through the inherited InformationSuccess, InformationNotice and
 * InformationException texts.
 */
using Portfolio.BL.Common;
using Portfolio.BL.Dictionary;
using Portfolio.Entities;
using Portfolio.Repository.ArticleCategories;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Portfolio.BL.ArticleCategories {
    /// <summary>
    /// オペレーション BL
    /// </summary>
    public class ArticleCategoryOperBL : InformationUser {
        /// <summary>
        /// Row loaded by the constructor, or null when the id was 0; UpdateArticleCategory and
        /// DeleteArticleCategory read it as the category's state before the change, so they need a
        /// nonzero id at construction.
        /// </summary>
        private ArticleCategoryT _articleCategory;        // 記事カテゴリテーブル

        #region constractor
        /// <summary>
        /// 記事カテゴリオペ BL
        /// </summary>
        /// <param name="pArticleCategoryID"></param>
        public ArticleCategoryOperBL(int pArticleCategoryID) {
            _articleCategory = new ArticleCategoryT();

            // An id of 0 means there is no existing category to load, so nothing is read, the
            // field ends up null and the empty object created above is discarded.
            if (pArticleCategoryID != 0) {
                using(ArticleCategoriesRepository _articleCategoriesRepository = new ArticleCategoriesRepository()){
                    _articleCategory = _articleCategoriesRepository.GetArticleCategoryByIdCategory(pArticleCategoryID);
                }
            }
            else {
                _articleCategory = null;
            }
        }
        #endregion

        #region property
        /// <summary>
        /// 記事カテゴリ
        /// </summary>
        public ArticleCategoryT ArticleCategory {
            get {
                return _articleCategory;
            }
        }
        #endregion

        #region metohd
        /// <summary>
        /// 記事カテゴリの挿入
        /// </summary>
        /// <param name="pArticleCategory">記事カテゴリ</param>
        /// <returns>true : 成功, false : 失敗</returns>
        public int InsertArticleCategory(ArticleCategoryT pArticleCategory) {
            int _CountSeqAllArticleCategory = 0;                                                // 記事カテゴリ全体のカウント
            int _flag = 0;                                                                         // フラグ: {0:挿入失敗, 1:挿入成功}

            try {
                //
                // 記事カテゴリ全体のカウント取得を取得
                //
                using (ArticleCategoriesRepository _articleCategoriesRepository = new ArticleCategoriesRepository()) {
                    // Total row count plus one is the SeqAllCategory slot just past the end; the
                    // shift loop below walks this value back down to the new row's slot.
                    _CountSeqAllArticleCategory = _articleCategoriesRepository.GetCountSeqAllArticleCategory() + 1;
                    // SeqCategory is one past what the repository returns for the chosen parent,
                    // so the new row goes last among its siblings.
                    pArticleCategory.SeqCategory = _articleCategoriesRepository.GetMaxSeqArticleCategoriesByIDIDCategory(pArticleCategory.ArticleCategoryIDID) + 1;

                    // A row without a parent is top level (depth 0) and is appended at the end of
                    // the overall order; a row with a parent is depth 1 and takes the overall slot
                    // right after the value the repository reports for that parent.
                    if (pArticleCategory.ArticleCategoryIDID == null) {
                        pArticleCategory.DepthLevel = 0;
                        pArticleCategory.SeqAllCategory = _CountSeqAllArticleCategory;
                    }
                    else {
                        pArticleCategory.DepthLevel = 1;
                        pArticleCategory.SeqAllCategory = _articleCategoriesRepository.GetMaxSeqAllArticleCategoriesByIDIDCategory(pArticleCategory.ArticleCategoryIDID) + 1;
                    }
                    // 記事カテゴリ全体のカウント全てを現在値より+1加算する関数
                    using (ArticleCategoryOperRepository articleCategoryOperRepository = new ArticleCategoryOperRepository()) {
                        // Opens the target slot by moving every row from the end back to the
                        // target up by one, highest first, so each move lands in a slot already
                        // vacated. Example: 5 rows (count 6) and a new child at SeqAllCategory 3:
                        // rows 5, 4, 3 become 6, 5, 4, and the loop stops when the count reaches
                        // 3. For a top-level insert both values are equal and nothing moves.
                        while (pArticleCategory.SeqAllCategory < _CountSeqAllArticleCategory) {
                            _CountSeqAllArticleCategory--;
                            ArticleCategoryT _articleCategoryT = _articleCategoriesRepository.GetArticleCategoryBySeqAll(_CountSeqAllArticleCategory);
                            _articleCategoryT.SeqAllCategory = _CountSeqAllArticleCategory + 1;
                            articleCategoryOperRepository.UpdateArticleCategory(_articleCategoryT);
                        }
                    }
                    //
                    // 記事カテゴリの挿入、結果を取得
                    //
                    using (ArticleCategoryOperRepository _articleCategoryOperRepository = new ArticleCategoryOperRepository()) {
                        // The repository's result becomes the return value; if anything above
                        // throws, _flag stays 0 and the exception message is appended to the error
                        // text instead.
                        _flag = _articleCategoryOperRepository.InsertArticleCategory(pArticleCategory);
                    }
                }
                InformationSuccess = InformationUserDictionary.Instance.GetInformationSuccessText(3);
                return _flag;
            }
            catch (Exception ex) {
                InformationException = InformationUserDictionary.Instance.GetInformationExceptionText(10) + ex.Message;
                return _flag;
            }
        }

        /// <summary>
        /// 記事カテゴリ更新
        /// </summary>
        /// <param name="pArticleCategory">記事カテゴリ</param>
        /// <returns>true : 成功, false : 失敗</returns>
        public int UpdateArticleCategory(ArticleCategoryT pArticleCategory) {
            int _flag = 0;

            try {
                using (ArticleCategoriesRepository _articleCategoriesRepository = new ArticleCategoriesRepository()) {
                    // Same parent, including both null: position and depth come from the stored
                    // row, so any position values the caller set are ignored and only the other
                    // fields change.
                    if (pArticleCategory.ArticleCategoryIDID == _articleCategory.ArticleCategoryIDID) {
                        pArticleCategory.SeqAllCategory = _articleCategory.SeqAllCategory;
                        pArticleCategory.SeqCategory = _articleCategory.SeqCategory;
                        pArticleCategory.DepthLevel = _articleCategory.DepthLevel;
                        using (ArticleCategoryOperRepository articleCategoryOperRepository = new ArticleCategoryOperRepository()) {
                            _flag = articleCategoryOperRepository.UpdateArticleCategory(pArticleCategory);
                        }
                    }
                    else {
                        //
                        // 常にMAXに挿入される
                        //
                        int _CountSeqAllArticleCategory = _articleCategory.SeqAllCategory;
                        // Moving to another parent: depth is 0 for no parent and 1 otherwise.
                        if (pArticleCategory.ArticleCategoryIDID == null) {
                            pArticleCategory.DepthLevel = 0;
                        }
                        else {
                            pArticleCategory.DepthLevel = 1;
                        }
                        // The row goes last among its new siblings, and its overall slot is one
                        // past the value the repository reports for the new parent.
                        pArticleCategory.SeqCategory = _articleCategoriesRepository.GetMaxSeqArticleCategoriesByIDIDCategory(pArticleCategory.ArticleCategoryIDID) + 1;
                        pArticleCategory.SeqAllCategory = _articleCategoriesRepository.GetMaxSeqAllArticleCategoriesByIDIDCategory(pArticleCategory.ArticleCategoryIDID) + 1;
                        // Moving toward the end: the row's old slot empties, so the target drops
                        // by one and the rows in between shift down by one. Example: old slot 2
                        // and computed 6, so the target becomes 5, and rows 3, 4, 5 become 2, 3,
                        // 4, leaving 5 free.
                        if (pArticleCategory.SeqAllCategory > _articleCategory.SeqAllCategory) {
                            pArticleCategory.SeqAllCategory = pArticleCategory.SeqAllCategory - 1;
                            //
                            // より大きい場合
                            //
                            using (ArticleCategoryOperRepository articleCategoryOperRepository = new ArticleCategoryOperRepository()) {
                                for (int i = _articleCategory.SeqAllCategory; i < pArticleCategory.SeqAllCategory; i++) {
                                    ArticleCategoryT _articleCategoryT = _articleCategoriesRepository.GetArticleCategoryBySeqAll(i + 1);
                                    _articleCategoryT.SeqAllCategory = i;
                                    articleCategoryOperRepository.UpdateArticleCategory(_articleCategoryT);
                                }
                            }
                        }
                        else if (pArticleCategory.SeqAllCategory < _articleCategory.SeqAllCategory) {
                            //
                            // より小さい場合
                            //
                            using (ArticleCategoryOperRepository articleCategoryOperRepository = new ArticleCategoryOperRepository()) {
                                // Moving toward the start: rows from the target up to just below
                                // the old slot shift up by one, walking down from the old slot.
                                // Example: old slot 5 and target 2, so rows 4, 3, 2 become 5, 4,
                                // 3, leaving 2 free.
                                for (int i = _articleCategory.SeqAllCategory; pArticleCategory.SeqAllCategory < i; i--) {
                                    ArticleCategoryT _articleCategoryT = _articleCategoriesRepository.GetArticleCategoryBySeqAll(i - 1);
                                    _articleCategoryT.SeqAllCategory = i;
                                    _flag = articleCategoryOperRepository.UpdateArticleCategory(_articleCategoryT);
                                }
                            }
                        }
                        using (ArticleCategoryOperRepository articleCategoryOperRepository = new ArticleCategoryOperRepository()) {
                            // The moved row is written last, into the freed slot, and its result
                            // overwrites any flag set in the loop above.
                            _flag = articleCategoryOperRepository.UpdateArticleCategory(pArticleCategory);
                        }
                        //
                        // #UpdateArticleCategorys IDIDCategoryが無い記事カテゴリを更新する
                        //
                        List<ArticleCategoryT> _articleCategoryTs = _articleCategoriesRepository.GetArticleCategoriesByIDIDCategoryIsNull(_articleCategory.ArticleCategoryIDID);
                        // Renumbers SeqCategory 1, 2, 3… over the rows the repository returns for
                        // the old parent value, in the order returned, closing the gap the moved
                        // row left among its former siblings.
                        using (ArticleCategoryOperRepository articleCategoryOperRepository = new ArticleCategoryOperRepository()){
                            int i = 1;
                            foreach (var row in _articleCategoryTs) {
                                row.SeqCategory = i;
                                articleCategoryOperRepository.UpdateArticleCategory(row);
                                i++;
                            }
                        }
                    }
                }
                InformationSuccess = InformationUserDictionary.Instance.GetInformationSuccessText(2);
                return _flag;
            }
            catch (Exception ex) {
                InformationException = InformationUserDictionary.Instance.GetInformationExceptionText(9) + ex.Message;
                return _flag;
            }
        }

        /// <summary>
        /// 記事カテゴリ削除
        /// </summary>
        public void DeleteArticleCategory() {

            try {
                using (ArticleCategoriesRepository _articleCategoriesRepository = new ArticleCategoriesRepository()) {
                    List<ArticleT> _articles;
                    //
                    // 記事カテゴリが記事で使用されていないか
                    //
                    using (Repository.Articles.ArticlesRepository _articlesRepository = new Repository.Articles.ArticlesRepository()) {
                        // The delete goes ahead only when no article refers to this category's ID
                        // and the repository returns no category for that ID; otherwise a notice
                        // is set and nothing changes.
                        _articles = _articlesRepository.GetArticlesByArticleCategoriesID(_articleCategory.ArticleCategoryID);
                    }
                    if (_articles.Count == 0) {
                        //
                        // 記事カテゴリの中に記事カテゴリがあるか
                        //
                        List<ArticleCategoryT> _articleCategoryTs = _articleCategoriesRepository.GetArticleCategoriesByIDIDCategoryIsNull(_articleCategory.ArticleCategoryID);
                        if (_articleCategoryTs.Count == 0) {
                            //
                            // 削除処理
                            //
                            using (ArticleCategoryOperRepository articleCategoryOperRepository = new ArticleCategoryOperRepository()) {
                                articleCategoryOperRepository.DeleteArticleCategory(_articleCategory);
                            }
                            //
                            // SeqAllCategory の更新
                            //
                            _articleCategoryTs = _articleCategoriesRepository.GetAll();
                            using (ArticleCategoryOperRepository articleCategoryOperRepository = new ArticleCategoryOperRepository()) {
                                // GetAll runs after the delete, so its count is one less than
                                // before and count + 1 is the old last slot; each row after the
                                // deleted slot moves down one. Example: 5 rows, deleting slot 2,
                                // so the count is 4, i runs from 3 to 5, and rows 3, 4, 5 become
                                // 2, 3, 4.
                                for (int i = _articleCategory.SeqAllCategory + 1; i <= _articleCategoryTs.Count() + 1; i++) {
                                    ArticleCategoryT _rArticleCategoryT = _articleCategoriesRepository.GetArticleCategoryBySeqAll(i);
                                    _rArticleCategoryT.SeqAllCategory = i - 1;
                                    articleCategoryOperRepository.UpdateArticleCategory(_rArticleCategoryT);
                                }
                            }
                            //
                            // #UpdateArticleCategorys IDIDCategoryが無い記事カテゴリを更新する
                            //
                            _articleCategoryTs = _articleCategoriesRepository.GetArticleCategoriesByIDIDCategoryIsNull(_articleCategory.ArticleCategoryIDID);
                            // Same sibling renumbering as in an update, applied to the deleted
                            // row's former parent.
                            using (ArticleCategoryOperRepository articleCategoryOperRepository = new ArticleCategoryOperRepository()) {
                                int i = 1;
                                foreach (var row in _articleCategoryTs) {
                                    row.SeqCategory = i;
                                    articleCategoryOperRepository.UpdateArticleCategory(row);
                                    i++;
                                }
                            }
                            InformationSuccess = InformationUserDictionary.Instance.GetInformationSuccessText(1);
                        }
                        else {
                            // Categories were found under this one, so the delete is refused with
                            // a notice.
                            InformationNotice = InformationUserDictionary.Instance.GetInformationNoticeText(1);
                        }
                    }
                    else {
                        // Articles still use this category, so the delete is refused with a
                        // different notice.
                        InformationNotice = InformationUserDictionary.Instance.GetInformationNoticeText(2);
                    }
                }
            }
            catch (Exception ex) {
                InformationException = InformationUserDictionary.Instance.GetInformationExceptionText(8) + ex.Message;
            }
        }
        #endregion
    }
}
