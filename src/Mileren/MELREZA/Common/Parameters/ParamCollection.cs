using System;
using System.Collections;

using Mileren.MELREZA.Common;

namespace Mileren.MELREZA.Common.Parameters {
	/// <summary>
	/// Параметры. хранятся в словаре - {код, значение}.
	/// </summary>
	public sealed class ParamCollection:IEnumerable {
		/// <summary>
		/// Writes params to console for debug
		/// </summary>
		public void WriteParametersToConsole()
		{
			// Output follows dictionary order. KeyValuePair formats as "[code, value]" using
			// Param.ToString, e.g. "Param:[[TIMEOUT, 30]]" or "Param:[[NAME, <null>]]".
			foreach(System.Collections.Generic.KeyValuePair<string,Param> pair in table)
			{
				Console.WriteLine(string.Format("Param:[{0}]", pair.ToString()));
			}
		}

		/// <summary>
		/// Checks for params existance
		/// </summary>
		/// <param name="paramName">Param name</param>
		/// <param name="type">Type of param</param>
		public void CheckParam(string paramName, Type type)
		{
			CheckParam(paramName);

			// This only tests that the value converts, and the result is discarded. Failures
			// surface as Convert.ChangeType exceptions: "12" to Int32 passes, while "abc" throws
			// FormatException. A value that is not IConvertible passes only if it already has the
			// target type.
			object val = Convert.ChangeType(this[paramName].Value, type);
			if (val == null)
			{
				throw new WrongParamException(paramName);
			}
		}

		/// <summary>
		/// Checks for param existance
		/// </summary>
		/// <param name="paramName">Param name</param>
		public void CheckParam(string paramName)
		{
			// The name itself becomes the exception message. Lookup is ordinal and case-sensitive,
			// per the dictionary's default comparer.
			if (Exists(paramName) == false)
				throw new MissingParamException(paramName);

			if (this[paramName].Value == null)
				throw new ParamIsNullException(paramName);

		}

		private ParamCollectionEventHandler _OnParamChanged;
		/// <summary>
		/// Событие в случае, если изменилось значение параметра
		/// </summary>
		public event ParamCollectionEventHandler OnParamChanged {
			// Synchronized locks this collection instance, so concurrent subscribe and unsubscribe
			// calls do not lose handlers.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add { _OnParamChanged+=value; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove { _OnParamChanged-=value; }
		}

