/*
 * Converts data classes and parameter collections to and from XmlDocument trees. Writing starts
 * from the Document property, which builds a declaration and a root element on first use and
 * appends a new parameter element on each later read. SerializeDataClass then walks IDataClass and
 * IDataClassCollection values recursively and turns coded fields into readable names, while
 * XmlData writes flat field elements. Reading works in one of two ways: ApplyData with a
 * ParamCollection walks the root's children by element path through ApplyXml1, which reverses
 * those name mappings, and the IDataClass overrides read an entity/field layout through ApplyXml.
 * ParamName and fCollection are static, so every instance shares them, and what ApplyData leaves
 * in them changes how ApplyXml later builds its paths.
 */
using System;
using System.Collections;
using System.Xml;
using System.Globalization;

using Mileren.MELREZA.Common;
using Mileren.MELREZA.Common.Parameters;
using System.Windows.Forms;

namespace Mileren.Edr.Client.DataObjects {
  /// <summary>
  /// Registered through BridgeType under the name XML; besides its own IDataBridge methods it
  /// overrides the IDataClass and IDataClassCollection overloads of AbstractBridge.
  /// </summary>
  [BridgeType("XML")]
  class XmlBridge: AbstractBridge, IDataBridge {

    /// <summary>
    /// Static, so all instances share one name: ApplyData with a ParamCollection sets it to each
    /// root child's name, and ApplyXml builds its entity paths from it.
    /// </summary>
    private static string paramName;
    /// <summary>
    /// Static like paramName; when set, the Document getter writes its ToString as the type
    /// attribute of each appended parameter element.
    /// </summary>
    private static Type paramType;
    private static string paramTypeS;
    /// <summary>
    /// Built lazily by the Document getter and kept for the life of the instance, so successive
    /// TransferData calls add to the same tree.
    /// </summary>
    private XmlDocument document;
    /// <summary>
    /// Turned on while ApplyXml descends into a nested data class field, and set back to false
    /// whenever an ApplyXml call finishes.
    /// </summary>
    private bool fReplace = false;
    /// <summary>
    /// Static; when true, ApplyXml matches fields only as direct children of the entity, and when
    /// false, anywhere below it. The collection branch of ApplyData sets it true, and a nested
    /// ApplyXml call sets it false.
    /// </summary>
    private static bool fCollection = false;

    public string ParamName {
      get { return paramName; }
      set { paramName = value; }
    }

    public Type ParamType {
      get { return paramType; }
      set { paramType = value; }
    }

    public string ParamTypeS {
      get { return paramTypeS; }
      set { paramTypeS = value; }
    }

    /// <summary>
    /// Every read changes the document: the first read builds the empty document, and each later
    /// read appends another element named ParamName under the root. Reading it twice therefore adds
    /// two elements.
    /// </summary>
    public XmlDocument Document {
      get {
        if (document == null) {
          document = createEmptyDoc(ParamName);
        } else {
          XmlElement param = document.CreateElement(ParamName);
          if (ParamType != null) 
            param.SetAttribute("type", ParamType.ToString());
          // ChildNodes[0] is the XML declaration and ChildNodes[1] is the root element, because
          // createEmptyDoc appends them in that order.
          document.ChildNodes[1].AppendChild(param);
        }

        return document;
      }
    }

    /// <summary>
    /// Builds the declaration followed by a root element that carries softwareVersion, xsdVersion
    /// and an empty checkValue attribute, with no children yet.
    /// </summary>
    private static XmlDocument createEmptyDoc(string paramName) {
      XmlDocument res = new XmlDocument();
      XmlDeclaration decl = res.CreateXmlDeclaration("1.0", "utf-8", "yes");
      XmlElement root = res.CreateElement("root");
      root.SetAttribute("softwareVersion", Globals.AppVersion4);
      root.SetAttribute("xsdVersion", "1.3");
      root.SetAttribute("checkValue", string.Empty);
      res.AppendChild(decl);
      res.AppendChild(root);

      return res;
    }

    #region IDataBridge Members

    public object TransferData(ParamCollection parameters) {
      return TransferData(parameters, "DEFAULT");
    }

    /// <summary>
    /// Each parameter becomes an element named by its Code directly under root. Values that are
    /// neither IDataClass nor IDataClassCollection are skipped. Reading Document first may already
    /// have appended a ParamName element.
    /// </summary>
    public object TransferData(ParamCollection parameters, string viewName) {
      XmlDocument res = Document;

      string xpath = string.Empty;

      foreach (Param param in parameters) {
        // The exact text //root is what SerializeDataClass checks before attaching the new element
        // to the document element instead of to a parent node.
        xpath = "//root";
        if (param.Value is IDataClass) {
          IDataClass dc = param.Value as IDataClass;
          if (dc != null) {
            SerializeDataClass(res, dc, xpath, param.Code, null);
          }
        }

        if (param.Value is IDataClassCollection) {
          IDataClassCollection dcs = param.Value as IDataClassCollection;
          // An empty collection writes nothing here; SerializeDataClass would also return early
          // for it.
          if (dcs.Count > 0) {
            SerializeDataClass(res, dcs, xpath, param.Code, null);
          }
        }
      }

