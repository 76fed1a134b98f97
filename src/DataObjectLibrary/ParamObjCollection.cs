/*
 * Holds an ordered list of ParamObj items with a group name and an optional description. Lookups
 * scan the list linearly and return the first item whose Name matches. A dotted name resolves its
 * first segment here and passes the rest to the found item's own string indexer.
 */
using System;
using System.Collections;

namespace DataObjectLibrary
{
	/// <summary>
	/// Summary description for ParamObjCollection.
	/// </summary>
	public class ParamObjCollection: ArrayList
	{
		/// <summary>
		/// Shared with ParamSet, which uses the same dot to split "Group.Param" names.
		/// </summary>
		public static char[] cSeparators = new char[] {'.'};

		private string name;
		private string description;
		
		public ParamObjCollection() 
		{
			name = String.Empty;
			description = null;
		}

		public ParamObjCollection(string Name) 
		{
			name = Name;
			description = null;
		}

		public ParamObjCollection(string Name, string Description) 
		{
			name = Name;
			description = Description;
		}

		public ParamObjCollection(string Name, ParamObj Owner) 
		{
			name = Name;
			description = null;
		}
		
		private ParamObj GetParamByFullName(string ParamName)
		{
			// Splitting with a count of 2 keeps everything after the first dot together.
			// "Db.Conn.Host" gives "Db" and "Conn.Host", and the remainder goes to the Db item's
			// indexer.
			string[] names = ParamName.Split(cSeparators, 2);
			if (names.Length > 1)
			{
				ParamObj po = GetParamBySimpleName(names[0]);
				return po == null ? null : po[names[1]];
			}

			return GetParamBySimpleName(ParamName);
		}

		private ParamObj GetParamBySimpleName(string ParamName)
		{
			foreach (ParamObj po in this)
			{
				if (po.Name == ParamName)
					return po;
			}
			return null;
		}

        /// <summary>
        /// Checks simple names only, so a dotted name is looked up as one literal name.
        /// </summary>
        public bool ParamExists(string paramName)
        {
            return (GetParamBySimpleName(paramName) != null);
        }

        public void Add(ParamObj obj)
		{
			base.Add(obj);
		}

		/// <summary>
		/// Only the name is taken from the source; items and description are not.
		/// </summary>
		public void Assign(ParamObjCollection obj)
		{
			if (obj == null)
				return;

			name = obj.name;
		}

		/// <summary>
		/// Items are duplicated through each ParamObj's Copy, then the name is carried over by
		/// Assign.
		/// </summary>
		public ParamObjCollection Copy()
		{
			ParamObjCollection NewParamColl = new ParamObjCollection();

			foreach (ParamObj obj in this)
				NewParamColl.Add(obj.Copy());

			NewParamColl.Assign(this);

			return NewParamColl;
		}

		public string Name
		{
			get { return name;}
			set { name = value; }
		}
		
		public string Description
		{
			// Falls back to the name while no description is set.
			get { return description ?? name; }
		    set { description = value; }
		}

		public ParamObj this[int Index]
		{
			get { return (ParamObj) base[Index]; }
			set { base[Index] = value; }
		}

		public ParamObj this[string ParamName]
		{
		    get { return GetParamByFullName(ParamName); }
		    // The parameter must already exist. A missing name makes GetParamByFullName return
		    // null, and the call throws NullReferenceException.
		    set { GetParamByFullName(ParamName).Assign(value); }
		}
    }
}
