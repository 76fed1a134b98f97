/*
 * Represents a report job record whose parameters are kept two ways: as an XML string in Param and
 * as a parameter object in ParamDC. Setting ParamDC serialises the object to XML through the
 * DATASET bridge. Reading ParamDC parses Param back by writing it to a temporary file and loading
 * it through DataAdapter. Type codes are resolved to a short name from a dictionary and cached
 * until the code changes. Failures of the caught exception types in either conversion are rethrown
 * as BaseSystemException.
 */
using System;
using System.Data;
using System.Data.Common;
using System.IO;
using Mileren.MELREZA.Common;
using Mileren.MELREZA.Common.Parameters;

namespace Mileren.Edr.Client.DataObjects
{
	[OraTypeMapping("TO_REPORT", "TT_REPORT")]
	public class REPORT : DataClass, ICloneable
	{
		public REPORT()
		{
		}

		private double? job_id;

		[DataView("DEFAULT", "job_id", FTEnum.ftDouble, StreamerAccess.ReadWrite)]
		public double? Job_id {
			get { return job_id; }
			set { job_id = value; }
		}


		private double? id;

		[DataView("DEFAULT", "id", FTEnum.ftDouble, StreamerAccess.ReadWrite)]
		public double? Id {
			get { return id; }
			set { id = value; }
		}

		private double? type;

		[DataView("DEFAULT", "type", FTEnum.ftDouble, StreamerAccess.ReadWrite)]
		public double? Type {
			get { return type; }
			set { type = value; type_ex = null; }
		}

		/// <summary>
		/// Cache for Type_ex; the Type setter resets it to null, so the next read repeats the
		/// lookup.
		/// </summary>
		private string type_ex;
		
		[DataView("EXTENDED", "type_ex", FTEnum.ftString, StreamerAccess.Write)]
		public string Type_ex {
			// Cached after the first read until Type is assigned. The result is taken from the
			// OP_TYPE dictionary.
			get {
				if(type_ex == null) {
					DomainEntity de = DataAdapter.GetDictInstance("OP_TYPE", type) as DomainEntity;
					// If the dictionary gives no DomainEntity, the cache stays null, so every
					// later read tries the lookup again.
					if (de != null)
						type_ex = de.Abbreviation;
				}
				return type_ex;
			}
		}

		private double? page_count;
		
		[DataView("DEFAULT", "page_count", FTEnum.ftDouble, StreamerAccess.ReadWrite)]
		public double? Page_count {
			get { return page_count; }
			set { page_count = value; }
		}
		private double? state;
		
		[DataView("DEFAULT", "state", FTEnum.ftDouble, StreamerAccess.ReadWrite)]
		public double? State {
			get { return state; }
			set { state = value; }
		}

		/// <summary>
		/// Holds the last parameter object assigned or parsed; Param falls back to it when the XML
		/// string is empty.
		/// </summary>
		private IDataClass paramDC;
		
		[DataView("EXTENDED", "param", FTEnum.ftIDataClass, StreamerAccess.ReadWrite)]
		public IDataClass ParamDC {
			get {
				// Every read goes through the Param getter and then getDoc, so a temporary file is
				// written and read each time. The field is replaced by the parsed object, or by
				// null when Param is empty.
				paramDC = getDoc(Param);
				return paramDC;
			}
			set {
				paramDC = value;
				// A null value gives an empty param string, because getXml returns string.Empty
				// for null.
				param = getXml(value);
			}
		}
		
		private string param;
		
		[DataView("DEFAULT", "param", FTEnum.ftString, StreamerAccess.ReadWrite)]
		public string Param {
			get {
				// була помилка, коли десь встановлювалося, що param=null,
				// а при збереженні параметр брався із поля param, а не із paramDC
				if (string.IsNullOrEmpty(param) && paramDC != null)
					param = getXml(paramDC);
				return param;
			}
			// Setting Param leaves paramDC as it is; the next ParamDC read rebuilds it from this
			// string.
			set { param = value; }
		}
				
		private string body;
		
		[DataView("DEFAULT", "body", FTEnum.ftString, StreamerAccess.ReadWrite)]
		public string Body {
			get { return body; }
			set { body = value; }
		}

		#region XML
		private static string getXml(IDataClass dc)
		{
			if (dc == null)
				return string.Empty;
			
			Exception ex = null;
			try {
				// The bridge converts the object into a DataSet, and the DataSet's GetXml output
				// is the string that is returned.
				IDataBridge b = DataBridgeFactory.CreateBridge("DATASET");
				DataSet ds = (DataSet)(b.TransferData(dc));
				
				return ds.GetXml();
			} catch(System.InvalidOperationException ie) {
				ex = ie;
			} catch(System.Xml.XPath.XPathException xe) {
				ex = xe;
			} catch(System.FormatException fe) {
				ex = fe;
			} catch(System.ArgumentNullException ae) {
				ex = ae;
			} catch(System.MissingMethodException me) {
				ex = me;
			} catch(System.Runtime.InteropServices.InvalidComObjectException ae) {
				ex = ae;
			} catch(System.MemberAccessException me) {
				ex = me;
			} catch(System.NotSupportedException ne) {
				ex = ne;
			} catch(System.Reflection.TargetInvocationException te) {
				ex = te;
			} catch(System.Runtime.InteropServices.COMException ce) {
				ex = ce;
			} catch(System.ArgumentException ae) {
				ex = ae;
			} catch(System.TypeLoadException te) {
				ex = te;
			}
			
			// Only the listed exception types are wrapped; any other exception propagates
			// unchanged.
			if (ex != null)
				throw new BaseSystemException("неможливо сформувати XML", ex);
			
			return string.Empty;
		}
		
