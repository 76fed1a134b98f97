using System;

namespace Mileren.Edr.Client
{
    /// <summary>
    /// Real change types
    /// </summary>
    [Flags]
    public enum ChangeTypes
    {
        // found no changes
        NoChange = 8,

        // an item is entered into the list
        Insert = 1,

        // an item is removed from the list
        Delete = 2,

        // an item is changed 
        Change = 4,

        /// <summary>
        /// 15 = Insert | Delete | Change | NoChange, so All also includes the NoChange bit.
        /// </summary>
        All = 15,

        // a branch is added or reopened: the form a branch's Insert takes in the card data
        // (DataAdapter.AdjustChangeTypeSubj swaps the two)
        AddOrReOpen = 16
    }
}