      return res;
    }

    public void ApplyData(object data, ParamCollection parameters) {
      ApplyData(data, parameters, "DEFAULT");
    }

    /// <summary>
    /// Rebuilds parameters from a document whose root children each hold one parameter. A child
    /// whose name DCFactory.CreateDataClass1 recognizes becomes a single data class, and any other
    /// child becomes a collection. Example: a root child &lt;SUBJECT&gt; is read from /root/SUBJECT
    /// and added to parameters under the key SUBJECT.
    /// </summary>
    public void ApplyData(object data, ParamCollection parameters, string viewName) {
      string xpath = string.Empty;

      if (data == null) {
        throw new MissingParamException("параметр не може бути null");
      }
      XmlDocument rootNode = data as XmlDocument;
      if (rootNode == null) {
        throw new BaseSystemException("параметер невірного типу\nочікувався {0}, отримано {1}", "", data.GetType());
      }

      xpath = "/root";
      XmlNodeList results = rootNode.DocumentElement.ChildNodes;

      foreach (XmlNode xn in results) {
        IDataClassCollection dataCollection = null;
        // Stored in the static field, so it also steers later ApplyXml calls on any instance.
        this.ParamName = xn.Name;

        IDataClass dc = DCFactory.CreateDataClass1(this.ParamName);
        xpath = string.Format("/root/{0}", this.ParamName);

        if (dc == null) {
          dataCollection = DCFactory.CreateDataClassCollection();
          // Stays true after this loop ends, so a later ApplyXml call matches fields only as
          // direct children of the entity.
          fCollection = true;
          // This class declares ApplyData(object, object, string), so C# resolves this call and
          // the one in the else branch to it rather than to the inherited overrides. The third
          // argument therefore arrives as an xpath, and reading goes through ApplyXml1.
          ApplyData(rootNode, dataCollection, xpath);
          parameters.Add(xn.Name, dataCollection);
        } else {
          ApplyData(rootNode, dc, xpath);
          parameters.Add(xn.Name, dc);
        }
      }
    }

    /// <summary>
    /// Checks that data is a non-null XmlDocument, then hands its root element to ApplyXml1, which
    /// evaluates xpath against that element.
    /// </summary>
    public void ApplyData(object data, object dt, string viewName, string xpath) {
      if (data == null) {
        throw new MissingParamException("параметр не може бути null");
      }
      XmlDocument rootNode = data as XmlDocument;
      if (rootNode == null) {
        throw new BaseSystemException("параметер невірного типу\nочікувався {0}, отримано {1}", "", data.GetType());
      }

      ApplyXml1(rootNode.DocumentElement, null, dt, viewName, xpath, null);
    }

    public void ApplyData(object data, object dt, string xpath) {
      this.ApplyData(data, dt, "DEFAULT", xpath);
    }

    #endregion