		private ParamCollectionEventHandler _OnValidate;
		/// <summary>
		/// Событие в случае проверки значения параметра на "правильность"
		/// </summary>
		public event ParamCollectionEventHandler OnValidate {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add { _OnValidate+=value; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove { _OnValidate-=value; }
		}

		private ParamCollectionEventHandler _OnBeforeAdd;
		/// <summary>
		/// Событие в случае добавления нового параметра в коллекцию
		/// </summary>
		public event ParamCollectionEventHandler OnBeforeAdd {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add { _OnBeforeAdd+=value; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove { _OnBeforeAdd-=value; }
		}

		private ParamCollectionEventHandler _OnBeforeDelete;
		/// <summary>
		/// Событие в случае удаления параметра из коллекции
		/// </summary>
		public event ParamCollectionEventHandler OnBeforeDelete {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add { _OnBeforeDelete+=value; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove { _OnBeforeDelete-=value; }
		}

		private void FireBeforeDelete(Param sender) 
		{
			// Copied to a local first, so a handler removed on another thread between the check
			// and the call cannot cause NullReferenceException.
			ParamCollectionEventHandler ph=_OnBeforeDelete;
			if (ph!=null) {
				ph(new ParamCollectionEventArgs(sender));
			}
		}

		private void FireBeforeAdd(Param sender) 
		{
			ParamCollectionEventHandler ph=_OnBeforeAdd;
			if (ph!=null) {
				ph(new ParamCollectionEventArgs(sender));
			}
		}

		/// <summary>
		/// Internal because Param.Validate and the Param.Value setter raise these, not the
		/// collection itself.
		/// </summary>
		internal void FireValidate(Param sender) 
		{
			ParamCollectionEventHandler ph=_OnValidate;
			if (ph!=null) {
				ph(new ParamCollectionEventArgs(sender));
			}
		}

		internal void FireParamChanged(Param sender) 
		{
			ParamCollectionEventHandler ph=_OnParamChanged;
			if (ph!=null) {
				ph(new ParamCollectionEventArgs(sender));
			}
		}

		/// <summary>
		/// Keyed by Param.Code, so codes are case-sensitive and a null code throws
		/// ArgumentNullException.
		/// </summary>
		private System.Collections.Generic.Dictionary<string,Param> table;

		/// <summary>
		/// Конструктор
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough]
		public ParamCollection() 
		{
			table=new System.Collections.Generic.Dictionary<string, Param>();
		}

		/// <summary>
		/// Конструктор
		/// </summary>
		/// <param name="paramList">Список параметров</param>
		[System.Diagnostics.DebuggerStepThrough]
		public ParamCollection(Param[] paramList):this() 
		{
			// Duplicates inside the array throw CriticalException from Add. No handler can be
			// attached yet, so these adds reach no subscribers.
			if (paramList==null) {
				throw new ArgumentNullException("paramList","Не вказано перелік параметрів");
			}

			foreach(Param param in paramList) 
			{
				Add(param,false);
			}
		}

		/// <summary>
		/// Нахождение параметра по его коду
		/// </summary>
		/// <param name="code">код параметра</param>
		/// <returns>параметр с соответствующим кодом</returns>
		public Param this[string code]
		{
			get 
			{
				try 
				{
					// An unknown code is rethrown as BaseSystemException naming the code, with the
					// KeyNotFoundException as inner exception. Call Exists first to avoid it.
					return table[code];
				}
				catch(System.Collections.Generic.KeyNotFoundException e)
				{
					throw new BaseSystemException("Key not found: "+(code==null?"<null>":code),e);
				}
            }
        }

		/// <summary>
		/// Проверка, существует ли параметр с соотвествующим кодом
		/// </summary>
		/// <param name="code">код параметра</param>
		/// <returns>true, если существует</returns>
		public bool Exists(string code) 
		{
			return table.ContainsKey(code);
		}

		/// <summary>
		/// Добавление параметра в коллекцию
		/// </summary>
		/// <param name="aParam">параметр</param>
		/// <returns>добавленный параметр</returns>
		public Param Add(Param aParam) 
		{
			return Add(aParam,false);
		}

		/// <summary>
		/// Добавление параметра в коллекцию
		/// </summary>
		/// <param name="aParam">параметр</param>
		/// <param name="force">если true - параметр будет замещён</param>
		/// <returns>добавленный параметр</returns>
        public Param Add(Param aParam, bool force)
        {
            // A null aParam throws NullReferenceException here. The check runs before any change,
            // so a rejected duplicate leaves both the collection and the Param untouched.
            bool aExists = Exists(aParam.Code);
            if (aExists == true)
            {
                if (force == false)
                {
                    throw new CriticalException("параметр {0} вже міститься у колекції", aParam.Code);
                }
            }

            // Linked before OnBeforeAdd fires, so a handler can already set Value. A Param taken
            // from another collection is relinked here but stays in that other table.
            aParam.collection = this;
            this.FireBeforeAdd(aParam);
            if (aExists == true)
            {
                // Replacement raises only OnBeforeAdd for the new Param; OnBeforeDelete is not
                // raised for the one it replaces.
                table[aParam.Code] = aParam;
            }
            else
            {
                table.Add(aParam.Code, aParam);
            }

            return aParam;
        }

		/// <summary>
		/// Создаёт параметр с заданным именем, значением и кратностью и добавляет в коллекцию
		/// </summary>
		/// <param name="aCode">имя параметра</param>
		/// <param name="aValue">значение параметра</param>
		/// <param name="aMultiplicity">true, если кратный</param>
		/// <returns>добвленный параметр</returns>
		public Param Add(string aCode, object aValue, bool aMultiplicity)
		{
			Param param=new Param(aCode, aValue, aMultiplicity);
			return Add(param);
		}

		/// <summary>
		/// Создаёт параметр с заданным именем, значением и кратностью и добавляет в коллекцию
		/// </summary>
		/// <param name="aCode">имя параметра</param>
		/// <param name="aValue">значение параметра</param>
		/// <param name="aMultiplicity">true, если кратный</param>
		/// <param name="aForce">если true - параметр будет замещён</param>
		/// <returns>добвленный параметр</returns>
		public Param Add(string aCode, object aValue, bool aMultiplicity,bool aForce)
		{
			Param param=new Param(aCode, aValue, aMultiplicity);
			return Add(param, aForce);
		}

		/// <summary>
		/// Создаёт параметр с заданным именем и значением и добавляет в коллекцию
		/// </summary>
		/// <param name="aCode">имя параметра</param>
		/// <param name="aValue">значение параметра</param>
		/// <returns>добвленный параметр</returns>
		public Param Add(string aCode, object aValue)
		{
			Param param=new Param(aCode, aValue);
			return Add(param);
		}

		/// <summary>
		/// Создаёт параметр с заданным именем, значением, кратностью и типом и добавляет в коллекцию
		/// </summary>
		/// <param name="aCode">имя параметра</param>
		/// <param name="aValue">значение параметра</param>
		/// <param name="aMultiplicity">true, если кратный</param>
		/// <param name="type">тип параметра</param>
		/// <returns>добвленный параметр</returns>
		public Param Add(string aCode, object aValue, bool aMultiplicity, Type type)
		{
			Param param=new Param(aCode, aValue, aMultiplicity, type);
			return Add(param);
		}
		
		/// <summary>
		/// Удаляет параметр с соответствующим именем из коллекции
		/// </summary>
		/// <param name="code">имя параметра</param>
		public void Remove(string code) 
		{
			Remove(code,false);
		}

		/// <summary>
		/// Удаляет параметр с соответствующим именем из коллекции
		/// </summary>
		/// <param name="code">имя параметра</param>
		/// <param name="force">если true - попытка удалить непреречисленный параметр не вызовет ошибку</param>
		public void Remove(string code, bool force) 
		{
			if (Exists(code)) {
				Param p=table[code];

				// Raised while the Param is still stored and linked, so handlers can still read it
				// through the collection.
				FireBeforeDelete(p);
				// Once unlinked, setting the removed Param's Value or calling its Validate throws
				// NullReferenceException.
				p.collection=null;

				table.Remove(code);
			}
			else {
				if (force==false) {
					throw new CriticalException("параметр {0} не існує", code);
				}
			}
		}

		/// <summary>
		/// Удаляет все параметры из коллекции
		/// </summary>
		public void Clear() 
		{
			// Raises no OnBeforeDelete and leaves each Param's collection link as it was.
			table.Clear();
		}

		/// <summary>
		/// Кол-во параметров в коллекции
		/// </summary>
		public int Count 
		{
			get {return table.Count;}
		}

		/// <summary>
		/// Мержит параметры коллекции с параметрами данного объекта.
		/// Если при этом возникает ошибка,дальнейший процесс останавливается
		/// </summary>
		/// <param name="collection">коллекция параметров</param>
		public void Merge(ParamCollection collection) 
		{
			if (collection==null) {
				return;
			}
			// Params are shared, not copied. Each one is relinked here, so its later Value changes
			// raise this collection's OnParamChanged. The first duplicate throws
			// CriticalException, and the params merged before it stay.
			foreach(Param p in collection) 
			{
				Add(p);
			}
		}

		/// <summary>
		/// Мержит параметры коллекции с параметрами данного объекта.
		/// </summary>
		/// <param name="collection">коллекция параметров</param>
		/// <param name="force">если true - в случае ошибок процесс не будет остановлен</param>
		public void Merge(ParamCollection collection, bool force) 
		{
			if (collection==null) {
				return;
			}
			foreach(Param p in collection) 
			{
				// With force true, a duplicate code replaces this collection's Param instead of
				// throwing.
				Add(p,force);
			}
		}

		#region IEnumerable Members

		/// <summary>
		/// Реализация IEnumerable для цикла foreach по шаблону
		/// </summary>
		/// <returns>параметры коллекции</returns>
		public IEnumerator GetEnumerator() 
        {
            // Yields Param objects, not pairs, in dictionary order. Changing the collection during
            // a foreach throws InvalidOperationException on the next step.
            foreach( System.Collections.Generic.KeyValuePair<string, Param> pair in table)
            {
                yield return pair.Value;
            }
		}

		#endregion
	}
}
