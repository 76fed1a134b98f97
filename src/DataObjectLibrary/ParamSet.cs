/*
 * Keeps named groups of parameters in a Hashtable that maps group name to ParamObjCollection, and
 * always starts with a "Default" group. Parameters are addressed as "Group.Param", or by a bare
 * name, which goes to the default group. Reading through the indexer returns null for unknown
 * names, while writing creates the group and parameter as needed. Sets can be merged (values only)
 * or unioned (missing groups and parameters copied in). They round-trip through an XML form of
 * ParamSet/Group/param elements. Enumerating a ParamSet yields group names in Hashtable order,
 * which is unspecified.
 */
using System;
using System.Collections;
using System.Xml;

namespace DataObjectLibrary
{
	/// <summary>
	/// Summary description for ParamSet.
	/// </summary>
	public class ParamSet: IEnumerable
	{
		private static string cDefaultGroup = "Default";
		private static string cDefaultGroupDescription = "Загальна";
		private static string cGroupName = "Group";

		public enum ReadMode {New, Append};

		private Hashtable paramSet;
	
		public ParamSet()
		{
			paramSet = new Hashtable();
			paramSet.Add(cDefaultGroup, new ParamObjCollection(cDefaultGroup, cDefaultGroupDescription));
		}

		#region Functions for getting & setting parameters
		
		/// <summary>
		/// With CreateIfNotExist the group is added without a description, so its Description falls
		/// back to its name.
		/// </summary>
		private ParamObjCollection GetParamGroupByName(string GroupName, bool CreateIfNotExist)
		{
			if (paramSet[GroupName] == null)
			{
				if (CreateIfNotExist)
					AddParamGroup(GroupName);
				else
					return null;
			}
	
			return (ParamObjCollection) paramSet[GroupName];
		}

		private RequiredParamObj GetParamByName(string ParamName, bool CreateIfNotExist)
		{
			if (ParamName == null)
				return null;
			
			// Only the first dot separates group from parameter. "Db.Server" gives group "Db" and
			// parameter "Server", while "A.B.C" gives group "A" and parameter "B.C", which the
			// collection indexer splits again.
			string[] names = ParamName.Split(ParamObjCollection.cSeparators, 2);

			if (names.Length == 0)
				return null;
			
			string groupName = null;
			string paramName = null;

			if (names.Length == 1)
			{
				groupName = cDefaultGroup;
				paramName = ParamName;
			}
			else
			{
				groupName = names[0];
				paramName = names[1];
			}

			ParamObjCollection coll = GetParamGroupByName(groupName, CreateIfNotExist);
			
			if (coll == null)
				return null;

			// Items found here must be RequiredParamObj, or the cast throws InvalidCastException.
			RequiredParamObj param = (RequiredParamObj) coll[paramName];

			if (param == null && CreateIfNotExist)
			{
				param = new RequiredParamObj(paramName);
				coll.Add(param);
			}
			
			return param;
		}

		public object this[string ParamName]
		{
			get
			{
				ParamObj param = GetParamByName(ParamName, false);
				if (param == null)
					return null;

				return param.Value;
			}

			set
			{
				// Writing always succeeds for a non-null name, because the group and the parameter
				// are created if absent.
				GetParamByName(ParamName, true).Value = value;
			}
		}
		#endregion

		public int GroupCount
		{
			get { return paramSet.Count; }
		}

		public ParamObjCollection[] Collections
		{
			get
			{
				ParamObjCollection[] coll = new ParamObjCollection[GroupCount];

				int index = 0;
				foreach(string groupName in this)
				{
					coll[index] = GroupByName(groupName);
					index++;
				}

				return coll;
			}

			// Replaces all groups, including Default unless it is in the array. Two collections
			// with the same Name make Hashtable.Add throw ArgumentException.
			set
			{
				paramSet.Clear();

				foreach(ParamObjCollection coll in value)
					paramSet.Add(coll.Name, coll);
			}
		}

