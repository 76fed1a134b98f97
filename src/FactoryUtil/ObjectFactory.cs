using System;
using System.IO;
using System.Reflection;
using System.Collections;

namespace FactoryUtil
{
	/// <summary>
	/// Создание объекта по StringID
	/// </summary>
	public class ObjectFactory
	{
		public ObjectFactory()
		{
		}

		private bool DllWasLoad(string dllFile)
		{
			foreach (Assembly assem in AppDomain.CurrentDomain.GetAssemblies()) 
			{
				if (assem.GetName().Name.ToUpper().Trim() == dllFile.ToUpper().Trim())
					return true;
			}
			return false;
		}
		
		/// <summary>
		/// Создание объекта
		/// </summary>
		/// <param name="ObjectName">Тип объекта</param>
		/// <param name="AttributeType">Аттрибут по которому искать производные</param>
		/// <returns>Созданный объект</returns>
		protected object CreateObject(string ObjectName, Type AttributeType)
		{
			// Only strict subclasses pass, so StringIdAttribute itself is rejected and callers
			// must define a derived marker.
			if(!AttributeType.IsSubclassOf(typeof(StringIdAttribute)))
				throw new Exception("Некоррктный аттрибут");
			
			object[] Atts;
			ConstructorInfo Ci;
			
			foreach (Assembly Object in AppDomain.CurrentDomain.GetAssemblies())
			{
				// Assemblies without ObjectContainerAttribute are skipped even when they hold
				// marked classes.
				if(Object.IsDefined(typeof(ObjectContainerAttribute), false))
				{
					foreach(Type T in Object.GetTypes())
					{
						if(T.IsClass)
						{
							// Inherited markers count too, so a subclass of a marked class matches
							// the same identifier.
							Atts = T.GetCustomAttributes(AttributeType, true);
							if(Atts != null)
								foreach(StringIdAttribute Att in Atts)
									if((Att != null) && (Att.Id == ObjectName))
									{
										// The first matching class wins; without a public
										// parameterless constructor the result is null rather than
										// another match.
										Ci = T.GetConstructor(Type.EmptyTypes);
										if(Ci != null)
											return Ci.Invoke(new object[] {});
										else
											return null;
									}
						}
					}
				}
			}
			return null;
		}
		
		/// <summary>
		/// Получение списка доступных объектов для типов производных от StringIdAttribute
		/// </summary>
		/// <param name="AttributeType">Аттрибут по которому искать производные</param>
		/// <returns></returns>
		protected Hashtable PrototypeList(Type AttributeType)
		{
			if(!AttributeType.IsSubclassOf(typeof(StringIdAttribute)))
				throw new Exception("Некоррктный аттрибут");
			
			Hashtable Result = new Hashtable();
			object[] atts;
			object Obj;
			ConstructorInfo Ci;
			
			foreach (Assembly ass in AppDomain.CurrentDomain.GetAssemblies())
			{
				if(ass.IsDefined(typeof(ObjectContainerAttribute), false))
				{
					foreach (Type T in ass.GetTypes())
					{
						if(T.IsClass)              	
						{
							atts = T.GetCustomAttributes(AttributeType, true);
							if(atts != null)
								foreach(StringIdAttribute Att in atts)
									if(Att != null)
									{
										Obj = null;
										Ci = T.GetConstructor(Type.EmptyTypes);
										if(Ci != null)
											Obj = Ci.Invoke(new object[] {});
										// An instance is built for every marked class, so
										// constructor side effects run here; a class with no
										// parameterless constructor maps to null, and a duplicate
										// identifier makes Add throw.
										Result.Add(Att.Id, Obj);
									}
						}
					}
				}
			}
			return Result;
		}

		/// <summary>
		/// Получение списка StringId и описания для объектов производных от StringIdAttribute
		/// </summary>
		/// <param name="AttributeType">Аттрибут по которому искать нужные типы</param>
		/// <returns></returns>
		protected Hashtable DescriptionList(Type AttributeType)
		{
			if(!AttributeType.IsSubclassOf(typeof(StringIdAttribute)))
				throw new Exception("Некоррктный аттрибут");
			
			Hashtable Result = new Hashtable();
			
			object[] atts;
			string StringID;
			string Descr;
			
			foreach (Assembly ass in AppDomain.CurrentDomain.GetAssemblies()) 
			{
				if(ass.IsDefined(typeof(ObjectContainerAttribute), false))
				{
					foreach (Type T in ass.GetTypes()) 
					{
						if(T.IsClass)              	
						{
							// All attributes are read, and the marker must be exactly
							// AttributeType, so subclasses of it are not listed here.
							atts = T.GetCustomAttributes(true);
							if(atts != null)
							{								
								StringID = null;
								Descr = null;
								foreach(object Att in atts)
								{
									if(Att.GetType() == AttributeType)
										StringID = ((StringIdAttribute) Att).Id;
									if(Att is ObjectDescriptionAttribute)
										Descr = ((ObjectDescriptionAttribute) Att).Description;
								}
								// Classes without the marker are left out; a missing description
								// is stored as null, and a duplicate identifier throws.
								if(StringID != null)
									Result.Add(StringID, Descr);
							}
						}
					}
				}
			}
			return Result;
		}
		
		/// <summary>
		/// Load assemblies and DLLs
		/// </summary>
		/// <param name="searchPath">Path for search dll</param>
		/// <param name="recursive">Recursive search</param>
		public virtual void LoadAssemblies(string searchPath, 
			bool recursive)
		{
			// Setup load path for re-entrant load code
			AppDomain.CurrentDomain.AppendPrivatePath(searchPath);
			
			// Load all dll assemblies.
			foreach (string file in Directory.GetFiles(searchPath, "*.dll"))
			{
				// Matching is by file name against loaded assembly names, ignoring case and
				// surrounding spaces, so a file named differently from its assembly is loaded by
				// name anyway.
				if(!DllWasLoad(Path.GetFileNameWithoutExtension(file)))
				{
					AssemblyName assemblyN = AssemblyName.GetAssemblyName(file);				
					Assembly.Load(assemblyN);
				}				
			}

			// Fetch search directories.
			if(recursive)
			{
				// Each child directory is walked depth first with the same rules.
				foreach(string path in Directory.GetDirectories(searchPath))
				{
					// Load assemblies in child directory
					LoadAssemblies(path, recursive);
				}
			}			
		}

		/// <summary>
		/// Load assemblies and DLLs in local path
		/// </summary>
		public virtual void LoadAssemblies()
		{
			// The current directory and every folder under it are searched.
			LoadAssemblies(".", true);
		}		
	}
}
