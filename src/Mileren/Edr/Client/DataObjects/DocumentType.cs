/*
 * Builds the extra document object described by the XML held in High_value, choosing its type from
 * which attributes the XML contains. The getter parses the XML, picks a document class through
 * getDoc, then fills it with the XML bridge from DataBridgeFactory.
 */
using System;

using Mileren.MELREZA.Common;
using System.Xml;

namespace Mileren.Edr.Client.DataObjects
{
	internal class DocumentType : DomainEntity
	{
		#region Members variables

		/// <summary>
		/// XPath template for an attribute element with a given name attribute under a root element
		/// named attributes.
		/// </summary>
		private const string selectAttribute = "/attributes/attribute[@name=\"{0}\"]";

		/// <summary>
		/// Cached result of Additional_Ex; once set, later reads return it without parsing again.
		/// </summary>
		IDataClass additionalDC;

		#endregion

		#region Public
		[DataViewAttribute("EXTENDED", "additional", FTEnum.ftIDataClass, StreamerAccess.Write)]
		public IDataClass Additional_Ex
		{
			get
			{
				if (additionalDC != null) return additionalDC;
				// A null or empty High_value returns null and leaves the cache unset, so the next
				// read checks again.
				if (High_value == null || High_value.Length == 0) return null;
				XmlDocument xd = new XmlDocument();
				// With no resolver, loading the XML does not fetch external resources such as
				// DTDs.
				xd.XmlResolver = null;
				try
				{
					xd.LoadXml(this.High_value);
				}
				catch (XmlException ex)
				{
					throw new BaseSystemException("Неможливо розібрати XML", ex);
				}

				additionalDC = getDoc(xd);

				IDataBridge idb = DataBridgeFactory.CreateBridge("XML");
				idb.ApplyData(xd, additionalDC);

				return additionalDC;
			}
		}

		#endregion

		#region Private
		/// <summary>
		/// Checks court_name, then date_judge, doc_publisher and death_date: either of the first
		/// two gives a JudgementDoc, either of the last two a DeathCetificateDoc, and none gives a
		/// plain InfoDoc.
		/// </summary>
		private static IDataClass getDoc(XmlDocument xd)
		{
			string xpath = String.Format(selectAttribute, "court_name");
			XmlNodeList xnl = xd.SelectNodes(xpath);
			IDataClass retval = null;

			if (xnl.Count > 0)
			{
				retval = DataClassFactory.CreateJudgementDoc();
			}
			else
			{
				xpath = String.Format(selectAttribute, "date_judge");
				xnl = xd.SelectNodes(xpath);
				if (xnl.Count > 0)
				{
					retval = DataClassFactory.CreateJudgementDoc();
				}
				else
				{
					xpath = String.Format(selectAttribute, "doc_publisher");
					xnl = xd.SelectNodes(xpath);
					if (xnl.Count > 0)
					{
						retval = DataClassFactory.CreateDeathCetificateDoc();
					}
					else
					{
						xpath = String.Format(selectAttribute, "death_date");
						xnl = xd.SelectNodes(xpath);
						if (xnl.Count > 0)
						{
							retval = DataClassFactory.CreateDeathCetificateDoc();
						}
					}
				}
			}

			if (retval == null)
			{
				retval = DataClassFactory.CreateInfoDoc();
			}

			return retval;
		}
		#endregion


	}
}
