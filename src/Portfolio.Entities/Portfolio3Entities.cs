// Kontekst bazy danych portfolio. SQLite przez Entity Framework Core zastępuje tu serwer bazy danych strony;
// schemat (tabele i widoki) jest w pliku Portfolio.sql obok biblioteki.
using Microsoft.EntityFrameworkCore;

namespace Portfolio.Entities
{
    public class Portfolio3Entities : DbContext
    {
        /// <summary>
        /// Połączenie z bazą, ustawiane przez program wywołujący
        /// </summary>
        public static string ConnectionString = "Data Source=Portfolio.db";

        public DbSet<ArticleCategoryT> ArticleCategoryT { get; set; }
        public DbSet<ArticleT> ArticleT { get; set; }
        public DbSet<ArtcileCategoriesGridV> ArtcileCategoriesGridV { get; set; }
        public DbSet<ArtilcesGridV> ArtilcesGridV { get; set; }
        public DbSet<ArticleCategoriesDDLFormV> ArticleCategoriesDDLFormV { get; set; }
        public DbSet<ArticleCategoriesDDLSearchV> ArticleCategoriesDDLSearchV { get; set; }
        public DbSet<CategoriesDropDownListV> CategoriesDropDownListV { get; set; }
        public DbSet<MenuTopView> MenuTopView { get; set; }
        public DbSet<MenuTopArticleV> MenuTopArticleV { get; set; }

        protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder)
        {
            optionsBuilder.UseSqlite(ConnectionString).UseQueryTrackingBehavior(QueryTrackingBehavior.NoTracking);
        }

        /// <summary>
        /// Zapisuje zmiany i przestaje śledzić zapisane wiersze, aby kolejny zapis mógł podać nową ich kopię
        /// </summary>
        public override int SaveChanges()
        {
            int rows = base.SaveChanges();
            ChangeTracker.Clear();
            return rows;
        }
    }
}
