using System;
using System.Windows.Forms;
using Mileren.MELREZA.Common;

namespace Mileren.Edr.Client.DataObjects
{
  /// <summary>
  /// Клас для описания субъекта, его видов деятельности, членов и т.д.
  /// </summary>
  public class SUBJECT : DataClass
  {
    // Определение внутренних переменных

    /// <summary>
    /// Виды деятельности
    /// </summary>
    private IDataClassCollection activity_kinds;

    /// <summary>
    /// Члены
    /// </summary>
    private IDataClassCollection members;

    /// <summary>
    /// Код операции
    /// </summary>
    private int change_type ;

    /// <summary>
    /// Виды деятельности
    /// </summary>
    [DataView("DEFAULT",
    "activity_kinds", FTEnum.ftIDataClassCollection, StreamerAccess.Read, typeof(ACTIVITY_KIND))
    ]
    public IDataClassCollection Activity_kinds
    {
      // Created lazily on first read, so this getter never returns null unless null is assigned
      // through the setter.
      get
      {
        if (activity_kinds == null)
          activity_kinds = DCFactory.CreateDataClassCollection();

        return activity_kinds;
      }
      set
      {
        activity_kinds = value;
      }
    }

    /// <summary>
    /// Члены
    /// </summary>
    [DataView("DEFAULT",
    "members", FTEnum.ftIDataClassCollection, StreamerAccess.Read, typeof(SUBJECT_DATA))
    ]
    public IDataClassCollection Members
    {
      // Same lazy creation as Activity_kinds; a null set is replaced by a new empty collection on
      // the next read.
      get
      {
        if (members == null)
          members = DCFactory.CreateDataClassCollection();

        return members;
      }
      set
      {
        members = value;
      }
    }

    /// <summary>
    /// Код операции
    /// </summary>
    public int Change_type
    {
      get
      {
        return change_type;
      }
      set
      {
        change_type = value;
      }
    }

    /// <summary>
    /// Строковое представление субъекта
    /// </summary>
    public override string ToString()
    {
      // This reads the field rather than the property so that a display call does not create an
      // empty collection.
      if (members == null || members.Count == 0)
        return "<пусто>";

      //Пытаемся найти заявителя
      IDataClassCollection sbjColl = members.Find("Sbj_role", 1);
      if (sbjColl.Count > 0)
        return sbjColl[0].ToString();

      //Пытаемся найти учредителя
      sbjColl = members.Find("Sbj_role", 5);
      if (sbjColl.Count > 0)
        return sbjColl[0].ToString();

      //Иначе выводим первого кого нашли
      return members[0].ToString();
    }

    /// <summary>
    /// Проверка на равенство
    /// </summary>
    /// <param name="aObj">Объект для проверки на равенство</param>
    /// <returns>True, если объекты равны, false в противном случае</returns>
    public override bool Equals(object aObj)
    {
      // This goes through the properties, so comparing a SUBJECT forces its collections to be
      // created if they are still null.
      SUBJECT val = aObj as SUBJECT;

      if (val != null)
        if (val.Activity_kinds.Equals(Activity_kinds))
          if ((val.Change_type.Equals(Change_type)) && (val.Members.Equals(Members)))
            return true;

      return false;
    }

    /// <summary>
    /// Built from the change type that Equals compares (its collections compare by reference), so
    /// equal objects get the same hash.
    /// </summary>
    public override int GetHashCode()
    {
      return Change_type;
    }

  }

  /*************** SUBJECT_DATA ***************************************************/

