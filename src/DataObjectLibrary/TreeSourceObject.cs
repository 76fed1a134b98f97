/*
 * Extends DataSourceObject so that uniqueness checks, child lookup, clearing and deletion reach
 * nested children, which makes the objects a tree. Each override does the base work for its own
 * level and then descends into ChildItems or items. Virtual dispatch makes nested TreeSourceObject
 * children recurse further. ParentRoot walks parent links up to the top of the tree.
 */
using System;
using System.Windows.Forms;

namespace DataObjectLibrary
{
    public class TreeSourceObject : DataSourceObject
    {
        public TreeSourceObject()
            : base()
        {

        }
        public override Boolean CheckUnique(DataSourceObject dataObject, Boolean sender, out String uniqueField)
        {
            uniqueField = "";
            // The base check for this level runs first, and a failure ends the check; uniqueField
            // is left as the failing call set it.
            if (!base.CheckUnique(dataObject, sender, out uniqueField))
            {
                return false;
            }
            // Each child then checks the same object, so a conflict anywhere below this level also
            // returns false.
            foreach (DataSourceObject Obj in ChildItems)
            {
                if (!Obj.CheckUnique(dataObject, sender, out uniqueField))
                {
                    return false;
                }
            }
            return true;

        }

        public override DataSourceObject FindChild(DataSourceObject obj)
        {
            // Direct children are searched first, so a match at this level is returned before any
            // deeper match.
            DataSourceObject result = base.FindChild(obj);
            if (result != null)
            {
                return result;
            }
            foreach (DataSourceObject dso in ChildItems)
            {
                DataSourceObject fc = dso.FindChild(obj);
                if (fc!=null)
                {
                    return fc;
                }
            }

            return null;
        }

        public override void Clear()
        {
            // Children are cleared while they can still be reached, before this object's own list
            // is emptied.
            foreach (DataSourceObject dso in items)
            {
                dso.Clear();
            }
            base.Clear();
        }

        public override void DeleteChild(DataSourceObject dataObject, Boolean DBRefresh, Boolean force)
        {
            // Descendants are deleted depth first: for A with child B and grandchild C, the order
            // is C, then B, then A.
            foreach (DataSourceObject dataSourceObject in dataObject.ChildItems)
            {
                DeleteChild(dataSourceObject, DBRefresh, force);
            }
            base.DeleteChild(dataObject, DBRefresh, force);
        }

        public override DataSourceObject ParentRoot
        {
            get
            {
                TreeSourceObject tmp = (TreeSourceObject)base.ParentRoot;
                // Follows parent links upward from the base result until it reaches an object with
                // no parent; each object on that path must be a TreeSourceObject, or the cast
                // throws.
                while (tmp.parent != null)
                {
                    tmp = (TreeSourceObject)tmp.parent;
                }
                return tmp;
            }
        }
    }
}
