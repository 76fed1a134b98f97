/*
 * Defines a key/data/description record and a list of such records with lookups by key. Lookups
 * scan linearly, return the first entry whose key matches, and compare keys with Equals.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace DataObjectLibrary
{
	/// <summary>
	/// Summary description for SimpleEntryCollection.
	/// </summary>
	public class SimpleEntry
	{
		private object key;
		private object data;
		private string description;

		public SimpleEntry(object Key)
		{
			key = Key;
			data = null;
			description = null;
		}

		public SimpleEntry(object Key, object Data)
		{
			key = Key;
			data = Data;
			description = null;
		}

		public SimpleEntry(object Key, object Data, string Description)
		{
			key = Key;
			data = Data;
			description = Description;
		}

		public override bool Equals(object obj)
		{
			if (!(obj is SimpleEntry))
				return false;

			// Uses object ==, so both Key and Data compare by reference. Two separately boxed 5s
			// are not equal here, though FindData would match them.
			return (Data == ((SimpleEntry) obj).Data) && (Key == ((SimpleEntry) obj).Key);
		}

		public override int GetHashCode()
		{
			// Hashing on Key alone stays consistent with Equals, but a null Key throws
			// NullReferenceException.
			return Key.GetHashCode();
		}

		public object Key
		{
			get { return key; }
		}

		public object Data
		{
			get { return data; }
			set { data = value; }
		}

		public string Description
		{
			get { return description; }
			set { description = value; }
		}

		public override string ToString()
		{
			// Shows the description, else the data text, else an empty string.
			return description ?? (data != null ? data.ToString() : string.Empty);
		}
	}

	public class SimpleEntryCollection: List<SimpleEntry>
	{
		public SimpleEntryCollection()
		{
		}

		/// <summary>
		/// Entries follow the Hashtable's enumeration order, which is unspecified.
		/// </summary>
		public SimpleEntryCollection(Hashtable initTable)
		    : this()
		{
		    foreach (object key in initTable.Keys)
		        Add(new SimpleEntry(key, initTable[key]));
		}

		/// <summary>
		/// Returns the entry's ToString, so an entry without a description yields its data text.
		/// Null means the key is absent. Entries with a null Key make the scan throw.
		/// </summary>
		public string FindDescription(object key)
		{
			foreach(SimpleEntry entry in this)
				if (entry.Key.Equals(key))
					return entry.ToString();
		    return null;
		}

		/// <summary>
		/// Null is returned both for a missing key and for a present key with null Data. KeyExist
		/// tells the two apart.
		/// </summary>
		public object FindData(object key)
	    {
	        foreach (SimpleEntry entry in this)
	            if (entry.Key.Equals(key))
	                return entry.Data;
	        return null;
	    }

	    public bool KeyExist(object key)
        {
            foreach (SimpleEntry entry in this)
                if (entry.Key.Equals(key))
                    return true;
            return false;
        }
    }
}