  /// <summary>
  /// Клас описания субъекта
  /// </summary>
  public class SUBJECT_DATA : DataClass
  {
    private IDataClassCollection documents;
    private double? sbj_type;
    private double? sbj_role;
    private double? own_type;
    private double? authorized_capital;
    private double? brought_capital;
    private DateTime? brought_date;
    private string phone_num1;
    private string phone_num2;
    private string e_mail;
    private string web_page;
    private string code;
    private string name;
    private string short_name;
    private string last_name;
    private string first_middle_name;
    private PASSPORT passport;
    private string citizenship;
    private ADDRESS address;
    private string additional;
    private string fax_num;
    private int? change_type;
    private int? is_change_name;
    private int? is_change_short_name;
    private int? is_change_citizenship;
    private int? is_change_address;
    private int? is_change_additional;
    private int? is_change_activity_kind;
    private int? is_change_superior_management;
    private int? is_change_own_type;
    private int? is_change_authorized_capital;
    private int? is_change_executive_power;
    private int? is_change_object_of_company;
    private int? is_change_another;
    private int? is_change_managing_papers;
    private int? include_olf;
    private string olf_type;
    private string olf_subtype;
    private string restriction;
    private string superior_management;
    private string executive_power;
    private string executive_power_code;
    private string managing_paper_name;
    private string managing_paper_num;
    private DateTime? managing_paper_date;
    private DateTime? managing_paper_date_create;
    private IDataClass sbj_type_ex;
    private IDataClass sbj_role_ex;
    private IDataClass own_type_ex;
    private IDataClass olf_type_ex;

    /// <summary>
    /// Документы
    /// </summary>
    [DataView("DEFAULT",
              "documents", FTEnum.ftIDataClassCollection, StreamerAccess.Read, typeof(DOCUMENT))]
    public IDataClassCollection Documents
    {
      get
      {
        if (documents == null)
          documents = DCFactory.CreateDataClassCollection();

        return documents;
      }
      set
      {
        documents = value;
      }
    }

    /// <summary>
    /// Номер факса
    /// </summary>
    [DataView("DEFAULT",
              "fax_num", FTEnum.ftString, StreamerAccess.Read)]
    public string Fax_num
    {
      get
      {
        if (fax_num == null)
          return string.Empty;

        return fax_num;
      }
      set
      {
        fax_num = value;
      }
    }

    /// <summary>
    /// Тип субъекта
    /// 1 - физическое лицо,
    /// 2 - юредическое лицо,
    /// 3 - ФЛ-предприниматель
    /// </summary>
    [DataView("DEFAULT",
              "sbj_type", FTEnum.ftInt32, StreamerAccess.Read)]
    public double? Sbj_type
    {
      get
      {
        // A missing type reads as 0 rather than null, so callers cannot tell an unset type from 0
        // through this property. ToString reads the field and does distinguish them.
        if (!sbj_type.HasValue)
          return 0;
        else
          return sbj_type;
      }
      set
      {
        // Clearing the cached dictionary entry makes Sbj_type_ex look up the new code on its next
        // read.
        sbj_type = value;
        sbj_type_ex = null;
      }
    }

    /// <summary>
    /// Тип субъекта
    /// 1 - физическое лицо,
    /// 2 - юредическое лицо,
    /// 3 - ФЛ-предприниматель
    /// </summary>
    [DataView("EXTENDED",
              "sbj_type", FTEnum.ftIDataClass, StreamerAccess.Write)]
    public IDataClass Sbj_type_ex
    {
      get
      {        
        // The lookup is keyed by the raw field, so an unset type is passed as null, not as the 0
        // the getter reports.
        if (sbj_type_ex == null)
          sbj_type_ex = DataAdapter.GetDictInstance("SBJ_TYPE", sbj_type);
        return sbj_type_ex;
      }
    }

    /// <summary>
    /// Роль субъекта
    /// </summary>
    [DataView("DEFAULT",
              "sbj_role", FTEnum.ftString, StreamerAccess.Read)]
    public double? Sbj_role
    {
      get
      {
        return sbj_role;
      }
      set
      {
        // Resets the cached role entry so that Sbj_role_ex looks it up again for the new role.
        sbj_role = value;
        sbj_role_ex = null;
      }
    }

    /// <summary>
    /// Роль субъекта
    /// </summary>
    [DataView("EXTENDED",
              "sbj_role", FTEnum.ftIDataClass, StreamerAccess.Write)]
    public IDataClass Sbj_role_ex
    {
      get
      {        
        if (sbj_role_ex == null)
          sbj_role_ex = DataAdapter.GetDictInstance("SBJ_ROLE", sbj_role);
        return sbj_role_ex;
      }
    }

