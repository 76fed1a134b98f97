using System;
using System.Collections;
using Mileren.MELREZA.Common;
using System.Security.Permissions;
using System.Data;
using System.IO;


namespace Mileren.Edr.Client.DBUtils
{
	/// <summary>
	/// Tool for executing Procedures List
	/// </summary>
	public class DataBaseUtils
	{
		#region Static constants

		/// <summary>
		/// What privilege is needed to register report (primary operation ENT)
		/// </summary>
		public const string PrivRegisterReport = "rgrep";

		/// <summary>
		/// What privilege is needed to build report
		/// </summary>
		public const string PrivBuildReport = "bdrep";

		/// <summary>
		/// What privilege is needed to find reports
		/// </summary>
		public const string PrivFindReports = "fnrep";

		/// <summary>
		/// What privilege is needed to deny registered report
		/// </summary>
		public const string PrivDenyRegReport = "dnrgrep";

		/// <summary>
		/// What privilege is needed to deny report
		/// </summary>
		public const string PrivDenyReport = "dnrep";

		/// <summary>
		/// What privilege is needed to validate operation
		/// </summary>
		public const string PrivValidateOperation = "vdopr";

		/// <summary>
		/// What privilege is needed to perform service operations
		/// </summary>
		public const string PrivService = "srvcf";

		/// <summary>
		/// What privilege is needed to remove investment fund
		/// </summary>
		public const string PrivRemoveIFund = "rmifund";

		/// <summary>
		/// What privilege is needed to load registration folders
		/// </summary>
		public const string PrivLoadRegFolder = "loadrf";

		/// <summary>
		/// What privilege is needed to register request
		/// </summary>
		public const string PrivRegisterRequest = "rgreq";

		/// <summary>
		/// What privilege is needed to deny request
		/// </summary>
		public const string PrivDenyRequest = "dnreq";

		/// <summary>
		/// What privilege is needed to register operation
		/// </summary>
		public const string PrivRegisterOperation = "rgopr";

		/// <summary>
		/// What privilege is needed to deny operation
		/// </summary>
		public const string PrivDenyOperation = "dnopr";

		/// <summary>
		/// What privilege is needed to build EDRPOU excerpt
		/// </summary>
		public const string PrivStoreEDRPOU = "rgedrpou";

		/// <summary>
		/// What privilege is needed to build EDRPOU excerpt
		/// </summary>
		public const string PrivRemoveEDRPOU = "rmedrpou";

		/// <summary>
		/// What privilege is needed to store bulletin
		/// </summary>
		public const string PrivStoreBulletin = "rgblltn";

		/// <summary>
		/// What privilege is needed to change bulletin
		/// </summary>
		public const string PrivChangeBulletin = "chblltn";

		/// <summary>
		/// What privilege is needed to build bulletin
		/// </summary>
		public const string PrivBuildBulletin = "blblltn";

		/// <summary>
		/// What privilege is needed to remove bulletin
		/// </summary>
		public const string PrivRemoveBulletin = "rmblltn";

		/// <summary>
		/// What privilege is needed to store memo
		/// </summary>
		public const string PrivRegisterMemo = "rgmemo";

		/// <summary>
		/// What privilege is needed to remove memo
		/// </summary>
		public const string PrivRemoveMemo = "rmmemo";

		/// <summary>
		/// What privilege is needed to load reference dictionaries
		/// </summary>
		public const string PrivLoadDictionary = "rclfr";

		/// <summary>
		/// What privilege is needed to find reg. folders
		/// </summary>
		public const string PrivFindRegFolders = "fnrgf";

		/// <summary>
		/// What privilege is needed to send reg. folders
		/// </summary>
		public const string PrivSendRegFolder = "dlvrf";

		/// <summary>
		/// What privilege is needed to receive/confirm delivered reg. folder
		/// </summary>
		public const string PrivRecvRegFolder = "cfdlvrf";

		/// <summary>
		/// What privilege is needed to recall the reg. folder from delivery
		/// </summary>
		public const string PrivRecallRegFolder = "wthdrwrf";

		/// <summary>
		/// What privilege is needed to remind clients
		/// </summary>
		public const string PrivReminder = "remnd";

		/// <summary>
		/// What privilege is needed to get the blank operations
		/// </summary>
		public const string PrivGetBlankOps = "blngt";

		/// <summary>
		/// Стандартное поле сортировки справочников
		/// </summary>
		private const string RV_ORDER = "SORT_ORDER";



		#endregion


		#region Instance

		private static DataBaseUtils instance;
		private string appName;
		private string appVersion;
		private string neoIniFileName;

		/// <summary>
		/// Private constructor
		/// </summary>
		private DataBaseUtils()
		{
		}
		/// <summary>
		/// Получить глоб. экземпл.
		/// </summary>
		/// <returns></returns>
		public static DataBaseUtils Instance
		{
			get
			{
				// Lazy creation without locking; two threads reaching this together can each build
				// an instance.
				if (instance == null)
					instance = new DataBaseUtils();
				return instance;
			}
		}
		#endregion


