/*
 * Business logic for the top menu. It reads the active menu items and the article linked to a menu
 * item through MenuRepository. All calls share one Portfolio3Entities context, created when the
 * object is built. Each call wraps that context in a new MenuRepository. The last result is kept
 * in a field. There is no try/catch here, so repository errors reach the caller.
 */
using System.Collections.Generic;
using Portfolio.BL.Interfaces;
using Portfolio.Entities;
using Portfolio.Repository.Interfaces;
using Portfolio.Repository.Menu;

namespace Portfolio.BL.Menu
{
    public class MenuTopBL : IMenuTopBL
    {
        #region Private

        private IList<MenuTopView> _menuTop;
        private MenuTopArticleV _articleByMenuItem;
        private IMenuRepository _menuRepository;
        /// <summary>
        /// One context per MenuTopBL instance, used by every repository this object creates.
        /// </summary>
        private Portfolio3Entities _context = new Portfolio3Entities();

        #endregion

        #region Konstruktor

        public MenuTopBL()
        {

        }


        #endregion

        #region Publiczne

        public IList<MenuTopView> ReturnMenuTop()
        {
            _menuRepository = new MenuRepository(_context);
            // The result is also kept in _menuTop, but this class never reads that field back.
            _menuTop = _menuRepository.GetMenuItemsByActiveFlag();
            return _menuTop;
        }

        public MenuTopArticleV ReturnArticleByMenuItem(int menuItemID)
        {
            _menuRepository = new MenuRepository(_context);
            _articleByMenuItem = _menuRepository.GetArticleByMenuItem(menuItemID);
            return _articleByMenuItem;
        }



        #endregion
    }
}
