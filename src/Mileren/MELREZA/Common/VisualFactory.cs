/*
 * Builds objects by code from an XML catalogue read once in the constructor. CreateObject looks up
 * the single entry whose name equals the code, loads the assembly named in its assembly attribute
 * into the given AppDomain, and finds the type by its simple name. It then invokes a constructor
 * that takes one string per param attribute. The first successful lookup for a code is recorded in
 * constructorCache, so later calls for that code skip the XML and the assembly load. Objects lists
 * the catalogue's entry names.
 */
using System;
using System.Xml;
using System.Reflection;
using System.Collections;

namespace Mileren.MELREZA.Common
{
/// <summary>
/// Фабрика. Делает объект по его коду
/// коды берутся из XML-файла заранее заданной структуры
/// </summary>
public class VisualFactory
{
	/// <summary>
	/// The code is inserted as is, so an entry matches only when its name attribute equals the code
	/// exactly.
	/// </summary>
	private const string xPathSelectByName="/objects/object[@name=\"{0}\"]";
	private const string xPathSelectAll="/objects/*";
	private const string assemblyAttrName="assembly";
	private const string classAttrName="class";
	private const string paramAttrName="param";
	private XmlElement root;

	private static XmlElement ReadXml(string aXmlFileName)
	{
		XmlDocument doc=new XmlDocument();
		// With no resolver, loading does not fetch external DTDs or entities that the file
		// references.
		doc.XmlResolver=null;
		doc.Load(aXmlFileName);
		return doc.DocumentElement;
	}

	/// <summary>
	/// Exactly one matching entry is required; zero or several matches throw
	/// InvalidOperationException.
	/// </summary>
	private XmlNodeList GetNodeList(string code)
	{
		if (root==null)
			throw new InvalidOperationException(String.Format("Не вдалося створити клас {0} через те, що XML-файл фабрики не було завантажено",code));
		XmlNodeList list=root.SelectNodes(String.Format(xPathSelectByName,code));
		if (list.Count==0)
			throw new InvalidOperationException(String.Format("Не вдалося створити клас {0} через те, що код не знайдений у XML-файлі фабрики",code));
		if (list.Count>1)
			throw new InvalidOperationException(String.Format("Не вдалося створити клас {0} через те, що XML-файл фабрики містить дублікати",code));
		return list;
	}

	private object CreateObject(XmlNodeList list, Assembly assembly, string aCode)
	{
		XmlAttribute attr;
		attr=list.Item(0).Attributes[assemblyAttrName];
		if (attr==null)
			throw new MissingMemberException(String.Format("assembly attribute is missing for item '{0}'",aCode));

		attr=list.Item(0).Attributes[classAttrName];
		if (attr==null)
			throw new MissingMemberException(String.Format("class attribute is missing for item '{0}'",aCode));
		
		string typeName=attr.Value;

		ArrayList argList = null;
		ArrayList typeList = null;

		// Arguments come from param0, param1 and so on, and counting stops at the first gap. For
		// example, param0, param1 and param3 give two arguments, so the type needs a (string,
		// string) constructor.
		attr=list.Item(0).Attributes[paramAttrName+"0"];
		bool noArgs = attr==null;
		
		if (!noArgs)
		{
			argList=new ArrayList();
			typeList=new ArrayList();
			int i=0;
			while((attr=list.Item(0).Attributes[paramAttrName+i])!=null)
			{
				argList.Add(attr.Value);
				typeList.Add(typeof(string));
				i++;
			}
		}
		// Only the simple name is compared, so the first type with that name in GetTypes order is
		// used, whatever its namespace.
		foreach(Type type in assembly.GetTypes())
		{
			if (type.Name==typeName)
			{
				// Get a List of all Public and Non-Public constructors and return the one with the right list of params or just return it if there is a default constructor
				if (noArgs)
				{
					// Passing true to CreateInstance lets a non-public parameterless constructor
					// be used.
					constructorCache.Add(aCode, new ConstructorCache(true, null, null, type));
					return Activator.CreateInstance(type,true);
				}
				ConstructorInfo ctor = type.GetConstructor(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic, null, typeList==null?null:(Type[])typeList.ToArray(typeof(Type)), null);
				if (ctor == null)
				{
					System.Console.WriteLine(type.Assembly.CodeBase);
					throw new System.MissingMemberException(String.Format("constructor for type '{0}' cannot be found",type.ToString()));
				}
				constructorCache.Add(aCode, new ConstructorCache(false, argList, ctor, type));
				return ctor.Invoke(argList==null?null:argList.ToArray());
			}
		}
		// No type had the name, so nothing is cached and the next call reads the XML again.
		return null;
	}

	private System.Collections.Hashtable constructorCache = new System.Collections.Hashtable();
	
	/// <summary>
	/// Добавление компонент в какой-то домен
	/// </summary>
	/// <param name="appDomain">домен</param>
	/// <param name="code">код компонента</param>
	/// <returns>объект</returns>
	public object CreateObject(AppDomain appDomain, string code)
	{
		// A cached code is built by ConstructorCache.Construct with the same argument strings, and
		// appDomain is not consulted.
		if (constructorCache.ContainsKey(code))
		{
			return ((ConstructorCache)constructorCache[code]).Construct();
		}

		XmlNodeList list=GetNodeList(code);
		if (list==null) return null;

		XmlAttribute attr=list.Item(0).Attributes[assemblyAttrName];
		if (attr==null)
					throw new MissingMemberException(String.Format("assembly attribute is missing for item '{0}'",code));
		string assemblyName=attr.Value;

		Assembly assembly=null;

		if (appDomain==null) {
			throw new ArgumentException("Параметр не повинен бути порожнім", "appDomain");
		}

		try 
		{
			// Any load failure is wrapped in TargetException, which keeps the original as its
			// inner exception.
			assembly=appDomain.Load(assemblyName);
		}
		catch(Exception e) 
		{
			throw new TargetException(String.Format("Не вдалося створити клас {0} через те, що не вдалося завантажити збірку {1}",code,assemblyName),e);
		}

		return CreateObject(list, assembly, code);
	}
	
	/// <summary>
	/// Добавление компонента в текущий домен
	/// </summary>
	/// <param name="code">код компонента</param>
	/// <returns>объект</returns>
	public object CreateObject(string code)
	{
		return CreateObject(AppDomain.CurrentDomain, code);
	}
	
	/// <summary>
	/// Доступные объекты для создания
	/// </summary>
	public ArrayList Objects
	{
		get{
			if (root==null)
				throw new InvalidOperationException("Не вдалося отримати список об'єктів через те, що XML-файл фабрики не було завантажено");
			XmlNodeList list=root.SelectNodes(xPathSelectAll);
			IEnumerator enumerator=list.GetEnumerator();
			ArrayList objects=new ArrayList();
			while(enumerator.MoveNext())
			{
				// Every child of the root element needs a name attribute, or this line throws
				// NullReferenceException.
				objects.Add(((XmlNode)enumerator.Current).Attributes["name"].Value);
			}
			objects.Sort();
			// The names are sorted and returned in a read-only wrapper, so callers cannot change
			// the list.
			return ArrayList.ReadOnly(objects);
		}
	}
	
	/// <summary>
	/// Конструктор
	/// </summary>
	/// <param name="aFileName">имя файла XML, стурктуру файла смотри в конструкторе</param>
	public VisualFactory(string aFileName)
	{
		root=ReadXml(aFileName);
	}
}
}
