/*
 * Attaches a text description to a class; DescriptionList pairs it with the class's Id, or stores
 * null when the description is absent.
 */
using System;

namespace FactoryUtil
{
	[AttributeUsage(AttributeTargets.Class)]
	public class ObjectDescriptionAttribute : Attribute
	{
		private string description;
		
		public ObjectDescriptionAttribute(string Description)
		{
			description = Description;
		}
		
		public string Description {
			get { return description; }
			set { description = value; }
		}
	}
}