    /// <summary>
    /// Appends an element named nodeName and fills it from data, recursing into nested data classes
    /// and collections; properties are always read through the DEFAULT view. The xpath argument
    /// only decides placement: exactly //root puts the element under the document element, and
    /// anything else puts it under node, or under the root when node is null.
    /// </summary>
    private static void SerializeDataClass(XmlDocument doc, object data, string xpath, string nodeName, XmlElement node) {
      IDataClass dc = null;
      IDataClassCollection dcs = null;
      Hashtable ht = null;

      Type dataType = null;

      if (data is IDataClass) {
        dc = (IDataClass)data;
        if (dc != null)
          dataType = dc.GetType();
      }

      if (data is IDataClassCollection) {
        dcs = (IDataClassCollection)data;
        // An empty collection returns here, so it writes no element at all.
        if (dcs != null && dcs.Count == 0)
          return;
        // All items are taken to share the first item's type, and that type's name also names each
        // item element.
        dataType = dcs[0].GetType();
      }

      // ht is always null at this point, so the view properties are fetched again on every call.
      if (ht == null)
        ht = DCUtils.GetViewProperties(dataType, "DEFAULT");

      XmlElement outerNode = doc.CreateElement(nodeName);
      if (xpath == "//root") {
        doc.DocumentElement.AppendChild(outerNode);
      } else {
        if (node != null) {
          node.AppendChild(outerNode);
        } else {
          doc.ChildNodes[1].AppendChild(outerNode);
        }
      }

      // The longer path is passed down only so that nested calls no longer see //root and attach
      // to their parent node.
      xpath = string.Format(xpath + "/" + nodeName);

      if (dcs != null) {
        for (int i = 0; i < dcs.Count; i++) {
          // Each item becomes a child of the collection element. Example: a collection field list
          // whose first item is of class ITEM gives <list><ITEM>…</ITEM><ITEM>…</ITEM></list>.
          SerializeDataClass(doc, dcs[i], xpath, dataType.Name, outerNode);
        }
      }

      // A collection is complete at this point; only a single data class goes on to write its own
      // fields.
      if (dc == null) {
        return;
      }

      foreach (string key in ht.Keys) {
        // Fields named finActivity_kinds are left out of the output entirely.
        if (((DataViewAttribute)ht[key]).FieldName == "finActivity_kinds") {
          continue;
        }
        object tmp = dc["DEFAULT", ((DataViewAttribute)ht[key]).FieldName];

        IDataClass resDC = tmp as IDataClass;
        if (resDC != null) {
          SerializeDataClass(doc, resDC, xpath, ((DataViewAttribute)ht[key]).FieldName, outerNode);
        } else {
          IDataClassCollection resDCs = tmp as IDataClassCollection;
          // An empty nested collection writes no element, whereas a null scalar below still writes
          // an empty one.
          if (resDCs != null) {
            if (resDCs.Count > 0) {
              SerializeDataClass(doc, resDCs, xpath, ((DataViewAttribute)ht[key]).FieldName, outerNode);
            }
          } else {
            XmlElement innerNode = doc.CreateElement(((DataViewAttribute)ht[key]).FieldName);
            // A null value skips every conversion; innerNode stays empty but is still appended at
            // the end.
            if (tmp != null) {
              if (((DataViewAttribute)ht[key]).FieldType == FTEnum.ftDate) {
                // Written in the fixed form that ApplyXml1 falls back to with ParseExact when the
                // current culture cannot parse it.
                tmp = ((DateTime)tmp).ToString("dd.MM.yyyy HH:mm:ss");
              }

              // Switches on the lower-cased property key rather than the field name. Each case
              // swaps a stored code for a readable value, which ApplyXml1 maps back when reading.
              switch (key.ToLower()) {
                // Codes 0 to 12 become SubjectRole names, and any other code keeps its number
                // text. ApplyXml1 maps the names back to the same code strings.
                case "sbj_role":
                  switch (tmp.ToString()) {
                    case "0":
                      tmp = SubjectRole.None.ToString();
                      break;
                    case "1":
                      tmp = SubjectRole.Spd.ToString();
                      break;
                    case "2":
                      tmp = SubjectRole.SIGNER.ToString();
                      break;
                    case "4":
                      tmp = SubjectRole.FOUNDER.ToString();
                      break;
                    case "3":
                      tmp = SubjectRole.Boss.ToString();
                      break;
                    case "5":
                      tmp = SubjectRole.StandaloneBranch.ToString();
                      break;
                    case "6":
                      tmp = SubjectRole.PropertyManager.ToString();
                      break;
                    case "7":
                      tmp = SubjectRole.Liquidator.ToString();
                      break;
                    case "8":
                      tmp = SubjectRole.HeadLiquidator.ToString();
                      break;
                    case "9":
                      tmp = SubjectRole.Assignee.ToString();
                      break;
                    case "10":
                      tmp = SubjectRole.Predecessor.ToString();
                      break;
                    case "11":
                      tmp = SubjectRole.ExtractionCommissionHead.ToString();
                      break;
                    case "12":
                      tmp = SubjectRole.ExtractionCommissionMember.ToString();
                      break;
                  }
                  break;

                case "olf_type":
                  // The element text keeps the stored value. Only a code attribute holding the
                  // dictionary's abbreviation is added, and nothing is added when the lookup finds
                  // no entry.
                  IDataClass olfdc = DataAdapter.GetDictInstance("OLF_TYPE", tmp.ToString());
                  if (olfdc != null)
                    innerNode.SetAttribute("code", olfdc["abbreviation"].ToString());
                  break;

                case "ak_ak_id":
                  // The text becomes the first matching kind's name, and its code goes into an
                  // attribute; the activity_type case does the same without the attribute. With no
                  // match, the id text stays.
                  IDataClassCollection kinds = DataAdapter.LoadActivityKinds(null).Find(tmp);
                  if (kinds.Count > 0) {
                    tmp = kinds[0]["name"];
                    innerNode.SetAttribute("code", kinds[0]["code"].ToString());
                  }
                  break;

                case "activity_type":
                  kinds = DataAdapter.LoadActivityKinds(null).Find(tmp);
                  if (kinds.Count > 0) {
                    tmp = kinds[0]["name"];
                  }
                  break;

                case "sbj_type":
                  // The (int)(double) cast requires a boxed double, or the unboxing throws
                  // InvalidCastException. Values outside the four listed members are written as
                  // Other, which ApplyXml1 reads back as 3.
                  switch ((SubjectTypes)(int)(double)tmp) {
                    case SubjectTypes.None:
                      tmp = SubjectTypes.None.ToString();
                      break;
                    case SubjectTypes.Natural:
                      tmp = SubjectTypes.Natural.ToString();
                      break;
                    case SubjectTypes.Legal:
                      tmp = SubjectTypes.Legal.ToString();
                      break;
                    case SubjectTypes.Communal:
                      tmp = SubjectTypes.Communal.ToString();
                      break;
                    default:
                      tmp = "Other";
                      break;
                  }
                  break;

                case "change_type":
                  // Here the value must be a boxed int. Unlisted values are written as None, which
                  // ApplyXml1 reads back as 0.
                  switch ((ChangeTypes)(int)tmp) {
                    case ChangeTypes.Insert:
                      tmp = ChangeTypes.Insert.ToString();
                      break;

                    case ChangeTypes.Change:
                      tmp = ChangeTypes.Change.ToString();
                      break;  
                    
                    case ChangeTypes.NoChange:
                      tmp = ChangeTypes.NoChange.ToString();
                      break;

                    case ChangeTypes.Delete:
                      tmp = ChangeTypes.Delete.ToString();
                      break;

                    case ChangeTypes.All:
                      tmp = ChangeTypes.All.ToString();
                      break;

                    default: 
                      tmp = "None";
                      break;
                  }
                  break;

                case "doc_state":
                  // Only the text 1 counts as Checked. Every other value, including 0, is written
                  // as UnChecked, and ApplyXml1 reads that back as 0.
                  if (tmp.ToString() == "1") {
                    tmp = "Checked";
                  } else {
                    tmp = "UnChecked";
                  }
                  break;

                case "own_type":
                  // A 0 becomes None, which ApplyXml1 turns into null rather than 0, so a stored 0
                  // reads back as null; other values stay numeric.
                  if (tmp.ToString() == "0") {
                    tmp = "None";
                  }
                  break;

                case "type_id":
                  // The mapping depends on the declaring data type: FIN_REPORTS gets balans or
                  // zvit, FIN_SUBREPORTS gets enum names, and other types keep the number. Both
                  // branches require a boxed double.
                  if (dataType == typeof(FIN_REPORTS)) {
                    switch ((FinReportTypes)(int)(double)tmp) {
                      case FinReportTypes.Balance:
                        tmp = "balans";
                        break;

                      case FinReportTypes.Report:
                        tmp = "zvit";
                        break;
                    }
                  }
                  if (dataType == typeof(FIN_SUBREPORTS)) {
                    switch ((FinSubReportTypes)(int)(double)tmp) {
                      case FinSubReportTypes.Active:
                        tmp = FinSubReportTypes.Active.ToString();
                        break;

                      case FinSubReportTypes.Active_m:
                        tmp = FinSubReportTypes.Active_m.ToString();
                        break;

                      case FinSubReportTypes.Margin:
                        tmp = FinSubReportTypes.Margin.ToString();
                        break;

                      case FinSubReportTypes.OperationSpend:
                        tmp = FinSubReportTypes.OperationSpend.ToString();
                        break;

                      case FinSubReportTypes.Passive:
                        tmp = FinSubReportTypes.Passive.ToString();
                        break;

                      case FinSubReportTypes.Passive_m:
                        tmp = FinSubReportTypes.Passive_m.ToString();
                        break;

                      case FinSubReportTypes.Result:
                        tmp = FinSubReportTypes.Result.ToString();
                        break;

                      case FinSubReportTypes.Result_m:
                        tmp = FinSubReportTypes.Result_m.ToString();
                        break;

                      case FinSubReportTypes.Active_b:
                        tmp = FinSubReportTypes.Active_b.ToString();
                        break;

                      case FinSubReportTypes.Passive_b:
                        tmp = FinSubReportTypes.Passive_b.ToString();
                        break;

                      case FinSubReportTypes.Result_b:
                        tmp = FinSubReportTypes.Result_b.ToString();
                        break;
                    }
                  }
                  break;

                case "op_type":
                  // Requires a boxed double; the text becomes the operation type's name when the
                  // lookup finds one.
                  IDataClassCollection opTypes = DataAdapter.LoadOperationTypes(null).Find((double)tmp);
                  if (opTypes.Count > 0) {
                    tmp = opTypes[0]["name"];
                  }
                  break;

                case "is_empty":
                  // Requires a boxed int. The value 1 is written as the Empty name, and any other
                  // value stays numeric; ApplyXml1 reads every text except Empty as 0.
                  if ((int)tmp == 1) {
                    tmp = IndicationReportEnum.Empty.ToString();
                  }
                  break;

                case "sub_type_id":
                  // Recognised texts become FinReportSubTypes values, and the ToString below
                  // writes the enum name; ApplyXml1 maps those names back to the same texts.
                  switch (tmp.ToString()) {
                    case "підприємства":
                      tmp = FinReportSubTypes.Enterprise;
                      break;
                    case "суб’єкта малого підприємництва":
                      tmp = FinReportSubTypes.Plant;
                      break;
                    case "банку":
                      tmp = FinReportSubTypes.Bank;
                      break;
                  }
                  break;
              }

              innerNode.InnerText = tmp.ToString();

              // Checks the value after the mapping. If it is still a double, any '.' in the text
              // becomes ',', so 12.5 is written as 12,5 whatever the culture; this is the form
              // ApplyXml1 parses.
              if (((DataViewAttribute)ht[key]).FieldType == FTEnum.ftDouble && 
                (tmp).GetType() == typeof(double)) {
                innerNode.InnerText = innerNode.InnerText.Replace('.', ',');
              }

              // frp_id keeps the numeric text set above and gains a desc attribute holding the
              // report parameter's name. When the lookup finds nothing, tmp still holds the id, so
              // desc repeats it. The value must be a boxed double.
              if (key.ToLower() == "frp_id") {
                IDataClassCollection reportParams = DataAdapter.LoadFinReportParams(null).Find((double)tmp);
                if (reportParams.Count > 0) {
                  tmp = reportParams[0]["name"];
                }
                if (tmp != null) {
                  innerNode.SetAttribute("desc", tmp.ToString());
                } else {
                  innerNode.SetAttribute("desc", string.Empty);
                }
              }
            }
            outerNode.AppendChild(innerNode);
          }
        }
      }
    }

