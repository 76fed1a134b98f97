/*
 * Holds a postal address as separate string parts and codes and turns it into one comma-separated
 * line. Type and country codes are resolved on demand to reference dictionary objects through
 * DataAdapter.GetDictInstance, and each resolved object is cached until its code changes. ToString
 * loads the administrative-territorial levels for the region, passes them to GetAddressPreview and
 * caches the result in address_text. The constructor subscribes a handler to OnAttributeChange
 * that empties this cache. GetAddressPreview writes either a free-form address from Additional and
 * Country, or a normalized one from up to three ATU levels followed by district, settlement,
 * street and the typed house, building and apartment parts. It then trims the text and ends it
 * with a period.
 */
using System;
using Mileren.Edr.Client.DataObjects;
using Mileren.MELREZA.Common;

namespace Mileren.Edr.Client.DataObjects
{
    /// <summary>
    /// Опис
    /// <para>
    /// Адреса.
    /// </para>

    /// </summary>
    [Serializable()]
    public class ADDRESS : Mileren.MELREZA.Common.DataClass
    {
        private const string NormalAddress = "звичайна адреса";
        /// <summary>
        /// GetAddressPreview takes the free-form branch only when ad_type equals this label
        /// exactly; for any other value it tries the normalized branch.
        /// </summary>
        private const string DenormalizedAddress = "в довільному форматі";
        /// <summary>
        /// Text from the first occurrence of this marker onward is cut from ATU names. For names
        /// appended verbatim, the cut is applied to the whole text built so far.
        /// </summary>
        private const string commentSymbols = "//"; // символи пояснення (помилки в масивах даних ЄДР)
        /// <summary>
        /// Конструктор.
        /// </summary>
        public ADDRESS() : base()
        {
            // Starting the cache as empty makes the first ToString build the text.
            this.address_text = String.Empty;
            // The handler empties address_text whenever the base class raises OnAttributeChange,
            // so the next ToString rebuilds the line from current values instead of returning the
            // old one.
            this.OnAttributeChange += new EventHandler<Mileren.MELREZA.Common.DataClassEventArgs>(this.addressInfoChanged);
        }
        
        
        private String ad_type = null;
        private string street = null;
        private String ad_building_type = null;
        private string building = null;
        private String ad_house_type = null;
        private string house = null;
        private String ad_num_type = null;
        private string num = null;
        private string zip_code = null;
        private String country = null;
        private string region = null;
        private string additional = null;
        private string settlement = null;
        private string district = null;
        private string preview = null;
        /// <summary>
        /// Each *_ex field caches the dictionary object resolved from its matching code, and that
        /// code's setter resets it to null. While a lookup yields null, the getter queries again on
        /// every read.
        /// </summary>
        private IDataClass ad_type_ex = null;
        private IDataClass ad_building_type_ex = null;
        private IDataClass ad_house_type_ex = null;
        private IDataClass ad_num_type_ex = null;
        private IDataClass country_ex = null;
        /// <summary>
        /// Cached result of ToString; an empty value means the text has to be built again.
        /// </summary>
        private string address_text = null;
        /// <summary>
        ///  Насельний пункт               
        /// </summary>
        [DataView("DEFAULT", "settlement", FTEnum.ftString, StreamerAccess.ReadWrite)]
        public string Settlement
        {
            get { if (settlement == null) { return String.Empty; } else { return settlement; } }
            set { settlement = value; }
        }
        /// <summary>
        /// Район
        /// </summary>
        [DataView("DEFAULT", "district", FTEnum.ftString, StreamerAccess.ReadWrite)]
        public string District
        {
            get { if (district == null) { return String.Empty; } else { return district; } }
            set { district = value; }
        }