		#region Server DateTime


		private DateTime getDateTime(string procName)
		{
			return DateTime.Now;
		}



		/// <summary>
		/// Время на сервере
		/// </summary>
		public DateTime UTCServerDateTime
		{
			get { return getDateTime("GET_SYSDATE_UTC"); }
		}



		/// <summary>
		/// Локальное время на сервере
		/// </summary>
		public DateTime ServerDateTime
		{
			get { return getDateTime("GET_SYSDATE"); }
		}


		#endregion

		/// <summary>
		/// Установлено ли соединение с сервером
		/// </summary>
		public static bool Connected
		{
			get { return true; }
		}

		/// <summary>
		/// Имя приложения
		/// </summary>
		public string AppName
		{
			get { return appName; }
			set { appName = value; }
		}

		/// <summary>
		/// Версия приложения
		/// </summary>
		private string AppVersion
		{
			get { return appVersion; }
			set { appVersion = value; }
		}


		#region Fire Events
		/// <summary>
		/// The delegate for averyone ho is intered in databaseAccess event
		/// </summary>
		public event EventHandler DataBeginAccess;

		/// <summary>
		/// The delegate for averyone ho is intered in databaseAccess event
		/// </summary>
		public event EventHandler DataEndAccess;

		/// <summary>
		/// The delegate for averyone ho is intered in databaseAccess event
		/// </summary>
		public event EventHandler DataAcces;

		private void FireDataEndAccess()
		{
			if (DataEndAccess != null)
				DataEndAccess(this, EventArgs.Empty);
		}
		private void FireDataBeginAccess()
		{
			if (DataBeginAccess != null)
				DataBeginAccess(this, EventArgs.Empty);
		}
		private void FireDataAccess()
		{
			if (DataAcces != null)
				DataAcces(this, EventArgs.Empty);
		}
		#endregion


		#region LoginLogout events
		/// <summary>
		/// Установить связь с сервером
		/// </summary>
		/// <param name="login">Имя пользователя</param>
		/// <param name="password">Пароль</param>
		/// <param name="connectionId"></param>
		/// <param name="serverProperties"></param>
		/// <returns>Успешно ли прошел логин</returns>
		[SecurityPermissionAttribute(SecurityAction.LinkDemand)]
		public bool LogOn(string login, string password, string connectionId, ServerProperties serverProperties)
		{
			try
			{

				if (string.IsNullOrEmpty(appVersion))
					appVersion = Globals.AppVersion3;
				if (string.IsNullOrEmpty(appName))
					appName = Globals.AppName;

				// The configuration path is chosen only on the first logon, or after
				// NeoIniFileName is reset to null or empty.
				if (string.IsNullOrEmpty(neoIniFileName))
				{
					string path = Globals.GetLocationFromRegistry();
					if (String.IsNullOrEmpty(path))
					{
						path = "NeoConfig.ini";
					}
					else
					{
						// The registry value is expected without a trailing separator; one already
						// ending in a backslash gives a doubled separator, which File.Exists
						// generally still accepts.
						path = path += @"\NeoConfig.ini";
					}

					// When neither the registry location nor the working directory holds the file,
					// the fallback is used without checking that it exists.
					if (System.IO.File.Exists(path))
						neoIniFileName = path;
					else
						neoIniFileName = @"c:\NeoConfig.ini";
				}

			}
			catch (Exception exception)
			{
				// Any failure while resolving names or the configuration path reaches callers as
				// LoginException wrapping the cause.
				throw new LoginException(exception);
			}
			return Connected;
		}

		/// <summary>
		/// Отсоединится от сервера
		/// </summary>
		public void LogOff()
		{
			if (Connected)
			{
				userInfo = null;
			}
		}



		/// <summary>
		/// Возвращает выходное имя файла конфигурации
		/// </summary>
		public string NeoIniFileName
		{
			get
			{
				return neoIniFileName;
			}
			set
			{
				neoIniFileName = value;
			}
		}

		#endregion

		#region Execute
		/// <summary>
		/// Execute Procedure With Params
		/// </summary>
		/// <param name="procName">Procedure name to execute</param>
		/// <param name="parameters">Input and output params</param>
		/// <param name="priviledge">Required admin priviledge to perform this op</param>
		/// <returns></returns>
		public DataSet ExecuteProcedure(string procName, Hashtable parameters, string priviledge)
		{

			// Begin is raised before the try so End is raised only when Begin was raised; End is
			// raised even when the call throws.
			FireDataBeginAccess();
			try
			{

				FireDataAccess();
				return new DataSet();
			}
			finally
			{
				FireDataEndAccess();
			}
		}

		/// <summary>
		/// Виконати процедуру у зв'язку з якою очікується курсор
		/// </summary>
		/// <param name="procName">Procedure name to execute</param>
		/// <param name="parameters">Input params</param>
		/// <param name="priviledge">Required admin priviledge to perform this op</param>
		/// <returns></returns>
		public static DataSet ExecuteCursor(string procName, Hashtable parameters, string priviledge)
		{
			return new DataSet();
		}
		#endregion
		#region Client IO