    /// <summary>
    /// Fills data from nodes found by XPath under root. For a collection with exactly one node at
    /// xpath, it builds one item per child element, reads each item with paths relative to that
    /// child, and returns. For a data class, each readable field is read at xpath/field, or at the
    /// bare field name when xpath is empty.
    /// </summary>
    private void ApplyXml1(XmlElement root, Hashtable members, object data, string viewName, string xpath, string nodeName) {
      IDataClass dataClass = null;
      IDataClassCollection dataCollection = null;
      Type dataType = null;
      string elem = string.Empty;

      if (data is IDataClass) {
        dataClass = (IDataClass)data;
        dataType = dataClass.GetType();
      } else {
        if (data is IDataClassCollection) {
          dataCollection = (IDataClassCollection)data;
          XmlNodeList results = root.SelectNodes(xpath);
          if (results.Count == 1) {
            if (results[0].ChildNodes.Count > 0) {
              // The first child's name decides the class for every child, so children with other
              // element names are still created as that class.
              elem = (string)Convert.ChangeType(results[0].ChildNodes[0].Name, typeof(string));

              foreach (XmlNode xn in results[0].ChildNodes) {
                IDataClass result = DCFactory.CreateDataClass(elem);
                ApplyXml1((XmlElement)xn, null, result, viewName, null, null);
                dataCollection.Add(result);
              }
            }
            return;
          }
        }
      }

      if (dataClass == null) {
        dataClass = DCFactory.CreateDataClass(elem);
        dataType = dataClass.GetType();
      }

      if (dataType == null) {
        return;
      }

      if (members == null)
        members = DCUtils.GetViewProperties(dataType, viewName);

      foreach (string key in members.Keys) {
        string newXpath = string.Empty;
        DataViewAttribute dv = (DataViewAttribute)members[key];

        // Fields whose AccessMode is None or Write are never read from XML.
        if (dv.AccessMode == StreamerAccess.None || dv.AccessMode == StreamerAccess.Write) {
            continue;
        }

        string xmlFieldName;
        xmlFieldName = dv.FieldName;

        // Example: xpath /root/SUBJECT and field name give /root/SUBJECT/name. With a null xpath,
        // as for collection items, the path is just name, relative to the item element.
        if (!string.IsNullOrEmpty(nodeName)) {
          newXpath = string.Format(xpath + "/{0}", xmlFieldName);
        } else {
          if (string.IsNullOrEmpty(xpath)) {
            newXpath = string.Format(xmlFieldName);
          } else {
            newXpath = string.Format(xpath + "/{0}", xmlFieldName);
          }
        }

        XmlNodeList matches = root.SelectNodes(newXpath);

        // A missing element and an empty one are treated alike: the field is set to null.
        if (matches.Count == 0 || matches[0].InnerText.Length == 0) {
          dataClass[viewName, xmlFieldName] = null;
          continue;
        }

        object tmp = null;
        switch (dv.FieldType) {
          // Nested collections and classes are read from the same root with the longer path, so
          // their fields are looked up beneath this field's element.
          case FTEnum.ftIDataClassCollection:
            IDataClassCollection dcs = DCFactory.CreateDataClassCollection();
            ApplyXml1(root, null, dcs, viewName, newXpath, dv.FieldName);
            dataClass[viewName, xmlFieldName] = dcs;
            continue;

          case FTEnum.ftIDataClass:
            IDataClass dc = DCFactory.CreateDataClass(dv.FieldName);
            ApplyXml1(root, null, dc, viewName, newXpath, dv.FieldName);
            dataClass[viewName, xmlFieldName] = dc;
            continue;

          case FTEnum.ftDate:
            DateTime dt;
            // TryParse tries the current culture first. Only when that fails is the dd.MM.yyyy
            // HH:mm:ss form that SerializeDataClass writes tried, and text matching neither throws
            // FormatException.
            if (!DateTime.TryParse(matches[0].InnerText, out dt)) {
              tmp = DateTime.ParseExact(matches[0].InnerText, "dd.MM.yyyy HH:mm:ss", DateTimeFormatInfo.InvariantInfo);
            } else {
              tmp = dt;
            }
            break;

          default:
            // Each case reverses the matching mapping in SerializeDataClass. Text that no case
            // recognises leaves tmp null, and null is what gets stored.
            switch (key.ToLower()) {
              case "sbj_role":
                switch (matches[0].InnerText) {
                  case "None":
                    tmp = "0";
                    break;
                  case "Spd":
                    tmp = "1";
                    break;
                  case "SIGNER":
                    tmp = "2";
                    break;
                  case "FOUNDER":
                    tmp = "4";
                    break;
                  case "Boss":
                    tmp = "3";
                    break;
                  case "StandaloneBranch":
                    tmp = "5";
                    break;
                  case "PropertyManager":
                    tmp = "6";
                    break;
                  case "Liquidator":
                    tmp = "7";
                    break;
                  case "HeadLiquidator":
                    tmp = "8";
                    break;
                  case "Assignee":
                    tmp = "9";
                    break;
                  case "Predecessor":
                    tmp = "10";
                    break;
                  case "ExtractionCommissionHead":
                    tmp = "11";
                    break;
                  case "ExtractionCommissionMember":
                    tmp = "12";
                    break;
                }
                break;

              case "ak_ak_id":
              case "activity_type":
                // Scans every activity kind without stopping, so when names repeat, the last match
                // supplies the Id.
                foreach (IDataClass kind in DataAdapter.LoadActivityKinds(null)) {
                  if (kind["name"].ToString() == matches[0].InnerText) {
                    tmp = kind["Id"];
                  }
                }
                break;

              case "sbj_type":
                switch (matches[0].InnerText.ToString()) {
                  case "None":
                    tmp = SubjectTypes.None;
                    break;
                  case "Communal":
                    tmp = SubjectTypes.Communal;
                    break;
                  case "Legal":
                    tmp = SubjectTypes.Legal;
                    break;
                  case "Natural":
                    tmp = SubjectTypes.Natural;
                    break;
                  case "Other":
                    // Other has no SubjectTypes member here and is stored as the plain number 3.
                    tmp = 3;
                    break;
                }
                break;

              case "change_type":
                switch (matches[0].InnerText.ToLower()) {
                  case "all":
                    tmp = ChangeTypes.All;
                    break;

                  case "change":
                    tmp = ChangeTypes.Change;
                    break;

                  case "delete":
                    tmp = ChangeTypes.Delete;
                    break;

                  case "insert":
                    tmp = ChangeTypes.Insert;
                    break;

                  case "nochange":
                    tmp = ChangeTypes.NoChange;
                    break;

                  case "none":
                    tmp = 0;
                    break;
                }
                break;

              case "doc_state":
                if (matches[0].InnerText.ToLower() == "checked") {
                  tmp = 1;
                } else {
                  tmp = 0;
                }
                break;

              case "own_type":
                if (matches[0].InnerText.ToLower() == "none") {
                  tmp = null;
                } else {
                  // An id is read as any other number.
                  goto default;
                }
                break;

              case "type_id":
                if (dataType == typeof(FIN_REPORTS)) {
                  switch (matches[0].InnerText.ToLower()) {
                    case "balans":
                      tmp = FinReportTypes.Balance;
                      break;

                    case "zvit":
                      tmp = FinReportTypes.Report;
                      break;
                  }
                }
                if (dataType == typeof(FIN_SUBREPORTS)) {
                  switch (matches[0].InnerText.ToLower()) {
                    case "active":
                      tmp = FinSubReportTypes.Active;
                      break;

                    case "active_m":
                      tmp = FinSubReportTypes.Active_m;
                      break;

                    case "margin":
                      tmp = FinSubReportTypes.Margin;
                      break;

                    case "operationspend":
                      tmp = FinSubReportTypes.OperationSpend;
                      break;

                    case "passive":
                      tmp = FinSubReportTypes.Passive;
                      break;

                    case "passive_m":
                      tmp = FinSubReportTypes.Passive_m;
                      break;

                    case "result":
                      tmp = FinSubReportTypes.Result;
                      break;

                    case "result_m":
                      tmp = FinSubReportTypes.Result_m;
                      break;

                    case "active_b":
                      tmp = FinSubReportTypes.Active_b;
                      break;

                    case "passive_b":
                      tmp = FinSubReportTypes.Passive_b;
                      break;

                    case "result_b":
                      tmp = FinSubReportTypes.Result_b;
                      break;
                  }
                }
                break;

              case "op_type":
                // Like the activity kinds above, every operation type is scanned, and the last one
                // whose name matches supplies the Id.
                foreach (IDataClass opType in DataAdapter.LoadOperationTypes(null)) {
                  if (opType["name"].ToString() == matches[0].InnerText) {
                    tmp = opType["Id"];
                  }
                }
                break;

              case "is_empty":
                if (matches[0].InnerText.ToLower() == IndicationReportEnum.Empty.ToString().ToLower()) {
                  tmp = 1;
                } else {
                    tmp = 0;
                }
                break;

              case "sub_type_id":
                switch (matches[0].InnerText.ToLower()) {
                  case "enterprise":
                    tmp = "підприємства";
                    break;

                  case "plant":
                    tmp = "суб’єкта малого підприємництва";
                    break;

                  case "bank":
                    tmp = "банку";
                    break;
                }
                break;

              default: 
                // For double fields, the node text itself is rewritten with ',' before parsing, so
                // the source document changes. The uk-UA culture with NumberStyles.Currency then
                // parses it: 12.5 becomes 12,5 and then the double 12.5. Other types go through
                // Convert.ChangeType with the current culture.
                Type type = GetColumnType(dv.FieldType);
                if (type == typeof(double)) {
                  matches[0].InnerText = matches[0].InnerText.Replace('.', ',');
                  CultureInfo ci = new CultureInfo("uk-UA");
                  ci.NumberFormat.CurrencyDecimalSeparator = ",";
                  tmp = double.Parse(matches[0].InnerText, NumberStyles.Currency, ci);
                }
                else
                  tmp = Convert.ChangeType(matches[0].InnerText, type);
                break;
            }
            break;
        }

        dataClass[viewName, xmlFieldName] = tmp;
      }
    }

