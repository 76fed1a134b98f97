/*
 * Base for Id attributes whose Id keys factory lookups; the factory rejects this exact type and
 * accepts only its subclasses.
 */
using System;

namespace FactoryUtil
{
	[AttributeUsage(AttributeTargets.Class)]
	public class StringIdAttribute : Attribute
	{
		private string stringID;
		
		public StringIdAttribute(string StringID)
		{
			stringID = StringID; 
		}
		
		public string Id
		{
			get { return stringID; }
			set { stringID = value; }
		}
	}
}