		public IEnumerator GetEnumerator()
		{
			return paramSet.Keys.GetEnumerator();
		}

		public ParamObjCollection GroupByName(string GroupName)
		{
			return GetParamGroupByName(GroupName, false);
		}

        /// <summary>
        /// Hashtable.Add throws ArgumentException if the group name already exists.
        /// </summary>
        public void AddParamGroup(string GroupName)
    	{
			paramSet.Add(GroupName, new ParamObjCollection(GroupName));
		}

		public void AddParamGroup(string GroupName, string Description)
		{
			paramSet.Add(GroupName, new ParamObjCollection(GroupName, Description));
		}

		public RequiredParamObj AddParam(string ParamName) 
		{
			return AddParam(cDefaultGroup, ParamName);
		}

		public RequiredParamObj AddParam(string GroupName, string ParamName) 
		{
			return AddParam(GroupName, ParamName, null);
		}

		public RequiredParamObj AddParam(string GroupName, string ParamName, object Value) 
		{
			// The default description is the dotted full name, e.g. "Db.Server".
			return AddParam(GroupName, ParamName, Value, GroupName + "." + ParamName);
		}

		public RequiredParamObj AddParam(string GroupName, string ParamName, object Value, string Description)
		{
			return AddParam(GroupName, ParamName, Value, Description, false);
		}

		public RequiredParamObj AddParam(string GroupName, string ParamName, object Value, string Description, bool Required)
		{
			return AddParam(GroupName, ParamName, Value, Description, Required, false);
		}

		/// <summary>
		/// Always appends a new item, even if that name already exists in the group. Later lookups
		/// then return the first one. The group is created if missing.
		/// </summary>
		public RequiredParamObj AddParam(string GroupName, string ParamName, object Value, string Description, bool Required, bool Password)
		{
			RequiredParamObj param = new RequiredParamObj(ParamName);
			GetParamGroupByName(GroupName, true).Add(param);

			param.Value = Value;
			param.Description = Description;
			param.Required = Required;
			param.Crypted = Password;

			return param;
		}
		
		/// <summary>
		/// Copies values only, for parameters present in both sets. Groups and parameters found
		/// only in NewParamSet are ignored.
		/// </summary>
		public void MergeWith(ParamSet NewParamSet)
		{
			foreach(string groupName in NewParamSet)
			{
				ParamObjCollection myGroup = GetParamGroupByName(groupName, false);
				ParamObjCollection newGroup = NewParamSet.GetParamGroupByName(groupName, false);

				if (myGroup != null)
					foreach(ParamObj newParam in newGroup)
					{
						ParamObj myParam = myGroup[newParam.Name];
						if (myParam != null)
							myParam.Value = newParam.Value;
					}
			}
		}

	
		/// <summary>
		/// Missing groups are added as copies, and missing parameters are added as copies to
		/// existing groups. Parameters already present keep their own values.
		/// </summary>
		public void UnionWith(ParamSet NewParamSet)
		{
			foreach(string groupName in NewParamSet)
			{
				ParamObjCollection myGroup = GetParamGroupByName(groupName, false);
				ParamObjCollection newGroup = NewParamSet.GetParamGroupByName(groupName, false);

				if (myGroup == null)
					paramSet.Add(groupName, newGroup.Copy());
				else
				{
					foreach(ParamObj newParam in newGroup)
						if (myGroup[newParam.Name] == null)
							myGroup.Add(newParam.Copy());
				}
			}
		}

		public void ReadXml(string xmlString)
		{
			ReadXml(xmlString, ReadMode.New);
		}

