/*
 * Wraps a single collection of items under the DEFAULT view, created empty on first read so
 * callers never receive null.
 */
#region Using directives

using System;
using Mileren.Edr.Client.DataObjects;
using Mileren.MELREZA.Common;

#endregion

namespace Mileren.Edr.Client.DataObjects
    {
    class PARAM_MODIFY:DataClass, IDataClass, ICloneable
        {

        IDataClassCollection items;


        [DataView("DEFAULT", "items", FTEnum.ftIDataClassCollection, StreamerAccess.ReadWrite)]
        public 
            IDataClassCollection Items
            {
            get
                {
                // An assigned null is replaced by a new empty collection on the next read.
                if (items == null)
                    {
                    items = DCFactory.CreateDataClassCollection();
                    }
                return items;
                }
            set
                {
                items = value;
                }
            }
        
        }
    }
