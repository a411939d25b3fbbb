/*
 * Exercises the category business layer against a fresh database per test: grid search and
 * sorting, loading by ID, insert, update, delete, reordering and the drop-down lists. Categories
 * form a tree through ArticleCategoryIDID. Order() reports each one as Name
 * SeqAllCategory.SeqCategory. SeqAllCategory is the running position across the flattened tree,
 * with a parent followed by its subcategories, and SeqCategory is the position among siblings.
 * Most assertions compare that string after an operation, so they check both the changed row and
 * the renumbering of every other row. Outcome messages are checked against
 * InformationUserDictionary texts rather than literal strings.
 */
using System.Linq;
using Portfolio.BL.ArticleCategories;
using Portfolio.BL.Categories;
using Portfolio.BL.Dictionary;
using Xunit;

namespace Portfolio.Tests
{
    public class ArticleCategoriesTests : DatabaseTest
    {
        /// <summary>
        /// Runs the grid search with the given filters and keeps only the displayed names, so each
        /// expectation is one array of names in grid order.
        /// </summary>
        private static string[] Grid(string title, int? parentID, int? status, bool? active, string sortExpression = null, string sortDirection = null)
        {
            return new ArticleCategoriesBL().ReturnListGridArticleCategoriesBySearch(title, parentID, status, active, sortExpression, sortDirection)
                .Select(row => row.Name).ToArray();
        }

        [Fact]
        public void Grid_FiltersSortsAndMarksSubcategories()
        {
            int alfa = AddCategory("Alfa");
            AddCategory("Beta");
            // Alfa1 is a subcategory with status 0 and inactive, so each filter below can single
            // it out or drop it.
            AddCategory("Alfa1", alfa, status: 0, active: false);

            // With no filters and no sort, rows come in tree order, with a subcategory right after
            // its parent and its name prefixed by a dash and two spaces.
            Assert.Equal(new[] { "Alfa", "-  Alfa1", "Beta" }, Grid(null, null, null, null));
            Assert.Equal(new[] { "Alfa", "-  Alfa1" }, Grid("Alfa", null, null, null, "SeqAllCategory", "Ascending"));
            // An empty title behaves like no title, and the parent filter returns only Alfa's
            // subcategories.
            Assert.Equal(new[] { "-  Alfa1" }, Grid("", alfa, null, null));
            Assert.Equal(new[] { "-  Alfa1" }, Grid(null, null, 0, null));
            Assert.Equal(new[] { "Alfa", "Beta" }, Grid(null, null, null, true));
            // Descending by name yields Beta, Alfa1, Alfa: the dashed subcategory is ordered by
            // its own name and no longer follows its parent.
            Assert.Equal(new[] { "Beta", "-  Alfa1", "Alfa" }, Grid(null, null, null, null, "Name", "Descending"));
        }

        [Fact]
        public void Load_ByIdAndUnknownIdLeavesException()
        {
            int alfa = AddCategory("Alfa");
            var categoriesBL = new ArticleCategoriesBL();
            // Loading for the details view fills both ArticleCategory and a one-row list.
            categoriesBL.SetListDetailsViewArticleCategoryById(alfa);
            Assert.Equal("Alfa", categoriesBL.ArticleCategory.Name);
            Assert.Equal("Alfa", Assert.Single(categoriesBL.ListDetailsViewArticleCategory).Name);
            Assert.Null(categoriesBL.InformationException);

            // An ID that does not exist sets InformationException; StartsWith is used because the
            // message begins with dictionary text 1 and may carry more after it.
            categoriesBL.SetArticleCategoryById(alfa + 100);
            Assert.StartsWith(InformationUserDictionary.Instance.GetInformationExceptionText(1), categoriesBL.InformationException);
        }

        [Fact]
        public void Insert_SubcategoryInTheMiddleShiftsTheRest()
        {
            int alfa = AddCategory("Alfa");
            AddCategory("Beta");
            AddCategory("Alfa1", alfa);
            var categoryOper = new ArticleCategoryOperBL(0);
            // Alfa2 joins Alfa as its second subcategory, after Alfa1.
            Assert.Equal(1, categoryOper.InsertArticleCategory(new Entities.ArticleCategoryT { Name = "Alfa2", ArticleCategoryIDID = alfa }));
            Assert.Equal(InformationUserDictionary.Instance.GetInformationSuccessText(3), categoryOper.InformationSuccess);

            // Alfa2 takes SeqAllCategory 3 right after Alfa1, and Beta is pushed from 3 to 4.
            // SeqCategory counts within each parent: under Alfa, Alfa1 is 1 and Alfa2 is 2; at the
            // top level, Alfa is 1 and Beta is 2.
            Assert.Equal("Alfa 1.1, Alfa1 2.1, Alfa2 3.2, Beta 4.2", Order());
        }

