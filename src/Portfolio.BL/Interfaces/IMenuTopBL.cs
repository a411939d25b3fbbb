/*
 * Contract for reading top-menu entries and the article linked to a menu item.
 */
using Portfolio.Entities;
using System.Collections.Generic;

namespace Portfolio.BL.Interfaces
{
    public interface IMenuTopBL
    {
        IList<MenuTopView> ReturnMenuTop();

        MenuTopArticleV ReturnArticleByMenuItem(int menuItemID);
    }
}