    /// <summary>
    /// Вид собственности [SBJ_OWN_KIND]
    /// 10100 - 'Государственная',
    /// 10200 - 'Коммунальная',
    /// 10300 - 'Частная'
    /// </summary>
    [DataView("DEFAULT",
              "own_type", FTEnum.ftDouble, StreamerAccess.Read)]
    public double? Own_type
    {
      get
      {
        // Reads 0 when unset, like Sbj_type.
        if (!own_type.HasValue)
          return 0;
        else
          return own_type;
      }
      set
      {
        // Drops the cached ownership entry so the next Own_type_ex read looks it up again.
        own_type = value;
        own_type_ex = null;
      }
    }

    /// <summary>
    /// Вид собственности [SBJ_OWN_KIND]
    /// 10100 - 'Государственная',
    /// 10200 - 'Коммунальная',
    /// 10300 - 'Частная'
    /// </summary>
    [DataView("EXTENDED",
              "own_type", FTEnum.ftIDataClass, StreamerAccess.Write)]
    public IDataClass Own_type_ex
    {
      get
      {        
        if (own_type_ex == null)
          own_type_ex = DataAdapter.GetDictInstance("OWN_TYPE", own_type);
        return own_type_ex;
      }
    }

    /// <summary>
    /// Размер уставного фонда
    /// </summary>
    [DataView("DEFAULT",
              "authorized_capital", FTEnum.ftDouble, StreamerAccess.Read)]
    public double? Authorized_capital
    {
      get
      {
        return authorized_capital;
      }
      set
      {
        authorized_capital = value;
      }
    }

    /// <summary>
    /// Внесено уставного фонда
    /// </summary>
    [DataView("DEFAULT",
              "brought_capital", FTEnum.ftDouble, StreamerAccess.Read)]
    public double? Brought_capital
    {
      get
      {
        return brought_capital;
      }
      set
      {
        brought_capital = value;
      }
    }

    /// <summary>
    /// Дата внесения уставного фонда
    /// </summary>
    [DataView("DEFAULT",
              "brought_date", FTEnum.ftDate, StreamerAccess.Read)]
    public DateTime? Brought_date
    {
      get
      {
        return brought_date;
      }
      set
      {
        brought_date = value;
      }
    }

    /// <summary>
    /// Первый контактный телефон
    /// </summary>
    [DataView("DEFAULT",
              "phone_num1", FTEnum.ftString, StreamerAccess.Read)]
    public string Phone_num1
    {
      get
      {
        if (phone_num1 == null)
          return string.Empty;

        return phone_num1;
      }
      set
      {
        phone_num1 = value;
      }
    }

    /// <summary>
    /// Второй контактный телефон
    /// </summary>
    [DataView("DEFAULT",
              "phone_num2", FTEnum.ftString, StreamerAccess.Read)]
    public string Phone_num2
    {
      get
      {
        if (phone_num2 == null)
          return string.Empty;

        return phone_num2;
      }
      set
      {
        phone_num2 = value;
      }
    }

    /// <summary>
    /// Адрес электронной почты
    /// </summary>
    [DataView("DEFAULT",
              "e_mail", FTEnum.ftString, StreamerAccess.Read)]
    public string E_mail
    {
      get
      {
        if (e_mail == null)
          return string.Empty;

        return e_mail;
      }
      set
      {
        e_mail = value;
      }
    }

    /// <summary>
    /// Домашняя страница в Интернет
    /// </summary>
    [DataView("DEFAULT",
              "web_page", FTEnum.ftString, StreamerAccess.Read)]
    public string Web_page
    {
      get
      {
        if (web_page == null)
          return string.Empty;

        return web_page;
      }
      set
      {
        web_page = value;
      }
    }

    /// <summary>
    /// Код субъекта
    /// </summary>
    [DataView("DEFAULT",
              "code", FTEnum.ftString, StreamerAccess.Read)]
    public string Code
    {
      get
      {
        if (code == null)
          return string.Empty;

        return code;
      }
      set
      {
        code = value;
      }
    }

    /// <summary>
    /// Полное условное название субъекта
    /// </summary>
    [DataView("DEFAULT",
              "name", FTEnum.ftString, StreamerAccess.Read)]
    public string Name
    {
      get
      {
        if (name == null)
          return string.Empty;

        return name;
      }
      set
      {
        name = value;
      }
    }

    /// <summary>
    /// Сокращенное условное название субъекта
    /// </summary>
    [DataView("DEFAULT",
              "short_name", FTEnum.ftString, StreamerAccess.Read)]
    public string Short_name
    {
      get
      {
        if (short_name == null)
          return string.Empty;

        return short_name;
      }
      set
      {
        short_name = value;
      }
    }