    public override object TransferData(IDataClass dc) {
      return this.TransferData(dc, "DEFAULT");
    }

    /// <summary>
    /// Writes dc's fields through XmlData into the instance's shared document. Reading Document
    /// first may append a ParamName element.
    /// </summary>
    public override object TransferData(IDataClass dc, string viewName) {
      if (dc == null) {
        throw new MissingParamException("параметр не може бути null");
      }

      XmlDocument res = Document;
      Hashtable ht = DCUtils.GetViewProperties(dc.GetType(), viewName);
      XmlData(res, ht, dc, viewName);

      return res;
    }

    public override object TransferData(IDataClassCollection dcs) {
      return this.TransferData(dcs, "DEFAULT");
    }

    /// <summary>
    /// Document is read before the empty check, so even an empty collection can add a ParamName
    /// element. The view properties of the first item are used for every item.
    /// </summary>
    public override object TransferData(IDataClassCollection dcs, string viewName) {
      if (dcs == null) {
        throw new MissingParamException("параметр не може бути null");
      }
      
      XmlDocument res = Document;

      if (dcs.Count == 0) {
        return res;
      }

      Hashtable ht = DCUtils.GetViewProperties(dcs[0].GetType(), viewName);

      foreach (IDataClass dc in dcs) {
        XmlData(res, ht, dc, viewName);
      }

      return res;
    }

