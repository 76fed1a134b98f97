using System;

using Mileren.MELREZA.Common;

namespace Mileren.MELREZA.Common.Parameters {
	/// <summary>
	/// хранит имя и значение параметра(их кратность и тип)
	/// </summary>
	public sealed class Param {
		private string code;
		private object value;
		private Type valueType;
		private bool valueMultiplicity;

		private object domain;

		/// <summary>
		/// Конструктор
		/// </summary>
		public Param() {
			this.collection=null;
		}

		/// <summary>
		/// Конструктор
		/// </summary>
		/// <param name="code">имя параметра</param>
		/// <param name="value">параметр</param>
		public Param(string code, object value):this() {
			SetParam(code,value);
		}

		/// <summary>
		/// Конструктор
		/// </summary>
		/// <param name="code">имя параметра</param>
		/// <param name="value">параметр</param>
		/// <param name="valueMultiplicity">true, если параметр кратен</param>
		public Param(string code, object value, bool valueMultiplicity):this() {
			SetParam(code,value,valueMultiplicity);
		}

		/// <summary>
		/// Конструктор
		/// </summary>
		/// <param name="code">имя параметра</param>
		/// <param name="value">параметр</param>
		/// <param name="valueMultiplicity">true, если параметр кратен</param>
		/// <param name="valueType">тип параметра</param>
		public Param(string code, object value, bool valueMultiplicity, Type valueType):this() {
			SetParam(code,value,valueMultiplicity,valueType);
		}

		/// <summary>
		/// Конструктор
		/// </summary>
		/// <param name="code">имя параметра</param>
		/// <param name="value">параметр</param>
		/// <param name="valueMultiplicity">true, если параметр кратен</param>
		/// <param name="valueType">тип параметра</param>
		/// <param name="domain">домен</param>
		public Param(string code, object value, bool valueMultiplicity, Type valueType, object domain):this() {
			SetParam(code,value,valueMultiplicity,valueType,domain);
		}

		private void SetParam(string code, object value) {
			this.code=code;
			this.value=value;
			// The type is inferred only when not already set. A null value with no given type
			// leaves ValueType null.
			if (valueType==null && value!=null) {
				valueType=value.GetType();
			}
		}

		private void SetParam(string code, object value, bool valueMultiplicity) {
			this.valueMultiplicity=valueMultiplicity;

			if (valueType==null && value!=null) {
				valueType=value.GetType();
			}

			SetParam(code, value);
		}

		private void SetParam(string code, object value, bool valueMultiplicity, Type valueType) {
			// Only an exact type match passes. Value 5 (Int32) with typeof(Int64) fails, and so
			// does a string with typeof(object). A null value skips the check and takes the given
			// type.
			if (value!=null && value.GetType()!=valueType) 
			{
				throw new MissingParamException("тип параметру {0} не співпадає з вказаним", code);
			}
			this.valueType=valueType;
			SetParam(code, value, valueMultiplicity);
		}

		private void SetParam(string code, object value, bool valueMultiplicity, Type valueType, Object domain) 
		{
			// With both null no type can be known, so this form rejects it. The four-argument
			// constructor does not reject that combination.
			if (value==null && valueType==null) {
				throw new MissingParamException(cantDetermineType,code);
			}

			this.domain = domain;

			SetParam(code, value, valueMultiplicity, valueType);
		}

		/// <summary>
		/// значение кратности параметра
		/// </summary>
		public bool ValueMultiplicity {
			get { 
				return valueMultiplicity;
			}
		}

		/// <summary>
		/// Тип параметра
		/// </summary>
		public Type ValueType {
			get { return valueType; }
		}

		/// <summary>
		/// значение параметра
		/// </summary>
		public object Value {

			[System.Diagnostics.DebuggerStepThrough]
			get { return value; }
			// Neither checks the new value's type nor updates ValueType. A Param that was never
			// added to a collection raises no change notification.
			set {
				this.value = value;
				if (collection!=null) {
					collection.FireParamChanged(this);
				}
			}
		}

		/// <summary>
		/// доменное значение параметра. объект, который представлет значение "разумных" параметров.
		/// Для параметров, которые требуют вычисления, или которые ссылаются внутрь сервера приложений
		/// (во внешний мир, понятный для "обычного" клиента).
		/// </summary>
		public Object Domain {
		    get { return domain; }
		}
		/// <summary>
		/// код параметра
		/// </summary>
		public string Code {
			get { return code; }
		}

		/// <summary>
		/// признак правильности параметра
		/// </summary>
		public bool Validate() {
			// Returns true whenever every handler returns. A handler rejects a value only by
			// throwing, and that exception reaches the caller. A Param in no collection has none.
			if (collection!=null) {
				collection.FireValidate(this);
			}
			return true;
		}

		/// <summary>
		/// Конвертирует параметр в строку
		/// </summary>
		/// <returns>строка</returns>
		public override string ToString() {
			if(this.value!=null)
			{
				return value.ToString();
			}
			return "<null>";
		}

		internal ParamCollection collection;

		private const string cantDetermineType="Неможливо визначити тип значення для параметру {0}";
	}
}