        ///<summary>
        /// Тип адреси
        ///</summary>
        [DataView("DEFAULT", "ad_type", FTEnum.ftString, StreamerAccess.ReadWrite)]
        public String Ad_type
        {
            get { if (ad_type == null) { return String.Empty; } else { return ad_type; } }
            set
            {
                ad_type = value;
                ad_type_ex = null;
            }
        }
        /// <summary>
        /// Повертає посилання на втягнений об"єкт довідника
        /// <para>
        /// &#x09;Для доступу потрібно встановити атрибут 
        ///&quot; extended&quot; класу.
        /// </para>
        /// </summary>
        [DataView("EXTENDED", "ad_type", FTEnum.ftIDataClass, StreamerAccess.Write)]
        public IDataClass Ad_type_ex
        {
            get
            {
                if (ad_type_ex == null)
                {
                    ad_type_ex = DataAdapter.GetDictInstance("AD_TYPE", ad_type);
                }
                return ad_type_ex;
            }
        }
        ///<summary>
        /// Вулиця
        ///</summary>
        [DataView("DEFAULT", "street", FTEnum.ftString, StreamerAccess.ReadWrite)]
        public string Street
        {
            get { if (street == null) { return String.Empty; } else { return street; } }
            set { street = value; }
        }
        ///<summary>
        /// Тип споруди та номер
        ///</summary>
        [DataView("DEFAULT", "ad_building_type", FTEnum.ftString, StreamerAccess.ReadWrite)]
        public String Ad_building_type
        {
            get { if (ad_building_type == null) { return String.Empty; } else { return ad_building_type; } }
            set
            {
                ad_building_type = value;
                ad_building_type_ex = null;
            }
        }
        /// <summary>
        /// Повертає посилання на втягнений об"єкт довідника
        /// <para>
        /// &#x09;Для доступу потрібно встановити атрибут 
        ///&quot; extended&quot; класу.
        /// </para>
        /// </summary>
        [DataView("EXTENDED", "ad_building_type", FTEnum.ftIDataClass, StreamerAccess.Write)]
        public IDataClass Ad_building_type_ex
        {
            get
            {
                if (ad_building_type_ex == null)
                {
                    ad_building_type_ex = DataAdapter.GetDictInstance("AD_BUILDING_TYPE", ad_building_type);
                }
                return ad_building_type_ex;
            }
        }
        ///<summary>
        /// Споруда
        ///</summary>
        [DataView("DEFAULT", "building", FTEnum.ftString, StreamerAccess.ReadWrite)]
        public string Building
        {
            get { if (building == null) { return String.Empty; } else { return building; } }
            set { building = value; }
        }
        ///<summary>
        /// Тип будинку та номер
        ///</summary>
        [DataView("DEFAULT", "ad_house_type", FTEnum.ftString, StreamerAccess.ReadWrite)]
        public String Ad_house_type
        {
            get { if (ad_house_type == null) { return String.Empty; } else { return ad_house_type; } }
            set
            {
                ad_house_type = value;
                ad_house_type_ex = null;
            }
        }
        /// <summary>
        /// Повертає посилання на втягнений об"єкт довідника
        /// <para>
        /// &#x09;Для доступу потрібно встановити атрибут 
        ///&quot; extended&quot; класу.
        /// </para>
        /// </summary>
        [DataView("EXTENDED", "ad_house_type", FTEnum.ftIDataClass, StreamerAccess.Write)]
        public IDataClass Ad_house_type_ex
        {
            get
            {
                if (ad_house_type_ex == null)
                {
                    ad_house_type_ex = DataAdapter.GetDictInstance("AD_HOUSE_TYPE", ad_house_type);
                }
                return ad_house_type_ex;
            }
        }
        ///<summary>
        /// Будинок
        ///</summary>
        [DataView("DEFAULT", "house", FTEnum.ftString, StreamerAccess.ReadWrite)]
        public string House
        {
            get { if (house == null) { return String.Empty; } else { return house; } }
            set { house = value; }
        }
        ///<summary>
        /// Тип квартири та номер
        ///</summary>
        [DataView("DEFAULT", "ad_num_type", FTEnum.ftString, StreamerAccess.ReadWrite)]
        public String Ad_num_type
        {
            get { if (ad_num_type == null) { return String.Empty; } else { return ad_num_type; } }
            set
            {
                ad_num_type = value;
                ad_num_type_ex = null;
            }
        }
        /// <summary>
        /// Повертає посилання на втягнений об"єкт довідника
        /// <para>
        /// &#x09;Для доступу потрібно встановити атрибут 
        ///&quot; extended&quot; класу.
        /// </para>
        /// </summary>
        [DataView("EXTENDED", "ad_num_type", FTEnum.ftIDataClass, StreamerAccess.Write)]
        public IDataClass Ad_num_type_ex
        {
            get
            {
                if (ad_num_type_ex == null)
                {
                    ad_num_type_ex = DataAdapter.GetDictInstance("AD_NUM_TYPE", ad_num_type);
                }
                return ad_num_type_ex;
            }
        }
        ///<summary>
        /// Квартира
        ///</summary>
        [DataView("DEFAULT", "num", FTEnum.ftString, StreamerAccess.ReadWrite)]
        public string Num
        {
            get { if (num == null) { return String.Empty; } else { return num; } }
            set { num = value; }
        }
        ///<summary>
        /// Індекс
        ///</summary>
        [DataView("DEFAULT", "zip_code", FTEnum.ftString, StreamerAccess.ReadWrite)]
        public string Zip_code
        {
            get { if (zip_code == null) { return String.Empty; } else { return zip_code; } }
            set { zip_code = value; }
        }
        ///<summary>
        /// Країна
        ///</summary>
        [DataView("DEFAULT", "country", FTEnum.ftString, StreamerAccess.ReadWrite)]
        public String Country
        {
            get { if (country == null) { return String.Empty; } else { return country; } }
            set
            {
                country = value;
                country_ex = null;
            }
        }
        /// <summary>
        /// Повертає посилання на втягнений об"єкт довідника
        /// <para>
        /// &#x09;Для доступу потрібно встановити атрибут 
        ///&quot; extended&quot; класу.
        /// </para>
        /// </summary>
        [DataView("EXTENDED", "country", FTEnum.ftIDataClass, StreamerAccess.Write)]
        public IDataClass Country_ex
        {
            get
            {
                if (country_ex == null)
                {
                    country_ex = DataAdapter.GetDictInstance("CL_STATE", country);
                }
                return country_ex;
            }
        }
        ///<summary>
        /// Область
        ///</summary>
        [DataView("DEFAULT", "region", FTEnum.ftString, StreamerAccess.ReadWrite)]
        public string Region
        {
            get { if (region == null) { return String.Empty; } else { return region; } }
            set { region = value; }
        }
        /// <summary>
        /// Holds the free-form text that the free-form branch of GetAddressPreview appends after
        /// the zip code.
        /// </summary>
        public string Additional
        {
            get { if (additional == null) { return String.Empty; } else { return additional; } }
            set { additional = value; }
        }
        ///<summary>
        /// Адреса у вигляді строки
        ///</summary>
        [DataView("DEFAULT", "preview", FTEnum.ftString, StreamerAccess.ReadWrite)]
        public string Preview
        {
            get { if (preview == null) { return String.Empty; } else { return preview; } }
            set { preview = value; }
        }
        /// <summary>
        /// Повертає строкове подання адреси
        /// </summary>
        /// <returns></returns>
        public string GetAddressPreview()
        {
            // Passes this address itself as the ATU argument, whereas ToString passes an ATU
            // loaded for the region code.
            return this.GetAddressPreview(this);
        }
        /// <summary>
        /// Повертає строкове подання адреси
        /// </summary>
        /// <param name="atu"></param>
        /// <returns></returns>
        public string GetAddressPreview(IDataClass atu)
        {
            // The zip code starts the text. A null zip code leaves text null, which getComma
            // treats as empty, so no leading comma is written.
            string text = this.zip_code;
            #region Створення строкового подання адреси для адреси з ненормованою частиною.
            // Only when this test fails does the normalized branch run, and only if a region code
            // is set and the ATU is non-empty. When neither branch applies, the text holds just
            // the zip code.
            if (this.ad_type == ADDRESS.DenormalizedAddress) // Ненормоаний тип адреси;
            {
                // Additional follows the zip code after a comma; for example, zip "01001" and
                // additional "x" give "01001, x".
                text += (this.getComma(text) + additional);
                // Reads Country_ex, which loads the reference object on demand, so the country is
                // appended whenever it is set and resolves.
                if (country != null && Country_ex != null) // last level
                {
                    string cnt = this.country.ToString();
                    if (!string.IsNullOrEmpty(cnt))
                    {
                        // Only the first character is upper-cased and the rest is kept, so "abc"
                        // becomes "Abc".
                        text += (this.getComma(text) + Char.ToUpper(cnt[0]) + cnt.Substring(1));
                    }

                }
            }
            #endregion
            #region Створення строкового подання адреси для нормованої адреси
            else if (this.region != null
                     && atu != null
                     && (!atu.IsEmpty))
            {
                IDataClass levelAtu = null;


                // Walks levels 1 to 3 in order, reading each through the indexer as "Level1",
                // "Level2" and "Level3". A missing or empty level, or one with a null Atu_name,
                // adds nothing.
                for (int levelIndex = 1; levelIndex < 4; levelIndex++)
                {
                    levelAtu = atu["Level" + levelIndex.ToString()] as IDataClass;
                    if (levelAtu != null && !levelAtu.IsEmpty
                        && (levelAtu["Atu_name"] != null))
                    {
                        if (levelIndex == 1)
                        {
                            // The first level is written as its bare name, with no type word.
                            text += (this.getComma(text) + levelAtu["Atu_name"].ToString());
                            // The marker is searched in the whole accumulated text, so everything
                            // from its first occurrence to the end is removed and the remainder is
                            // trimmed.
                            if (text.IndexOf(commentSymbols) >= 0)
                            {
                                text = text.Remove(text.IndexOf(commentSymbols)).Trim();
                            }
                        }
                        else
                        {
                            // Reads the unit's resolved type object through the EXTENDED view of
                            // Atu_type. If it is missing or has no NAME, the else branch below
                            // writes the raw name instead.
                            IDataClass ATUType = (levelAtu["EXTENDED", "Atu_type"]) as IDataClass;
                            if (ATUType != null && ATUType["NAME"] != null)
                            {
                                // The type code is unboxed as a double and truncated to int, so
                                // ATU_TYPE must hold a boxed double here.
                                int levelAtuType = Convert.ToInt32((double)(levelAtu["ATU_TYPE"]));
                                string atuTypeName = ATUType["NAME"].ToString();
                                // Placeholder type names become empty, so only the separator, a
                                // space and the unit name are added for them.
                                atuTypeName = clearUndefinedWords(atuTypeName);

                                if (levelAtuType == 2) //якщо місто
                                {
                                    if (levelIndex == 2 || levelIndex == 3)
                                    {
                                        IDataClass parentATU = atu["Level" + String.Format("{0}", levelIndex - 1)] as IDataClass;
                                        // The parent is the level just above, Level1 for Level2
                                        // and Level2 for Level3, and its ATU_TYPE must also be a
                                        // boxed double. For example, Level1 with type 1 followed
                                        // by Level2 with type 2 writes nothing at all for Level2.
                                        if (parentATU != null && !parentATU.IsEmpty && (double)parentATU["ATU_TYPE"] == 1) // перед містом область - пропускаємо рівень
                                        {
                                            continue;
                                        }
                                    }
                                }

                                if (levelAtuType == 2) //якщо місто
                                {
                                    if (levelIndex == 2 || levelIndex == 3)
                                    {
                                        // A type-2 unit that was not skipped is written name
                                        // first, so name "X" with type name "Y" gives "X Y".
                                        text += (this.getComma(text) + clearTrashAtuNames(levelAtu) + " " + atuTypeName);
                                        continue;
                                    }
                                }

                                // Types 6 and 8 get the name-first order only at level 3; at level
                                // 2 they fall through to the type-first form below.
                                if (levelAtuType == 6 || levelAtuType == 8) // якщо сільрада або селищрада
                                {
                                    if (levelIndex == 3)
                                    {
                                        text += (this.getComma(text) + clearTrashAtuNames(levelAtu) + " " + atuTypeName);
                                        continue;//перед селом і сщ завжди йде сільська або селищна  рада і в рівні message, тому пропускаємо цей рівень
                                    }
                                }

                                // The default order puts the type name before the cleaned unit
                                // name, giving "Y X" for the same example.
                                text += (this.getComma(text) + atuTypeName + " " + clearTrashAtuNames(levelAtu));

                            }
                            else
                            {
                                // Without a resolved type name, the raw Atu_name is appended and
                                // cut at the marker in the same way as level 1.
                                text += (this.getComma(text) + levelAtu["Atu_name"].ToString());
                                if (text.IndexOf(commentSymbols) >= 0)
                                {
                                    text = text.Remove(text.IndexOf(commentSymbols)).Trim();
                                }
                            }

                        }

                    }
                }//for
                // District, settlement and street follow the ATU levels in this order, each only
                // when it is non-empty.
                if (!string.IsNullOrEmpty(district))
                {
                    text += (this.getComma(text) + district);
                }
                if (!string.IsNullOrEmpty(settlement))
                {
                    text += (this.getComma(text) + settlement);
                }
                if (!string.IsNullOrEmpty(street))
                {
                    text += (this.getComma(text) + street);
                }
                // Each typed part is written as its cleaned dictionary NAME, a space and the
                // matching number field. Reading the *_ex property performs the lookup on first
                // use, and a part whose type does not resolve is left out even when its number is
                // set.
                if (Ad_house_type_ex != null && Ad_house_type_ex["NAME"] != null)
                {
                    text += (this.getComma(text) + clearUndefinedWords(Ad_house_type_ex["NAME"].ToString()) + " " + house);
                }
                if (Ad_building_type_ex != null && Ad_building_type_ex["NAME"] != null)
                {
                    text += (this.getComma(text) + clearUndefinedWords(Ad_building_type_ex["NAME"].ToString()) + " " + building);
                }
                if (Ad_num_type_ex != null && Ad_num_type_ex["NAME"] != null)
                {
                    text += (this.getComma(text) + clearUndefinedWords(Ad_num_type_ex["NAME"].ToString()) + " " + num);
                }

            }
            #endregion
            // Trimming before the second emptiness test turns whitespace-only text into
            // String.Empty rather than a lone period. Any other text gets exactly one period, so
            // "01001, x" becomes "01001, x.".
            if (!string.IsNullOrEmpty(text))
            {
                text = text.Trim();
            }
            if (!string.IsNullOrEmpty(text))
            {
                text = text + ".";
            }
            else
            {
                text = string.Empty;
            }

            return text;
        }