    /// <summary>
    /// Checks that data is a non-null XmlDocument, then reads dc from an entity/field layout
    /// through ApplyXml, using the static ParamName as the entity name.
    /// </summary>
    public override void ApplyData(object data, IDataClass dc, string viewName) {
      if (data == null) {
        throw new MissingParamException("параметр не може бути null");
      }
      XmlDocument rootNode = data as XmlDocument;
      if (rootNode == null) {
        throw new BaseSystemException("параметер невірного типу\nочікувався {0}, отримано {1}", "", data.GetType());
      }

      ApplyXml(rootNode.DocumentElement, null, dc, viewName, null, null);
    }

    public override void ApplyData(object data, IDataClass dc) {
      ApplyData(data, dc, "DEFAULT");
    }

    /// <summary>
    /// Replaces the collection's contents with exactly one new instance of dctype, filled from the
    /// document the same way as the single-class overload.
    /// </summary>
    public override void ApplyData(object data, IDataClassCollection dcs, Type dctype, string viewName) {
      if (dcs == null) {
        throw new MissingParamException("параметр не може бути null");
      }

      dcs.Clear();

      XmlDocument rootNode = data as XmlDocument;

      // Activator.CreateInstance(Type) needs dctype to have a public parameterless constructor.
      IDataClass idc = (IDataClass)Activator.CreateInstance(dctype);
      ApplyXml(rootNode.DocumentElement, null, idc, viewName, null, null);
      dcs.Add(idc);
    }

