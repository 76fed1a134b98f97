/*
 * A base for tree-shaped data objects that keep their children in a DataSourceCollection and
 * expose named properties through GetProperty and SetProperty, which subclasses must override
 * along with Insert, Update and the three change methods. AddChild, DeleteChild and UpdateChild
 * each wrap their work in StartChanging followed by CommitChanging. On failure they call
 * RollbackChanging and rethrow, and when DBRefresh is set they push the change on through Insert,
 * Delete or Update. Uniqueness is checked by CheckUnique over the children, and identity by
 * EqualKeys over KeyProperties.
 */
namespace DataObjectLibrary
{
	using System;
	using System.Data;

	public abstract class DataSourceObject
	{
		protected DataSourceObject parent;
		protected DataSourceCollection items;

		#region abstract section
      
		public DataSourceObject()
		{
			parent = null;
			items = new DataSourceCollection();
		}

		/// <summary>
		/// Subclasses return false to forbid deletion; CanDelete also asks every descendant.
		/// </summary>
		protected virtual bool CheckCanDelete()
		{
			return true;
		}

		/// <summary>
		/// With sender true even the same instance counts as a clash, which suits a new object not
		/// yet in the list; with false the object itself, or a stored one with equal keys, is
		/// skipped so an update does not clash with itself.
		/// </summary>
		public virtual bool CheckUnique(DataSourceObject dataObject, bool sender, out string uniqueField)
		{
			uniqueField = "";
			// An object whose type lists no unique properties always passes.
			string[] props = dataObject.UniqueProperties;
			if(props.Length > 0)
			{
				foreach(DataSourceObject obj in items)
				{
					// Only children of exactly the same runtime type are compared.
					if(obj.GetType() == dataObject.GetType())
					{
						if(sender || (obj != dataObject && !(dataObject.KeyProperties.Length > 0 && obj.EqualKeys(dataObject))))
						{
                            foreach (string s in props)
							{
								// The first unique property whose value matches decides; a null
								// stored value never matches.
								if(obj.GetProperty(s) != null && obj.GetProperty(s).Equals(dataObject.GetProperty(s)))
								{
									uniqueField = s;
									return false;
								}
							}
						}
					}
				}
			}

			return true;
		}


		/// <summary>
		/// Инициализирует классовые поля согласно полям строки
		/// </summary>
		/// <param name="row"></param>
		public void Init(DataRow row)
		{
			/// инициализируем только те поля, которые есть в строчке
			/// сама реализация для разных дочерних классов разная, зависит от имен полей
			foreach(DataColumn column in row.Table.Columns)
			{
				// ExistProperty ignores case, but SetProperty receives the column's own spelling,
				// so a subclass must accept that spelling. DBNull is passed on as null.
				if(this.ExistProperty(column.ColumnName))
				{
					if(row[column.ColumnName] == System.DBNull.Value)
						this.SetProperty(column.ColumnName, null);
					else
						this.SetProperty(column.ColumnName, row[column.ColumnName]);
				}
			}
		}

		public virtual DataSourceObject FindChild(DataSourceObject obj)
		{			
			// Throws instead of searching, because with no keys EqualKeys would match the first
			// child of the same type.
			if(obj.KeyProperties.Length == 0)
				throw new Exception("Нельзя искаль обьект по ключевоку полю, когда таких полей нет");
			foreach(DataSourceObject child in items)
			{
				if(child.EqualKeys(obj))
					return child;
			}
			return null;
		}

		public void Assign(DataSourceObject obj)
		{
			if(obj == null)
				return;
			if(obj.GetType() != this.GetType())
				return;

			// Copies the parent reference and every listed property, but not the children list.
			this.parent	= obj.parent;
			foreach(string prop in Properties)
			{
				SetProperty(prop, obj.GetProperty(prop));
			}
		}

		public virtual void Clear()	
		{
			// Calls Delete(false) on each child and then empties the list. In the base class
			// Delete(false) does nothing.
			foreach(DataSourceObject child in items)
			{
				child.Delete(false);
			}
			items.Clear();
		}
		
		public bool EqualKeys(DataSourceObject obj)
		{
			if(obj == null)
				return false;
			if(obj.GetType() != this.GetType())
				return false;

			foreach(string prop in KeyProperties)
			{
				// A null key value on this object throws NullReferenceException here. Equals
				// compares boxed values, so an int 5 and a long 5 count as different.
				if(!GetProperty(prop).Equals(obj.GetProperty(prop)))
					return false;
			}

			return true;
		}

		public bool ExistProperty(string propertyName)
		{
			foreach(string prop in Properties)
			{
				if(prop.ToUpper() == propertyName.ToUpper())
					return true;
			}
			return false;
		}