		#endregion
		#region Services

		#region Dictionary maintenance
		private static void getDomainEntityColumns(DataTable t)
		{
			if (t != null)
			{
				t.Columns.Clear();

				t.Columns.Add("DOMAIN_NAME", typeof(string));
				t.Columns.Add("ID", typeof(decimal));
				t.Columns.Add("HIGH_VALUE", typeof(string));
				t.Columns.Add("ABBREVIATION", typeof(string));
				t.Columns.Add("NAME", typeof(string));
				t.Columns.Add(RV_ORDER, typeof(decimal));
			}
		}

		/// <summary>
		/// Получить таблицу типов собств.
		/// </summary>
		/// <returns></returns>
		public DataTable GetOwnTypes()
		{
			FireDataBeginAccess();
			try
			{
				Hashtable parameters = new Hashtable();
				int blockSize = 0;
				int curBlock = 1;
				int rowCount = 0;

				parameters.Add("P.P_CUR_BLOCK", curBlock);
				parameters.Add("P.P_USR.ID", this.userId);

				//HELP копия нужна на протяжении всего цикла 
				//для усранения эффекта двойной загрузки подобных блоков
				Hashtable neoTableCopy = (Hashtable)parameters.Clone();

				DataSet data = ExecuteCursor("FETCH_OWN_TYPES", parameters, PrivLoadDictionary);
				FireDataAccess();

				rowCount = data.Tables[0].Rows.Count;

				// P_BLOCK_SIZE is read from the parameters after the call, so the procedure has to
				// write it back into the table; if it is absent, Convert.ToInt32 of null gives 0
				// and the loop runs only when the first block is also empty, which the rowCount
				// check stops.
				blockSize = Convert.ToInt32(parameters["P.P_BLOCK_SIZE"]);

				// Paging keeps fetching while the previous block came back full; a short block or
				// an empty one ends it. Example: P_BLOCK_SIZE 100 with 250 rows gives blocks of
				// 100, 100 and 50, so three calls, and exactly 200 rows costs a fourth call that
				// returns 0.
				while (blockSize == rowCount && rowCount != 0)
				{
					// Each block starts from a fresh clone of the first-call inputs, so output
					// values written by the previous call (block size, cursor data) do not leak
					// into the next request.
					parameters = (Hashtable)neoTableCopy.Clone();
					parameters["P.P_CUR_BLOCK"] = ++curBlock;

					DataRow[] addData = ExecuteCursor("FETCH_OWN_TYPES", parameters, PrivLoadDictionary).Tables[0].Select();
					FireDataAccess();

					rowCount = addData.Length;

					// Merge of bare DataRow[] adds the rows into the matching table of data;
					// without a primary key nothing is de-duplicated, so overlapping blocks would
					// produce duplicate rows.
					data.Merge(addData);
				}

				DataTable t = data.Tables[0];
				t.TableName = "OWN_TYPE";
				// The renames assume these source columns exist; a missing one makes the indexer
				// return null and the rename throws NullReferenceException.
				t.Columns["OWN_ID"].ColumnName = "ID";
				t.Columns["OWN_NAME"].ColumnName = "NAME";
				t.Columns["START_DATE"].ColumnName = "RV_START_DATE";
				t.Columns["END_DATE"].ColumnName = "RV_END_DATE";
				t.Columns["OWN_CODE"].ColumnName = "HIGH_VALUE";

				// DOMAIN_NAME is an expression column with a constant value, so it is read-only
				// and every row reports the same domain; ABBREVIATION and the sort column are
				// added empty only to match the shared domain table layout.
				t.Columns.Add("DOMAIN_NAME", typeof(string), "'OWN_TYPE'");
				t.Columns.Add("ABBREVIATION", typeof(string));
				t.Columns.Add(RV_ORDER, typeof(decimal));

				return t;
			}
			finally
			{
				FireDataEndAccess();
			}

		}


		#region Full AllFetch

		/// <summary>
		/// Получить ограничения на атрибуты
		/// </summary>
		/// <returns></returns>
		public DataTable GetConstraints()
		{
			FireDataBeginAccess();
			try
			{
				Hashtable parameters = new Hashtable();
				int blockSize = 0;
				int curBlock = 1;
				int rowCount = 0;

				parameters.Add("P.P_CUR_BLOCK", curBlock);
				parameters.Add("P.P_USR.ID", this.userId);

				//HELP копия нужна на протяжении всего цикла 
				//для усранения эффекта двойной загрузки подобных блоков
				Hashtable neoTableCopy = (Hashtable)parameters.Clone();

				DataSet data = ExecuteCursor("FETCH_LM_ATTRIBUTES", parameters, PrivLoadDictionary);
				FireDataAccess();

				rowCount = data.Tables[0].Rows.Count;

				blockSize = Convert.ToInt32(parameters["P.P_BLOCK_SIZE"]);

				while (blockSize == rowCount && rowCount != 0)
				{
					parameters = (Hashtable)neoTableCopy.Clone();
					parameters["P.P_CUR_BLOCK"] = ++curBlock;

					DataRow[] addData = ExecuteCursor("FETCH_LM_ATTRIBUTES", parameters, PrivLoadDictionary).Tables[0].Select();
					FireDataAccess();

					rowCount = addData.Length;

					data.Merge(addData);
				}

				DataTable t = data.Tables[0];
				t.TableName = "LM_ATTRIBUTES";
				return t;
			}
			finally
			{
				FireDataEndAccess();
			}

		}

