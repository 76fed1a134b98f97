/*
 * Converts a data class object and everything it references into a DataSet, and fills objects back
 * from such a DataSet. TransferData goes through processAttr: each object becomes one row, built
 * by a "DATATABLE" bridge, in a table named after its runtime type and tagged with a generated
 * negative key. A nested object is stored as that key, and a nested collection as a string such as
 * "Ns.Type;-3,-4". ApplyData chooses a starting row with getRow, then applyDc fills the object and
 * follows the stored keys into the other tables, recursing for each nested row. Keys come from a
 * counter kept in this bridge's Params under GEN_ID, so the counter carries over between calls on
 * one instance.
 */
using System;
using System.Data;
using Mileren.MELREZA.Common;
using System.Collections;
using System.Collections.Generic;
namespace Mileren.Edr.Client.DataObjects
{
	/// <summary>
	/// Конвертер в DataSet
	/// </summary>
	[BridgeType("DATASET")]
	internal class DatasetBridge : AbstractBridge, IDataBridge
	{

		private const string PARENT_DATACLASS_ID = "[PARENT_DATACLASS_ID]";
		private const string PRIMARY_KEY_COLUMN = "[PRIMARY_KEY_COLUMN]";
		private const string GEN_ID = "GEN_ID";
		private const string IGNORE_COMPLEX_TYPE = "IGNORE_COMPLEX_TYPE";
		private const string PK_NAME = "PK_NAME";
		private const string PK_VALUE = "PK_VALUE";
		private const string ROW_INDEX = "ROW_INDEX";
		private DatasetBridge()
		{
		}
		
		/// <summary>
		/// Yields -2, -3, -4 and so on: the counter starts at -1.0 and is pre-decremented before it
		/// is stored and returned. Keys therefore never reach 0, the value processAttr returns for
		/// an empty object.
		/// </summary>
		private double genId()
		{
			if(!Params.Exists(GEN_ID))
			{
				Params.Add(GEN_ID, -1.0);
			}
			double id = (double)Params[GEN_ID].Value;
			Params[GEN_ID].Value = --id;
			return id;
		}
		/// <summary>
		/// Returns the row key given to dc, or 0 when dc is empty so that callers leave the
		/// referring cell or collection entry out.
		/// </summary>
		private double processAttr(IDataClass dc, string viewName, DataSet ds)
		{
			if(dc.IsEmpty)
				return 0;
			IDataBridge dcBridge = DataBridgeFactory.CreateBridge("DATATABLE");
			dcBridge.Params.Add(IGNORE_COMPLEX_TYPE, true);
			DataTable t = (DataTable)dcBridge.TransferData(dc, viewName);
			// Naming the table after the runtime type is what lets applyDc find nested rows later
			// with ds.Tables[typeName].
			t.TableName = dc.GetType().ToString();
			if(!t.Columns.Contains(PRIMARY_KEY_COLUMN))
				t.Columns.Add(PRIMARY_KEY_COLUMN, typeof(double));
			
			// The parent takes its key before its children are processed, so a parent with key -2
			// has children keyed -3, -4 and so on.
			double primaryKey = genId();

			// The DATATABLE bridge's table is expected to hold this object's single row, and the
			// key and nested references are written into it.
			DataRow row = t.Rows[0];
			row[PRIMARY_KEY_COLUMN] = primaryKey;
			
			if(t.PrimaryKey == null || t.PrimaryKey.Length == 0)
				t.PrimaryKey = new DataColumn[]{t.Columns[PRIMARY_KEY_COLUMN]};
			
			Hashtable members = DCUtils.GetViewProperties(dc.GetType(), viewName);
			// Only the nested members that have no column yet get one, typed by getComplexColumns.
			DataColumn[] cols = getComplexColumns(dc, viewName,t, members);

			if(cols.Length>0)
			{
				t.Columns.AddRange(cols);
				foreach (DictionaryEntry de in members)
				{
					DataViewAttribute dva = (DataViewAttribute)de.Value;
					if(dva != null)
					{
						DataColumn dcol = t.Columns[dva.FieldName];
						if(dcol != null)
						{
							//обработка атрибутов
							if(dva.FieldType == FTEnum.ftIDataClass) //CDC
							{
								IDataClass val = (IDataClass)dc[viewName, dva.FieldName];
								
								double vax = processAttr(val, viewName, ds);
								
								// An empty nested object gives 0 and its cell keeps its default
								// value.
								if(vax == 0)
									continue;
									
								row[dcol] = vax;
							}
							if(dva.FieldType == FTEnum.ftIDataClassCollection) //SDC
							{
								string sVal = "";
								IDataClassCollection val = (IDataClassCollection)dc[viewName, dva.FieldName];
								if(val == null)
									continue;
								
								string prevName = null;

								foreach (IDataClass idc in val) 
								{
									if(prevName == null)
									{
										// The type prefix is taken from the first item only, so
										// every item in the collection is later rebuilt as that
										// one type.
										prevName = idc.GetType().ToString();
										sVal += prevName + ";";
									}
									
									double vax = processAttr(idc, viewName, ds);

									if(vax != 0)
										sVal += vax.ToString() + ",";
								}
								// Removes the final comma. A collection whose items are all empty
								// becomes just "Type;", which applyDc reads as no keys.
								row[dcol] = sVal.TrimEnd(new char[]{','});
							}
						}
					}
				}
			}			
			
			// Child tables are merged before their parent. Rows from several objects of the same
			// type collect in one table, and the unique keys keep them from clashing.
			ds.Merge(t);
			
			return primaryKey;
		}
		
