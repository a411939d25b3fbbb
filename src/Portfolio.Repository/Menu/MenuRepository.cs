using System.Collections.Generic;
using System.Linq;
using Portfolio.Entities;
using Portfolio.Repository.Interfaces;

namespace Portfolio.Repository.Menu
{
    public class MenuRepository : IMenuRepository
    {
        private Portfolio3Entities _context;

        public MenuRepository(Portfolio3Entities pContext)
        {
            _context = pContext;
        }

        /// <summary>
        /// Pozycje menu: widoczne kategorie najwyższego poziomu w ich kolejności
        /// </summary>
        public IList<MenuTopView> GetMenuItemsByActiveFlag()
        {
            return _context.MenuTopView.OrderBy(x => x.SeqAllCategory).ToList();
        }

        /// <summary>
        /// Pierwszy widoczny artykuł kategorii pozycji menu, null gdy brak
        /// </summary>
        public MenuTopArticleV GetArticleByMenuItem(int pMenuItemID)
        {
            return _context.MenuTopArticleV.Where(x => x.ArticleCategoryID == pMenuItemID).OrderBy(x => x.ArticleID).FirstOrDefault();
        }
    }
}