		/// <summary>
		/// Fetch domain
		/// </summary>
		/// <param name="domainName"></param>
		/// <returns></returns>
		public DataTable GetDomain(string domainName)
		{
			FireDataBeginAccess();
			try
			{
				Hashtable parameters = new Hashtable();


				parameters.Add("P.P_USR.ID", this.userId);
				parameters.Add("P.P_CUR_BLOCK", 1);

				string procName;
				// OLF_TYPE is served by its own procedure with its own column names; every other
				// domain name is passed as P_RV_DOMAIN to the generic procedure.
				if (domainName == "OLF_TYPE")
					procName = "FETCH_OLF_TYPES";
				else
				{
					parameters.Add("P.P_RV_DOMAIN", domainName);
					procName = "FETCH_DOMAIN";
				}

				// Only block 1 is requested here and no further blocks are fetched, so rows beyond
				// the first block are not returned.
				DataTable t = ExecuteCursor(procName, parameters, PrivLoadDictionary).Tables[0];
				FireDataAccess();

				if (domainName == "OLF_TYPE")
				{
					t.Columns["OLF_ID"].ColumnName = "ID";
					t.Columns["OLF_CODE"].ColumnName = "ABBREVIATION";
					t.Columns["OLF_NAME"].ColumnName = "NAME";
					t.Columns.Add("DOMAIN_NAME", typeof(string), "'OLF_TYPE'");
					t.Columns.Add("HIGH_VALUE", typeof(string));
					t.Columns.Add(RV_ORDER, typeof(decimal));
				}
				else
				{
					t.Columns["RV_DOMAIN"].ColumnName = "DOMAIN_NAME";
					t.Columns["RV_LOW_VALUE"].ColumnName = "ID";
					t.Columns["RV_ABBREVIATION"].ColumnName = "ABBREVIATION";
					t.Columns["RV_MEANING"].ColumnName = "NAME";
					t.Columns["RV_HIGH_VALUE"].ColumnName = "HIGH_VALUE";
				}

				// The optional columns are renamed only when present, so either branch may return
				// a table without sort or date columns.
				if (t.Columns["RV_ORDER"] != null)
					t.Columns["RV_ORDER"].ColumnName = RV_ORDER;

				if (t.Columns["START_DATE"] != null)
					t.Columns["START_DATE"].ColumnName = "RV_START_DATE";

				if (t.Columns["END_DATE"] != null)
					t.Columns["END_DATE"].ColumnName = "RV_END_DATE";
				return t;
			}
			finally
			{
				FireDataEndAccess();
			}
		}

		#endregion



		/// <summary>
		/// Получить таблицу типов деятельности
		/// </summary>
		/// <returns></returns>
		public DataTable GetActivityKinds()
		{

			FireDataBeginAccess();
			try
			{
				Hashtable parameters = new Hashtable();
				int blockSize = 0;
				int curBlock = 1;
				int rowCount = 0;

				parameters.Add("P.P_CUR_BLOCK", curBlock);
				parameters.Add("P.P_USR.ID", this.userId);

				//HELP копия нужна на протяжении всего цикла 
				//для усранения эффекта двойной загрузки подобных блоков
				Hashtable neoTableCopy = (Hashtable)parameters.Clone();

				DataSet data = ExecuteCursor("FETCH_ACTIVITY_KINDS", parameters, PrivLoadDictionary);
				FireDataAccess();

				rowCount = data.Tables[0].Rows.Count;

				blockSize = Convert.ToInt32(parameters["P.P_BLOCK_SIZE"]);

				while (blockSize == rowCount && rowCount != 0)
				{
					parameters = (Hashtable)neoTableCopy.Clone();
					parameters["P.P_CUR_BLOCK"] = ++curBlock;

					DataRow[] addData = ExecuteCursor("FETCH_ACTIVITY_KINDS", parameters, PrivLoadDictionary).Tables[0].Select();
					FireDataAccess();

					rowCount = addData.Length;

					data.Merge(addData);
				}

				DataTable t = data.Tables[0];
				t.TableName = "ACTIVITY_KIND";
				return t;
			}
			finally
			{
				FireDataEndAccess();
			}

		}

