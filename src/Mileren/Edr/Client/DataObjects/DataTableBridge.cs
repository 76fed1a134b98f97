using System;
using System.Collections;
using System.Data;
using System.Reflection;

using Mileren.MELREZA.Common;
using System.Windows.Forms;

namespace Mileren.Edr.Client.DataObjects
{
	/// <summary>
	/// Реалізує інтерфейс доступу до DataTable
	/// </summary>
	[BridgeType("DATATABLE")]
	public class DataTableBridge : AbstractBridge, IDataBridge
	{
		#region Константи

		public const string PK_NAME = "PK_NAME";
		public const string PK_VALUE = "PK_VALUE";
		public const string ROW_INDEX = "ROW_INDEX";

		private const string IGNORE_COMPLEX_TYPE = "IGNORE_COMPLEX_TYPE";

		#endregion

		#region Конструктор

		public DataTableBridge() { }

		#endregion

		#region Private

		/// <summary>
		/// Adds one column per view member whose field type GetColumnType maps to a CLR type;
		/// members it maps to null get no column, so they are never written to or read from the
		/// table.
		/// </summary>
		private void GetColumns(DataTable dt, Hashtable members)
		{
			DataViewAttribute dva;
			Type t;
			foreach (DictionaryEntry de in members)
			{
				dva = (DataViewAttribute)de.Value;

				t = GetColumnType(dva.FieldType);
				if (t != null)
				{
					dt.Columns.Add(new DataColumn(dva.FieldName, t));
				}
			}
		}

		/// <summary>
		/// Fills every column of the row's table from the view, so the table's columns must all be
		/// fields of that view; a null value is stored as DBNull.
		/// </summary>
		private static void TransferDataToRow(IDataClass dc, string viewName, DataRow row)
		{
			foreach (DataColumn col in row.Table.Columns)
			{
				row[col] = NulToDbNull(dc[viewName, col.ColumnName]);
			}
		}

		/// <summary>
		/// Only members that have a column of the same name in the table are applied; other members
		/// keep their current values.
		/// </summary>
		private void ApplyDataFromRow(IDataClass dc, string viewName, DataRow row, Hashtable members)
		{
			if (members == null)
			{
				members = DCUtils.GetViewProperties(dc.GetType(), viewName);
			}
			DataViewAttribute dva;
			//проходим по описанию свойств объекта
			foreach (DictionaryEntry de in members)
			{
				dva = (DataViewAttribute)de.Value;
				//если в таблице есть нужное поле
				if (row.Table.Columns[dva.FieldName] != null)
				{
					//для составных типов генерируем исключение
					if (dva.FieldType == FTEnum.ftIDataClass || dva.FieldType == FTEnum.ftIDataClassCollection)
					{
						// Entity and collection members cannot be read from a cell; they are
						// skipped only when the IGNORE_COMPLEX_TYPE param exists and holds true,
						// otherwise the whole apply fails.
						if (!Params.Exists(IGNORE_COMPLEX_TYPE) || !(bool)Params[IGNORE_COMPLEX_TYPE].Value)
						{
							throw new BaseSystemException("can't convert type: {0}", dva.FieldType);
						}
					}	//иначе присваиваем свойству
					else
					{
						dc[viewName, dva.FieldName] = DBNullToNull(row[dva.FieldName]);
					}
				}
			}
		}

		private static object NulToDbNull(object p)
		{
			if (p == null) return DBNull.Value;
			return p;
		}

		private static object DBNullToNull(object p)
		{
			if (p == DBNull.Value) return null;
			return p;
		}

		#endregion

		#region Реализация IDataBridge

		/// <summary>
		/// Builds a one-row table named after the view; a null object gives null, not an empty
		/// table.
		/// </summary>
		public override object TransferData(IDataClass dc, string viewName)
		{
			if (dc == null) return null;

			//Создаем и заполняем таблицу
			DataTable dt = new DataTable(viewName);

			DataRow dr;
			Hashtable members = DCUtils.GetViewProperties(dc.GetType(), viewName);
			GetColumns(dt, members);
			dr = dt.NewRow();
			TransferDataToRow(dc, viewName, dr);
			dt.Rows.Add(dr);
			return dt;
		}

		public override object TransferData(IDataClass dc)
		{
			return TransferData(dc, "DEFAULT");
		}

		/// <summary>
		/// The column set is taken from the first item's type, so every item must expose the same
		/// view fields; a null or empty collection gives null.
		/// </summary>
		public override object TransferData(IDataClassCollection dcs, string viewName)
		{
			if (dcs == null || dcs.Count == 0) return null;

			//Создаем и заполняем таблицу
			DataTable dt = new DataTable(viewName);

			DataRow dr;
			Hashtable members = null;

			//проходим по описанию объектов из коллекции
			foreach (IDataClass idc in dcs)
			{
				if (dt.Columns.Count == 0)
				{
					members = DCUtils.GetViewProperties(idc.GetType(), viewName);
					GetColumns(dt, members);
				}
				dr = dt.NewRow();
				TransferDataToRow(idc, viewName, dr);
				dt.Rows.Add(dr);
			}

			return dt;
		}

