/*
 * Keeps a local Jet database as a client-side cache of ATU rows, domain lookup rows in
 * CG_REF_CODES and field constraints in LM_ATTRIBUTES. ClientCache is a lazily created singleton.
 * Its connection, path and DataBaseUtils are static, and Init must set them before any other call.
 * Most public methods raise a begin event, open the shared connection, read through the wrapper
 * helpers and close the connection in a finally block. When some cached tables come back empty,
 * their getters reload them from DataBaseUtils or the web service adapter and write them back.
 * CACHE_TABLES records which cache tables exist, together with their cache ids.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Text;
using System.Runtime.CompilerServices;
using System.Collections.Generic;
using Mileren.MELREZA.Common;
using Mileren.MELREZA.Common.Parameters;
using Mileren.Edr.Client.DBUtils;

namespace Mileren.Edr.Client.Cache
{
	/// <summary>
	/// Призначення: локальний кеш
	/// </summary>
	public class ClientCache
	{
		#region Для роботи зі структурою серверного кешу

		/// <summary>
		/// When true, the public readers return an empty table, null or String.Empty at once and
		/// never touch the database.
		/// </summary>
		private static bool cacheBroken = false;

		/// <summary>
		/// Pairs a CLR type's full name with the Jet DDL type name and the OleDbType used for
		/// parameters. getTypeBy looks up rows by either name.
		/// </summary>
		private struct type_map
		{
			internal string typeName_int;
			internal string typeName_jet;
			internal OleDbType type_OleDb;

			internal type_map( string typeName_int, string typeName_jet, OleDbType type_OleDb )
			{
				this.type_OleDb = type_OleDb;
				this.typeName_int = typeName_int;
				this.typeName_jet = typeName_jet;
			}
		}

		/// <summary>
		/// Chooses which name column of types getTypeBy compares against.
		/// </summary>
		private enum typeNameKind{
			Framework = 0,
			Jet = 1
		}

		/// <summary>
		/// Lookup source for getTypeBy, where the first match wins. A Jet-name search for FLOAT
		/// therefore returns the System.Single entry, and MONEY returns System.Decimal. A CLR type
		/// not listed here, such as System.Boolean, makes getTypeBy throw. Any column passed to
		/// createTableFrom, getInsertCommand, getUpdateCommand or getDeleteCommand must therefore
		/// use one of these types.
		/// </summary>
		private static readonly type_map[] types = new type_map[] {
			//System.Type; jet type name; jet type code
			  new type_map( "System.String", "TEXT", OleDbType.VarWChar )
			, new type_map( "System.Decimal", "MONEY", OleDbType.Currency )
			, new type_map( "System.Single", "FLOAT", OleDbType.Double )
			, new type_map( "System.Double", "FLOAT", OleDbType.Double )
			, new type_map( "System.DateTime", "DATETIME", OleDbType.DBTimeStamp )
			, new type_map( "System.Int16", "SMALLINT", OleDbType.SmallInt )
			, new type_map( "System.Int32", "INTEGER", OleDbType.Integer )
			, new type_map( "System.Int64", "MONEY", OleDbType.BigInt )
			, new type_map( "System.Byte", "TINYINT", OleDbType.UnsignedTinyInt )
			, new type_map( "System.Byte[]", "IMAGE", OleDbType.Binary )
		};

		/// <summary>
		/// One column of a fixed schema: its name, its CLR type, and whether getCreateTableStmt
		/// marks it PRIMARY KEY.
		/// </summary>
		private struct tableStructure {
			internal string columnName;
			internal Type columnType;
			internal bool primaryKey;

			internal tableStructure( string columnName, Type columnType )
				: this( columnName, columnType, false )
			{
			}

			internal tableStructure( string columnName, Type columnType, bool primaryKey )
			{
				this.columnName = columnName;
				this.columnType = columnType;
				this.primaryKey = primaryKey;
			}
		}

		#region Для таблиці ATU
			/// <summary>
			/// Expected ATU schema, with ATU_ID as the only key. createAtuTable builds the table
			/// from it, and checkAtuStructure requires every name here in a loaded table. The order
			/// matches the positional arrays given to LoadDataRow, which fill columns by position,
			/// so reordering this list means reordering those arrays too.
			/// </summary>
			private static readonly tableStructure[] atuTableStructure = new tableStructure[]{
				  new tableStructure( "ATU_OBJ_STATUS", typeof( decimal ) )
				, new tableStructure( "AN_AN_ID", typeof( decimal ) )
				, new tableStructure( "NAME", typeof( string ) )
				, new tableStructure( CACHE_ID, typeof( decimal ) )
				, new tableStructure( "ATU_ID", typeof( decimal ), true )
				, new tableStructure( "ATU_LEVEL", typeof( decimal ) )
				, new tableStructure( CHILD_ID, typeof( decimal ) )
				, new tableStructure( "ATU_ATU_ID", typeof( decimal ) )
				, new tableStructure( "ATU_OBJ_TYPE", typeof( decimal ) )
				, new tableStructure( "DATE2", typeof( DateTime ) )
				, new tableStructure( "DATE1", typeof( DateTime ) )
				, new tableStructure( "ATU_CODE", typeof( string ) )
			};

			/// <summary>
			/// Base select that GetAtu extends with a WHERE clause built from its filter arguments.
			/// </summary>
			private const string ATUUnitsQuery =
				"SELECT * FROM ATU";
		#endregion

		#region Для таблиць-довідників
		/// <summary>
		/// Columns of CG_REF_CODES. complementStruct adds missing ones to result tables,
		/// checkDomainTableStruct compares names and CLR types against them, and mergeDomains
		/// copies them. RV_ORDER resolves to the column name SORT_ORDER.
		/// </summary>
		private static readonly tableStructure[] domainTableStructure = new tableStructure[]{
				  new tableStructure( "DOMAIN_NAME", typeof( string ) )
				, new tableStructure( "ID", typeof( decimal ) )
				, new tableStructure( "HIGH_VALUE", typeof( string ) )
				, new tableStructure( "ABBREVIATION", typeof( string ) )
				, new tableStructure( "NAME", typeof( string ) )
				, new tableStructure( RV_ORDER, typeof( decimal ) )
				, new tableStructure( "RV_START_DATE", typeof( DateTime ) )
				, new tableStructure( "RV_END_DATE", typeof( DateTime ) )
			};
		#endregion

		#endregion


		#region Загальнi мої константи

		/// <summary>
		/// {0} is replaced by the database path passed to Init.
		/// </summary>
		private const string CONNECTION_STRING =
			"Provider=Microsoft.Jet.OLEDB.4.0;Password=\"\";Data Source={0}";

		private const string LM_ATTRIBUTES = "LM_ATTRIBUTES";
		/// <summary>
		/// Tables that checkIntegrity skips in its per-table count(*) probe. includeInCache matches
		/// names against this list with a case-sensitive String.Compare.
		/// </summary>
		private readonly string[] exclusions = new string[]{
				  "CL_STATE"
				, "SUBJ_CG_REF_CODES"
				, "DOCUMENT_TYPES"
				, "ACTIVITY_KINDS"
				, "OLF_TYPES"
				, "OWN_TYPE"
				, "OWN_TYPES"
				, "FIN_REPORT_PARAM"
			};

		/// <summary>
		/// Bookkeeping table with one row per cache table, holding its CACHE_ID, PK_NAME and
		/// CHILD_ID. It is keyed on TABLE_NAME, so Rows.Find can locate rows by name.
		/// </summary>
		private const string CACHE_TABLES = "CACHE_TABLES";
		private const string TABLE_NAME = "TABLE_NAME";
		private const string ATU_TABLE_NAME = "ATU";
		private const string DOMAIN_DICT_TABLE_NAME = "CG_REF_CODES";
		private const string ACTIVITY_KIND_TABLE_NAME = "ACTIVITY_KIND";

		/// <summary>
		/// Callers pass "?" for {0}, so the id is bound as a positional OLE DB parameter.
		/// </summary>
		private const string OlfSelectCodeByIdQuery = "SELECT ABBREVIATION FROM CG_REF_CODES WHERE DOMAIN_NAME = 'OLF_TYPE' AND ID = {0}";
		/// <summary>
		/// The domain name is formatted into the SQL text. The shown callers pass the constants
		/// OWN_TYPE, ACTIVITY_KIND, CL_STATE and FIN_REPORT_PARAM.
		/// </summary>
		private const string DomainQuery1 = "SELECT * FROM CG_REF_CODES WHERE DOMAIN_NAME = '{0}'";
		/// <summary>
		/// Parameterised form used by createDomainAdapter. OleDb binds ? markers by position, not
		/// by name.
		/// </summary>
		private const string DomainQuery = "SELECT * FROM CG_REF_CODES WHERE DOMAIN_NAME = ?";
		private const string CacheIdQuery = "SELECT CACHE_ID FROM CACHE_TABLES WHERE TABLE_NAME = '{0}'";
		private const string DeleteDomainQuery = "DELETE FROM CG_REF_CODES WHERE DOMAIN_NAME = '{0}'";
		private const string InsertDomainQuery = "INSERT INTO CG_REF_CODES (ID, DOMAIN_NAME, ABBREVIATION, NAME, RV_START_DATE, HIGH_VALUE)"
			+ " VALUES (@ID, @DOMAIN_NAME, @ABBREVIATION, @NAME, @RV_START_DATE, @HIGH_VALUE)";

		/// <summary>
		/// Column names shared by the ATU schema and CACHE_TABLES.
		/// </summary>
		private const string CACHE_ID = "CACHE_ID";
		private const string CHILD_ID = "CHILD_ID";
		/// <summary>
		/// Manifest resource holding the empty template database that createDatabase copies. The
		/// name must match the embedded resource exactly, or GetManifestResourceStream returns
		/// null.
		/// </summary>
		private const string CACHE_RESOURCE_NAME = "Mileren.Edr.Client.Cache.empty.mdb";

		private const string RV_ORDER = "SORT_ORDER";
		private const string OWN_TYPE = "OWN_TYPE";
		// Колонка в таблицях для таблиць зі структурои КЛАСИФ_ОБ`ЄКТ
		private const string exclCol = "OLD_ID";

		/// <summary>
		/// checkError turns an OleDbException that matches both this source and
		/// jetNoSuchTableHResult into ClientCacheException. Every other error is rethrown
		/// unchanged.
		/// </summary>
		private const string jetSourceString = "Microsoft JET Database Engine";
		private const int jetNoSuchTableHResult = -2147217865;

		#endregion

		#region Für Variablen
		/// <summary>
		/// All data state is static and set by Init, so every ClientCache call shares this one
		/// OleDbConnection and one DataBaseUtils.
		/// </summary>
		private static string MdbPath;
		private static OleDbConnection localConn;
		private static DataBaseUtils dbUtils;
		private static ClientCache instance = null;
		/// <summary>
		/// Latest snapshot of CACHE_TABLES, loaded through getCacheTables and keyed on TABLE_NAME.
		/// </summary>
		private static DataSet cacheTables;

		/// <summary>
		/// Each add and remove accessor is marked Synchronized, so it locks the instance while
		/// combining delegates. The Fire* helpers raise the events.
		/// </summary>
		private EventHandler CacheBeginWork_hdl;
		public event EventHandler CacheBeginWork
		{
			[MethodImpl( MethodImplOptions.Synchronized )]
			add
			{
				CacheBeginWork_hdl += value;
			}
			[MethodImpl( MethodImplOptions.Synchronized )]
			remove
			{
				CacheBeginWork_hdl -= value;
			}
		}

		private EventHandler CacheProgress_hdl;
		public event EventHandler CacheProgress
		{
			[MethodImpl( MethodImplOptions.Synchronized )]
			add
			{
				CacheProgress_hdl += value;
			}
			[MethodImpl( MethodImplOptions.Synchronized )]
			remove
			{
				CacheProgress_hdl -= value;
			}
		}
		private EventHandler CacheDoneWork_hdl;
		public event EventHandler CacheDoneWork
		{
			[MethodImpl( MethodImplOptions.Synchronized )]
			add
			{
				CacheDoneWork_hdl += value;
			}
			[MethodImpl( MethodImplOptions.Synchronized )]
			remove
			{
				CacheDoneWork_hdl -= value;
			}
		}
		#endregion

		#region Fürconstructor

		/// <summary>
		/// Private, so the only instance comes from the Instance property.
		/// </summary>
		private ClientCache()
		{
		}
		#endregion

		#region Für Eigenschaften
		/// <summary>
		/// Creates the instance on first access. Init must still be called separately, because the
		/// connection lives in static fields.
		/// </summary>
		public static ClientCache Instance
		{
			get
			{
				if( instance == null )
					instance = new ClientCache();
				return instance;
			}
		}
		#endregion

		#region Für öffentliche Funktionen
		/// <summary>
		/// Refreshes the ACTIVITY_KIND domain from the web service when the server's cache id is
		/// not positive or differs from the locally recorded one.
		/// </summary>
		public void Synchronize()
		{
			UpdateActivityKinds();
		}

		/// <summary>
		/// Returns the ABBREVIATION of the OLF_TYPE row with the given ID, taken from the first
		/// column of the first row. Returns String.Empty when the cache is broken or no row
		/// matches. The id is bound as Currency, so it has to convert to a number, for example
		/// "12".
		/// </summary>
		public string GetOlfCodeById(string id)
		{
			DataTable dtFormOwn = new DataTable();
			string olfCodeById = String.Empty;

			if (cacheBroken)
				return String.Empty;

			FireCacheBeginWork();
			openConnection();
			try
			{
				OleDbDataAdapter olfDA = new OleDbDataAdapter(String.Format(OlfSelectCodeByIdQuery, "?"), localConn);
				olfDA.SelectCommand.Parameters.Add("ID", OleDbType.Currency).Value = id;
				FillData(olfDA, dtFormOwn);
				FireCacheProgress();
				if(dtFormOwn.Rows.Count > 0 && dtFormOwn.Rows[0].ItemArray.Length > 0)
					olfCodeById = dtFormOwn.Rows[0].ItemArray[0].ToString();
			}
			finally
			{
				closeConnection();
				FireCacheDoneWork();
			}
			return olfCodeById;
		}

		/// <summary>
		/// Returns the cached OWN_TYPE domain rows keyed on ID. An empty cache is returned as is,
		/// with no reload from the server.
		/// </summary>
		public DataTable GetOwnTypes()
		{
			DataTable dt = new DataTable();

			if(cacheBroken)
				return dt;

			FireCacheBeginWork();
			openConnection();
			try
			{

				FillData(new OleDbDataAdapter(String.Format(DomainQuery1, OWN_TYPE), localConn), dt);
				FireCacheProgress();
				// Fill adds no key here, so ID is made the key, which lets callers use Rows.Find.
				if(dt.PrimaryKey == null || dt.PrimaryKey.Length == 0)
					dt.PrimaryKey = new DataColumn[]{ dt.Columns["ID"] };
			}
			finally
			{
				closeConnection();
				FireCacheDoneWork();
			}
			return dt;
		}

		/// <summary>
		/// Reads ATU rows filtered by any combination of parent id, level and object type. The
		/// WHERE text and positional parameters are built together in one fixed order. When the
		/// loaded columns don't match atuTableStructure, the ATU table is recreated and read again.
		/// When the filtered result is empty, rows matching the same filter are deleted and the
		/// table is saved through a command builder.
		/// </summary>
		public DataTable GetAtu( string parentId, string level, string type )
		{
			DataTable res = null;
			if( cacheBroken )
				return res;

			DataSet atuDS = new DataSet();
			openConnection();
			try
			{
				string filterClause = "";
				OleDbDataAdapter atuDA = new OleDbDataAdapter( "", localConn );
				// The adapter starts with empty SQL. The builder attached to it learns the final
				// SELECT only when RefreshSchema runs further down.
				OleDbCommandBuilder atuCB = new OleDbCommandBuilder( atuDA );
				string select_filter = String.Empty;

				long pId;
				// The parent filter applies only to a positive integer id. For example, "0", "-5"
				// and "abc" all leave the parent unfiltered.
				if (!String.IsNullOrEmpty(parentId) && Int64.TryParse(parentId, out pId) && pId > 0)
				{
					// фильтр для округов происходит по столбцу ATU_ATU_ID
					filterClause += " WHERE ATU_ATU_ID = ?";
					select_filter = "ATU_ATU_ID = {0}";
					// Parameters are added in the same order as their ? markers in filterClause
					// (parent, then level, then type) because OleDb binds by position.
					atuDA.SelectCommand.Parameters.Add( "ATU_ATU_ID", OleDbType.Currency );
					atuDA.SelectCommand.Parameters["ATU_ATU_ID"].Value = parentId;
				}

				if( !String.IsNullOrEmpty( level ) )
				{
					// Contains("WHERE") decides whether this condition opens the clause or joins
					// it with AND.
					if(filterClause.Contains("WHERE"))
						filterClause += " AND ATU_LEVEL = ?";
					else
						filterClause += " WHERE ATU_LEVEL = ?";

					atuDA.SelectCommand.Parameters.Add( "ATU_LEVEL", OleDbType.Currency );
					atuDA.SelectCommand.Parameters["ATU_LEVEL"].Value = level;
				}

				if( !String.IsNullOrEmpty( type ) )
				{
					if(filterClause.Contains("WHERE"))
						filterClause += " AND ATU_OBJ_TYPE = ?";
					else
						filterClause += " WHERE ATU_OBJ_TYPE = ?";

					atuDA.SelectCommand.Parameters.Add( "ATU_OBJ_TYPE", OleDbType.Currency );
					atuDA.SelectCommand.Parameters["ATU_OBJ_TYPE"].Value = type;
				}

				// For example, parentId "7" and level "2" give SELECT * FROM ATU WHERE ATU_ATU_ID
				// = ? AND ATU_LEVEL = ?.
				atuDA.SelectCommand.CommandText = ATUUnitsQuery + filterClause;

				FillData( atuDA, atuDS, ATU_TABLE_NAME );
				#region обработка несоответсвия структр таблиц в кеше и в справочнике
				res = atuDS.Tables[0];
				// A schema mismatch drops and recreates ATU through createAtuTable, so the second
				// Fill returns no rows.
				if( !checkAtuStructure( res ) )
				{
					recreateAtu();
					atuDS.Clear();

					FillData( atuDA, atuDS, ATU_TABLE_NAME );
					res = atuDS.Tables[0];
				}
				#endregion

				// select_filter repeats only the parent condition as a DataTable.Select
				// expression, for example "ATU_ATU_ID = 7". The other filters were already applied
				// by the SQL.
				int selResultCount = -1;
				if( String.IsNullOrEmpty( select_filter ) )
					selResultCount = res.Select().Length;
				else
					selResultCount = res.Select( string.Format( select_filter, parentId ) ).Length;

				if( selResultCount == 0 )
				{
					// LoadDataRow fills by position and expects twelve values ending with
					// ATU_CODE, so the column is added if the loaded table lacks it.
					if( !res.Columns.Contains( "ATU_CODE" ) )
						res.Columns.Add( "ATU_CODE", typeof( string ) );

					FireCacheBeginWork();
					try
					{
						DataTable tmp = new DataTable();

						FireCacheProgress();
						foreach( DataRow row in tmp.Rows )
						{
							res.LoadDataRow( new object[]{
								  row["ATU_OBJ_STATUS"]
								, row["AN_AN_ID"]
								, row["NAME"]
								, row[CACHE_ID]
								, row["ATU_ID"]
								, row["ATU_LEVEL"]
								, row[CHILD_ID]
								, row["ATU_ATU_ID"]
								, row["ATU_OBJ_TYPE"]
								, row["DATE2"]
								, row["DATE1"]
								, row["ATU_CODE"]
							}, false );
							FireCacheProgress();
						}

						// Создаём шаблон для удаления строк в кеше по критерию атрибутов запроса
						#region
						OleDbCommand cmdDel =
							new OleDbCommand( "DELETE FROM " + ATU_TABLE_NAME + filterClause, localConn );
						// Copies each select parameter into the delete command in the same order,
						// with the same name and type. The DELETE therefore targets exactly the
						// rows the select filtered on. Values are set again from the method
						// arguments.
						for( int i = 0; i < atuDA.SelectCommand.Parameters.Count; i++ )
						{
							OleDbParameter param = atuDA.SelectCommand.Parameters[i];
							cmdDel.Parameters.Add( param.ParameterName,
								param.OleDbType, param.Size, param.SourceColumn );

							if( param.ParameterName == "ATU_ATU_ID" )
								cmdDel.Parameters[param.ParameterName].Value = parentId;
							else if( param.ParameterName == "ATU_LEVEL" )
								cmdDel.Parameters[param.ParameterName].Value = level;
							else if( param.ParameterName == "ATU_OBJ_TYPE" )
								cmdDel.Parameters[param.ParameterName].Value = type;

							FireCacheProgress();

						}
						#endregion

						// Удаляем строки, которые будут сменены на полученные из вне
						ExecuteNonQuery( cmdDel );

						// Regenerates the builder's commands against the current SELECT text, not
						// the empty text the adapter was created with.
						atuCB.RefreshSchema();
						atuDA.InsertCommand = atuCB.GetInsertCommand();
						atuDA.UpdateCommand = atuCB.GetUpdateCommand();
						atuDA.DeleteCommand = atuCB.GetDeleteCommand();

						// Rows loaded with acceptChanges false stay in the Added state, so Update
						// writes them as INSERTs.
						UpdateData( atuDA, atuDS, ATU_TABLE_NAME );
					}
					finally
					{
						FireCacheDoneWork();
					}
				}
			}
			finally
			{
				closeConnection();
			}
			return res;
		}

		/// <summary>
		/// Walks from one ATU row up through its ancestors. Each pass reads the row whose ATU_ID
		/// equals the current id, copies it into res, and moves on to its ATU_ATU_ID, stopping at
		/// DBNull or a missing row. For example, 42 with parent 7, whose parent is null, yields
		/// rows 42 and 7. Returns null when even the first id is not cached.
		/// </summary>
		public DataTable GetAtu(double atuId)
		{
			if( cacheBroken )
				return null;

			DataTable res = null;
			openConnection();
			try
			{
				string sqlSelect = "SELECT * FROM " + ATU_TABLE_NAME + " where atu_id = ?";
				OleDbCommand cmdSelSingleRecord = localConn.CreateCommand();
				cmdSelSingleRecord.CommandText = sqlSelect;
				cmdSelSingleRecord.Parameters.Add( "ATU_ID", OleDbType.Currency ).Value = atuId;
				res = new DataTable( ATU_TABLE_NAME );
				// Makes sure the ATU table exists before FillSchema reads its layout.
				checkAtuTable();
				OleDbDataAdapter atuDA = new OleDbDataAdapter( cmdSelSingleRecord );
				// Gives res the table's columns and its ATU_ID key, so reader values can be copied
				// by column name and later merges match on the key.
				atuDA.FillSchema( res, SchemaType.Source );
				for( ; ; )
				{
					OleDbDataReader newAtuIdReader = cmdSelSingleRecord.ExecuteReader();
					if( !newAtuIdReader.Read() )
						break;	// в локальном кеше нет такого кода

					DataRow newAtuIdRow = res.NewRow();
					foreach( DataColumn col in res.Columns )
					{
						newAtuIdRow[col.ColumnName] = newAtuIdReader[col.ColumnName];
					}
					// Closed before the next pass executes the same command again on the shared
					// connection.
					newAtuIdReader.Close();
					res.Rows.Add( newAtuIdRow );

					if( newAtuIdRow["ATU_ATU_ID"] == DBNull.Value )
						break;
					else
						cmdSelSingleRecord.Parameters["ATU_ID"].Value = newAtuIdRow["ATU_ATU_ID"];
				}
			}
			finally
			{
				closeConnection();
			}
			if( res != null && res.Rows.Count == 0 )
				return null;
			return res;
		}

		/// <summary>
		/// Runs the same ancestor walk as the numeric overload, but finds the starting row by NAME
		/// using a BSTR parameter. When several rows share the name, only the first row the reader
		/// returns is used.
		/// </summary>
		public DataTable GetAtu(string atuId)
		{
			if( cacheBroken )
				return null;

			DataTable res = null;
			openConnection();
			try
			{
				string sqlSelect = "SELECT * FROM " + ATU_TABLE_NAME + " where name = ?";
				OleDbCommand cmdSelSingleRecord = localConn.CreateCommand();
				cmdSelSingleRecord.CommandText = sqlSelect;
				// Despite the parameter name, the first lookup here is by NAME; later iterations
				// look up the parent's numeric ATU_ATU_ID by ATU_ID.
				cmdSelSingleRecord.Parameters.Add( "ATU_ID", OleDbType.BSTR ).Value = atuId;
				res = new DataTable( ATU_TABLE_NAME );
				checkAtuTable();
				OleDbDataAdapter atuDA = new OleDbDataAdapter( cmdSelSingleRecord );
				atuDA.FillSchema( res, SchemaType.Source );
				for( ; ; )
				{
					OleDbDataReader newAtuIdReader = cmdSelSingleRecord.ExecuteReader();
					if( !newAtuIdReader.Read() )
						break;	// в локальном кеше нет такого кода

					DataRow newAtuIdRow = res.NewRow();
					foreach( DataColumn col in res.Columns )
					{
						newAtuIdRow[col.ColumnName] = newAtuIdReader[col.ColumnName];
					}
					newAtuIdReader.Close();
					res.Rows.Add( newAtuIdRow );

					if( newAtuIdRow["ATU_ATU_ID"] == DBNull.Value )
						break;
					else
					{
						// Switching CommandText and OleDbType in place keeps the single parameter,
						// which from here on carries the parent id as Currency.
						cmdSelSingleRecord.CommandText = "SELECT * FROM " + ATU_TABLE_NAME + " where atu_id = ?";
						cmdSelSingleRecord.Parameters["ATU_ID"].OleDbType = OleDbType.Currency;
						cmdSelSingleRecord.Parameters["ATU_ID"].Value = newAtuIdRow["ATU_ATU_ID"];
					}
				}
			}
			finally
			{
				closeConnection();
			}
			if( res != null && res.Rows.Count == 0 )
				return null;
			return res;
		}

		/// <summary>
		/// Recreates ATU when counting its rows fails, whether as a raw OleDbException or as the
		/// ClientCacheException that ExecuteScalar raises for a missing Jet table. It also
		/// recreates ATU when CACHE_TABLES has no ATU row. Recreation discards every cached ATU
		/// row.
		/// </summary>
		private void checkAtuTable()
		{
			try
			{
				ExecuteScalar( new OleDbCommand( "select count(*) from " + ATU_TABLE_NAME, localConn ) );
			}
			catch( OleDbException )
			{
				createAtuTable();
			}
			catch( ClientCacheException )
			{
				createAtuTable();
			}
			// getCacheTables keys the snapshot on TABLE_NAME, so Find can look it up by table
			// name.
			DataSet ctDS = getCacheTables( new OleDbDataAdapter( "select * from " + CACHE_TABLES, localConn ) );
			if( ctDS.Tables[0].Rows.Find( ATU_TABLE_NAME ) == null )
				createAtuTable();
		}

		private static void recreateAtu()
		{
			createAtuTable();
		}

		/// <summary>
		/// Returns false as soon as any name from atuTableStructure is missing. Extra columns and
		/// differing column types pass.
		/// </summary>
		private static bool checkAtuStructure( DataTable result )
		{
			bool res = true;

			foreach( tableStructure structInfo in atuTableStructure )
			{
				res = result.Columns.Contains( structInfo.columnName );
				if( !res )
					return false;
			}

			return res;
		}

		/// <summary>
		/// Builds the display chain for parameters["ATU_ID"]. A double value uses the numeric
		/// lookup, and any other value uses its ToString as a name, so a null value throws there.
		/// Rows are then written in ascending ATU_LEVEL into a table with columns ID, ATU_TYPE,
		/// ATU_NAME, ATU_LEVEL, ATU_ATU_ID and ATU_CODE. With no chain, that table comes back with
		/// no rows.
		/// </summary>
		public DataTable GetAtuHierarhy( ParamCollection parameters )
		{
			FireCacheBeginWork();
			try
			{
				// The first row comes from the NAME lookup, or from the id lookup when ATU_ID holds
				// a numeric id; each ancestor is then loaded by numeric id and merged in. A missing
				// ancestor discards the whole chain, so the result has no rows.
				object atuId = parameters["ATU_ID"].Value;
				DataTable atu = atuId is double ? GetAtu( (double) atuId ) : GetAtu( atuId.ToString() );
				// В полученном дереве есть выбранный элемент, а вышестоящие элементы вплоть до верхнего
				// добавляются ниже
				if( atu != null && atu.Rows.Count > 0 )
				{
					// Parent ids travel as double?, with null marking the root.
					double? parentId = atu.Rows[0]["ATU_ATU_ID"] == DBNull.Value ? (double?) null
						: Convert.ToDouble( atu.Rows[0]["ATU_ATU_ID"] );

					// В цикле производим поиск вышестоящих элементов, путем обращения к кешу, пока не
					// дойдём до верхнего уровня
					while( parentId != null )
					{
						// GetAtu(double) returns this parent together with all of its ancestors.
						// Merge matches rows on the ATU_ID key from FillSchema, so ancestors seen
						// again in later passes update existing rows instead of adding copies.
						DataTable parentRow = GetAtu( (double) parentId );
						if( parentRow == null || parentRow.Rows.Count == 0 )
						{
							atu = null;
							break;
						}

						parentId = parentRow.Rows[0]["ATU_ATU_ID"] == DBNull.Value ? (double?) null
							: Convert.ToDouble( parentRow.Rows[0]["ATU_ATU_ID"] );
						atu.Merge( parentRow );
					}
				}

				// В полученном в результате запроса дереве не хватает поля для описания типа - округ
				// или населённый пункт - а также поле кода АТУ
				DataTable parents = new DataTable( ATU_TABLE_NAME );
				parents.Columns.Add( "ID", typeof( double ) );
				parents.Columns.Add( "ATU_TYPE", typeof( double ) );
				parents.Columns.Add( "ATU_NAME", typeof( string ) );
				parents.Columns.Add( "ATU_LEVEL", typeof( double ) );
				parents.Columns.Add( "ATU_ATU_ID", typeof( double ) );
				parents.Columns.Add( "ATU_CODE", typeof( string ) );

				// заполняем DataTable элементами необходимыми для отображения в дереве АТУ
				// поле ATU_LEVEL является целым неотрицательным числом
				if( atu != null && atu.Rows.Count > 0 )
				{
					// Sorting the default view makes DefaultView[i] walk from the lowest level
					// upwards.
					atu.DefaultView.Sort = "ATU_LEVEL";

					// i advances only when a real row is written. If the current row's level
					// exceeds the number of rows emitted so far, a placeholder holding only that
					// count as ATU_LEVEL is emitted first. For example, levels 2 and 3 produce a
					// placeholder at level 1, then the level 2 row, then the level 3 row.
					for( int i = 0; i < atu.Rows.Count; )
					{
						DataRowView currentAtuRow = atu.DefaultView[i];
						DataRow newRow = parents.NewRow();
						parents.Rows.Add( newRow );

						// The decimal cast matches how a Jet MONEY column, the type ATU_LEVEL is
						// created with, loads. Another column type would make the cast throw.
						if( (decimal) currentAtuRow["ATU_LEVEL"] > parents.Rows.Count )
							// для выставления неопределённой структуры, когда например нет области
							newRow["ATU_LEVEL"] = parents.Rows.Count;
						else
						{
							ConvertDataRowDecimalToDouble( currentAtuRow.Row, newRow, "ATU_ID", "ID" );
							ConvertDataRowDecimalToDouble( currentAtuRow.Row, newRow, "ATU_OBJ_TYPE", "ATU_TYPE" );
							ConvertDataRowDecimalToDouble( currentAtuRow.Row, newRow, "ATU_LEVEL", "ATU_LEVEL" );
							ConvertDataRowDecimalToDouble( currentAtuRow.Row, newRow, "ATU_ATU_ID", "ATU_ATU_ID" );

							newRow["ATU_NAME"] = currentAtuRow["NAME"];
							newRow["ATU_CODE"] = currentAtuRow["ATU_CODE"];
							i++;
						}
					}
					return parents;
				}

				FireCacheProgress();
				return parents;
			}
			finally
			{
				FireCacheDoneWork();
			}
		}

		// конвертация decimal в double
		private void ConvertDataRowDecimalToDouble( DataRow sourceRow, DataRow targetRow, string sourceField,
			string targetField )
		{
			if( sourceRow[sourceField] == DBNull.Value )
				targetRow[targetField] = DBNull.Value;
			else
				targetRow[targetField] = Convert.ToDouble( sourceRow[sourceField] );
		}

		/// <summary>
		/// Оновлення ідентифікатора кешу таблиці в обліковій таблиці кешу
		/// </summary>
		/// <param name="cacheTableName"></param>
		/// <param name="id"></param>
		private void UpdateLocalCacheId( string cacheTableName, int id )
		{
			DataTable existAK = new DataTable();
			openConnection();
			bool exist = false;
			try
			{
				FillData( new OleDbDataAdapter( string.Format( "SELECT * FROM {0} WHERE TABLE_NAME='{1}'",
					CACHE_TABLES, ACTIVITY_KIND_TABLE_NAME ), localConn ), existAK );
				FireCacheProgress();

				exist = existAK.Rows.Count > 0 && existAK.Rows[0].ItemArray.Length > 0;
				OleDbCommand cmd;
				if( !exist )
				{
					cmd = new OleDbCommand( string.Format( "INSERT INTO {0} (TABLE_NAME, CACHE_ID, PK_NAME) VALUES ('{1}', {2}, '{3}')",
								CACHE_TABLES, cacheTableName, id, "ak_id" ), localConn );
				}
				else
				{
					cmd = new OleDbCommand( string.Format( "UPDATE {0} SET CACHE_ID={1}, PK_NAME='{2}' WHERE TABLE_NAME='{3}'",
						CACHE_TABLES, id, "ak_id", cacheTableName ), localConn );
				}
				// Only the side effect matters here, since neither statement returns a result set.
				ExecuteScalar( cmd );
			}
			finally
			{
				closeConnection();
			}
		}

		/// <summary>
		/// Reads CACHE_ID for the named table from CACHE_TABLES, returning 0 when no row matches.
		/// The value goes through ToString and Double.Parse and is then truncated toward zero, for
		/// example 15.9 becomes 15. A DBNull CACHE_ID makes Double.Parse throw.
		/// </summary>
		private int GetLocalCacheId( string cacheTableName )
		{
			DataTable existAK = new DataTable();
			int res = 0;
			openConnection();
			try
			{
				FillData( new OleDbDataAdapter( string.Format( CacheIdQuery, cacheTableName ), localConn ), existAK );
				FireCacheProgress();

				if( existAK.Rows.Count > 0 && existAK.Rows[0].ItemArray.Length > 0 )
					res = (int) Double.Parse( existAK.Rows[0].ItemArray[0].ToString() );
			}
			finally
			{
				closeConnection();
			}
			return res;
		}

		/// <summary>
		/// When the server's id is not positive or differs from the local one, this method deletes
		/// the ACTIVITY_KIND rows from CG_REF_CODES. It then inserts every row of the server's
		/// TABLE table through InsertAK and records the new id last. For example, a local 0 (no
		/// record) against a server 5 triggers the refresh, while 5 against 5 skips it.
		/// </summary>
		private void UpdateActivityKinds()
		{
			try
			{
				int localCacheId = GetLocalCacheId( ACTIVITY_KIND_TABLE_NAME );
				int cacheId = WebService.WebServiceAdapter.Instance.GetActivityKindsCashId();
				if( cacheId <= 0 || cacheId != localCacheId )
				{
					DataSet ds = WebService.WebServiceAdapter.Instance.GetActivityKinds();
					if( ds.Tables.Count > 0 && ds.Tables.Contains( "TABLE" ) )
					{
						openConnection();
						// очищаем таблицу
						FillData( new OleDbDataAdapter( string.Format( DeleteDomainQuery, ACTIVITY_KIND_TABLE_NAME ),
							localConn ), new DataTable() );
						OleDbCommand insCmd = new OleDbCommand( InsertDomainQuery, localConn );
						foreach( DataRow row in ds.Tables["TABLE"].Rows )
						{
							InsertAK( insCmd, row );
						}
						// Recorded only after every insert has succeeded, so a failed insert
						// leaves the old id behind and the next Synchronize tries again.
						UpdateLocalCacheId( ACTIVITY_KIND_TABLE_NAME, cacheId );
					}
				}
			}
			finally
			{
				closeConnection();
			}
		}

		/// <summary>
		/// Rebuilds all six parameters for one server row. AK_ID goes to ID, CODE to ABBREVIATION,
		/// NAME to NAME, START_DATE to the start date and AK_AK_ID to HIGH_VALUE, and DOMAIN_NAME
		/// is fixed to ACTIVITY_KIND.
		/// </summary>
		private void InsertAK( OleDbCommand cmd, DataRow dr )
		{
			// The command is reused for every row, so the previous row's parameters are removed
			// before the new ones are added in positional order.
			cmd.Parameters.Clear();
			OleDbParameter param = new OleDbParameter();
			param.Direction = ParameterDirection.Input;
			param.ParameterName = "@ID";
			param.OleDbType = OleDbType.Currency;
			param.Value = dr["AK_ID"];
			cmd.Parameters.Add( param );

			param = new OleDbParameter();
			param.Direction = ParameterDirection.Input;
			param.ParameterName = "@DOMAIN_NAME";
			param.OleDbType = OleDbType.VarChar;
			param.Value = ACTIVITY_KIND_TABLE_NAME;
			cmd.Parameters.Add( param );

			param = new OleDbParameter();
			param.Direction = ParameterDirection.Input;
			param.ParameterName = "@ABBREVIATION";
			param.OleDbType = OleDbType.VarChar;
			param.Value = dr["CODE"];
			cmd.Parameters.Add( param );

			param = new OleDbParameter();
			param.Direction = ParameterDirection.Input;
			param.ParameterName = "@NAME";
			param.OleDbType = OleDbType.VarChar;
			param.Value = dr["NAME"];
			cmd.Parameters.Add( param );

			param = new OleDbParameter();
			param.Direction = ParameterDirection.Input;
			param.ParameterName = "@RV_START_DATE";
			param.OleDbType = OleDbType.DBDate;
			param.Value = dr["START_DATE"];
			cmd.Parameters.Add( param );

			param = new OleDbParameter();
			param.Direction = ParameterDirection.Input;
			param.ParameterName = "@HIGH_VALUE";
			param.OleDbType = OleDbType.Numeric;
			param.Value = dr["AK_AK_ID"];
			cmd.Parameters.Add( param );

			ExecuteScalar( cmd );
		}

		/// <summary>
		/// Returns activity kinds with ABBREVIATION renamed to CODE and HIGH_VALUE to PARENT_ID,
		/// and with DOMAIN_NAME removed.
		/// </summary>
		public DataTable GetActivityKinds()
		{
			FireCacheBeginWork();
			try
			{
				DataTable dt = new DataTable();
				if( cacheBroken )
					return dt;

				openConnection();
				try
				{
					FillData( new OleDbDataAdapter( string.Format( DomainQuery1, ACTIVITY_KIND_TABLE_NAME ),
									localConn ), dt );

					FireCacheProgress();
					// An empty cache is refilled from the server, whose column names (AK_ID, CODE,
					// AK_AK_ID) the rename block turns into the domain ones.
					if( dt.Rows.Count == 0 )
					{
						dt = dbUtils.GetActivityKinds();
						FireCacheProgress();

						DataColumnCollection dcc = dt.Columns;

						// An expression column, so every row reads the constant 'ACTIVITY_KIND'
						// without being assigned.
						dcc.Add( "DOMAIN_NAME", typeof( string ), "'ACTIVITY_KIND'" );
						dcc["AK_ID"].ColumnName = "ID";
						dcc["CODE"].ColumnName = "ABBREVIATION";
						if( dcc["START_DATE"] != null )
							dcc["START_DATE"].ColumnName = "RV_START_DATE";
						if( dcc["END_DATE"] != null )
							dcc["END_DATE"].ColumnName = "RV_END_DATE";
						// Completes the CG_REF_CODES layout. The sort order stays DBNull for
						// server rows.
						dcc.Add( RV_ORDER, typeof( decimal ) );
						dcc.Add( "HIGH_VALUE", typeof( string ) );

						foreach( DataRow row in dt.Rows )
						{
							// HIGH_VALUE holds the parent id as text. Rows without a parent keep
							// DBNull.
							if( row["AK_AK_ID"] != DBNull.Value )
								row["HIGH_VALUE"] = row["AK_AK_ID"].ToString();
						}

						dcc.Remove( "AK_AK_ID" );

						updateDomain( dt, ACTIVITY_KIND_TABLE_NAME );

						FireCacheProgress();
						if( dt.PrimaryKey == null || dt.PrimaryKey.Length == 0 )
							dt.PrimaryKey = new DataColumn[]{ dt.Columns["ID"] };
					}

					// These renames apply both to rows read from the cache and to the reshaped
					// server table. A table lacking ABBREVIATION, HIGH_VALUE or DOMAIN_NAME makes
					// these lines throw.
					dt.Columns["ABBREVIATION"].ColumnName = "CODE";
					dt.Columns["HIGH_VALUE"].ColumnName = "PARENT_ID";
					dt.Columns.Remove( "DOMAIN_NAME" );
				}
				finally
				{
					closeConnection();
				}
				return dt;
			}
			finally
			{
				FireCacheDoneWork();
			}
		}

		/// <summary>
		/// Returns the DOC_TYPE rows with the given ID, keyed on ID. The id is bound as Currency. A
		/// null or empty id, or a broken cache, returns an empty table with no columns and raises
		/// no events.
		/// </summary>
		public DataTable GetDocumentType( string docTypeId )
		{
			if( cacheBroken || string.IsNullOrEmpty( docTypeId ) )
				return new DataTable();

			FireCacheBeginWork();
			openConnection();
			try
			{
				DataSet ds = new DataSet();
				OleDbDataAdapter docTypeDA = new OleDbDataAdapter(
					string.Format( "select * from CG_REF_CODES where DOMAIN_NAME = '{0}' and ID = ?",
					"DOC_TYPE" ), localConn );
				docTypeDA.SelectCommand.Parameters.Add( "ID", OleDbType.Currency ).Value = docTypeId;
				FillData( docTypeDA, ds );

				FireCacheProgress();

				DataTable t = ds.Tables[0];
				if( t.PrimaryKey == null || t.PrimaryKey.Length == 0 )
					t.PrimaryKey = new DataColumn[]{ t.Columns["ID"] };
				return t;
			}
			finally
			{
				closeConnection();
				FireCacheDoneWork();
			}
		}

		/// <summary>
		/// Returns the cached CL_STATE domain keyed on ID. When it is empty, complementStruct gives
		/// the table the full domain layout and updateDomain runs for CL_STATE. The table returned
		/// is still the one read from the cache.
		/// </summary>
		public DataTable GetCountries()
		{
			DataTable dt = new DataTable();
			if( cacheBroken )
				return dt;

			FireCacheBeginWork();
			openConnection();
			try
			{

				FillData( new OleDbDataAdapter( string.Format( DomainQuery1, "CL_STATE" ), localConn ), dt );
				FireCacheProgress();
				if( dt.PrimaryKey == null || dt.PrimaryKey.Length == 0 )
					dt.PrimaryKey = new DataColumn[]{ dt.Columns["ID"] };
				if( dt.Rows.Count == 0 )
				{
					complementStruct( dt );
					FireCacheProgress();
					updateDomain( dt, "CL_STATE" );
					FireCacheProgress();
					if( dt.PrimaryKey == null || dt.PrimaryKey.Length == 0 )
						dt.PrimaryKey = new DataColumn[]{ dt.Columns["ID"] };
				}
			}
			finally
			{
				closeConnection();
				FireCacheDoneWork();
			}
			return dt;
		}

		/// <summary>
		/// Adds each domainTableStructure column the table lacks. Existing columns keep their
		/// current type, and a null table is ignored.
		/// </summary>
		private static void complementStruct( DataTable t )
		{
			if( t != null )
			{
				DataColumn col;
				foreach( tableStructure x in domainTableStructure )
				{
					col = t.Columns[x.columnName];
					if( col == null )
						t.Columns.Add( x.columnName, x.columnType );
				}
			}
		}

		/// <summary>
		/// Returns a table with the full CG_REF_CODES layout keyed on ID, or that table unchanged
		/// when the cache is broken. DOC_TYPE rows are read from the cache, and mergeDomains copies
		/// their values, except ABBREVIATION and SORT_ORDER, into any template rows with a matching
		/// ID.
		/// </summary>
		public DataTable GetDocumentTypes( string operationId )
		{
			FireCacheBeginWork();
			try
			{
				DataTable empty = new DataTable();
				complementStruct( empty );
				FireCacheProgress();
				if( empty.PrimaryKey == null || empty.PrimaryKey.Length == 0 )
					empty.PrimaryKey = new DataColumn[]{ empty.Columns["ID"] };

				if( cacheBroken )
					return empty;

				openConnection();
				try
				{
					DataTable domain = getDomainFromCache( "DOC_TYPE" );

					FireCacheProgress();

					if( domain.PrimaryKey == null || domain.PrimaryKey.Length == 0 )
						domain.PrimaryKey = new DataColumn[]{ domain.Columns["ID"] };

					mergeDomains( empty, domain, new string[]{"ABBREVIATION", RV_ORDER} );

					FireCacheProgress();
				}
				finally
				{
					closeConnection();
				}
				return empty;
			}
			finally
			{
				FireCacheDoneWork();
			}
		}

		/// <summary>
		/// Same template-and-merge sequence for SENDER_TYPE, copying every domain column. When the
		/// cached domain is empty, the table from updateDomain is used as the merge source instead.
		/// </summary>
		public DataTable GetSenderTypes( string operationId )
		{
			FireCacheBeginWork();
			try
			{

				DataTable empty = new DataTable();
				complementStruct( empty );
				FireCacheProgress();
				if( empty.PrimaryKey == null || empty.PrimaryKey.Length == 0 )
					empty.PrimaryKey = new DataColumn[]{ empty.Columns["ID"] };
				if( cacheBroken )
					return empty;

				openConnection();
				try
				{
					DataTable domain = getDomainFromCache( "SENDER_TYPE" );

					FireCacheProgress();

					if( domain.PrimaryKey == null || domain.PrimaryKey.Length == 0 )
						domain.PrimaryKey = new DataColumn[]{ domain.Columns["ID"] };

					if( domain.Rows.Count == 0 )
					{
						domain = updateDomain( null, "SENDER_TYPE" );
						FireCacheProgress();
					}
					mergeDomains( empty, domain );

					FireCacheProgress();
				}
				finally
				{
					closeConnection();
				}

				return empty;
			}
			finally
			{
				FireCacheDoneWork();
			}
		}

		/// <summary>
		/// Returns the cached rows for any domain name. An empty result is replaced by the table
		/// updateDomain returns for that name.
		/// </summary>
		public DataTable GetDomain( string domainName )
		{
			FireCacheBeginWork();
			openConnection();
			try
			{
				DataTable domain = getDomainFromCache( domainName );
				FireCacheProgress();

				if( domain.Rows.Count == 0 )
				{
					domain = updateDomain( null, domainName );
					FireCacheProgress();
				}
				return domain;
			}
			finally
			{
				closeConnection();
				FireCacheDoneWork();
			}

		}

		/// <summary>
		/// Returns the LM_ATTRIBUTES table, or null when the cache is broken. When the cached table
		/// is empty, it fetches constraints from dbUtils, recreates LM_ATTRIBUTES if the column
		/// counts differ, and copies the server column types onto the cached table. It then merges
		/// the server rows in and inserts each row through a generated INSERT.
		/// </summary>
		public DataTable GetConstraints()
		{
			FireCacheBeginWork();
			openConnection();
			try
			{
				DataSet cachedConstraints = new DataSet( LM_ATTRIBUTES );

				if( cacheBroken )
					return null;

				string sqlLmAttributes = "SELECT * FROM " + LM_ATTRIBUTES;

				OleDbDataAdapter da = new OleDbDataAdapter( sqlLmAttributes, localConn );
				FillData( da, cachedConstraints, LM_ATTRIBUTES );
				FireCacheProgress();

				// Merge matches tables by name, so the cached table must be named LM_ATTRIBUTES
				// before conTable is merged into it.
				cachedConstraints.Tables[0].TableName = LM_ATTRIBUTES;
				if( cachedConstraints.Tables[0].Rows.Count == 0 )
				{
					DataTable conTable = dbUtils.GetConstraints();
					FireCacheProgress();
					// A differing column count drops LM_ATTRIBUTES, recreates it from the server
					// columns with Jet types from getTypeBy, and registers it in CACHE_TABLES.
					if( conTable.Columns.Count != cachedConstraints.Tables[0].Columns.Count )
						createTableFrom( LM_ATTRIBUTES, conTable.Columns, true );

					// Перенос структуры колонок в кеширующую таблицу: смапить
					// тип колонки должным образом
					adjustStruct( conTable.Columns, cachedConstraints.Tables[0].Columns );
					// Перенос данных
					cachedConstraints.Merge( conTable );

					FireCacheProgress();
					// getInsertCommand throws if any column type is missing from types or the
					// table has a compound key.
					OleDbCommand insCmd = getInsertCommand( localConn, cachedConstraints.Tables[0] );
					foreach( DataRow row in cachedConstraints.Tables[0].Rows )
					{
						// заполняем параметры команды вставки
						foreach( DataColumn col in cachedConstraints.Tables[0].Columns )
						{
							// Parameters are found by column name, and columns without one are
							// skipped. Values still bind in the order the command added the
							// parameters.
							OleDbParameter param = insCmd.Parameters[col.ColumnName];
							if( param != null )
								param.Value = row[col];
						}

						// выполняем
						ExecuteNonQuery( insCmd );
						FireCacheProgress();
					}
				}
				return cachedConstraints.Tables[0];
			}
			finally
			{
				closeConnection();
				FireCacheDoneWork();
			}
		}
		#endregion

		#region Реализация
		/// <summary>
		/// Must run before any Instance method. It stores the path, builds the shared, still-closed
		/// connection and fetches DataBaseUtils. Calling it again replaces the connection used by
		/// all later calls.
		/// </summary>
		public static void Init( string localCachePath )
		{
			MdbPath = localCachePath;
			localConn = new OleDbConnection(
				string.Format( CONNECTION_STRING, localCachePath ) );
			dbUtils = DataBaseUtils.Instance;
		}

		#region Допоможення ініціації подій роботи
		/// <summary>
		/// Each Fire* helper invokes its handlers with this instance and EventArgs.Empty, and does
		/// nothing when there are no subscribers. Handlers run synchronously on the calling thread,
		/// so a handler that throws aborts the cache call that raised it.
		/// </summary>
		private void FireCacheProgress()
		{
			if( CacheProgress_hdl != null )
				CacheProgress_hdl( this, EventArgs.Empty );
		}

		private void FireCacheBeginWork()
		{
			if( CacheBeginWork_hdl != null )
				CacheBeginWork_hdl( this, EventArgs.Empty );
		}

		private void FireCacheDoneWork()
		{
			if( CacheDoneWork_hdl != null )
				CacheDoneWork_hdl( this, EventArgs.Empty );
		}
		#endregion

		private bool includeInCache( string tableName )
		{
			foreach( string curr in exclusions )
				if( String.Compare( tableName, curr ) == 0 )
					return false;
			return true;
		}

		/// <summary>
		/// Linear search of types under the chosen name kind, where the first match wins and an
		/// unknown name throws CriticalException. For example, System.Int64 under Framework gives
		/// Jet MONEY with OleDbType.BigInt.
		/// </summary>
		private static type_map getTypeBy( string typeName , typeNameKind nameKind )
		{
			string realName = "";
			for( int i = 0; i < types.Length; i++ )
			{
				switch( nameKind )
				{
					case typeNameKind.Framework:
						realName = types[i].typeName_int; break;
					case typeNameKind.Jet:
						realName = types[i].typeName_jet; break;
				}

				if( realName == typeName )
					return types[i];
			}

		    throw new CriticalException("невідомий тип '{0}'", typeName);
		}

		/// <summary>
		/// Формування тексту запиту, генерації і ініціалізації команди для вставлення в таблицю, 
		/// схема котрої описана в параметрі t
		/// </summary>
		/// <param name="cn">Connection for the command</param>
		/// <param name="t">Table for insert statement</param>
		/// <returns></returns>
		private static OleDbCommand getInsertCommand( OleDbConnection cn, DataTable t )
		{
			OleDbCommand cmd = new OleDbCommand( "", cn );
			int colCount = t.Columns.Count;

			if( t.PrimaryKey.Length > 1 )
				throw new BaseSystemException( "compound primary key isn't supported" );

			StringBuilder qry = new StringBuilder( "INSERT INTO [" + t.TableName + "] (" );
			StringBuilder values = new StringBuilder();
			for( int i = 0; i < colCount; i++ )
			{
				DataColumn col = t.Columns[i];
				OleDbType type = getTypeBy( col.DataType.ToString(), typeNameKind.Framework ).type_OleDb;
				OleDbParameter param = new OleDbParameter( col.ColumnName, type,
					col.MaxLength, col.ColumnName );
				cmd.Parameters.Add( param );
				qry.Append( " [" + param.ParameterName + "]" );
				if( i < colCount - 1 )
				{
					qry.Append( ", " );
					values.Append( "?, " );
				}
				else
				{
					qry.Append( ")" );
					values.Append( "?)" );
				}
			}

			qry.Append( " VALUES (" );
			qry.Append( values.ToString() );

			cmd.CommandText = qry.ToString();
			return cmd;
		}

		/// <summary>
		/// Формування тексту запиту, генерації і ініціалізації команди для оновлення таблиці
		/// </summary>
		/// <param name="cn">З'єднання для команди</param>
		/// <param name="t">Таблиця для вставки</param>
		/// <returns></returns>
		private static OleDbCommand getUpdateCommand( OleDbConnection cn, DataTable t )
		{
			OleDbCommand cmd = new OleDbCommand( "", cn );
			int colCount = t.Columns.Count;

			if( t.PrimaryKey == null || t.PrimaryKey.Length == 0 )
				throw new BaseSystemException( "missing primary key" );

			if( t.PrimaryKey.Length > 1 )
				throw new BaseSystemException( "compound primary key isn't supported" );

			DataColumn pkCol = t.PrimaryKey[0];
			OleDbType type = OleDbType.BigInt;
			OleDbParameter param = null;

			StringBuilder qry = new StringBuilder( "UPDATE [" + t.TableName + "] SET " );
			for( int i = 0; i < colCount; i++ )
			{
				DataColumn col = t.Columns[i];
				if( col == pkCol )
					continue;
				type = getTypeBy( col.DataType.ToString(), typeNameKind.Framework ).type_OleDb;
				param = new OleDbParameter( col.ColumnName, type,
					col.MaxLength, col.ColumnName );
				cmd.Parameters.Add( param );
				qry.Append( " [" + param.ParameterName + "] = ?" );
				if( i < colCount - 1 )
					qry.Append( ", " );
				else
					qry.Append( "" );
			}

			qry.Append( " WHERE [" + pkCol.ColumnName + "] = ?" );

			type = getTypeBy( pkCol.DataType.ToString(), typeNameKind.Framework ).type_OleDb;
			param = new OleDbParameter( pkCol.ColumnName, type,
				pkCol.MaxLength, pkCol.ColumnName );
			cmd.Parameters.Add( param );

			cmd.CommandText = qry.ToString();
			return cmd;
		}

		/// <summary>
		/// Формування тексту запиту, генерації і ініціалізації команди для видалення рядка в таблиці.
		/// Видаляти можна тільки по первинному ключу.
		/// </summary>
		/// <param name="cn">З'єднання для команди</param>
		/// <param name="t">Таблиця для вставки</param>
		/// <returns></returns>
		private static OleDbCommand getDeleteCommand( OleDbConnection cn, DataTable t )
		{
			OleDbCommand cmd = new OleDbCommand( "", cn );

			if( t.PrimaryKey == null || t.PrimaryKey.Length == 0 )
				throw new BaseSystemException( "missing primary key" );

			if( t.PrimaryKey.Length > 1 )
				throw new BaseSystemException( "compound primary key isn't supported" );

			DataColumn pkCol = t.PrimaryKey[0];

			string qry = "DELETE FROM [" + t.TableName + "] WHERE [" + pkCol.ColumnName + "] = ?";

			OleDbType type = getTypeBy( pkCol.DataType.ToString(), typeNameKind.Framework ).type_OleDb;
			OleDbParameter param = new OleDbParameter( pkCol.ColumnName, type,
					pkCol.MaxLength, pkCol.ColumnName );
			cmd.Parameters.Add( param );

			cmd.CommandText = qry;
			return cmd;
		}

		/// <summary>
		/// рутина для обработки одной объектной строки территории
		/// </summary>
		/// <param name="atuId">идентификатор родительской строки</param>
		/// <param name="cacheId">идентификатор сессии для полученных данных</param>
		/// <param name="childId">идентификатор изменения атрибутивной единицы для полученных данных
		/// </param>
		/// <returns>флаг, выражающий необходимость синхронизации верхних атрибутивных единиц</returns>
		private bool SyncATUUnit( long atuId, long cacheId, long childId )
		{
			// выделяем все записи атрибутивных единиц принадлежащих указанной родительской записи
			#region
			string parentIdName = atuId > 0 ? "ATU_ATU_ID = " + atuId.ToString()
				: "ATU_ATU_ID IS NULL";
			// parentIdName picks the children of atuId: 7 gives ATU_ATU_ID = 7, while zero or
			// negative gives ATU_ATU_ID IS NULL. The same text is reused below as a
			// DataTable.Select filter.
			OleDbDataAdapter da = new OleDbDataAdapter( "SELECT * FROM " + ATU_TABLE_NAME
				+ " WHERE " + parentIdName, localConn );
			DataSet ds = new DataSet();
			FillData( da, ds, ATU_TABLE_NAME );
			DataTable cachedAtu = ds.Tables[ATU_TABLE_NAME];
			#region обработка несоответсвия структр таблиц в кеше и в справочнике
			// A schema mismatch recreates ATU empty, so the second read returns nothing and the
			// method returns true.
			if( !checkAtuStructure( cachedAtu ) )
			{
				recreateAtu();

				ds.Clear();
				FillData( da, ds, ATU_TABLE_NAME );
				cachedAtu = ds.Tables[ATU_TABLE_NAME];
			}
			#endregion
			#endregion

			// если выделенных записей нет, то возвращаемся
			if( cachedAtu.Rows.Count == 0 )
				return true;

			// загрузить изменения
			if( cachedAtu.PrimaryKey.Length == 0 )
				cachedAtu.PrimaryKey = new DataColumn[]{ cachedAtu.Columns["ATU_ID"] };

			DataTable tmp = new DataTable();
			if( tmp.Rows.Count > 0 )
			{
				foreach( DataRow newRow in tmp.Rows )
				{
					// если есть изменения, синхронизируем
					DataRow oldRow = cachedAtu.Rows.Find( newRow["ATU_ID"] );
					if( oldRow != null && oldRow[CHILD_ID] != DBNull.Value )
					{
						if( Convert.ToInt64( newRow[CHILD_ID] ) > Convert.ToInt64( oldRow[CHILD_ID] )
							&& !SyncATUUnit( Convert.ToInt64( newRow["ATU_ID"] ),
							cacheId, childId))
							return false;
					}

					/*объект будет вставлен без проверок*/
					cachedAtu.LoadDataRow( new object[]{
						newRow["ATU_OBJ_STATUS"]
						, newRow["AN_AN_ID"]
						, newRow["NAME"]
						, newRow[CACHE_ID]
						, newRow["ATU_ID"]
						, newRow["ATU_LEVEL"]
						, newRow[CHILD_ID]
						, newRow["ATU_ATU_ID"]
						, newRow["ATU_OBJ_TYPE"]
						, newRow["DATE2"]
						, newRow["DATE1"]
						, newRow["ATU_CODE"]
					}, false );

					/*строку, изменённую через синхронизацию необходимо записать в БД*/
					OleDbCommandBuilder atuCB = new OleDbCommandBuilder( da );
					atuCB.RefreshSchema();
					da.InsertCommand = atuCB.GetInsertCommand();
					da.UpdateCommand = atuCB.GetUpdateCommand();
					da.DeleteCommand = atuCB.GetDeleteCommand();

					UpdateData( da, cachedAtu );
				}
			}

			//проверка, не изменилось ли количество записей в кеширующем справочнике
			DataRow[] clAtu = cachedAtu.Select( parentIdName );
			int cnt = 0;
			int localCount = clAtu.Length - cnt;

			if( localCount == 0 )
				return true;

			/*если связанных записей в кеше больше чем на сервере, то необходимо опросить каждую 
			ячейку, и определить не изменилась ли она*/
			if( localCount > 0 )
			{
				foreach( DataRow localAtu in cachedAtu.Rows )
				{
					if( localCount == 0 )
						return true;
				}
				return true;
			}
			//иначе количество  всетаки отличаетя, а значит нужно только сбросить кеш и получить всё заново
			else
				execDdl( "delete from atu where " + parentIdName );

			return true;
		}

		/// <summary>
		/// Linear, case-insensitive search over the string form of pkName. Returns the first match,
		/// or null when none is found.
		/// </summary>
		private DataRow FindRow( DataTable t, string pkValue, string pkName )
		{
			foreach( DataRow curr in t.Rows )
			{
				if( curr[pkName] != null && String.Compare( curr[pkName].ToString(), pkValue, true ) == 0 )
					return curr;
			}
			return null;
		}


		/// <summary>
		/// Routed through ExecuteNonQuery, so a Jet missing-table error surfaces as
		/// ClientCacheException. That is why DROP callers catch both exception types.
		/// </summary>
		private static int execDdl( string ddl_text )
		{
			return ExecuteNonQuery( new OleDbCommand( ddl_text, localConn ) );
		}

		/// <summary>
		/// TABLE_NAME is created as the key, which getCacheTables and the Rows.Find lookups depend
		/// on.
		/// </summary>
		private static void createCacheTables()
		{
			execDdl( "CREATE TABLE " + CACHE_TABLES
				+ " ( TABLE_NAME TEXT PRIMARY KEY, CACHE_ID CURRENCY, PK_NAME TEXT, CHILD_ID CURRENCY )" );
		}

		/// <summary>
		/// Формування рядка запиту створення таблиці, за інформацією про структуру зі спеціального масиву
		/// </summary>
		/// <param name="tableName">Table name to create</param>
		/// <param name="tblStruct">Structure of columns</param>
		/// <returns></returns>
		private static string getCreateTableStmt( string tableName, tableStructure[] tblStruct )
		{
			StringBuilder qry = new StringBuilder( "CREATE TABLE " + tableName + " ( " );
			foreach( tableStructure curr in tblStruct )
				qry.AppendFormat( "{0} {1}{2}, ",
					curr.columnName,
					getTypeBy( curr.columnType.ToString(), typeNameKind.Framework ).typeName_jet,
					curr.primaryKey ? " PRIMARY KEY" : string.Empty );

			// Strips the trailing ", " left by the last column.
			qry.Remove( qry.Length - 2, 2 );
			qry.Append( ")" );
			return qry.ToString();
		}

		/// <summary>
		/// Створення таблиці з інформацією про довідники
		/// </summary>
		private static void createDomainDictTable()
		{
			try
			{
				execDdl( "DROP TABLE CG_REF_CODES" );
			}
			catch( OleDbException ) { }
			catch( ClientCacheException ) { }
			execDdl( getCreateTableStmt( DOMAIN_DICT_TABLE_NAME, domainTableStructure ) );
			insCacheTable( DOMAIN_DICT_TABLE_NAME );
		}

		/// <summary>
		/// Створення таблиці АТУ
		/// </summary>
		private static void createAtuTable()
		{
			try
			{
				execDdl( "drop table " + ATU_TABLE_NAME );
			}
			catch( OleDbException ) { }
			catch( ClientCacheException ) { }
			execDdl( getCreateTableStmt( ATU_TABLE_NAME, atuTableStructure ) );
			insCacheTable( ATU_TABLE_NAME );
		}

		/// <summary>
		/// Вставлення обліку таблиці
		/// </summary>
		/// <param name="tableName"></param>
		private static void insCacheTable( string tableName )
		{
			OleDbCommand tNameCountCmd = new OleDbCommand(
				"select count(*) from " + CACHE_TABLES + " where TABLE_NAME = '" + tableName + "'",
				localConn );
			if( (int) ExecuteScalar( tNameCountCmd ) == 0 )
			{
				tNameCountCmd = new OleDbCommand( string.Format(
					"insert into {0} (TABLE_NAME, CACHE_ID, PK_NAME, CHILD_ID)" +
					" VALUES ('{1}', 0, NULL, 0)", CACHE_TABLES, tableName ), localConn );
				ExecuteNonQuery( tNameCountCmd );
			}
		}

		/// <summary>
		/// FillSchema runs first so a key defined in the database is picked up. When none arrives,
		/// TABLE_NAME is set as key and unique, so Rows.Find(name) works.
		/// </summary>
		private static DataSet getCacheTables( OleDbDataAdapter da )
		{
			DataSet tmp = new DataSet();
			FillSchema( da, tmp, CACHE_TABLES );

			FillData( da, tmp, CACHE_TABLES );

			DataTable ct = tmp.Tables[CACHE_TABLES];
			if( ct.PrimaryKey == null || ct.PrimaryKey.Length == 0 )
			{
				ct.PrimaryKey = new DataColumn[]{ ct.Columns[TABLE_NAME] };
				ct.Columns[TABLE_NAME].Unique = true;
			}
			return tmp;
		}

		/// <summary>
		/// Створення файлу локальної бази даних кешу з порожнього шаблону
		/// </summary>
		private void createDatabase()
		{
			Stream emptyDb = GetEmptyDatabase();
			int length = (int) emptyDb.Length;
			byte[] buffer = new byte[length];
			emptyDb.Read( buffer, 0, length );
			emptyDb.Close();

			string dir = Path.GetDirectoryName( MdbPath );
			if( !Directory.Exists( dir ) )
				Directory.CreateDirectory( dir );

			using( FileStream fs = new FileStream( MdbPath, FileMode.Create, FileAccess.Write, FileShare.Read ) )
			{
				fs.Write( buffer, 0, length );
			}
		}

		/// <summary>
		/// Порожня локальна база даних кешу з ресурсів збірки
		/// </summary>
		/// <returns>Бінарний потік представляє из себя відображення небольшого локальної бази даних кешу</returns>
		public Stream GetEmptyDatabase()
		{
			return this.GetType().Assembly.GetManifestResourceStream( CACHE_RESOURCE_NAME );
		}

		/// <summary>
		/// Інтелектуальний метод перевірки структури з кеші. В разі потреби прозоро робить необхідні
		/// виправлення рознобразностей. А вони трапляются завжди!
		/// </summary>
		private static void checkStructure()
		{
			// Проверка наличия таблицы определений, и инициации списка кеширующих таблиц
			try
			{
				ExecuteScalar( new OleDbCommand(
					"select count(*) from " + CACHE_TABLES, localConn ) );
			}
			catch( OleDbException )
			{
				createCacheTables();
			}

			catch( ClientCacheException )
			{
				createCacheTables();
			}

			OleDbDataAdapter da = new OleDbDataAdapter(
				"select * from " + CACHE_TABLES, localConn );
			cacheTables = getCacheTables( da );

			if( cacheTables.Tables[0].Rows.Find( ATU_TABLE_NAME ) == null )
				createAtuTable();

			if( cacheTables.Tables[0].Rows.Find( DOMAIN_DICT_TABLE_NAME ) == null )
				createDomainDictTable();
			else
				checkDomainTablePK();

			if( cacheTables.Tables[0].Rows.Find( LM_ATTRIBUTES ) == null )
				createConstraintsTable();
		}

		/// <summary>
		/// Drops the constraint named PrimaryKey from CG_REF_CODES. An OleDbException whose message
		/// mentions 'PRIMARYKEY' is ignored, and any other is rethrown.
		/// </summary>
		private static void checkDomainTablePK()
		{
			try
			{
				ExecuteNonQuery(
					new OleDbCommand( "ALTER TABLE CG_REF_CODES DROP CONSTRAINT PrimaryKey", localConn ) );
			}
			catch( OleDbException ex )
			{
				if( !ex.Message.ToUpper().Contains( "'PRIMARYKEY'" ) )
					throw;
			}
		}

		/// <summary>
		/// Method for creating tables in the local cache.
		/// </summary>
		/// <param name="tableName">Table name to create</param>
		/// <param name="cc">Table's columns and definition data types columns</param>
		/// <param name="insToCacheTables">Allows to insert in CACHE_TABLES or not TABLES</param>
		private static void createTableFrom( string tableName, DataColumnCollection cc, bool insToCacheTables )
		{
			createTableFrom( tableName, cc, insToCacheTables, null );
		}

		/// <summary>
		/// Drops tableName, ignoring a missing table, and recreates it without a key, with one
		/// column per DataColumn except excludeColumn. For example, A string and B int give CREATE
		/// TABLE [T] ( [A] TEXT, [B] INTEGER ). Registration in CACHE_TABLES is optional.
		/// </summary>
		private static void createTableFrom( string tableName, DataColumnCollection cc, bool insToCacheTables, string excludeColumn )
		{
			string dropStmt = string.Format( "DROP TABLE [{0}]", tableName );
			StringBuilder createStmt = new StringBuilder( string.Format( "CREATE TABLE [{0}] (", tableName ) );

			foreach( DataColumn dc in cc )
			{
				if( String.IsNullOrEmpty( excludeColumn ) || dc.ColumnName != excludeColumn )
					createStmt.Append(
						string.Format( " [{0}] {1},", dc.ColumnName,
						getTypeBy( dc.DataType.ToString(), typeNameKind.Framework ).typeName_jet ) );
			}
			if( createStmt[createStmt.Length - 1] == ',' )
				createStmt.Remove( createStmt.Length - 1, 1 );
			createStmt.Append( " )" );

			try
			{
				execDdl( dropStmt );
			}
			catch( OleDbException ) { }
			catch( ClientCacheException ) { }

			execDdl( createStmt.ToString() );
			//add to CACHE_TABLES
			if( insToCacheTables )
				insCacheTable( tableName );
		}

		/// <summary>
		/// Метод для створення таблиці локального кешу для збереження обмежень для сабмітеду.
		/// Вставляє інформацію про нову таблицю в облікову таблицю кешу.
		/// </summary>
		private static void createConstraintsTable()
		{
			//create Data Table
			string tableCreation = "CREATE TABLE " + LM_ATTRIBUTES + " (" +
				" [SBJ_TYPE] CURRENCY," +
				" [SBJ_ROLE] CURRENCY," +
				" [OBJ_NAME] TEXT," +
				" [OBJ_COL_NAME] TEXT," +
				" [MAX_LENGTH] CURRENCY," +
				" [OBJ_COL_LABEL] TEXT," +
				" [MIN_LENGTH] CURRENCY," +
				" [IS_DOMAIN] TEXT," +
				" [IS_REQUIRED] TEXT," +
				" [CONTENT] TEXT," +
				" [CONTROL_NAME] TEXT," +
				" [OBJ_TYPE] TEXT," +
				" [OP_TYPE] CURRENCY," +
				" [IS_UPPER_CASE] CURRENCY" +
				" )";
			string tableDrop = "DROP TABLE " + LM_ATTRIBUTES;

			//we are sure that this table exists, but we do not know about its structure,
			//so we should drop it before creation
			try
			{
				execDdl( tableDrop );
			}
			catch( OleDbException ) { }
			catch( ClientCacheException ) { }
			execDdl( tableCreation );

			insCacheTable( LM_ATTRIBUTES );
		}

		/// <summary>
		/// Calls a methods for loading rows from server to local cache tables
		/// </summary>
		/// <param name="serverRows"></param>
		/// <param name="cl"></param>
		/// <param name="force"></param>
		private static void loadCacheTables( DataRow[] serverRows, DataTable cl, bool force )
		{
			//очистка CACHE_TABLES
			OleDbCommand cmd;

			if( force )
			{
				cmd = new OleDbCommand( "delete from " + CACHE_TABLES, localConn );
				ExecuteNonQuery( cmd );
			}

			cmd = getInsertCommand( localConn, cl );
			foreach( DataRow currSrvRow in serverRows )
			{
				foreach( DataColumn col in cl.Columns )
				{
					OleDbParameter param = cmd.Parameters[col.ColumnName];
					if( param != null )
						param.Value = currSrvRow[col.ColumnName];
				}
				ExecuteNonQuery( cmd );
			}
		}

		/// <summary>
		/// Check for integrity between local & remote
		/// </summary>
		/// <param name="serverRows"></param>
		[System.Security.Permissions.SecurityPermission(
			System.Security.Permissions.SecurityAction.LinkDemand )]
		private void checkIntegrity( out DataRow[] serverRows )
		{
			//Почистить файлы неактуальных версий
			foreach( string currFile in Directory.GetFiles(
				Path.GetDirectoryName( MdbPath ), "*.todelete" ) )
				try
				{
					File.Delete( currFile );
				}
				catch( IOException ) { }

			//Если локальной базы не существует
			if( !File.Exists( MdbPath ) )
				createDatabase();
			serverRows = new DataRow[0];
			openConnection();
			bool needClearLocalDB = false;
			try
			{
				try
				{
					checkStructure();
					if( cacheTables == null || cacheTables.Tables.Count == 0 )
					{
						OleDbDataAdapter da = new OleDbDataAdapter(
							"select * from " + CACHE_TABLES, localConn );
						cacheTables = getCacheTables( da );
					}

					// Перевіряємо справжність таблиць кешу: отримана з сервера
					// кількість таблиць, (в тому числі і однакова назва) має відповідати кількості
					// таблиць серверного кешу
					int cachedTablesCount = cacheTables.Tables[CACHE_TABLES].Rows.Count;
					bool needRecreate = false;

					// A count mismatch is tolerated only when dropping local tables that the
					// server doesn't list changes something. Otherwise SilentException forces the
					// full rebuild.
					if( serverRows.Length != cachedTablesCount )
					{
						if( serverRows.Length < cachedTablesCount )
						{
							// Видаляємо з кешу зайві таблиці перебором
							for( int i = 0; i < cacheTables.Tables[CACHE_TABLES].Rows.Count; )
							{
								if( cacheTables.Tables[CACHE_TABLES].Rows[i][TABLE_NAME] != null )
								{
									string tName = cacheTables.Tables[CACHE_TABLES].Rows[i][TABLE_NAME].ToString();
									if( !string.IsNullOrEmpty( tName ) )
									{
										bool exists = false;
										for( int j = 0; j < serverRows.Length; j++ )
										{
											if( serverRows[j][TABLE_NAME] != null )
											{
												if( String.Compare( serverRows[j][TABLE_NAME].ToString(), tName ) == 0 )
												{
													exists = true;
													break;
												}
											}
										}
										if( !exists )
										{
											cacheTables.Tables[CACHE_TABLES].Rows.RemoveAt( i );
											try
											{
												execDdl( string.Format( "drop table [{0}]", tName ) );
											}
											catch( OleDbException ) { }
											catch( InvalidOperationException ) { }
											needRecreate = true;
										}
										else
											i++;
									}
								}
							}
						}

						// Схема інформації з серверної частини не сходиться із схемою локальної
						// кешуючої бази даних - ліпше очистити КЕШ
						if( !needRecreate )
							throw new SilentException();
					}

					// Перевіряємо кожну таблицю кешу чи є вона в обліку
					OleDbCommand localTableCheck = new OleDbCommand( "", localConn );
					// Each server table needs a CACHE_TABLES row and, unless excluded, must answer
					// count(*). Any failure is rethrown as SilentException so the outer catch can
					// request the rebuild.
					foreach( DataRow currSrvRow in serverRows )
					{
						DataRow localRow = cacheTables.Tables[CACHE_TABLES].Rows.Find( currSrvRow[TABLE_NAME] );
						if( localRow == null )
						{
							// Знайдена таблиця, яка не облічена як наявна таблиця кешу.
							throw new SilentException();
						}

						if( !includeInCache( currSrvRow[TABLE_NAME].ToString() ) )
							continue;

						localTableCheck.CommandText = "select count(*) from " + localRow[TABLE_NAME].ToString();

						// Якщо таблиці цілком не існує, викликається виключення, яке призведе до
						// повної очистки локального кешу
						try
						{
							ExecuteScalar( localTableCheck );
						}
						catch( BaseSystemException ex )
						{
							throw new SilentException( "", ex );
						}
						catch( OleDbException ex )
						{
							throw new SilentException( "", ex );
						}
						catch( InvalidOperationException ex )
						{
							throw new SilentException( "", ex );
						}
					}
				}
				catch( SilentException )
				{
					needClearLocalDB = true;
				}
				catch( BaseSystemException )
				{
					needClearLocalDB = true;
				}
			}
			finally
			{
				// The rebuild runs in finally, before the connection is closed, so the database is
				// left consistent before the method returns.
				if( needClearLocalDB )
				{
					dropAllTables();
					openConnection();
					checkStructure();
					loadCacheTables( serverRows, cacheTables.Tables[CACHE_TABLES], true );
				}
				closeConnection();
			}
		}

		// Удаление всех таблиц из кеша.
		private void dropAllTables()
		{
			openConnection();
			OleDbCommand cmd = new OleDbCommand( string.Empty, localConn );
			Object tName;
			foreach( DataRow row in localConn.GetOleDbSchemaTable(
				OleDbSchemaGuid.Tables, new object[]{ null, null, null, "TABLE" } ).Rows )
			{
				tName = row[TABLE_NAME];
				if( tName != null || tName != DBNull.Value )
				{
					cmd.CommandText = string.Format( "DROP TABLE [{0}]", tName.ToString() );
					try
					{
						cmd.ExecuteNonQuery();
					}
					catch( OleDbException ) { }
					catch( ClientCacheException ) { }
				}
			}
			closeConnection();
		}

		private static void mergeDomains( DataTable ids, DataTable domain )
		{
			mergeDomains( ids, domain, null );
		}

		/// <summary>
		/// Collects the column names of a structure array in their declared order.
		/// </summary>
		private static string[] getTableColumns( tableStructure[] tblStruct )
		{
			List<string> res = new List<string>();
			foreach( tableStructure curr in tblStruct )
				res.Add( curr.columnName );
			return res.ToArray();
		}
		private static string[] domainColumns()
		{
			return getTableColumns( domainTableStructure );
		}

		/// <summary>
		/// For each row of ids, finds the domain row with the same ID and copies into it the domain
		/// columns not named in excludeColumns. Rows without a match stay unchanged, and ids must
		/// contain every copied column. For example, excluding ABBREVIATION and SORT_ORDER copies
		/// the other six columns.
		/// </summary>
		private static void mergeDomains( DataTable ids, DataTable domain, string[] excludeColumns )
		{
			if( domain.PrimaryKey == null || domain.PrimaryKey.Length == 0 )
				domain.PrimaryKey = new DataColumn[]{ domain.Columns["ID"] };

			string[] cols;
			if( excludeColumns == null || excludeColumns.Length == 0 )
				cols = domainColumns();
			else
			{
				List<string> keptColumns = new List<string>();
				foreach( string tmp in domainColumns() )
				{
					bool isExcluded = false;
					for( int i = 0; i < excludeColumns.Length; i++ )
					{
						isExcluded = excludeColumns[i] == tmp;
						if( isExcluded )
							break;
					}

					if( !isExcluded )
						keptColumns.Add( tmp );
				}
				cols = keptColumns.ToArray();
			}
			foreach( DataRow id in ids.Rows )
			{
				DataRow dom = domain.Rows.Find( id["ID"] );
				if( dom != null )
					foreach( string col in cols )
						id[col] = dom[col];
			}
		}

		/// <summary>
		/// State is a flags value, so the Open bit is tested with a mask.
		/// </summary>
		private static bool connOpen
		{
			get
			{
				return ( localConn.State & ConnectionState.Open ) == ConnectionState.Open;
			}
		}

		/// <summary>
		/// No nesting count is kept. The first closeConnection after nested opens closes the shared
		/// connection for the outer caller as well.
		/// </summary>
		private static void openConnection()
		{
			if( !connOpen )
				localConn.Open();
		}

		private static void closeConnection()
		{
			if( connOpen )
				localConn.Close();
		}

		private static void forceCloseConnection()
		{
			while( localConn.State != ConnectionState.Closed )
				localConn.Close();
		}

		/// <summary>
		/// Reads the named domain through the parameterised adapter and keys it on ID. If
		/// checkDomainTableStruct finds the CG_REF_CODES layout wrong, the table is recreated and
		/// read again. When no rows come back, the domain's rows are deleted and the table is saved
		/// through a command builder. The locally read table is returned.
		/// </summary>
		private static DataTable updateDomain( DataTable svr, string domainName )
		{
			DataTable cl = new DataTable();
			OleDbDataAdapter da = createDomainAdapter( domainName );
			FillData( da, cl );

			cl.PrimaryKey = new DataColumn[]{ cl.Columns["ID"] };
			if( checkDomainTableStruct( cl ) )
			{
				da = createDomainAdapter( domainName );
				// After recreation the table is empty, so this second read adds no rows.
				FillData( da, cl );

				cl.PrimaryKey = new DataColumn[]{ cl.Columns["ID"] };
			}

			if( cl.Rows.Count == 0 )
			{
				if( cl.Columns["RV_ORDER"] != null )
					cl.Columns.Remove( "RV_ORDER" );

				OleDbCommand delCmd = new OleDbCommand( "DELETE FROM CG_REF_CODES WHERE DOMAIN_NAME = ?", localConn );
				delCmd.Parameters.Add( "DOMAIN_NAME", OleDbType.VarWChar ).Value = (object) domainName ?? DBNull.Value;
				ExecuteNonQuery( delCmd );

				OleDbCommandBuilder cb = new OleDbCommandBuilder( da );
				da.InsertCommand = cb.GetInsertCommand();
				UpdateData( da, cl );
			}
			return cl;

		}

		/// <summary>
		/// Returns true, after recreating CG_REF_CODES, when any expected column is missing or has
		/// another CLR type. For example, SORT_ORDER loaded as Int32 instead of decimal triggers
		/// it. Recreation empties every cached domain.
		/// </summary>
		private static bool checkDomainTableStruct( DataTable t )
		{
			bool needRecreate = false;

			DataColumn col;
			foreach( tableStructure curr in domainTableStructure )
			{
				col = t.Columns[curr.columnName];
				if( col == null )
				{
					needRecreate = true;
					break;
				}

				if( col.DataType != curr.columnType )
				{
					needRecreate = true;
					break;
				}
			}

			if( needRecreate )
				createDomainDictTable();

			return needRecreate;
		}

		/// <summary>
		/// A null name is sent as DBNull, which matches no row under an = comparison.
		/// </summary>
		private static OleDbDataAdapter createDomainAdapter( string domainName )
		{
			OleDbDataAdapter da = new OleDbDataAdapter( DomainQuery, localConn );
			da.SelectCommand.Parameters.Add( "DOMAIN_NAME", OleDbType.VarWChar ).Value = (object) domainName ?? DBNull.Value;
			return da;
		}

		/// <summary>
		/// FillSchema runs first so the result has the CG_REF_CODES columns even when the domain
		/// has no rows. An exact match on the Jet message for an exclusively opened table becomes
		/// BaseSystemException, and any other error is rethrown.
		/// </summary>
		private static DataTable getDomainFromCache( string domainName )
		{
			DataTable cache = new DataTable( DOMAIN_DICT_TABLE_NAME );
			if( cacheBroken )
				return cache;

			OleDbDataAdapter da = createDomainAdapter( domainName );

			try
			{
				FillSchema( da, cache );
			}
			catch( OleDbException ex )
			{
				if( ex.Message == string.Format(
					"The table '{0}' is already opened exclusively by another user, or it is "
					+ "already open through the user interface and cannot be manipulated programmatically.",
					DOMAIN_DICT_TABLE_NAME ) )
					throw new BaseSystemException( "Файл даних локального кешу заблокований", ex );
				throw;
			}
			FillData( da, cache );
			return cache;
		}

		/// <summary>
		/// With differing column counts, dst is cleared and rebuilt with src's names, types,
		/// expressions and mappings. With equal counts, only the types of same-named columns are
		/// copied. GetConstraints calls this only on an empty table, because a column that holds
		/// data can't change its DataType.
		/// </summary>
		private static void adjustStruct( DataColumnCollection src, DataColumnCollection dst )
		{
			if( src == null || dst == null || src.Count == 0 )
				return;

			if( src.Count != dst.Count )
			{
				dst.Clear();
				for( int i = 0; i < src.Count; i++ )
					dst.Add( src[i].ColumnName, src[i].DataType, src[i].Expression ).ColumnMapping = src[i].ColumnMapping;
				return;
			}

			DataColumn destCol;
			foreach( DataColumn col in src )
			{
				destCol = dst[col.ColumnName];
				if( destCol != null && col.DataType != destCol.DataType )
					destCol.DataType = col.DataType;
			}
		}
		#endregion

		/// <summary>
		/// Throws ClientCacheException for the Jet missing-table error and returns true otherwise,
		/// which makes each wrapper rethrow the original exception.
		/// </summary>
		private static bool checkError( SystemException e )
		{
			OleDbException ex = e as OleDbException;

			if( ex != null && ex.Source == jetSourceString && ex.ErrorCode == jetNoSuchTableHResult )
			{
				throw new ClientCacheException( "Помилка при роботі локального кешу.\rРекомендовано перезапустити програму.", ex );
			}
			return true;
		}

		#region Обвертки з перевіркою містку даних
		/// <summary>
		/// Each wrapper catches only SystemException-derived errors so checkError can inspect them.
		/// The bare throw keeps the original stack trace.
		/// </summary>
		private static void FillData( OleDbDataAdapter da, DataSet ds )
		{
			try
			{
				da.Fill( ds );
			}
			catch( SystemException e )
			{
				if( checkError( e ) ) throw;
			}
		}

		private static void FillData( OleDbDataAdapter da, DataSet ds, string tableName )
		{
			try
			{
				da.Fill( ds, tableName );
			}
			catch( SystemException e )
			{
				if( checkError( e ) ) throw;
			}
		}
		private static void FillSchema( OleDbDataAdapter da, DataSet s, string tName )
		{
			try
			{
				da.FillSchema( s, SchemaType.Mapped, tName );
			}
			catch( SystemException e )
			{
				if( checkError( e ) ) throw;
			}
		}
		private static void FillSchema( OleDbDataAdapter da, DataTable t )
		{
			try
			{
				da.FillSchema( t, SchemaType.Mapped );
			}
			catch( SystemException e )
			{
				if( checkError( e ) ) throw;
			}
		}

		private static void FillData( OleDbDataAdapter da, DataTable t )
		{
			try
			{
				da.Fill( t );
			}
			catch( SystemException e )
			{
				if( checkError( e ) ) throw;
			}
		}

		private static object ExecuteScalar( OleDbCommand cmd )
		{
			try
			{
				return cmd.ExecuteScalar();
			}
			catch( SystemException e )
			{
				if( checkError( e ) ) throw;
				return null;
			}
		}

		private static int ExecuteNonQuery( OleDbCommand cmd )
		{
			try
			{
				return cmd.ExecuteNonQuery();
			}
			catch( SystemException e )
			{
				if( checkError( e ) ) throw;
				return -1;
			}
		}

		private static void UpdateData( OleDbDataAdapter da, DataSet ds, string tName )
		{
			try
			{
				da.Update( ds, tName );
			}
			catch( SystemException e )
			{
				if( checkError( e ) ) throw;
			}
		}

		private static void UpdateData( OleDbDataAdapter da, DataTable t )
		{
			try
			{
				da.Update( t );
			}
			catch( SystemException e )
			{
				if( checkError( e ) ) throw;
			}
		}
		#endregion

		/// <summary>
		/// Returns FIN_REPORT_PARAM rows with ABBREVIATION, HIGH_VALUE and SORT_ORDER renamed to
		/// CODE, TYPE_ID and STYLE_ID, and with DOMAIN_NAME removed. An empty cache is first filled
		/// from dbUtils, mapping the server columns into the CG_REF_CODES layout.
		/// </summary>
		public DataTable GetFinReportParams()
		{
			FireCacheBeginWork();
			try
			{
				DataTable dt = new DataTable();
				if( cacheBroken )
					return dt;

				openConnection();
				try
				{
					FillData( new OleDbDataAdapter( string.Format( DomainQuery1, "FIN_REPORT_PARAM" ),
									localConn ), dt );

					FireCacheProgress();
					if( dt.PrimaryKey == null || dt.PrimaryKey.Length == 0 )
						dt.PrimaryKey = new DataColumn[]{ dt.Columns["ID"] };

					if( dt.Rows.Count == 0 )
					{
						dt = dbUtils.GetFinReportParams();
						FireCacheProgress();

						DataColumnCollection dcc = dt.Columns;

						dcc.Add( "DOMAIN_NAME", typeof( string ), "'FIN_REPORT_PARAM'" );
						dcc["Frp_Id"].ColumnName = "ID";
						dcc["CODE"].ColumnName = "ABBREVIATION";
						// Removing SORT_ORDER frees the name for STYLE_ID. Remove throws when the
						// server table has no such column.
						dt.Columns.Remove( RV_ORDER );
						dcc["STYLE_ID"].ColumnName = RV_ORDER;

						if( dcc["START_DATE"] != null )
							dcc["START_DATE"].ColumnName = "RV_START_DATE";
						if( dcc["END_DATE"] != null )
							dcc["END_DATE"].ColumnName = "RV_END_DATE";
						dcc["TYPE_ID"].ColumnName = "HIGH_VALUE";

						updateDomain( dt, "FIN_REPORT_PARAM" );

						FireCacheProgress();
						if( dt.PrimaryKey == null || dt.PrimaryKey.Length == 0 )
							dt.PrimaryKey = new DataColumn[]{ dt.Columns["ID"] };
					}

					dt.Columns["ABBREVIATION"].ColumnName = "CODE";
					dt.Columns["HIGH_VALUE"].ColumnName = "TYPE_ID";
					dt.Columns[RV_ORDER].ColumnName = "STYLE_ID";
					dt.Columns.Remove( "DOMAIN_NAME" );
				}
				finally
				{
					closeConnection();
				}
				return dt;
			}
			finally
			{
				FireCacheDoneWork();
			}
		}


		/// <summary>
		/// Returns FIN_REPORT_PARAM rows whose HIGH_VALUE text equals finRepTypeId, ordered by
		/// ABBREVIATION. HIGH_VALUE is TEXT, so the id must match its stored form exactly; for
		/// example, "3" does not match "03".
		/// </summary>
		public DataTable GetFinReportParams( string finRepTypeId )
		{
			if( cacheBroken || string.IsNullOrEmpty( finRepTypeId ) )
				return new DataTable();

			FireCacheBeginWork();
			openConnection();
			try
			{
				DataSet ds = new DataSet();
				OleDbDataAdapter finRepDA = new OleDbDataAdapter(
					string.Format( "select * from CG_REF_CODES where DOMAIN_NAME = '{0}' and HIGH_VALUE = ? ORDER BY ABBREVIATION",
					"FIN_REPORT_PARAM" ), localConn );
				finRepDA.SelectCommand.Parameters.Add( "HIGH_VALUE", OleDbType.VarWChar ).Value = finRepTypeId;
				FillData( finRepDA, ds );

				FireCacheProgress();

				DataTable t = ds.Tables[0];
				if( t.PrimaryKey == null || t.PrimaryKey.Length == 0 )
					t.PrimaryKey = new DataColumn[]{ t.Columns["ID"] };
				return t;
			}
			finally
			{
				closeConnection();
				FireCacheDoneWork();
			}
		}

	}
}