		/// <summary>
		/// Получить таблицу финансовых отчетов
		/// </summary>
		/// <returns></returns>
		public DataTable GetFinReportParams()
		{

			FireDataBeginAccess();
			try
			{
				Hashtable parameters = new Hashtable();
				int blockSize = 0;
				int curBlock = 1;
				int rowCount = 0;

				parameters.Add("P.P_CUR_BLOCK", curBlock);
				parameters.Add("P.P_USR.ID", this.userId);

				//HELP копия нужна на протяжении всего цикла 
				//для усранения эффекта двойной загрузки подобных блоков
				Hashtable neoTableCopy = (Hashtable)parameters.Clone();

				DataSet data = ExecuteCursor("FETCH_FIN_REPORT_PARAMS", parameters, PrivLoadDictionary);
				FireDataAccess();

				rowCount = data.Tables[0].Rows.Count;

				blockSize = Convert.ToInt32(parameters["P.P_BLOCK_SIZE"]);

				while (blockSize == rowCount && rowCount != 0)
				{
					parameters = (Hashtable)neoTableCopy.Clone();
					parameters["P.P_CUR_BLOCK"] = ++curBlock;

					DataRow[] addData = ExecuteCursor("FETCH_FIN_REPORT_PARAMS", parameters, PrivLoadDictionary).Tables[0].Select();
					FireDataAccess();

					rowCount = addData.Length;

					data.Merge(addData);
				}


				DataTable t = data.Tables[0];
				t.TableName = "FIN_REPORT_PARAM";
				return t;
			}
			finally
			{
				FireDataEndAccess();
			}
		}



		/// <summary>
		/// Получить список стран
		/// </summary>
		/// <returns></returns>
		public DataTable GetCountries()
		{
			FireDataBeginAccess();
			try
			{
				Hashtable parameters = new Hashtable();
				int curBlock = 1;

				parameters.Add("P.P_USR.ID", this.userId);
				parameters.Add("P.P_CUR_BLOCK", curBlock);

				//HELP копия нужна на протяжении всего цикла 
				//для усранения эффекта двойной загрузки подобных блоков
				Hashtable neoTableCopy = (Hashtable)parameters.Clone();

				DataSet data = ExecuteCursor("FETCH_CL_STATE", parameters, PrivLoadDictionary);
				FireDataAccess();

				int rowCount = data.Tables[0].Rows.Count;
				int blockSize = Convert.ToInt32(parameters["P.P_BLOCK_SIZE"]);

				while (blockSize == rowCount && rowCount > 0)
				{
					parameters = (Hashtable)neoTableCopy.Clone();
					parameters["P.P_CUR_BLOCK"] = ++curBlock;

					DataSet newData = ExecuteCursor("FETCH_CL_STATE", parameters, PrivLoadDictionary);
					FireDataAccess();

					rowCount = newData.Tables[0].Rows.Count;

					// Here whole DataSets are merged rather than selected rows, so any extra
					// tables or schema in a later block are merged into data as well.
					data.Merge(newData);
				}

				DataColumnCollection cols2 = data.Tables[0].Columns;

				cols2["C_ST"].ColumnName = "ID";
				cols2["N_L_U"].ColumnName = "NAME";
				cols2.Add("ABBREVIATION", typeof(string));
				cols2.Add("DOMAIN_NAME", typeof(string), "'CL_STATE'");
				cols2.Add("HIGH_VALUE", typeof(string));
				cols2.Add(RV_ORDER, typeof(decimal));

				return data.Tables[0];
			}
			finally
			{
				FireDataEndAccess();
			}
		}


		/// <summary>
		/// Получить список возможных комбинаций БО и кодов его использования
		/// </summary>
		/// <returns></returns>
		public DataTable GetBlankUsageCodes()
		{
			FireDataBeginAccess();
			try
			{
				Hashtable parameters = new Hashtable();
				int curBlock = 1;

				parameters.Add("P.P_USR.ID", this.userId);
				parameters.Add("P.P_CUR_BLOCK", curBlock);

				//HELP копия нужна на протяжении всего цикла 
				//для усранения эффекта двойной загрузки подобных блоков
				Hashtable neoTableCopy = (Hashtable)parameters.Clone();

				DataSet data = ExecuteCursor("FETCH_BLANK_USAGE_CODES", parameters, PrivLoadDictionary);
				FireDataAccess();

				int rowCount = data.Tables[0].Rows.Count;
				int blockSize = Convert.ToInt32(parameters["P.P_BLOCK_SIZE"]);

				while (blockSize == rowCount && rowCount > 0)
				{
					parameters = (Hashtable)neoTableCopy.Clone();
					parameters["P.P_CUR_BLOCK"] = ++curBlock;

					DataSet newData = ExecuteCursor("FETCH_BLANK_USAGE_CODES", parameters, PrivLoadDictionary);
					FireDataAccess();

					rowCount = newData.Tables[0].Rows.Count;

					data.Merge(newData);
				}

				DataTable t = data.Tables[0];
				t.TableName = "V_BLANK_USAGE_CODES";
				// The primary key and unique constraint are added after all blocks are merged, so
				// duplicate US_ID values or duplicate BT_BT_ID and CODE pairs across blocks throw
				// here rather than during paging.
				t.PrimaryKey = new DataColumn[] { t.Columns["US_ID"] };
				// UC_UNIQUE is a unique constraint, not a primary key (the false argument), over
				// the pair BT_BT_ID and CODE.
				t.Constraints.Add("UC_UNIQUE", new DataColumn[] { t.Columns["BT_BT_ID"], t.Columns["CODE"] }, false);

				return t;
			}
			finally
			{
				FireDataEndAccess();
			}
		}