		private static IDataClass getDoc(string xml)
		{
			// Empty or null XML yields null without touching the disk.
			if (string.IsNullOrEmpty(xml))
				return null;
			
			IDataClass paramDC = DataClassFactory.CreateReportParam();
			
			string dst_filename = "rep_param.xml";
			
			Exception ex = null;
			try {
				// формую файл із XML
				string location = Globals.GetLocationFromRegistry() + "Deferred";
				if (!Directory.Exists(location))
					Directory.CreateDirectory(location);
				// The file name is fixed, so every call uses the same rep_param.xml in that
				// folder.
				dst_filename = location + "\\" +dst_filename;
				
				StreamWriter sw = new StreamWriter(dst_filename);
				sw.Write(xml);
				sw.Close();
				
				// імпорт із файлу
				ParamCollection coll = new ParamCollection();
				// The freshly created paramDC is handed to LoadFromFile together with the file
				// name, and that same object is returned afterwards.
				coll.Add("FILE_NAME", dst_filename);
				coll.Add("DATACLASS", paramDC);
				
				DataAdapter.LoadFromFile(coll);
				
				File.Delete(dst_filename);
			} catch (System.IO.DirectoryNotFoundException e) {
				ex = e;
			} catch (ArgumentException e) {
				ex = e;
			} catch (UnauthorizedAccessException e) {
				ex = e;
			} catch (System.IO.PathTooLongException e) {
				ex = e;
			} catch (System.IO.IOException e) {
				ex = e;
			} catch (System.ObjectDisposedException e) {
				ex = e;
			} catch (System.NotSupportedException e) {
				ex = e;
			} catch (System.Security.SecurityException e) {
				ex = e;
			} catch (BaseException e) {
				ex = e;
			} catch (System.Runtime.InteropServices.InvalidComObjectException e) {
				ex = e;
			} catch (System.Reflection.TargetInvocationException e) {
				ex = e;
			} catch (System.MethodAccessException e) {
				ex = e;
			} catch (System.MemberAccessException e) {
				ex = e;
			} catch (System.Runtime.InteropServices.COMException e) {
				ex = e;
			} catch (System.TypeLoadException e) {
				ex = e;
			}
			
			if (ex != null)
				throw new BaseSystemException("Неможливо розібрати XML", ex);
			
			return paramDC;
		}
		#endregion
		private string sender_name;
		
		[DataView("DEFAULT", "sender_name", FTEnum.ftString, StreamerAccess.ReadWrite)]
		public string Sender_name {
			get { return sender_name; }
			set { sender_name = value; }
		}

		private double? request_state;
		
		[DataView("DEFAULT", "request_state", FTEnum.ftDouble, StreamerAccess.ReadWrite)]
		public double? Request_state {
			get { return request_state; }
			set { request_state = value; }
		}

		private double? build_state;
		
		[DataView("DEFAULT", "build_state", FTEnum.ftDouble, StreamerAccess.ReadWrite)]
		public double? Build_state {
			get { return build_state; }
			set { build_state = value; }
		}

		private double? print_state;
		
		[DataView("DEFAULT", "print_state", FTEnum.ftDouble, StreamerAccess.ReadWrite)]
		public double? Print_state {
			get { return print_state; }
			set { print_state = value; }
		}

		private double? other_state;
		
		[DataView("DEFAULT", "other_state", FTEnum.ftDouble, StreamerAccess.ReadWrite)]
		public double? Other_state {
			get { return other_state; }
			set { other_state = value; }
		}
		private double? op_id;
		
		[DataView("DEFAULT", "op_id", FTEnum.ftDouble, StreamerAccess.ReadWrite)]
		public double? Op_id {
			get { return op_id; }
			set { op_id = value; }
		}
		private DateTime? rep_date;
		
		[DataView("DEFAULT", "rep_date", FTEnum.ftDate, StreamerAccess.ReadWrite)]
		public DateTime? Rep_date {
			get { return rep_date; }
			set { rep_date = value; }
		}
		
		private string last_emp;
		
		[DataView("DEFAULT", "last_emp", FTEnum.ftString, StreamerAccess.ReadWrite)]
		public string Last_emp {
			get { return last_emp; }
			set { last_emp = value; }
		}
	}
}