		public override object TransferData(IDataClassCollection dcs)
		{
			return TransferData(dcs, "DEFAULT");
		}

		//При привзяке правим только существующие записи в DataTable
		//Т.е. DataTable и дата-объект должны быть сформированы заранее согласно одному описанию
		//Если не хотим использовать описание, в дата-объекте можно удалять записи из этого описания
		//в таком случае они тоже не будут затрагиваться
		//В случае, если несколько записей в DataTable соответствуют одному описанию и ключ не указан,
		//работа будет вестись с первой (нулевой)
		public override void ApplyData(object data, IDataClass dc, string viewName)
		{
			if (data == null) throw new ParamIsNullException("data");
			if (dc == null) throw new ParamIsNullException("dc");
			//Data должна быть типа DataTable
			DataTable dt = data as DataTable;
			if (dt == null) throw new ParamIsOfWrongTypeException("data", typeof(DataTable), data.GetType());

			DataRow dr;
			// Lookup by key needs both PK_NAME and PK_VALUE; with only one of them the code falls
			// through to ROW_INDEX or the single-row rule.
			if (Params.Exists(PK_NAME) && Params.Exists(PK_VALUE))
			{
				//если PK нет, то ставим
				if (dt.PrimaryKey == null || dt.PrimaryKey.Length == 0)
				{
					// A key is set only on a table that has none, so an existing key wins over
					// PK_NAME and PK_VALUE is matched against that key.
					dt.PrimaryKey = new DataColumn[] { dt.Columns[Params[PK_NAME].Value.ToString()] };
				}
				dr = dt.Rows.Find(Params[PK_VALUE].Value);
				if (dr == null) throw new MissingParamException("рядок не знайдено");
			}
			else
			{
				if (Params.Exists(ROW_INDEX))
				{
					// ROW_INDEX must hold a boxed int; any other type fails the cast.
					int index = (int)Params[ROW_INDEX].Value;
					//первая проверка неявно учитывает проверку Rows.Count == 0
					if (index >= dt.Rows.Count || index < 0)
						throw new MissingParamException("рядок не знайдено");
					else dr = dt.Rows[index];
					if (dr == null) throw new MissingParamException("рядок не знайдено");
				}
				else
				{
					// With no key and no index the table must hold exactly one row.
					if (dt.Rows.Count == 0)
					{
						throw new BaseSystemException("Не знайдено рядків");
					}
					else
						if (dt.Rows.Count > 1)
						{ 
							throw new BaseSystemException("Забагато рядків");
						}
						else dr = dt.Rows[0];
				}
			}

			ApplyDataFromRow(dc, viewName, dr,
				DCUtils.GetViewProperties(dc.GetType(), viewName));
		}

		public override void ApplyData(object data, IDataClass dc)
		{
			ApplyData(data, dc, "DEFAULT");
		}

		public override void ApplyData(object data, IDataClassCollection dcs, 
			Type dctype, string viewName)
		{
			//Data должна быть типа DataTable
			DataTable dt = data as DataTable;
			if (data == null) throw new BaseSystemException("об'єкт не може бути null");
			if (dt == null) throw new BaseSystemException("об'єкт невірного типу");
			if (dcs == null) throw new ParamIsNullException("DataClassCollection");
			if (dctype == null) throw new ParamIsNullException("type");

			ConstructorInfo ci;
			//Получаем список просмотров 
			Hashtable members = DCUtils.GetViewProperties(dctype, viewName);
			//проходим по строкам в таблице
			dcs.Clear();
			foreach (DataRow dr in dt.Rows)
			{
				//вытаскиваем конструктор по умолчанию
				ci = dctype.GetConstructor(new Type[]{});
				//проверяем наличие конструктора по умолчанию
				if (ci == null)
				{
					// Each row is turned into a new object through the public parameterless
					// constructor of dctype, which must implement IDataClass.
					throw new BaseSystemException("Тип {0} не містить конструктора за умовчанням", dctype.Name);
				}
				IDataClass idc = (IDataClass)ci.Invoke(new object[]{});
				//заполняем строками
				ApplyDataFromRow(idc, viewName, dr, members);

				dcs.Add(idc);
			}
		}

		public override void ApplyData(object data, IDataClassCollection dcs,
			Type dctype)
		{
			ApplyData(data, dcs, dctype, "DEFAULT");
		}

		#endregion
	}
}