		#region Документи для друку
		/// <summary>
		/// Зчитування та заповнення таблиці DOC_TYPE
		/// </summary>
		public DataTable GetDocTypesFromServer()
		{
			FireDataBeginAccess();
			try
			{
				Hashtable parameters = new Hashtable();
				int curBlock = 1;


				parameters.Add("P.P_USR.ID", this.userId);
				parameters.Add("P.P_CUR_BLOCK", curBlock);

				//HELP копия нужна на протяжении всего цикла 
				//для усранения эффекта двойной загрузки подобных блоков
				Hashtable neoTableCopy = (Hashtable)parameters.Clone();

				DataSet data = ExecuteCursor("FETCH_DOC_TYPE_ATTRIBUTES", parameters, PrivLoadDictionary);
				FireDataAccess();

				int rowCount = data.Tables[0].Rows.Count;
				int blockSize = Convert.ToInt32(parameters["P.P_BLOCK_SIZE"]);

				while (blockSize == rowCount && rowCount > 0)
				{
					parameters = (Hashtable)neoTableCopy.Clone();
					parameters["P.P_CUR_BLOCK"] = ++curBlock;

					DataSet newData = ExecuteCursor("FETCH_DOC_TYPE_ATTRIBUTES", parameters, PrivLoadDictionary);
					FireDataAccess();

					rowCount = newData.Tables[0].Rows.Count;

					data.Merge(newData);
				}

				DataColumnCollection cols = data.Tables[0].Columns;

				cols["DT_ID"].ColumnName = "ID";
				cols["DT_NAME"].ColumnName = "NAME";
				cols["DT_DESCRIPTION"].ColumnName = "HIGH_VALUE";
				cols.Add("DOMAIN_NAME", typeof(string), "'DOC_TYPE'");
				cols.Add("ABBREVIATION", typeof(string));
				cols.Add(RV_ORDER, typeof(decimal));
				// START_DATE and END_DATE are renamed unconditionally here, unlike GetDomain which
				// checks first, so this result must always carry both columns.
				cols["START_DATE"].ColumnName = "RV_START_DATE";
				cols["END_DATE"].ColumnName = "RV_END_DATE";

				return data.Tables[0];
			}
			finally
			{
				FireDataEndAccess();
			}
		}


		/// <summary>
		/// Отримати список документів для друку для вказанної операції
		/// </summary>
		/// <param name="operationId">id операції</param>
		/// <returns></returns>
		public DataTable GetDocTypesForOperation(string operationId)
		{
			Hashtable parameters = new Hashtable();
			parameters.Add("P.P_OP_TYPE", operationId);
			parameters.Add("P.P_USER.ID", this.userId);

			ExecuteProcedure("FETCH_DOCUMENT_TYPES", parameters, PrivLoadDictionary);

			DataTable t = new DataTable();
			getDomainEntityColumns(t);
			getDataFromParams(t, parameters, "P_DOC_TYPES");
			return t;
		}

		#endregion

		#region Отримання типів операцій та типів авторів

		/// <summary>
		/// Отримати список типів авторів для вказанної операції
		/// </summary>
		/// <param name="operationId">id операції</param>
		/// <returns></returns>
		public DataTable GetSenderTypesForOperation(string operationId)
		{
			Hashtable parameters = new Hashtable();
			parameters.Add("P.P_OP_TYPE", operationId);
			parameters.Add("P.P_USER.ID", this.userId);

			ExecuteProcedure("FETCH_SENDER_TYPES", parameters, PrivLoadDictionary);

			DataTable t = new DataTable();
			getDomainEntityColumns(t);
			getDataFromParams(t, parameters, "P_SENDER_TYPES");
			return t;
		}

		#endregion
		/// <summary>
		/// Витягнути значення параметрів з неотабліці
		/// </summary>
		/// <param name="t"></param>
		/// <param name="neoParams"></param>
		/// <param name="paramName"></param>
		private static void getDataFromParams(DataTable t, Hashtable neoParams, string paramName)
		{
			// Rows are numbered from 1 and read from keys shaped as P.{paramName}.{row}.{column};
			// the first row number with no matching key for any column ends the read, so a gap in
			// numbering drops every later row.
			int j = 1;
			string paramNameAlias;

			while (true)
			{
				DataRow row = t.NewRow();
				bool hasValue = false;
				foreach (DataColumn col in t.Columns)
				{
					paramNameAlias = string.Format("P.{0}.{1}.{2}", paramName, j, col.ColumnName);
					if (neoParams.ContainsKey(paramNameAlias))
					{
						row[col] = neoParams[paramNameAlias];
						hasValue = true;
					}
					else
						row[col] = DBNull.Value;
				}

				// A row is kept if at least one column had a key, and the absent columns become
				// DBNull.
				if (!hasValue)
					break;

				t.Rows.Add(row);
				j++;
			}//while
		}