        /// <summary>
        /// Заміна трешових іменних атрибутів юніта на пустий рядок
        /// наприклад в адаем Піщанський район=інший - буде замінено на Піщанський район 
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        private string clearUndefinedWords(string name)
        {
            // Compares a lowercased copy against three placeholder words and otherwise returns the
            // name in its original casing. Callers pass a NAME value they have already checked for
            // null.
            string temp = name.ToLower();
            if (temp == "інший" || temp == "інше" || temp == "не визначено")
            {
                return String.Empty;
            }
            return name;
        }

        /// <summary> 
        /// Перевизначення методу повернення текстового еквіваленту
        /// об"єкту.
        /// </summary>
        public override string ToString()
        {
            // Returns the cached text when there is one. Otherwise it builds the text once and
            // keeps it until addressInfoChanged empties it.
            if (!String.IsNullOrEmpty(this.address_text))
            {
                return address_text;
            }
            // A fresh ATU from DCFactory gives GetAddressPreview a non-null argument when no
            // region code is set. The normalized branch is skipped in that case anyway, because it
            // requires a region.
            IDataClass atu = DCFactory.CreateDataClass(typeof(ATU));
            if (this.region != null)
            {
                // With a region code, the object loaded by DataAdapter.LoadATU replaces the fresh
                // one.
                atu = DataAdapter.LoadATU(this.region);
            }
            address_text = this.GetAddressPreview(atu);
            return address_text;
        }

