/*
 * A static factory whose methods each take no arguments and return a newly constructed data class
 * object typed only as IDataClass, so callers pick the concrete type by which method they call.
 * The class keeps no state, so calls can be made in any order and each result is independent of
 * earlier ones. The one exception to the pattern is the bindable collection method, which does no
 * construction of its own and hands the given collection to DCFactory.
 */
using Mileren.MELREZA.Common;

namespace Mileren.Edr.Client.DataObjects
{
	/// <summary>
	/// Summary description for DataClassFactory.
	/// </summary>
	public static class DataClassFactory
	{

		/// <summary>
		/// Creates Signers
		/// </summary>
		/// <returns>Signers</returns>
		public static IDataClass CreateSigners()
		{
			return new Signers();
		}
		
		/// <summary>
		/// Создает служебные записки
		/// </summary>
		/// <returns>служебные записки</returns>
		public static IDataClass CreateMemo()
		{
			return new MemoDC();
		}

		/// <summary>
		/// Создает ACTIVITY_KIND
		/// </summary>
		/// <returns>ACTIVITY_KIND</returns>
		public static IDataClass CreateActivityKind()
		{
			// Returns ACTIVITY_KIND, the type whose table DatasetBridge accepts in place of a
			// missing ActivityKind table when it fills a collection.
			return new ACTIVITY_KIND();
		}

		/// <summary>
		/// Creates FileObject
		/// </summary>
		/// <returns>FileObject</returns>
		public static IDataClass CreateFileObject()
		{
			return new FileObject();
		}
		
		/// <summary>
		/// Создает ошибку
		/// </summary>
		/// <returns>IDataClass</returns>
		public static IDataClass CreateError()
		{
			// The error object is returned through the same IDataClass interface as the document
			// and report objects.
			return new ERROR();
		}

		/// <summary>
		/// Creates OPERATION
		/// </summary>
		/// <returns>OPERATION</returns>
		public static IDataClass CreateOperation()
		{
			return new OPERATION();
		}
	
		/// <summary>
		/// Создает тип документа
		/// </summary>
		/// <returns></returns>
		public static IDataClass CreateDocType()
		{
			return new DocumentType();	
		}
		
		public static IDataClass CreateDomainEntity()
		{
			return new DomainEntity();
		}
		
		public static IDataClass CreateDocument(){
			return new DOCUMENT();
		}
		
		/// <summary>
		/// The only method here that takes an argument; it passes coll unchanged to DCFactory and
		/// returns that call's result, so its behaviour on any input is DCFactory's.
		/// </summary>
		public static IBindableCollection CreateBindableDataClassCollection(IDataClassCollection coll)
		{
			return DCFactory.CreateBindableDataClassCollection(coll);
		}
		
		public static IDataClass CreateRequest()
		{
			return new REQUEST();
		}

		public static IDataClass CreateInfoDoc()
		{
			return new InfoDoc();
		}

		public static IDataClass CreateReservationOrderDoc()
		{
			return new ReservationOrderDoc();
		}

		public static IDataClass CreateJudgementDoc()
		{
			return new JudgementDoc();
		}

		public static IDataClass CreateFinDoc()
		{
			return new FinDoc();
		}
		
		public static IDataClass CreateUnregDoc()
		{
			return new UnregisterDoc();
		}

		public static IDataClass CreateDeathCetificateDoc()
		{
			return new DeathCetificateDoc();
		}
		

		public static IDataClass CreateAddress()
		{
			return new ADDRESS();
		}
		
		public static IDataClass CreatePassport()
		{
			return new PASSPORT();
		}

		public static IDataClass CreateATUUnit()
		{
			return new ATU_UNIT();
		}
		
		public static IDataClass CreateATU()
		{
			return new ATU();
		}
		
		public static IDataClass CreateSubjectData()
		{
			return new SUBJECT_DATA();
		}
		
		public static IDataClass CreateSubject()
		{
			return new SUBJECT();
		}
		
		/// <summary>
		/// A HashtableClass is returned as an IDataClass like every other result here.
		/// </summary>
		public static IDataClass CreateHashtable()
		{
			return new HashtableClass();
		}
		
		public static IDataClass CreateExcerpt()
		{
			return new EXCERPT();
		}
		
		public static IDataClass CreateReportCriterions()
		{
			return new REPORT_CRITERION();
		}
		
		public static IDataClass CreateReport()
		{
			return new REPORT();
		}
		
		public static IDataClass CreateReportItems()
		{
			return new REPORT_ITEM();
		}
		
		//файл параметров
		public static IDataClass CreateReportParam()
		{
			return new REPORT_PARAM();
		}
		/// <summary>
		/// The three report XML parameter methods return three different classes: REP_XML_PARAM,
		/// PARAM_STATIC and PARAM_MODIFY.
		/// </summary>
		public static IDataClass CreateRepXmlParam()
		{
			return new REP_XML_PARAM();
		}
		public static IDataClass CreateRepXmlParamStatic()
		{
			return new PARAM_STATIC();
		}
		public static IDataClass CreateRepXmlParamModify()
		{
			return new PARAM_MODIFY();
		}
	}
}
