using System;

namespace Mileren.Edr.Client.DataObjects
{
  /// <summary>
  /// Custom IFormatProvider class to output double separator as comma.
  /// </summary>
  internal sealed class DoubleFormatProvider : IFormatProvider, ICustomFormatter
  {
    public object GetFormat(Type formatType)
    {
      // Determine whether custom formatting object is requested.
      if (formatType == typeof(ICustomFormatter))
      {
        // Returning itself for ICustomFormatter makes String.Format send every argument through
        // Format below.
        return this;
      }
      
      // Any other request falls back to the current thread culture, so non-custom formatting
      // follows the user's locale.
      return System.Threading.Thread.CurrentThread.CurrentCulture.GetFormat(formatType);
    }

    // The ICustomFormatter interface specifies that you implement a method named Format.
    public string Format(string format, object arg, IFormatProvider formatProvider)
    {
      string fmtNumber;

      // Обрабатываем случай int, byte, и float форматирования.
      IFormattable fmtArg = arg as IFormattable;
      // Arguments that are not IFormattable use plain ToString. A null argument throws here.
      if (fmtArg == null)
        fmtNumber = arg.ToString();
      else
        fmtNumber = fmtArg.ToString(format, formatProvider);

      // Only double gets the dot swapped for a comma; for example 1234.5 formatted "F2" under a
      // dot culture gives "1234,50". A float or decimal keeps its dot, and a dot used as a group
      // separator would be swapped too.
      if (arg.GetType() == typeof (double))
        return fmtNumber.Replace('.',',');

      return fmtNumber;
    }
  }
}