    /// <summary>
    /// Фамилия Физ.Лица
    /// </summary>
    [DataView("DEFAULT",
              "last_name", FTEnum.ftString, StreamerAccess.Read)]
    public string Last_name
    {
      get
      {
        if (last_name == null)
          return string.Empty;

        return last_name;
      }
      set
      {
        last_name = value;
      }
    }

    /// <summary>
    /// Имя и отчество физ. лица
    /// </summary>
    [DataView("DEFAULT",
              "first_middle_name", FTEnum.ftString, StreamerAccess.Read)]
    public string First_middle_name
    {
      get
      {
        if (first_middle_name == null)
          return string.Empty;

        return first_middle_name;
      }
      set
      {
        first_middle_name = value;
      }
    }

    /// <summary>
    /// Паспортные данные физического лица
    /// </summary>
    [DataView("DEFAULT",
              "passport", FTEnum.ftIDataClass, StreamerAccess.Read)]
    public PASSPORT Passport
    {
      get
      {
        if (passport == null)
          passport = new PASSPORT();

        return passport;
      }
      set
      {
        passport = value;
      }
    }

    /// <summary>
    /// Гражданство физ лица
    /// </summary>
    [DataView("DEFAULT",
              "citizenship", FTEnum.ftString, StreamerAccess.Read)]
    public string Citizenship
    {
      get
      {
        if (citizenship == null)
          return string.Empty;

        return citizenship;
      }
      set
      {
        citizenship = value;
      }
    }

    /// <summary>
    /// Адрес регистрации
    /// </summary>
    [DataView("DEFAULT",
              "address", FTEnum.ftIDataClass, StreamerAccess.Read)]
    public ADDRESS Address
    {
      get
      {
        if (address == null)
          address = new ADDRESS();

        return address;
      }
      set
      {
        address = value;
      }
    }

    /// <summary>
    /// Дополнительные сведения о предприятии
    /// </summary>
    [DataView("DEFAULT",
              "additional", FTEnum.ftString, StreamerAccess.Read)]
    public string Additional
    {
      get
      {
        if (additional == null)
          return string.Empty;

        return additional;
      }
      set
      {
        additional = value;
      }
    }

    /// <summary>
    /// Код операции
    /// </summary>
    [DataView("DEFAULT",
              "change_type", FTEnum.ftInt32, StreamerAccess.Read)]
    public int? Change_type
    {
      get
      {
        return change_type;
      }
      set
      {
        change_type = value;
      }
    }

    /// <summary>
    /// Признак изменения имени
    /// </summary>
    [DataView("DEFAULT",
              "is_change_name", FTEnum.ftInt32, StreamerAccess.Read)]
    public int? Is_change_name
    {
      get
      {
        return is_change_name;
      }
      set
      {
        is_change_name = value;
      }
    }

    /// <summary>
    /// Признак изменения сокращенного имени
    /// </summary>
    [DataView("DEFAULT",
              "is_change_short_name", FTEnum.ftInt32, StreamerAccess.Read)]
    public int? Is_change_short_name
    {
      get
      {
        return is_change_short_name;
      }
      set
      {
        is_change_short_name = value;
      }
    }

    /// <summary>
    /// Признак изменения реквизитов руководящих документов
    /// </summary>
    [DataView("DEFAULT",
              "is_change_managing_papers", FTEnum.ftInt32, StreamerAccess.Read)]
    public int? Is_change_managing_papers
    {
      get
      {
        return is_change_managing_papers;
      }
      set
      {
        is_change_managing_papers = value;
      }
    }

    /// <summary>
    /// Признак изменения гражданства физического лица
    /// </summary>
    [DataView("DEFAULT",
              "is_change_citizenship", FTEnum.ftInt32, StreamerAccess.Read)]
    public int? Is_change_citizenship
    {
      get
      {
        return is_change_citizenship;
      }
      set
      {
        is_change_citizenship = value;
      }
    }

    /// <summary>
    /// Признак изменения адреса
    /// </summary>
    [DataView("DEFAULT",
              "is_change_address", FTEnum.ftInt32, StreamerAccess.Read)]
    public int? Is_change_address
    {
      get
      {
        return is_change_address;
      }
      set
      {
        is_change_address = value;
      }
    }

