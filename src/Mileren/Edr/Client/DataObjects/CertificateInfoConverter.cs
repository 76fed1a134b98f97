using System;
using System.Text;
using System.Reflection;
using System.ComponentModel;
using System.Globalization;

namespace Mileren.Edr.Client.DataObjects
{
  /// <summary>
  /// Класс отображения элементов ключа в свойствах объекта
  /// </summary>
  public class CertificateInfoConverter : TypeConverter
  {
    /// <summary>
    /// Описание класса отображения свойств
    /// </summary>
    protected class CustomPropertyDescriptor : SimplePropertyDescriptor
    {
      /// <summary>
      /// Название свойства
      /// </summary>
      private readonly string property;

      /// <summary>
      /// Значение свойства
      /// </summary>
      private string propertyValue;

      /// <summary>
      /// Конструктор класса CustomPropertyDescriptor
      /// </summary>
      /// <param name="property">Название свойства</param>
      /// <param name="componentType">Тип класса</param>
      /// <param name="propertyType">Тип свойства</param>
      /// <param name="propertyValue">Значение свойства</param>
      public CustomPropertyDescriptor(string property, Type componentType, Type propertyType, string propertyValue) :
        base(componentType, property, propertyType)
      {
        // The property name doubles as the display name, and the value doubles as the description
        // shown in the grid's help pane.
        this.property = property;
        this.propertyValue = propertyValue;
      }

      /// <summary>
      /// Для получения значения свойства объекта
      /// </summary>
      /// <param name="component">Экземпляр объекта</param>
      /// <returns>Значение свойства</returns>
      public override object GetValue(object component)
      {
        return propertyValue;
      }

      /// <summary>
      /// Для установки значения свойства объекта
      /// </summary>
      /// <param name="component">Экземпляр объекта</param>
      /// <param name="value">Новое значение свойства</param>
      public override void SetValue(object component, object value)
      {
        // Null is stored as an empty string, so GetValue never returns null after a set.
        if (value != null)
          propertyValue = value.ToString();
        else
          propertyValue = string.Empty;
      }

      /// <summary>
      /// Описание свойства объекта
      /// </summary>
      public override string Description
      {
        get
        {
          return propertyValue;
        }
      }

      /// <summary>
      /// Отображаемое имя свойства объекта
      /// </summary>
      public override string DisplayName
      {
        get
        {
          return property;
        }

      }

    }

    /// <summary>
    /// Описание возможности раскрытия свойств объекта
    /// </summary>
    /// <param name="context">Контейнер кода</param>
    /// <returns>Признак возможности раскрытия свойства объекта</returns>
    public override bool GetPropertiesSupported(ITypeDescriptorContext context)
    {
      return true;
    }

    /// <summary>
    /// Получения раскрытых свойств объекта
    /// </summary>
    /// <param name="context">Контейнер кода</param>
    /// <param name="value">Объект для получения информации</param>
    /// <param name="attributes">Массив свойств, полученных из объекта</param>
    /// <returns>Дескриптор свойств объекта</returns>
    public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, System.Attribute[] attributes)
    {
      // The value is cast straight to CertificateInfo[], so this converter only works on
      // properties of that array type; any other value throws InvalidCastException.
      PropertyDescriptorCollection coll = new PropertyDescriptorCollection(null);
      CertificateInfo[] items = (CertificateInfo[])value;
      Type node = typeof(CertificateInfo);
      // Each certificate yields one header row, followed by its indented field rows only when
      // there is no error text.
      for (int i = 0; i < items.Length; i++)
      {
        string errorDesc = string.Empty;
        StringBuilder certDesc = new StringBuilder();
        // A stamp is labelled as such; for a signer the common name is tried first, then the given
        // name, then a fixed "undefined" label.
        if (items[i].Stamp)
        {
          certDesc.Append("Цифрова печатка");
        }
        else
        {
          certDesc.Append("Підписав - ");
          if (!string.IsNullOrEmpty(items[i].CommonName))
            certDesc.Append(items[i].CommonName);
          else
            if (!string.IsNullOrEmpty(items[i].GivenName))
              certDesc.Append(items[i].GivenName);
            else
              certDesc.Append("не визначено");
        }
        // Zero means no error; any other code is turned into text and becomes the header row's
        // value and description.
        if (items[i].ErrorCode !=0)
        {
          errorDesc = DataAdapter.GetLibErrorDesc(items[i].ErrorCode);
        }
        // The header's display name is the signer text, so two certificates with the same signer
        // produce two rows with the same name.
        CustomPropertyDescriptor customDesc = new CustomPropertyDescriptor(certDesc.ToString(),
                                                                           this.GetType(),
                                                                           typeof(CertificateInfo),
                                                                          errorDesc);
        coll.Add(customDesc);
        // A failed certificate shows only its header row, with the error as its value.
        if (string.IsNullOrEmpty(errorDesc))
        {
          // Every public instance property is read and cast to string, so a CertificateInfo
          // property of another type, such as the bool Stamp, throws InvalidCastException here if
          // it reaches the cast.
          foreach (PropertyInfo propCert in node.GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.GetProperty))
          {
            string propertyValue = (string)propCert.GetValue(items[i], null);
            // Only properties that carry a DisplayNameAttribute become rows, one row per attribute
            // found.
            foreach (DisplayNameAttribute attr in propCert.GetCustomAttributes(typeof(DisplayNameAttribute), true))
            {
              // The five leading spaces indent field rows under their certificate header in the
              // grid.
              CustomPropertyDescriptor customCertDesc = new CustomPropertyDescriptor(string.Format("{0}{1}", "     ", attr.DisplayName),
                                                                                 this.GetType(),
                                                                                 typeof(CertificateInfo),
                                                                                propertyValue);
              coll.Add(customCertDesc);
            }
          }
        }

      }
      return coll;
    }

    /// <summary>
    /// Определяет возможность преобразования объекта в другой тип
    /// </summary>
    /// <param name="context">Контейнер кода</param>
    /// <param name="destType">Требуемый тип</param>
    /// <returns>Возможность тобразования объекта в другой объект</returns>
    public override bool CanConvertTo(ITypeDescriptorContext context, Type destType)
    {
      return destType == typeof(string);
    }

    /// <summary>
    /// Преобразование объекта к требованому типу
    /// </summary>
    /// <param name="context">Контейнер кода</param>
    /// <param name="culture">Регион</param>
    /// <param name="value">Объект, который надо преобразовать</param>
    /// <param name="destType">Тип к которому надо преобразовать</param>
    /// <returns>Преобразованный объект</returns>
    public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destType)
    {
      // The collapsed row always shows empty text whatever the value, so the grid displays nothing
      // beside the expandable node.
      return string.Empty;
    }

  }
}
