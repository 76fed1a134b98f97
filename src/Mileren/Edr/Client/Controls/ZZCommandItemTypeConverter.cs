/*
 * A type converter that gives the property grid a fixed drop-down for a command property. The
 * choices are an empty string followed by the objects returned by a DataReader opened on
 * Data\Commands.xml with "param0". Because the list is exclusive, only these values can be picked,
 * and conversions are left to the base TypeConverter.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Globalization;

namespace Mileren.Edr.Client.Controls
{
    /// <summary>
    /// ZZCommandItemTypeConverter
    /// </summary>
    public class ZZCommandItemTypeConverter : TypeConverter
    {
        DataReader dr;

        #region StandardValueCollection
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }
        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            // Exclusive values make the grid show a plain drop-down without free text entry.
            return true;
        }
        public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            ArrayList values = new ArrayList();
            // The empty string is listed first so the property can be cleared.
            values.Add("");
            values.AddRange(dr.GetObjects());
            return new TypeConverter.StandardValuesCollection(values);
        }
        #endregion StandardValuesCollection

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            return base.ConvertFrom(context, culture, value);
        }
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            return base.ConvertTo(context, culture, value, destinationType);
        }

        public ZZCommandItemTypeConverter()
        {
            // Each converter instance creates its own reader on the same file and argument that
            // ListActions uses.
            dr = new DataReader("Data\\Commands.xml", "param0");
        }
    }
}