        /// <summary>
        /// Відчищення імені юніта АТУ від сторонніх символів та пов"язаних з ними слів
        /// </summary>
        /// <param name="atuUnit"></param>
        /// <returns></returns>
        private string clearTrashAtuNames(IDataClass atuUnit)
        {
            if (atuUnit == null)
            {
                return String.Empty;
            }
            // The name is read with an as-cast, so the IndexOf call below needs ATU_NAME to hold a
            // non-null string.
            string atuName = atuUnit["ATU_NAME"] as string;
            if (atuName.IndexOf(commentSymbols) >= 0)
            {
                atuName = atuName.Remove(atuName.IndexOf(commentSymbols)).Trim();
            }
            if (String.IsNullOrEmpty(atuName))
            {
                return String.Empty;
            }

            // Level and type codes are unboxed as doubles and truncated, so both must be boxed
            // doubles.
            int level = Convert.ToInt32((double)(atuUnit["ATU_LEVEL"]));
            int type = Convert.ToInt32((double)(atuUnit["ATU_TYPE"]));
            // Level 1 names are kept whole. Level 2 strips a word for types 1 and 2, and level 3
            // strips one for types 1 to 6 and 8. Every other combination returns the marker-cut
            // name. For example, level 2, type 2 and "Піщанський район" give "Піщанський".
            switch (level)
            {
                case 1: return atuName;
                case 2:
                    if (type == 1) // місто
                    {
                        return removeSubstringCaseInSensitive(atuName, "місто", "м.").Trim();
                    }
                    else if (type == 2) // район
                    {
                        return removeSubstringCaseInSensitive(atuName, "район", "р-н").Trim();
                    }
                    else
                    {
                        break;
                    }
                case 3:
                    if (type == 1) // місто
                    {
                        return removeSubstringCaseInSensitive(atuName, "місто", "м.").Trim();
                    }
                    if (type == 2) // район
                    {
                        return removeSubstringCaseInSensitive(atuName, "район", "р-н").Trim();
                    }
                    if (type == 3) // смт
                    {
                        return removeSubstringCaseInSensitive(atuName, "смт").Trim();
                    }
                    if (type == 4) // село
                    {
                        return removeSubstringCaseInSensitive(atuName, "село", "с.").Trim();
                    }
                    if (type == 5) // смишане поселення
                    {
                        return removeSubstringCaseInSensitive(atuName, "сщ").Trim();
                    }
                    if (type == 6) //сільрада
                    {
                        return removeSubstringCaseInSensitive(atuName, "с/рада").Trim();
                    }
                    if (type == 8) //селищрада
                    {
                        return removeSubstringCaseInSensitive(atuName, "сщ/рада").Trim();
                    }
                    else
                    {
                        break;
                    }
                default: break;
            }
            return atuName;
        }

