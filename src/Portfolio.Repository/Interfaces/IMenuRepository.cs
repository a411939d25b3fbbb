/*
 * Menu contract: the visible menu items, and an article for a menu item's category or null.
 */
using System.Collections.Generic;
using Portfolio.Entities;

namespace Portfolio.Repository.Interfaces
{
    public interface IMenuRepository
    {
        IList<MenuTopView> GetMenuItemsByActiveFlag();
        MenuTopArticleV GetArticleByMenuItem(int pMenuItemID);
    }
}
