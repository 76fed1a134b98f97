/*
 * Marks an assembly by name; the factory searches for classes only in assemblies that carry this
 * attribute.
 */
using System;

namespace FactoryUtil
{
	[AttributeUsage(AttributeTargets.Assembly)]
	public class ObjectContainerAttribute : Attribute
	{
		private string name;
		
		public ObjectContainerAttribute(string name)
		{
			this.name = name;
		}
		
		public string Name {
			get {return name; }
			set { name = value; }
		}
	}
}
