using System;
using System.Windows.Forms;

namespace Mileren.MELREZA.Common
{
    /// <summary>
    /// Helpers for rearranging the pages of a TabControl.
    /// </summary>
    public static class FormUtils
    {
		/// <summary>
		/// Puts the pages in the order of the array, e.g. {c, a, b} turns a,b,c into c,a,b. A null
		/// control or null or empty array does nothing. A count mismatch or a page not in the
		/// control throws.
		/// </summary>
		public static void ReorderTabs(TabControl tabControl, params TabPage[] pages)
        {
            if ((tabControl == null) || (pages == null) || (pages.Length == 0))
                return;
            if (tabControl.TabPages.Count != pages.Length)
                throw new BaseSystemException("кількість закладок не співпадає\ntabControl.Parent: '{0}'", tabControl.Parent.Name);

            foreach (TabPage page in pages)
                if (!tabControl.TabPages.Contains(page))
                    throw new BaseSystemException("закладка '{0}' не належить до заданої колекції {1}", page.Name, tabControl.Name);

            // Each page is taken out and put back at its place: the TabPages indexer setter of
            // Mono's TabControl throws for a page the control already holds.
            for (int i = 0; i < pages.Length; i++)
            {
                tabControl.TabPages.Remove(pages[i]);
                tabControl.TabPages.Insert(i, pages[i]);
            }
        }

        /// <summary>
        /// відправляє закладку <paramref name="page"/> контрола <paramref name="tabControl"/> в кінець колекції закладок
        /// </summary>
        /// <param name="tabControl"></param>
        /// <param name="page"></param>
        public static void MovePageToEnd(TabControl tabControl, TabPage page)
        {
            // A null argument, or a page that is not in the control, is a no-op.
            if ((tabControl == null) || (page == null) || !tabControl.TabPages.Contains(page))
                return;
            // Removing first and then adding appends the page as the last one.
            tabControl.TabPages.Remove(page);
            tabControl.TabPages.Add(page);
        }
    }
}