		/// <summary>
		/// New mode clears all groups, including Default, before the root name is checked, so input
		/// with any other root leaves the set empty. Append mode keeps existing groups with their
		/// descriptions and only updates values of parameters that already exist.
		/// </summary>
		public void ReadXml(string xmlString, ReadMode mode)
		{
			if (String.IsNullOrEmpty(xmlString))
				return;

			if (mode == ReadMode.New)
				paramSet.Clear();

			XmlDocument xmlDoc = new XmlDocument();
			// Clearing the resolver stops the XmlDocument from fetching external resources such as
			// DTDs referenced by the input.
			xmlDoc.XmlResolver = null;
			xmlDoc.LoadXml(xmlString);

			XmlElement paramSetElement = xmlDoc.DocumentElement;

			if (paramSetElement.Name != "ParamSet")
				return;

			foreach (XmlNode group in paramSetElement.ChildNodes)
			{
				if (group.Name != cGroupName)
					continue;
			
				// Group elements must carry Name and Description attributes, and each parameter
				// node must carry Name, Description, Required and Crypted attributes. A missing
				// one throws NullReferenceException.
				string curGroupName = group.Attributes["Name"].Value;

				if ((mode == ReadMode.New) || (GroupByName(curGroupName) == null))
					AddParamGroup(curGroupName, group.Attributes["Description"].Value);

                // Every child of a Group is read as a parameter whatever its element name, since
                // the writer names elements after the parameters.
                foreach (XmlNode paramNode in group.ChildNodes)
                {
                    ParamObj po = null;

                    if ((mode == ReadMode.New) || (!GroupByName(curGroupName).ParamExists(paramNode.Attributes["Name"].Value)))
                        po = AddParam(curGroupName, paramNode.Attributes["Name"].Value, null
                            , paramNode.Attributes["Description"].Value
                            , paramNode.Attributes["Required"].Value == "1"
                            ,paramNode.Attributes["Crypted"].Value == "1");
                    else
                        po = GroupByName(curGroupName)[paramNode.Attributes["Name"].Value];

                    // The stored text goes through ValueForSave, the same property WriteXml emits,
                    // so encoding stays symmetric.
                    po.ValueForSave = paramNode.InnerText;
				}
			}
		}

		public void WriteXml(out string XmlString)
		{
			XmlString = WriteXml();
		}

		/// <summary>
		/// Fails as soon as any required parameter is Empty, scanning groups in Hashtable order.
		/// </summary>
		public bool Validate()
		{
			foreach(string groupName in this)
				foreach(RequiredParamObj param in GroupByName(groupName))
					if (param.Required && param.Empty)
						return false;
			
			return true;
		}

		public string WriteXml()
		{
			XmlDocument doc = new XmlDocument();

			XmlElement paramSetElement = doc.CreateElement("ParamSet");
			doc.AppendChild(paramSetElement);
			
			foreach(string groupName in this)
			{
				XmlElement el = doc.CreateElement(cGroupName);
				el.Attributes.Append(doc.CreateAttribute("Name")).Value = groupName;
				// Group descriptions are always written, falling back to the group name, so
				// ReadXml always finds the attribute.
				el.Attributes.Append(doc.CreateAttribute("Description")).Value = GroupByName(groupName).Description;
				paramSetElement.AppendChild(el);

				foreach(RequiredParamObj param in GroupByName(groupName))
				{
					// Empty parameters are not written, so a New-mode read of this output
					// recreates only filled parameters.
					if (!param.Empty)
					{
						// The parameter name becomes the element name, so it must be a valid XML
						// name or CreateElement throws XmlException.
						XmlElement paramEl = doc.CreateElement(param.Name);
						paramEl.Attributes.Append(doc.CreateAttribute("Name")).Value = param.Name;
						paramEl.Attributes.Append(doc.CreateAttribute("Description")).Value = param.Description;
						paramEl.Attributes.Append(doc.CreateAttribute("Required")).Value = param.Required ? "1" : "0";
						paramEl.Attributes.Append(doc.CreateAttribute("Crypted")).Value = param.Crypted ? "1" : "0";
                        paramEl.InnerText = param.ValueForSave;
						el.AppendChild(paramEl);
					}
				}
			}

			return doc.InnerXml;
		}
	}
}