    public override void ApplyData(object data, IDataClassCollection dcs, Type dctype) {
      ApplyData(data, dcs, dctype, "DEFAULT");
    }

    private void ApplyXml(XmlElement root, Hashtable members, IDataClass dc, string viewName, string xpath, string oldFieldName) {
      if (members == null)
        members = DCUtils.GetViewProperties(dc.GetType(), viewName);

      foreach (string key in members.Keys) {
        DataViewAttribute dv = (DataViewAttribute)members[key];

        if (dv.AccessMode == StreamerAccess.None || dv.AccessMode == StreamerAccess.Write) {
          continue;
        }

        string xmlFieldName;
        xmlFieldName = dv.FieldName;

        if (!fCollection) {
          xpath = string.Format("//entity[@name=\"{0}\"]//field[@name=\"{1}\"]", paramName, xmlFieldName);
        } else {
          xpath = string.Format("//entity[@name=\"{0}\"]/field[@name=\"{1}\"]", paramName, xmlFieldName);
        }

        // While fReplace is on, each occurrence of oldFieldName in the fresh path is replaced by
        // the current field name, and oldFieldName then moves on to that field.
        if (fReplace) {
          xpath = xpath.Replace(oldFieldName, xmlFieldName);
          oldFieldName = xmlFieldName;
        }

        // A nested class is read with fReplace on and fCollection off. fCollection stays off
        // afterwards, while fReplace is cleared again when the nested call returns.
        if (dv.FieldType == FTEnum.ftIDataClass) {
          fReplace = true;
          IDataClass finRelParams = DCFactory.CreateDataClass(dv.FieldName);
          // Example: paramName FIRM and field addr give
          // /entities/entity[@name="FIRM"]//entity[@name="ADDR"]//field[@name="addr"]; the nested
          // call then rebuilds its own path for each field.
          xpath = string.Format("/entities/entity[@name=\"{0}\"]//entity[@name=\"{1}\"]//field[@name=\"{2}\"]", paramName, xmlFieldName.ToUpper(), xmlFieldName);
          fCollection = false;
          ApplyXml(root, null, finRelParams, viewName, xpath, xmlFieldName);
          dc[viewName, xmlFieldName] = finRelParams;
        } else {
          XmlNodeList matches = root.SelectNodes(xpath);

          if (matches.Count == 0 || matches[0].InnerText.Length == 0) {
            dc[viewName, xmlFieldName] = null;
            continue;
          }

          object tmp = null;
          switch (dv.FieldType) {
            // Collection fields end in the same exception as nested classes; outside the
            // nested-class branch above, this reader handles only scalar fields.
            case FTEnum.ftIDataClassCollection:
              goto case FTEnum.ftIDataClass;

            case FTEnum.ftIDataClass:
              throw new BaseSystemException("неможливо сконвертувати дані: тип не підтримується");

            default:
              // Converts through Convert.ChangeType with the current culture, without the date
              // fallback or decimal-separator handling that ApplyXml1 has.
              tmp = Convert.ChangeType(matches[0].InnerText, GetColumnType(dv.FieldType));
              dc[viewName, xmlFieldName] = tmp;
              break;
          }
        }
      }

      // Runs at the end of every call, so after a nested call returns, the outer loop stops
      // rewriting its paths.
      fReplace = false;
    }