		public virtual object GetProperty(string propertyName)
		{
			throw new System.ApplicationException("Метод необходимо перекрыть");
		}

		public virtual void SetProperty(string propertyName, object value)
		{
			throw new System.ApplicationException("Метод необходимо перекрыть");
		}

		public virtual void Insert()
		{
			throw new System.ApplicationException("Метод необходимо перекрыть");
		}

		public virtual void Update()
		{
			throw new System.ApplicationException("Метод необходимо перекрыть");
		}

		public virtual void Delete(bool force)
		{
			// With force set, the object's children are deleted and the list is cleared first.
			if(force)
				Clear();
		}

		public  virtual void StartChanging()
		{
			throw new System.ApplicationException("Метод необходимо перекрыть");
		}

		public virtual void CommitChanging()
		{
			throw new System.ApplicationException("Метод необходимо перекрыть");
		}

		public virtual void RollbackChanging()
		{
			throw new System.ApplicationException("Метод необходимо перекрыть");
		}

		#endregion

		#region implement methods section

		public virtual void AddChild(DataSourceObject childObject, bool DBRefresh) 
		{
			string uniqueProperty;
			// Uniqueness is checked from ParentRoot, which in the base class is this node. With
			// sender true, a child already in the list clashes with itself.
			if(!ParentRoot.CheckUnique(childObject, true, out uniqueProperty))
			{
				string info = string.Format("Співпало поле: {0}, яке має бути унікальним", uniqueProperty);
				throw new ChangeException(info, uniqueProperty);
			}
            
			childObject.StartChanging();
			try
			{
				// The parent is set before Insert so that Insert can see it.
				childObject.parent = this;
				if(DBRefresh)
					childObject.Insert();
				this.items.Add(childObject);
				childObject.CommitChanging();
			}
			catch(Exception e)
			{
				childObject.RollbackChanging();
				throw e;
			}		
		}

		public virtual void DeleteChild(DataSourceObject dataObject, bool DBRefresh, bool force)
		{			
			dataObject.StartChanging();
			try
			{
				if(DBRefresh)
					dataObject.Delete(force);
				this.items.Remove(dataObject);
				dataObject.CommitChanging();
			}
			catch(Exception e)
			{
				dataObject.RollbackChanging();
				throw e;
			}						
		}

		public void UpdateChild(DataSourceObject dataObject, bool DBRefresh)
		{
			// The stored child is found by its keys and takes the incoming values through Assign.
			// The incoming object itself is never placed in the list.
			DataSourceObject finded = FindChild(dataObject);
			if(finded != null)
			{
				string uniqueProperty;
				// The incoming object is checked, and only among this node's
				// children, not from the root.
				if(!CheckUnique(dataObject, false, out uniqueProperty))
				{
					string info = string.Format("Співпало поле: {0}, яке має бути унікальним", uniqueProperty);
					throw new ChangeException(info, uniqueProperty);
				}
				dataObject.StartChanging();
				try
				{
					if(DBRefresh)
						dataObject.Update();
					finded.Assign(dataObject);
					dataObject.CommitChanging();
				}
				catch(Exception e)
				{
					dataObject.RollbackChanging();
					throw e;
				}						
			}
			else
			{
				throw new System.ApplicationException("Нельзя обновить обьект, так как обьект с задаными ключевыми полями не найден");
			}
		}
		#endregion

		#region properties section

		public bool CanDelete
		{
			get 
			{
				// Recursive: the result is false if this node or any descendant forbids deletion.
				if(!CheckCanDelete())
					return false;

				foreach(DataSourceObject child in items)
				{
					if(!child.CanDelete)
						return false;
				}
				return true;
			}
		}

		public virtual DataSourceObject ParentRoot
		{
			get 
			{
				// The base class returns this node, so unless a subclass overrides this, AddChild
				// checks uniqueness only among this node's children.
				return this;
			}
		}

		public DataSourceCollection ChildItems
		{
			get 
			{
				return items;
			}
		}

		public virtual string[] Properties
		{
			get 
			{
				// Empty by default, so Init, Assign and ExistProperty do nothing until a subclass
				// lists its property names.
				return new string[] {}; 
			}
		}

		public virtual string[] KeyProperties
		{
			get 
			{
				// With no key properties, EqualKeys treats any two objects of the same runtime
				// type as equal.
				return new string[] {}; 
			}
		}

		public virtual string[] UniqueProperties
		{
			get 
			{
				return new string[] {}; 
			}
		}
			public DataSourceObject Parent
		{
			get { return parent; }
		}
		
		#endregion		
	}
}