    /// <summary>
    /// Признак изменения дополнительных сведений о предприятии
    /// </summary>
    [DataView("DEFAULT",
              "is_change_additional", FTEnum.ftInt32, StreamerAccess.Read)]
    public int? Is_change_additional
    {
      get
      {
        return is_change_additional;
      }
      set
      {
        is_change_additional = value;
      }
    }

    /// <summary>
    /// Признак изменения видов деятельности
    /// </summary>
    [DataView("DEFAULT",
              "is_change_activity_kind", FTEnum.ftInt32, StreamerAccess.Read)]
    public int? Is_change_activity_kind
    {
      get
      {
        return is_change_activity_kind;
      }
      set
      {
        is_change_activity_kind = value;
      }
    }

    /// <summary>
    /// Наличие данных о вышестоящем органе управления
    /// </summary>
    [DataView("DEFAULT",
              "include_olf", FTEnum.ftInt32, StreamerAccess.Read)]
    public int? Include_olf
    {
      get
      {
        return include_olf;
      }
      set
      {
        include_olf = value;
      }
    }

    /// <summary>
    /// Организационно-правовая форма
    /// [OLF_TYPE]
    /// 111 - Полное товарищество
    /// 112 - Товарищество с ограниченной ответственностью
    /// 113 - Товарищество с дополнительной ответственностью
    /// 114 - Командитное товарищество
    /// 120 - Акционерное общество открытого типа
    /// 130 - Акционерное общество закрытого типа
    /// 200 - Коммандитное товарищество,состоящее из двух пайщиков
    /// 230 - Полное товарищество,состоящее из двух участников
    /// 300 - Общество с ограниченной ответственностью,состоящее из двух
    /// 400 - Общество с дополнительной ответственностью,состоящее из двух
    /// 500 - Общество с ограниченной ответственностью,состоящее из одного участников
    /// 600 - Общество с дополнительной ответственностью,состоящее из одного
    /// 700 - Акционерное общество, состоящее из одного акционера
    /// </summary>
    [DataView("DEFAULT",
              "olf_type", FTEnum.ftString, StreamerAccess.Read)]
    public string Olf_type
    {
      get
      {
        if (olf_type == null)
          return string.Empty;

        return olf_type;
      }
      // Like the other coded fields, this setter resets olf_type_ex, so Olf_type_ex looks up the
      // new code on its next read.
      set
      {
        olf_type = value;
        olf_type_ex = null;
      }
    }

    /// <summary>
    /// Организационно-правовая форма
    /// [OLF_TYPE]
    /// 111 - Полное товарищество
    /// 112 - Товарищество с ограниченной ответственностью
    /// 113 - Товарищество с дополнительной ответственностью
    /// 114 - Командитное товарищество
    /// 120 - Акционерное общество открытого типа
    /// 130 - Акционерное общество закрытого типа
    /// 200 - Коммандитное товарищество,состоящее из двух пайщиков
    /// 230 - Полное товарищество,состоящее из двух участников
    /// 300 - Общество с ограниченной ответственностью,состоящее из двух
    /// 400 - Общество с дополнительной ответственностью,состоящее из двух
    /// 500 - Общество с ограниченной ответственностью,состоящее из одного участников
    /// 600 - Общество с дополнительной ответственностью,состоящее из одного
    /// 700 - Акционерное общество, состоящее из одного акционера
    /// </summary>
    [DataView("EXTENDED",
              "olf_type", FTEnum.ftIDataClass, StreamerAccess.Write)]
    public IDataClass Olf_type_ex
    {
      get
      {        
        if (olf_type_ex == null)
          olf_type_ex = DataAdapter.GetDictInstance("OLF_TYPE",olf_type);
        return olf_type_ex;
      }
    }

    /// <summary>
    /// Организационно-правовая форма
    /// </summary>
    [DataView("DEFAULT",
              "olf_subtype", FTEnum.ftString, StreamerAccess.Read)]
    public string Olf_subtype
    {
      get
      {
        if (olf_subtype == null)
          return string.Empty;

        return olf_subtype;
      }
      set
      {
        olf_subtype = value;
      }
    }

