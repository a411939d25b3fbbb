// Przykład: nowa baza Portfolio.db w katalogu roboczym, kategorie i artykuły dodane przez BL, potem siatki i menu.
using System;
using System.IO;
using Microsoft.EntityFrameworkCore;
using Portfolio.BL.ArticleCategories;
using Portfolio.BL.Articles;
using Portfolio.BL.Menu;
using Portfolio.Entities;

using (var db = new Portfolio3Entities())
{
    // EnsureDeleted removes the database named by Portfolio3Entities.ConnectionString.
    // ExecuteSqlRaw then runs Portfolio.sql from the output directory to recreate the tables and
    // views, so every run starts from an empty schema.
    db.Database.EnsureDeleted();
    db.Database.ExecuteSqlRaw(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Portfolio.sql")));
}

// Each call saves one active category through the BL and prints its success or exception message.
// The returned object is read afterwards for its ArticleCategoryID, so that value must be the key
// set by the insert.
ArticleCategoryT AddCategory(string name, int? parentID)
{
    var category = new ArticleCategoryT { Name = name, ArticleCategoryIDID = parentID, Status = 1, ActiveFlag = true, ModifiedDate = DateTime.Now };
    var categoryOper = new ArticleCategoryOperBL(0);
    categoryOper.InsertArticleCategory(category);
    Console.WriteLine(categoryOper.InformationSuccess ?? categoryOper.InformationException);
    return category;
}

ArticleCategoryT projects = AddCategory("Projekty", null);
ArticleCategoryT about = AddCategory("O mnie", null);
// This is a child of projects, because the parent link is projects' key. The null passed for the
// first two categories makes them top-level.
AddCategory("Strony WWW", projects.ArticleCategoryID);

var articlesBL = new ArticlesBL();
articlesBL.InsertArticle(new ArticleT { ArticleCategoryID = projects.ArticleCategoryID, Title = "Sklep internetowy", SubTitle = "ASP.NET", Status = 1, ActiveFlag = true, ModifiedDate = DateTime.Now });
articlesBL.InsertArticle(new ArticleT { ArticleCategoryID = about.ArticleCategoryID, Title = "Kim jestem", SubTitle = "Życiorys", Status = 1, ActiveFlag = true, ModifiedDate = DateTime.Now });

Console.WriteLine("\nKategorie:");
foreach (ArtcileCategoriesGridV row in new ArticleCategoriesBL().ReturnListGridArticleCategoriesBySearch(null, null, null, null, "SeqAllCategory", "Ascending"))
{
    Console.WriteLine("{0}. {1} (nadrzędna: {2})", row.SeqAllCategory, row.Name, row.ParentName ?? "-");
}

Console.WriteLine("\nArtykuły:");
foreach (ArtilcesGridV row in articlesBL.ReturnArticleBySearch(null, null, null, null, "Title", "Ascending"))
{
    Console.WriteLine("{0}: {1} - {2} [{3}]", row.ArticleID, row.Title, row.SubTitle, row.NameCategory);
}

Console.WriteLine("\nMenu:");
var menuTopBL = new MenuTopBL();
foreach (MenuTopView item in menuTopBL.ReturnMenuTop())
{
    // When a menu item's category has no article, ?. yields null and the line ends right after the
    // arrow.
    Console.WriteLine("{0} -> {1}", item.Name, menuTopBL.ReturnArticleByMenuItem(item.ArticleCategoryID)?.Title);
}