		/// <summary>
		/// Создает коллекцию колонок, которые перекрываются атрибутами класса
		/// </summary>
		/// <param name="dc">класс для которого генерируются колонки</param>
		/// <param name="t">таблица</param>
		/// <param name="members">аттрибуты класса</param>
		/// <returns></returns>
		private static DataColumn[] getComplexColumns(IDataClass dc, string viewName, DataTable t, Hashtable members)
		{
			List<DataColumn> ret = new List<DataColumn>();
			
			if(members == null || members.Count == 0)
				members = DCUtils.GetViewProperties(dc.GetType(), viewName);
			
			foreach (DictionaryEntry de in members)
			{
				DataViewAttribute dva = (DataViewAttribute)de.Value;
				if(dva.AccessMode != StreamerAccess.Write && dva.ViewName == viewName && t.Columns.Contains(dva.FieldName) == false)
				{
					Type tp = null;
					if(dva.FieldType == FTEnum.ftIDataClassCollection)
						tp = typeof(string);
					else if(dva.FieldType == FTEnum.ftIDataClass)
					 	tp = typeof(double);
					
					if(tp != null)
						ret.Add(new DataColumn(dva.FieldName, tp));
				}
			}
			return ret.ToArray();
		}
		
		/// <summary>
		/// A table with one row gives that row. With several rows, ROW_INDEX is checked first, then
		/// the PK_NAME and PK_VALUE pair; if neither is set, MissingParamException is thrown.
		/// </summary>
		private DataRow getRow(DataTable t)
		{
			if(t.Rows.Count > 1)
			{
				if(Params.Exists(ROW_INDEX))
				{
					int index = (int)Params[ROW_INDEX].Value;
					if(index >= t.Rows.Count || index < 0)
						throw new MissingParamException("рядок не знайдено");
					
					return t.Rows[index];
				}
				else if(Params.Exists(PK_NAME) && Params.Exists(PK_VALUE))
				{
					if(t.PrimaryKey == null || t.PrimaryKey.Length == 0)
						t.PrimaryKey = new DataColumn[]{t.Columns[Params[PK_NAME].Value.ToString()]};
					DataRow row = t.Rows.Find(Params[PK_VALUE].Value);
					if(row == null)
						throw new MissingParamException("рядок не знайдено");
					else
						return row;
				}
				else
					throw new MissingParamException("рядок не знайдено");
			}
			return t.Rows[0];
		}
		