    /// <summary>
    /// Ограничивания в действиях
    /// </summary>
    [DataView("DEFAULT",
              "restriction", FTEnum.ftString, StreamerAccess.Read)]
    public string Restriction
    {
      get
      {
        if (restriction == null)
          return string.Empty;

        return restriction;
      }
      set
      {
        restriction = value;
      }
    }

    /// <summary>
    /// Сведения о вышестоящем органе управления
    /// </summary>
    [DataView("DEFAULT",
              "superior_management", FTEnum.ftString, StreamerAccess.Read)]
    public string Superior_management
    {
      get
      {
        if (superior_management == null)
          return string.Empty;

        return superior_management;
      }
      set
      {
        superior_management = value;
      }
    }

    /// <summary>
    /// Исполнительная власть
    /// </summary>
    [DataView("DEFAULT",
              "executive_power", FTEnum.ftString, StreamerAccess.Read)]
    public string Executive_power
    {
      get
      {
        if (executive_power == null)
          return string.Empty;

        return executive_power;
      }
      set
      {
        executive_power = value;
      }
    }

    /// <summary>
    /// Код исполнительной власти
    /// </summary>
    [DataView("DEFAULT",
              "executive_power_code", FTEnum.ftString, StreamerAccess.Read)]
    public string Executive_power_code
    {
      get
      {
        if (executive_power_code == null)
          return string.Empty;

        return executive_power_code;
      }
      set
      {
        executive_power_code = value;
      }
    }

    /// <summary>
    /// Наименование руководящего документа
    /// </summary>
    [DataView("DEFAULT",
              "managing_paper_name", FTEnum.ftString, StreamerAccess.Read)]
    public string Managing_paper_name
    {
      get
      {
        if (managing_paper_name == null)
          return string.Empty;

        return managing_paper_name;
      }
      set
      {
        managing_paper_name = value;
      }
    }

    /// <summary>
    /// Номер регистрации
    /// </summary>
    [DataView("DEFAULT",
              "managing_paper_num", FTEnum.ftString, StreamerAccess.Read)]
    public string Managing_paper_num
    {
      get
      {
        if (managing_paper_num == null)
          return string.Empty;

        return managing_paper_num;
      }
      set
      {
        managing_paper_num = value;
      }
    }

    /// <summary>
    /// Дата регистрации руководящего документа
    /// </summary>
    [DataView("DEFAULT",
              "managing_paper_date", FTEnum.ftDate, StreamerAccess.Read)]
    public  DateTime? Managing_paper_date
    {
      get
      {
        return managing_paper_date;
      }
      set
      {
        managing_paper_date = value;
      }
    }
    
    /// <summary>
    /// Дата изготовления документа
    /// </summary>
    [DataView("DEFAULT",
              "managing_paper_date_create", FTEnum.ftDate, StreamerAccess.Read)]
    public  DateTime? Managing_paper_date_create
    {
      get
      {
        return managing_paper_date_create;
      }
      set
      {
        managing_paper_date_create = value;
      }
    }

    /// <summary>
    /// Признак изменения данных о вышестоящем органе управления
    /// </summary>
    [DataView("DEFAULT",
              "is_change_superior_management", FTEnum.ftInt32, StreamerAccess.Read)]
    public int? Is_change_superior_management
    {
      get
      {
        return is_change_superior_management;
      }
      set
      {
        is_change_superior_management = value;
      }
    }

    /// <summary>
    /// Признак изменения вида собственности
    /// </summary>
    [DataView("DEFAULT",
              "is_change_own_type", FTEnum.ftInt32, StreamerAccess.Read)]
    public int? Is_change_own_type
    {
      get
      {
        return is_change_own_type;
      }
      set
      {
        is_change_own_type = value;
      }
    }

    /// <summary>
    /// Признак изменения уставного фонда
    /// </summary>
    [DataView("DEFAULT",
              "is_change_authorized_capital", FTEnum.ftInt32, StreamerAccess.Read)]
    public int? Is_change_authorized_capital
    {
      get
      {
        return is_change_authorized_capital;
      }
      set
      {
        is_change_authorized_capital = value;
      }
    }