		#endregion

		#endregion


		#region ChangePassword
		/// <summary>
		/// Change User Password
		/// </summary>
		/// <param name="oldPassword">old password</param>
		/// <param name="newPassword">new password</param>
		/// <returns>Success if success, err message otherwise</returns>
		public string ChangeUserPassword(string oldPassword, string newPassword)
		{
			Hashtable parameters = new Hashtable();
			parameters.Add("P.P_NUSERID", userId);
			parameters.Add("P.P_SOLDPASSWORD", oldPassword);
			parameters.Add("P.P_SNEWPASSWORD", newPassword);

			ExecuteProcedure("CHANGE_USER_PWD_SPIT", parameters, PrivService);

			// The result is null when the procedure writes no P_MESSAGE or writes a non-string
			// value.
			return parameters["P.P_MESSAGE"] as string;
		}
		#endregion

		#region GetPrimaryData


		/// <summary>
		/// Запит інформації користувача
		/// </summary>
		private Hashtable userInfo = null;

		/// <summary>
		/// Отримати параметр з інформації користувача
		/// </summary>
		public Hashtable UserInfo
		{
			get
			{
				if (!Connected)
					return null;
				// User info is loaded once and cached until LogOff clears it; the actions list is
				// refreshed only together with this load.
				if (userInfo == null)
				{
					userInfo = new Hashtable();
					ExecuteProcedure("GET_USER_INFO", userInfo, PrivService);

					actions = getActions(userInfo);
				}

				if (userInfo == null)
					throw new ApplicationException("connection to server lost");

				return userInfo;
			}
		}

		/// <summary>
		/// Получить ид рег. папки по ид запроса
		/// </summary>
		/// <param name="reqId"></param>
		/// <returns>null if failed</returns>
		public double? GetRegIdByReqId(double reqId)
		{
			Hashtable parameters = new Hashtable();

			parameters.Add("p.p_user.id", userId);
			parameters.Add("p.p_req_id", reqId);

			ExecuteProcedure("get_reg_folder_id", parameters, PrivService);

			// The output key is looked up in upper case, while the inputs are added in lower case;
			// the as cast returns null when the stored value is not a boxed double.
			if (parameters.ContainsKey("P.p_reg_folder_id".ToUpper()))
				return parameters["P.p_reg_folder_id".ToUpper()] as double?;
			return null;
		}

		/// <summary>
		/// Получить статус выполнения задачи
		/// </summary>
		/// <param name="procName">Имя задачи, выполнение которой необходимо отследить</param>
		/// <param name="jobId">Идентификатор задачи</param>
		/// <returns>Hashtable c параметрами задачи</returns>
		public Hashtable GetJobStatus(string procName, double jobId)
		{
			Hashtable parameters = new Hashtable();

			parameters.Add("P.P_NAME", procName);
			parameters.Add("P.P_ID", jobId);
			parameters.Add("P.P_USER.ID", userId);

			// The job parameters are returned as built; no procedure is run here.
			return parameters;
		}




		/// <summary>
		/// Вытаскивает из полученного HT относящиеся к Actions параметры
		/// </summary>
		/// <param name="Params"></param>
		private static string[] getActions(Hashtable Params)
		{
			System.Collections.Generic.List<string> result = new System.Collections.Generic.List<string>();
			int i = 1;
			while (true)
			{
				// Action names are read as P.ACTIONS.1.NAME, P.ACTIONS.2.NAME and onward until the
				// first missing index; a null value at a present key throws on ToString.
				string param = string.Format("P.ACTIONS.{0}.NAME", i);
				if (!Params.ContainsKey(param))
					break;
				result.Add(Params[param].ToString());
				i++;
			}
			return result.ToArray();
		}




		/// <summary>
		/// Загружает из DB табличку CACHE_TABLES
		/// </summary>
		/// <returns></returns>
		public DataRow[] LoadCacheTables()
		{
			Hashtable parameters = new Hashtable();
			parameters.Add("P.P_USER.ID", this.userId);

			ExecuteProcedure("FETCH_CACHE_TABLES", parameters, PrivLoadDictionary); ;

			DataTable cacheTables = new DataTable("CACHE_TABLES");
			cacheTables.Columns.Add("ID", typeof(double));
			cacheTables.Columns.Add("NAME", typeof(string));
			cacheTables.Columns.Add("HIGH_VALUE", typeof(double));
			cacheTables.Columns.Add("ABBREVIATION", typeof(string));
			getDataFromParams(cacheTables, parameters, "P_CACHE_TABLES");
			// Columns are created under the shared names that getDataFromParams reads from the
			// P_CACHE_TABLES keys, then renamed to their cache meanings.
			cacheTables.Columns["ID"].ColumnName = "CACHE_ID";
			cacheTables.Columns["NAME"].ColumnName = "TABLE_NAME";
			cacheTables.Columns["HIGH_VALUE"].ColumnName = "CHILD_ID";
			cacheTables.Columns["ABBREVIATION"].ColumnName = "PK_NAME";
			return cacheTables.Select();
		}

