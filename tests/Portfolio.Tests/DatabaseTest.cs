/*
 * Base class for the database tests. Each constructor points the shared static connection string
 * at a test file in the output folder, wipes that file and rebuilds it from Portfolio.sql. Helpers
 * insert categories and articles through the business layer, so sequences and IDs are assigned as
 * in the application, and Order() dumps category positions for comparison.
 */
using System;
using System.IO;
using System.Linq;
using Microsoft.EntityFrameworkCore;
using Portfolio.BL.ArticleCategories;
using Portfolio.BL.Articles;
using Portfolio.Entities;
using Portfolio.Repository.ArticleCategories;
using Xunit;

// Portfolio3Entities.ConnectionString is static: tests share it and run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Portfolio.Tests
{
    /// <summary>
    /// Each test starts on a new database made from the shipped schema.
    /// </summary>
    public abstract class DatabaseTest
    {
        protected DatabaseTest()
        {
            Portfolio3Entities.ConnectionString = "Data Source=" + Path.Combine(AppContext.BaseDirectory, "PortfolioTests.db");
            using (var db = new Portfolio3Entities())
            {
                // EnsureDeleted removes the previous test's file, and the raw SQL script then
                // creates the tables and views on the new, empty file.
                db.Database.EnsureDeleted();
                db.Database.ExecuteSqlRaw(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Portfolio.sql")));
            }
        }

        protected static int AddCategory(string name, int? parentID = null, int status = 1, bool active = true)
        {
            var category = new ArticleCategoryT { Name = name, ArticleCategoryIDID = parentID, Status = status, ActiveFlag = active, ModifiedDate = DateTime.Now };
            // The insert must report one row; the new ID is then read back from the entity the
            // insert filled in.
            Assert.Equal(1, new ArticleCategoryOperBL(0).InsertArticleCategory(category));
            return category.ArticleCategoryID;
        }

        protected static int AddArticle(int categoryID, string title, int status = 1, bool active = true)
        {
            // Returns the new article's ID as given by InsertArticle.
            return new ArticlesBL().InsertArticle(new ArticleT { ArticleCategoryID = categoryID, Title = title, Status = status, ActiveFlag = active, ModifiedDate = DateTime.Now });
        }

        /// <summary>
        /// Every category as "Name SeqAllCategory.SeqCategory", in SeqAllCategory order.
        /// </summary>
        protected static string Order()
        {
            // The repository is disposed once the string is built.
            using (var repository = new ArticleCategoriesRepository())
            {
                return string.Join(", ", repository.GetAll().Select(c => c.Name + " " + c.SeqAllCategory + "." + c.SeqCategory));
            }
        }
    }
}