    /// <summary>
    /// Признак изменения полномочий исполнительной власти
    /// </summary>
    [DataView("DEFAULT",
              "is_change_executive_power", FTEnum.ftInt32, StreamerAccess.Read)]
    public int? Is_change_executive_power
    {
      get
      {
        return is_change_executive_power;
      }
      set
      {
        is_change_executive_power = value;
      }
    }

    /// <summary>
    /// Признак изменения целей деятельности
    /// </summary>
    [DataView("DEFAULT",
              "is_change_object_of_company", FTEnum.ftInt32, StreamerAccess.Read)]
    public int? Is_change_object_of_company
    {
      get
      {
        return is_change_object_of_company;
      }
      set
      {
        is_change_object_of_company = value;
      }
    }

    /// <summary>
    /// Признак изменения прочих данных о предприятии
    /// </summary>
    [DataView("DEFAULT",
              "is_change_another", FTEnum.ftInt32, StreamerAccess.Read)]
    public int? Is_change_another
    {
      get
      {
        return is_change_another;
      }
      set
      {
        is_change_another = value;
      }
    }

    /// <summary>
    /// Строковое представление субъекта
    /// </summary>
    public override string ToString()
    {
      // The raw field is checked, because the Sbj_type getter hides null as 0.
      if (!sbj_type.HasValue)
        return "sbj_type has not been set";

      string resStr = string.Empty;

      // Type 2 builds "form name" from the form name and the full name; either part may be absent,
      // and a fixed "no data" text is used when both are.
      if ((int)sbj_type.Value == 2 /* ЮЛ */)
      {
        // The legal form name is used only when the include_olf flag equals 1 and the form code is
        // set.
        if (include_olf.HasValue && include_olf.Value == 1 && olf_type != null && Olf_type_ex != null && Olf_type_ex["Name"] != null)
          resStr = Olf_type_ex["Name"].ToString();

        if (name != null)
        {
          if (string.IsNullOrEmpty(resStr))
            resStr = name;
          else
            resStr += " " + name;
        }

        if (string.IsNullOrEmpty(resStr))
          resStr = "<немає даних>";
      }
      else if ((int)sbj_type.Value == 1)
      {
        // For type 1 the text is surname plus first and middle names; if only the latter is set,
        // the result begins with a space.
        if (last_name != null)
          resStr = last_name;
        if (first_middle_name != null)
          resStr += " " + first_middle_name;
      }
      else if (sbj_type == 3)
      {
        // For type 3 this can be null, and any other type code leaves the result empty.
        resStr = name;
      }

      // Role 5 appends the subject code, for example "Name 12345"; a null code leaves only a
      // trailing space.
      if (sbj_role == 5)
        resStr += " " + code;

      return resStr;
    }

    /// <summary>
    /// Проверка на равенство
    /// </summary>
    /// <param name="aObj">Объект для проверки на равенство</param>
    /// <returns>True, если объекты равны, false в противном случае</returns>
    public override bool Equals(object aObj)
    {
      SUBJECT_DATA val = aObj as SUBJECT_DATA;
      // Comparison goes through the getters, so a null string field equals an empty one, an unset
      // Sbj_type or Own_type equals 0, and null Address or Passport are created empty. Contacts,
      // capital, dates and change flags are ignored.
      if (val != null)
        if (val.Address.Equals(Address))
          if (val.Citizenship.Equals(Citizenship))
            if (val.Code.Equals(Code))
              if (val.First_middle_name.Equals(First_middle_name))
                if (val.Include_olf.Equals(Include_olf))
                  if (val.Last_name.Equals(Last_name))
                    if (val.Name.Equals(Name))
                      if (val.Olf_type.Equals(Olf_type))
                        if (val.Olf_subtype.Equals(Olf_subtype))
                          if (val.Own_type.Equals(Own_type))
                            if (val.Passport.Equals(Passport))
                              if (val.Sbj_role.Equals(Sbj_role))
                                if (val.Sbj_type.Equals(Sbj_type))
                                  if (val.Short_name.Equals(Short_name))
                                    return true;

      return false;
    }

    /// <summary>
    /// Built from two of the fields that Equals compares, so equal objects get the same hash.
    /// </summary>
    public override int GetHashCode()
    {
      unchecked { return Code.GetHashCode() * 31 + Name.GetHashCode(); }
    }
  }
}