		/// <summary>
		/// Fills dc's plain fields from row through a DATATABLE bridge, then rebuilds nested
		/// objects and collections from the keys stored in the row, recursing once for each
		/// referenced row.
		/// </summary>
		private void applyDc(IDataClass dc, string viewName, DataSet ds, DataRow row)
		{
			IDataBridge dcBridge = DataBridgeFactory.CreateBridge("DATATABLE");
			dcBridge.Params.Add(IGNORE_COMPLEX_TYPE, true);
			// The row's key goes under the same PK_NAME and PK_VALUE parameters that getRow reads
			// to choose one row among several.
			dcBridge.Params.Add(PK_NAME, PRIMARY_KEY_COLUMN);
			dcBridge.Params.Add(PK_VALUE, row[PRIMARY_KEY_COLUMN]);
			
			if(row.Table.PrimaryKey.Length == 0)
				row.Table.PrimaryKey = new DataColumn[]{row.Table.Columns[PRIMARY_KEY_COLUMN]};
			
			dcBridge.ApplyData(row.Table, dc);
			
			Hashtable members = DCUtils.GetViewProperties(dc.GetType(), viewName);
			foreach (DictionaryEntry de in members)
			{
				DataViewAttribute dva = (DataViewAttribute)de.Value;
				if(dva != null)
				{
					if(dva.AccessMode != StreamerAccess.Write)
					{
						if(dva.FieldType == FTEnum.ftIDataClassCollection)
						{
							IDataClassCollection coll = (IDataClassCollection)dc[viewName, dva.FieldName];
							// When the property already holds a collection, the rebuilt items are
							// appended to its existing contents.
							if(coll == null)
								coll = DCFactory.CreateDataClassCollection();

							string vals = row[dva.FieldName].ToString();
							if(!string.IsNullOrEmpty(vals))
							{
								// Splits "Ns.Type;-3,-4" into the table name "Ns.Type" and the key
								// list "-3,-4". A value with no ';' throws.
								int ind = vals.IndexOf(';');
								string type;
								if(ind >-1)
								{
									type = vals.Substring(0, ind);
									vals = vals.Substring(ind+1);
								}
								else
								{
									throw new BaseSystemException("DatasetBridge - deserialize: can't find type for attribute '{0}'::{1}", dc.GetType().ToString(), dva.FieldName);	
								}
								
								string[] keys = vals.Split(new char[]{','}, StringSplitOptions.RemoveEmptyEntries);
								
								DataTable t = ds.Tables[type];
								if(t.PrimaryKey.Length == 0)
									t.PrimaryKey = new DataColumn[]{t.Columns[PRIMARY_KEY_COLUMN]};

								foreach (string key in keys) 
								{
									IDataClass subdc = DCFactory.CreateDataClass(type);
									
									DataRow subrow = t.Rows.Find(key);
									if(subrow == null)
									{
										throw new BaseSystemException("DatasetBridge - deserialize: can't find value for attribute '{0}'::{1}", subdc.GetType().ToString(), dva.FieldName);	
									}
									applyDc(subdc, viewName, ds, subrow);

									coll.Add(subdc);
								}
								
								dc[viewName, dva.FieldName] = coll;
							}
						}
						else if(dva.FieldType == FTEnum.ftIDataClass)
						{
							// The object already held in the property is filled in place, and its
							// runtime type names the table to search.
							IDataClass val = (IDataClass)dc[viewName, dva.FieldName];
							if(row.Table.Columns.Contains(dva.FieldName))
							{
								object item = row[dva.FieldName];
								if(item != DBNull.Value && item != null)
								{
									DataTable t = ds.Tables[val.GetType().ToString()];
									if(t== null)
										throw new BaseSystemException("DatasetBridge-deserialize can't find table '{0}'", 
											                              val.GetType().ToString());
									if(t.PrimaryKey.Length == 0)
										t.PrimaryKey = new DataColumn[]{t.Columns[PRIMARY_KEY_COLUMN]};
									DataRow subrow = t.Rows.Find(item);
									if(subrow == null)
									{
										throw new BaseSystemException("DatasetBridge-deserialize can't find value for attribute '{0}'::{1}", 
											                              val.GetType().ToString(), dva.FieldName);	
									}
									applyDc(val, viewName, ds, subrow);
								}
							}
						}
					}
				}
			}
		}
		public override object TransferData(IDataClass dc)
		{
			return TransferData(dc, "DEFAULT");
		}
		public override object TransferData(IDataClass dc, string viewName)
		{
			if(dc == null)
				throw new ParamIsNullException("dc");
			
			DataSet ds = new DataSet(dc.GetType().ToString());
			
			processAttr(dc, viewName, ds);
			
			return ds;
		}
		