    /// <summary>
    /// Writes one &lt;field name="…"&gt; element per view property. The text comes from ToString,
    /// or from the dd.MM.yyyy HH:mm:ss form for dates. Null values give empty text, and nested
    /// class and collection fields are skipped with no element.
    /// </summary>
    private static void XmlData(XmlDocument doc, Hashtable members, IDataClass dc, string viewName) {
      if (members == null)
        members = DCUtils.GetViewProperties(dc.GetType(), viewName);

      foreach (string key in members.Keys) {
        string name = ((DataViewAttribute)members[key]).FieldName;

        object value = dc[viewName, name];
        string sValue = string.Empty;

        if (value != null) {
          switch (((DataViewAttribute)members[key]).FieldType) {
            case FTEnum.ftIDataClassCollection:
            case FTEnum.ftIDataClass:
              continue;
            default:
              if (((DataViewAttribute)members[key]).FieldType == FTEnum.ftDate) {
                sValue = ((DateTime)value).ToString("dd.MM.yyyy HH:mm:ss");
              } else {
                sValue = value.ToString();
              }
              break;
          }
        }

        XmlElement field = doc.CreateElement("field");
        field.SetAttribute("name", name);
        field.InnerText = sValue;
        // Appends under the first child of the root's last child, so the root's last child must
        // already hold at least one child node for this call to succeed.
        doc.ChildNodes[1].LastChild.ChildNodes[0].AppendChild(field);
      }
    }
  }
}