        /// <summary>
        /// Видаляє перелічені підрядки з рядка value не враховуючи регістр символів
        /// </summary>
        /// <param name="value"></param>
        /// <param name="substrings"></param>
        /// <returns></returns>
        private string removeSubstringCaseInSensitive(string value, params string[] substrings)
        {
            // Each listed word is removed only at its first case-insensitive match, in list order,
            // so later words are searched in the already shortened text. For example, "Місто
            // Ромни" with "місто" and "м." gives " Ромни", which the callers trim.
            string result = value;
            foreach (string substr in substrings)
            {
                if (result.IndexOf(substr, StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    result = result.Remove(result.IndexOf(substr, StringComparison.OrdinalIgnoreCase), substr.Length);
                }
            }
            return result;
        }

        /// <summary>
        /// Повертає кому з пробілом перед, якщо текстовий рядок не порожній
        /// і пустий рядок - якщо текстовий рядок порожній
        /// </summary>
        /// <param name="txt"></param>
        /// <returns></returns>
        private string getComma(string txt)
        {
            if (!string.IsNullOrEmpty(txt))
            {
                return ", ";
            }
            else
            {
                return String.Empty;
            }
        }

        private void addressInfoChanged(object sender, Mileren.MELREZA.Common.DataClassEventArgs e)
        {
            // Emptying the cache makes the next ToString rebuild the text from the current field
            // values.
            this.address_text = String.Empty;
        }
		
		/// <summary>
		/// Every string property is compared, each through a getter that maps null to String.Empty,
		/// so a null field equals an empty one. Resolved dictionary objects and the cached text
		/// take no part in the comparison.
		/// </summary>
		public override bool Equals(object aObj)
		{
			ADDRESS diffObj = aObj as ADDRESS;
			if(diffObj != null)
			{
				if(diffObj.Ad_building_type.Equals(this.Ad_building_type))
				{
					if(diffObj.Ad_house_type.Equals(this.Ad_house_type))
					{
						if(diffObj.Ad_num_type.Equals(this.Ad_num_type))
						{
							if(diffObj.Ad_type.Equals(this.Ad_type))
							{
								if(diffObj.Additional.Equals(this.Additional))
								{
									if(diffObj.Building.Equals(this.Building))
									{
										if(diffObj.Country.Equals(this.Country))
										{
											if(diffObj.District.Equals(this.District))
											{
												if(diffObj.House.Equals(this.House))
												{
													if(diffObj.Num.Equals(this.Num))
													{
														if(diffObj.Preview.Equals(this.Preview))
														{
															if(diffObj.Region.Equals(this.Region))
															{
																if(diffObj.Settlement.Equals(this.Settlement))
																{
																	if(diffObj.Street.Equals(this.Street))
																	{
																		if(diffObj.Zip_code.Equals(this.Zip_code))
																		{
																			return true;
																		}
																	}
																}
															}
														}
													}
												}
											}
										}
									}
								}
							}
						}
					}
				}
			}
			return false;
		}
		
		public override int GetHashCode()
		{
			// Built from two of the fields that Equals compares, so equal addresses get the same
			// hash.
			unchecked { return Zip_code.GetHashCode() * 31 + Additional.GetHashCode(); }
		}		
    }
}