		public override object TransferData(IDataClassCollection dcs)
		{
			return TransferData(dcs, "DEFAULT");
		}
		
		/// <summary>
		/// An empty collection gives null. A single conv instance handles every item, so its GEN_ID
		/// counter keeps keys unique across the DataSets merged into res.
		/// </summary>
		public override object TransferData(IDataClassCollection dcs, string viewName)
		{
			if(dcs.Count == 0)
				return null;
			
			IDataBridge conv = new DatasetBridge();
			DataSet res = new DataSet();
			foreach (IDataClass dc in dcs)
			{
				DataSet ds = (DataSet)conv.TransferData(dc, viewName);
				res.Merge(ds);
			}
			res.DataSetName = dcs[0].GetType().ToString();
			return res;
		}
		
		
		public override void ApplyData(object data, IDataClass dc, string viewName)
		{
			if(dc == null)
				throw new ParamIsNullException("dc");
			
			if(data == null)
				throw new ParamIsNullException("data");
			
			DataSet ds = data as DataSet;
			if(ds == null)
				throw new ParamIsOfWrongTypeException("data", typeof(DataSet), data.GetType());
			
			// The DataSet must hold a table named after dc's runtime type. If the table exists but
			// has no rows, dc is left unchanged.
			if(!ds.Tables.Contains(dc.GetType().ToString()))
			{
				throw new ParamIsOfWrongTypeException("data", typeof(DataSet), dc.GetType());
			}
			
			DataTable t = ds.Tables[dc.GetType().ToString()];
			
			if(t.Rows.Count == 0)
				return;

			DataRow row = getRow(t);
			applyDc(dc, viewName, ds, row);
		}
		
		public override void ApplyData(object data, IDataClass dc)
		{
			ApplyData(data, dc, "DEFAULT");
		}
		
		public override void ApplyData(object data, IDataClassCollection dcs, Type dctype, string viewName)
		{
			if(dcs == null)
				throw new ParamIsNullException("dc");
			
			if(data == null)
				throw new ParamIsNullException("data");
			
			DataSet ds = data as DataSet;
			if(ds == null)
				throw new ParamIsOfWrongTypeException("data", typeof(DataSet), data.GetType());
			
			string typeString = dctype.ToString();
			
			if(!ds.Tables.Contains(typeString))
			{
				// When there is no ActivityKind table, an ACTIVITY_KIND table is used instead. The
				// objects are still created as dctype.
				if(typeString == typeof(ActivityKind).ToString())
				{
					if(ds.Tables.Contains(typeof(ACTIVITY_KIND).ToString()))
						typeString = typeof(ACTIVITY_KIND).ToString();
					else
						throw new ParamIsOfWrongTypeException("data", typeof(DataSet), dctype);
				}
				else
					throw new ParamIsOfWrongTypeException("data", typeof(DataSet), dctype);
			}
			
			DataTable t = ds.Tables[typeString];
			
			if(t.Rows.Count == 0)
				return;
			IDataClass dc;
			
			// Every row in the table, not only the one getRow would pick, becomes a new dctype
			// object appended to dcs.
			foreach (DataRow row in t.Rows) 
			{
				dc = DCFactory.CreateDataClass(dctype);
				
				applyDc(dc, viewName, ds, row);
				
				dcs.Add(dc);
			}
		}
		
		public override void ApplyData(object data, IDataClassCollection dcs, Type dctype)
		{
			ApplyData(data, dcs, dctype, "DEFAULT");
		}
	}
}
