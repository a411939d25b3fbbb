/*
 * Checks the article business layer and the top menu against a fresh database per test. It covers
 * insert, read, update and delete of one article, grid search with filters and sorting, the
 * articles of one category, the option lists, and the menu's first visible article. Data is built
 * with the DatabaseTest helpers, and each assertion reduces results to titles or names.
 */
using System;
using System.Linq;
using Portfolio.BL.Articles;
using Portfolio.BL.Dictionary;
using Portfolio.BL.Menu;
using Portfolio.Entities;
using Xunit;

namespace Portfolio.Tests
{
    public class ArticlesTests : DatabaseTest
    {
        [Fact]
        public void Articles_InsertReadUpdateDelete()
        {
            int alfa = AddCategory("Alfa");
            var articlesBL = new ArticlesBL();
            // InsertArticle returns the new ID, and the read returns a grid row that carries the
            // category name.
            int id = articlesBL.InsertArticle(new ArticleT { ArticleCategoryID = alfa, Title = "Pierwszy", Status = 1, ActiveFlag = true, ModifiedDate = DateTime.Now });
            Assert.Equal("Alfa", articlesBL.ReturnArticleById(id).NameCategory);

            // ActiveFlag is left out, and the read below finds it false, so the update writes the
            // fields as given instead of keeping the stored value.
            var article = new ArticleT { ArticleID = id, ArticleCategoryID = alfa, Title = "Zmieniony", SubTitle = "Podtytuł", Status = 2, ModifiedDate = DateTime.Now };
            articlesBL.UpdateArticle(article);
            ArtilcesGridV row = new ArticlesBL().ReturnArticleById(id);
            Assert.Equal(("Zmieniony", "Podtytuł", 2, false), (row.Title, row.SubTitle, row.Status, row.ActiveFlag));

            articlesBL.DeleteArticle(article);
            // After deletion the lookup returns null rather than throwing.
            Assert.Null(articlesBL.ReturnArticleById(id));
        }

        [Fact]
        public void ArticleGrid_FiltersAndSorts()
        {
            int alfa = AddCategory("Alfa");
            int beta = AddCategory("Beta");
            AddArticle(alfa, "Kot");
            AddArticle(beta, "Pies", status: 0);
            AddArticle(beta, "Kotlet", active: false);
            var articlesBL = new ArticlesBL();

            // The title filter matches Kotlet as well as Kot, and Descending sorts by title.
            Assert.Equal(new[] { "Kotlet", "Kot" }, articlesBL.ReturnArticleBySearch("Kot", null, null, null, "Title", "Descending").Select(a => a.Title));
            Assert.Equal(new[] { "Pies", "Kotlet" }, articlesBL.ReturnArticleBySearch(null, beta, null, null, null, null).Select(a => a.Title));
            // Status 1 drops Pies, and ascending by category name puts the Alfa article first.
            Assert.Equal(new[] { "Kot", "Kotlet" }, articlesBL.ReturnArticleBySearch("", null, 1, null, "NameCategory", "Ascending").Select(a => a.Title));
            Assert.Equal(new[] { "Kotlet" }, articlesBL.ReturnArticleBySearch(null, null, null, false, null, null).Select(a => a.Title));
        }

        [Fact]
        public void ArticlesOfCategory_OnlyTheAskedOnes()
        {
            int alfa = AddCategory("Alfa");
            int beta = AddCategory("Beta");
            AddArticle(alfa, "Kot");
            AddArticle(beta, "Pies");
            AddArticle(alfa, "Kotlet", active: false);
            var articlesBL = new ArticlesBL();

            // Inactive articles are included in this list.
            Assert.Equal(new[] { "Kot", "Kotlet" }, articlesBL.ReturnArticleByIDIDArticle(alfa).Select(a => a.Title));
            // A null category gives an empty list.
            Assert.Empty(articlesBL.ReturnArticleByIDIDArticle(null));
        }

        [Fact]
        public void OptionLists_FromTheEnumerations()
        {
            var articlesBL = new ArticlesBL();
            Assert.Equal(CommonDictionary.Instance.GetStatusDictionary(), articlesBL.ReturnStatusEnum());
            Assert.Equal(CommonDictionary.Instance.GetActiveDictionary(), articlesBL.ReturnActiveEnum());
            // The page sizes are 10, 15 and 20, keyed to the shown values.
            Assert.Equal(new[] { "10:a", "15:b", "20:c" }, articlesBL.ReturnPageSizeEnum().Select(p => p.Key + ":" + p.Value));
        }

        [Fact]
        public void MenuTop_VisibleTopCategoriesAndTheirFirstVisibleArticle()
        {
            int alfa = AddCategory("Alfa");
            AddCategory("Alfa1", alfa);
            AddCategory("Beta", active: false);
            int gamma = AddCategory("Gamma");
            AddArticle(alfa, "Ukryty", active: false);
            AddArticle(alfa, "Pierwszy");
            AddArticle(alfa, "Drugi");
            var menuTopBL = new MenuTopBL();

            // Only active top-level categories become menu items: Alfa1 is a subcategory and Beta
            // is inactive.
            Assert.Equal(new[] { "Alfa", "Gamma" }, menuTopBL.ReturnMenuTop().Select(m => m.Name));
            // The inactive Ukryty has the lowest ID, yet Pierwszy is returned as the first visible
            // article by ID.
            Assert.Equal("Pierwszy", menuTopBL.ReturnArticleByMenuItem(alfa).Title);
            // Gamma has no articles, so the result is null.
            Assert.Null(menuTopBL.ReturnArticleByMenuItem(gamma));
        }
    }
}