        /// <summary>
        /// Alfa 1 (Alfa1 2), Beta 3 (Beta1 4, Beta2 5)
        /// </summary>
        private static (int alfa, int alfa1, int beta, int beta1, int beta2) AddTree()
        {
            int alfa = AddCategory("Alfa");
            int alfa1 = AddCategory("Alfa1", alfa);
            int beta = AddCategory("Beta");
            // The numbers in the summary are the SeqAllCategory each category ends with, and the
            // tuple returns the IDs in the same order.
            return (alfa, alfa1, beta, AddCategory("Beta1", beta), AddCategory("Beta2", beta));
        }

        [Fact]
        public void Update_SameParentKeepsPlace_ParentFixedWhileItHasSubcategories()
        {
            var (_, _, beta, beta1, _) = AddTree();
            var categoriesBL = new ArticleCategoriesBL();
            categoriesBL.SetArticleCategoryById(beta1);
            categoriesBL.ArticleCategory.Name = "Beta1b";
            // SeqAllCategory is set to 0 on purpose: with the parent unchanged the update keeps
            // Beta1 at 4.1, so the stored position wins over the passed value.
            categoriesBL.ArticleCategory.SeqAllCategory = 0;

            Assert.Equal(1, new ArticleCategoryOperBL(beta1).UpdateArticleCategory(categoriesBL.ArticleCategory));
            Assert.Equal("Alfa 1.1, Alfa1 2.1, Beta 3.2, Beta1b 4.1, Beta2 5.2", Order());
            // The parent drop-down is disabled for Beta, which has subcategories, and enabled for
            // Beta1, which has none.
            Assert.False(categoriesBL.ReturnDDLArticleCategoryEnabled(beta));
            Assert.True(categoriesBL.ReturnDDLArticleCategoryEnabled(beta1));
        }

        [Fact]
        public void Update_MovingUnderAnotherParentKeepsRunningOrder()
        {
            var (alfa, alfa1, beta, _, beta2) = AddTree();
            var categoriesBL = new ArticleCategoriesBL();

            categoriesBL.SetArticleCategoryById(beta2);
            // Beta2 moves from Beta to Alfa and becomes Alfa's second child at 3.2. Beta and Beta1
            // shift down by one, and Beta1 keeps SeqCategory 1.
            categoriesBL.ArticleCategory.ArticleCategoryIDID = alfa;
            new ArticleCategoryOperBL(beta2).UpdateArticleCategory(categoriesBL.ArticleCategory);
            Assert.Equal("Alfa 1.1, Alfa1 2.1, Beta2 3.2, Beta 4.2, Beta1 5.1", Order());

            categoriesBL.SetArticleCategoryById(alfa1);
            // Alfa1 then moves to Beta and is appended as Beta's last child at 5.2. Beta2, now
            // alone under Alfa, is renumbered to SeqCategory 1.
            categoriesBL.ArticleCategory.ArticleCategoryIDID = beta;
            new ArticleCategoryOperBL(alfa1).UpdateArticleCategory(categoriesBL.ArticleCategory);
            Assert.Equal("Alfa 1.1, Beta2 2.1, Beta 3.2, Beta1 4.1, Alfa1 5.2", Order());
        }

        [Fact]
        public void Delete_RenumbersOrRefusesWithNotice()
        {
            var (_, alfa1, beta, beta1, _) = AddTree();
            // The article makes Alfa1 undeletable later in this test.
            AddArticle(alfa1, "Artykuł");

            var categoryOper = new ArticleCategoryOperBL(beta1);
            // Deleting Beta1 renumbers Beta2 from 5.2 to 4.1, closing the gap in both sequences.
            categoryOper.DeleteArticleCategory();
            Assert.Equal(InformationUserDictionary.Instance.GetInformationSuccessText(1), categoryOper.InformationSuccess);
            Assert.Equal("Alfa 1.1, Alfa1 2.1, Beta 3.2, Beta2 4.1", Order());

            // Beta still has Beta2, so its deletion is refused with notice 1. Alfa1 holds an
            // article, so its deletion is refused with notice 2, and the order stays as it was.
            categoryOper = new ArticleCategoryOperBL(beta);
            categoryOper.DeleteArticleCategory();
            Assert.Equal(InformationUserDictionary.Instance.GetInformationNoticeText(1), categoryOper.InformationNotice);
            categoryOper = new ArticleCategoryOperBL(alfa1);
            categoryOper.DeleteArticleCategory();
            Assert.Equal(InformationUserDictionary.Instance.GetInformationNoticeText(2), categoryOper.InformationNotice);
            Assert.Equal("Alfa 1.1, Alfa1 2.1, Beta 3.2, Beta2 4.1", Order());
        }

