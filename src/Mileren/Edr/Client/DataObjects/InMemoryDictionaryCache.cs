/*
 * A single shared cache of data class collections keyed by a domain string. It limits the total
 * number of items across all entries to maxSize (125 by default), and each entry lives for
 * expirationTime (four hours by default) counted from when it was stored. A read removes an
 * expired entry, or else records the access time. Assigning null removes an entry, and storing an
 * entry that would exceed the limit first evicts the least recently read entries. total_count has
 * to stay equal to the sum of the stored counts, so every removal subtracts the entry's count.
 */
using System;
using System.Collections.Generic;
using Mileren.MELREZA.Common;

namespace Mileren.Edr.Client.DataObjects
{
	/// <summary>
	/// Description of InMemoryDictionaryCache.
	/// </summary>
	public class InMemoryDictionaryCache
	{
		int total_count;
		/// <summary>
		/// Singleton accessor to Cache
		/// </summary>
		static InMemoryDictionaryCache instance;
		public static InMemoryDictionaryCache Instance
		{get {
				if(instance == null)
				{
					instance = new InMemoryDictionaryCache();
				}
				return instance;
			} }
		private class coll_nfo
		{
			internal DateTime added;
			internal DateTime accessed;
			internal IDataClassCollection coll;
			/// <summary>
			/// The count is captured when the entry is stored, so later changes to the collection
			/// do not affect the budget.
			/// </summary>
			internal int count;
			internal coll_nfo(IDataClassCollection coll)
			{
				this.coll = coll;
				added = DateTime.Now;
				accessed = added;
				count = coll.Count;
			}
		}
		
		/// <summary>
		/// сонтейнер для хранения
		/// </summary>
		Dictionary<string, coll_nfo> list;
		
		/// <summary>
		/// Максимальный размер словаря
		/// </summary>
		int maxSize = 125;
		
		/// <summary>
		/// Время жизни словаря на случай его изменения сервером
		/// </summary>
		TimeSpan expirationTime = new TimeSpan(4,00,00); //еще 4 часа
		
		private InMemoryDictionaryCache()
		{
			list = new Dictionary<string, coll_nfo>();
		}
		
		public IDataClassCollection this[string domain]
		{
			get {
				if(!list.ContainsKey(domain))
					return null;
				
				// выясняем, не устарел ли словарь
				DateTime now = DateTime.Now;
				coll_nfo nfo = list[domain];
				// Age is measured from when the entry was stored, not from the last read, so an
				// entry stored more than four hours ago expires even if it was read a minute ago.
				if(now - nfo.added > expirationTime)
				{
					// устарел
					list.Remove(domain);
					total_count -= nfo.count;
					return null;
				}
				else
				{
					nfo.accessed = now;
					return nfo.coll;
				}
			}
			set {
				if(value == null)
				{
					// означает просьбу удалить из кеша
					if(list.ContainsKey(domain))
					{
						coll_nfo nfo = list[domain];
						if(nfo != null)
							total_count -= nfo.count;
						
						list.Remove(domain);
					}
					return;
				}
				
				// A collection larger than the whole limit is not cached, and any entry already
				// stored for that domain stays in place.
				if(value.Count > maxSize)
					return;
				
				if(!list.ContainsKey(domain))
				{
					addItem(value, domain);
					return;
				}
				else
				{
					int prevCount = list[domain].count;
					// Example with maxSize 125 and total 100: replacing an entry of 20 with one of
					// 50 gives 130, so the old entry is removed (total 80) and addItem evicts
					// until 80+50 fits.
					if(total_count + value.Count - prevCount > maxSize)
					{
						list.Remove(domain);
						total_count -= prevCount;
						addItem(value,domain);
						return;
					}
					else
					{
						// Replacing the entry resets its stored time, which restarts its expiry.
						list[domain] = new coll_nfo(value);
						total_count += value.Count - prevCount;
					}
				}
				
			}
		}
		
		void addItem(IDataClassCollection dcc, string domain)
		{
			ensure_free(dcc.Count);
			list[domain] = new coll_nfo(dcc);
			total_count += dcc.Count;
		}
		
		public void Clear()
		{
			list.Clear();
			total_count = 0;
		}
		
		/// <summary>
		/// Evicts the entry with the oldest access time, one at a time, until p more items fit.
		/// Nothing is evicted when the cache is empty or p alone exceeds the limit.
		/// </summary>
		private void ensure_free(int p)
		{
			if(list.Count == 0 || p > maxSize)
				return;
			
			while(total_count + p > maxSize)
			{
				// надо освобождать место
				// выбираем словарь, к которому обращались раньше всех
				DateTime accessed = DateTime.MaxValue;
				string key = String.Empty;
				foreach (System.Collections.Generic.KeyValuePair<string,Mileren.Edr.Client.DataObjects.InMemoryDictionaryCache.coll_nfo> nfo in list) {
					if(accessed > nfo.Value.accessed)
					{
						
						accessed = nfo.Value.accessed;
						key = nfo.Key;
					}
				}
				
				if(list.ContainsKey(key))
				{
					int count = list[key].count;
					list.Remove(key);
					total_count -= count;
				}
			}
		}
		
		/// <summary>
		/// Максимальный размер словаря
		/// </summary>
		public int MaxSize{
			get{return maxSize;}
			set{
				// Freeing old-minus-new items under the old limit leaves total ≤ new limit. For
				// example, going from 125 to 100 with total 125 gives ensure_free(25), which
				// evicts until the total is at most 100.
				if(maxSize > value)
				{
					ensure_free(maxSize - value);
				}
				maxSize = value;}
		}
		
		/// <summary>
		/// Время жизни словаря на случай его изменения сервером
		/// </summary>
		public TimeSpan ExpirationTime{
			get{return expirationTime;}
			set{expirationTime = value;}
		}
	}
}
