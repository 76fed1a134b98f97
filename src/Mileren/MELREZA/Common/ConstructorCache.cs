using System;
using System.Collections;
using System.Reflection;

namespace Mileren.MELREZA.Common
{
	/// <summary>
	/// Constructor cache
	/// </summary>
	internal class ConstructorCache
	{
		/// <summary>
		/// Paramether-less constructor
		/// </summary>
		public bool ParameterlessCtor;

		/// <summary>
		/// Constructor parameters
		/// </summary>
		public ArrayList CtorParams;

		/// <summary>
		/// Constructor
		/// </summary>
		public ConstructorInfo CtorInfo;

		/// <summary>
		/// Constructor type
		/// </summary>
		public Type Type;

		/// <summary>
		/// Default constructor
		/// </summary>
		public ConstructorCache()
		{
		}

		/// <summary>
		/// Constructor with parameters
		/// </summary>
		public ConstructorCache(bool parameterlessCtor, ArrayList ctorParams, ConstructorInfo ctorInfo, Type type)
		{
			ParameterlessCtor = parameterlessCtor;
			CtorParams = ctorParams;
			CtorInfo = ctorInfo;
			Type = type;
		}
		
		/// <summary>
		/// Constructor
		/// </summary>
		/// <returns>Object instance</returns>
		public object Construct()
		{
			// nonPublic true lets a private or protected parameterless constructor be used, as on
			// the factory's first creation.
			if (ParameterlessCtor)
				return Activator.CreateInstance(Type, true);
			else
			{
				// The same cached string arguments are passed on every call.
				return CtorInfo.Invoke(CtorParams.ToArray());
			}
		}
	}
}