        [Fact]
        public void Reorder_MovesCategoryWithItsSubcategories()
        {
            var (alfa, _, beta, beta1, beta2) = AddTree();
            var categoriesBL = new ArticleCategoriesBL();

            // Moving Beta up swaps it with Alfa and carries the subcategories along: the block
            // Beta, Beta1, Beta2 takes positions 1 to 3 and the Alfa block moves to 4 and 5. The
            // subcategories' SeqCategory values stay put.
            categoriesBL.UpSeqArticleCategory(beta);
            Assert.Equal("Beta 1.1, Beta1 2.1, Beta2 3.2, Alfa 4.2, Alfa1 5.1", Order());
            // Moving Beta down with a new instance restores the starting order.
            new ArticleCategoriesBL().DownSeqArticleCategory(beta);
            Assert.Equal("Alfa 1.1, Alfa1 2.1, Beta 3.2, Beta1 4.1, Beta2 5.2", Order());
            // Moving a subcategory up swaps it only with the sibling above it: Beta2 becomes 4.1
            // and Beta1 becomes 5.2.
            categoriesBL.UpSeqArticleCategory(beta2);
            Assert.Equal("Alfa 1.1, Alfa1 2.1, Beta 3.2, Beta2 4.1, Beta1 5.2", Order());
            // Beta1 is now the last of Beta's two subcategories, and 2 is expected for it.
            Assert.Equal(2, new ArticleCategoriesBL().ReturnMaxSeqArticleCategoryById(beta1));
            Assert.Null(categoriesBL.InformationException);

            categoriesBL = new ArticleCategoriesBL();
            // Alfa is already first, so moving it up fails with exception text 7 and nothing
            // moves.
            categoriesBL.UpSeqArticleCategory(alfa);
            Assert.StartsWith(InformationUserDictionary.Instance.GetInformationExceptionText(7), categoriesBL.InformationException);
            Assert.Equal("Alfa 1.1, Alfa1 2.1, Beta 3.2, Beta2 4.1, Beta1 5.2", Order());

            // An unknown category stops the operation; the category loaded before stays where it is.
            categoriesBL.SetArticleCategoryById(alfa);
            categoriesBL.DownSeqArticleCategory(beta + 100);
            Assert.Equal("Alfa 1.1, Alfa1 2.1, Beta 3.2, Beta2 4.1, Beta1 5.2", Order());
            categoriesBL.SetArticleCategoryById(beta);
            categoriesBL.UpSeqArticleCategory(beta + 100);
            // After an unknown ID the maximum comes back as 0, and InformationException starts
            // with text 3.
            Assert.Equal(0, categoriesBL.ReturnMaxSeqArticleCategoryById(beta + 100));
            Assert.StartsWith(InformationUserDictionary.Instance.GetInformationExceptionText(3), categoriesBL.InformationException);
            Assert.Equal("Alfa 1.1, Alfa1 2.1, Beta 3.2, Beta2 4.1, Beta1 5.2", Order());
        }

        [Fact]
        public void DropDowns_ListParentsAndVisibleCategories()
        {
            int alfa = AddCategory("Alfa");
            AddCategory("Alfa1", alfa);
            AddCategory("Beta", active: false);
            // Beta is inactive and Alfa1 is a subcategory, which tells the lists below apart.
            var ddlBL = new ArticleCategoriesDDLBL();

            // The form list shows top-level categories, inactive ones included.
            Assert.Equal(new[] { "Alfa", "Beta" }, ddlBL.ReturnArticleCategoriesDDLForm().Select(c => c.Name));
            // Excluding Alfa leaves only Beta.
            Assert.Equal(new[] { "Beta" }, ddlBL.ReturnArticleCategoriesDDLFormByNotArticleCategoryID(alfa).Select(c => c.Name));
            Assert.Equal(new[] { "Alfa", "Beta" }, ddlBL.ReturnArticleCategoriesDDLSearch().Select(c => c.Name));
            // The CategoriesBL list instead takes active categories, subcategories included, so
            // Alfa1 appears and Beta does not.
            Assert.Equal(new[] { "Alfa", "Alfa1" }, new CategoriesBL().ReturnCategoriesDDL().Select(c => c.Name));
        }
    }
}