		/// <summary>
		/// Проверяем, какие действия разрешены пользователю
		/// </summary>
		public bool AllowGlobalFolderSearch
		{
			get
			{
				// This looks at the actions array directly without loading UserInfo, so it returns
				// false until something else has read UserInfo.
				if (actions.Length == 0)
					return false;
				return HasRightOn(allowGlobalFolderSearch);
			}
		}

		/// <summary>
		/// Проверить запрет на смену пароля
		/// </summary>
		public bool MustUserChangePassword
		{
			get
			{
				// Status is compared as text, so a stored value of 3 in any type whose ToString
				// gives "3" matches.
				if (userInfo != null && userInfo.ContainsKey("P.USR.U_STATUS") && userInfo["P.USR.U_STATUS"].ToString() == "3")
					return true;
				return false;
			}
		}

		/// <summary>
		/// Пользовательский ИД
		/// </summary>
		private string userId
		{
			get
			{
				return "1";
			}
		}

		private string[] actions = new string[0];

		#endregion

		/// <summary>
		/// Действие глобального поиска рег. папок
		/// </summary>
		private const string allowGlobalFolderSearch = "fnrgf_global";

		#region AtuUnit
		/// <summary>
		/// Завантажити ATU_UNIT
		/// </summary>
		/// <param name="atuUnitId"></param>
		/// <returns></returns>
		public Hashtable LoadAtuUnit(string atuUnitId)
		{
			Hashtable parameters = new Hashtable();
			parameters.Add("P.P_USER.ID", this.userId);
			parameters.Add("P.P_ATU_UNIT.ID", atuUnitId);
			ExecuteProcedure("LOAD_ATU_UNIT", parameters, PrivService);

			return parameters;
		}


		#endregion





		#region DBNull Converting
		/// <summary>
		/// Зменшити абстрактну кількість NULL-ів, перетворивши DBNull у NULL
		/// </summary>
		/// <param name="p"></param>
		/// <returns></returns>
		public static object DBNullToNull(object p)
		{
			// DBNull.Value is a singleton, so the reference comparison is enough.
			if (p != DBNull.Value)
				return p;
			return null;
		}

		/// <summary>
		/// Перетворити NULL на DBNull
		/// </summary>
		/// <param name="p"></param>
		/// <returns></returns>
		public static object NullToDBNull(object p)
		{
			if (p != null)
				return p;
			return DBNull.Value;
		}
		#endregion


		/// <summary>
		/// Определить, есть ли у пользователя разрешение на действие
		/// </summary>
		/// <param name="action">действие, которое надо проверить</param>
		/// <returns></returns>
		public bool HasRightOn(string action)
		{
			if (!Connected) return false;
			// Reading UserInfo here forces the lazy load, so actions is filled before it is
			// searched.
			if(UserInfo == null) return false;
			foreach (string s in actions)
				if (string.Compare(s, action) == 0)
					return true;
			return false;
		}
	}


	/// <summary>
	/// Вспомогательный класс для хранения и загрузки свойств DB-сервера.
	/// Используется только при управлении свойствами сервера на форме FormServerProperties
	/// </summary>
	public class ServerProperties
	{
		/// <summary>
		/// Public default constructor
		/// </summary>
		public ServerProperties()
		{
		}

		#region public members

		/// <summary>
		/// Значение Proxy Prot, если [DBServer][ProxyPort] отсутствует в ini файле
		/// </summary>
		public const int ProxyPortNullValue = 0;

		/// <summary>
		/// ServerURL Public Var
		/// </summary>
		public string ServerURL;
		public bool OverwriteProxy;

		#endregion

		/// <summary>
		/// Преобразовывает переданный HastTable в свойства класса
		/// </summary>
		/// <param name="ht">HashTable со свойствами DB-севера</param>
		public void LoadFromHashtable(Hashtable ht)
		{
			if (ht == null)
				throw new ArgumentNullException("ht", "Не вказано таблицю параметрів неосервера");

			if (ht.ContainsKey("ServerURL"))
				ServerURL = ht["ServerURL"].ToString();

			if (ht.ContainsKey("OverwriteProxy"))
				OverwriteProxy = Convert.ToBoolean(Convert.ToInt32(ht["OverwriteProxy"].ToString()));
			else
				OverwriteProxy = false;

		}


	}
}
