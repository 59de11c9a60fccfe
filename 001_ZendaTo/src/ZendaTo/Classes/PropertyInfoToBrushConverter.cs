/*
 * Converts a solid brush to the first property of Brushes whose named color matches it, and
 * converts such a property back into a new brush parsed from its name. Failures are written to the
 * console and give null or black instead of throwing.
 */
using System;
using System.Text;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;
using System.Reflection;

namespace ZendaTo.Classes
{
  public class PropertyInfoToBrushConverter : IValueConverter
  {
    #region IValueConverter Members

    object IValueConverter.Convert(object value, Type targetType, object parameter,
                           System.Globalization.CultureInfo culture)
    {
      try
      {
        if (value is Brush)
        {
          Type brushesType = typeof(Brushes);
          PropertyInfo[] props = brushesType.GetProperties();
          // A brush that is not solid becomes null here, so reading its Color throws, is caught,
          // and null is returned.
          SolidColorBrush scSource = value as SolidColorBrush;
          BrushConverter brushConverter = new BrushConverter();

          foreach (PropertyInfo p in props)
          {
            SolidColorBrush scProp = (SolidColorBrush)brushConverter.ConvertFromString(p.Name);
            // Colors are compared, not names, so when names share a color, as Aqua and Cyan do,
            // the first in GetProperties order wins.
            if (scProp.Color == scSource.Color)
            {
              return p;
            }
          }

        }
        // Non-brushes and unmatched colors give null.
        return null;
      }
      catch (Exception ex)
      {
        Console.WriteLine("Exception caught converting brush: {0}", ex.Message);
        return null;
      }
    }

    object IValueConverter.ConvertBack(object value, Type targetType, object parameter,
                                      System.Globalization.CultureInfo culture)
    {
      try
      {
        // Anything other than a PropertyInfo, null included, gives black.
        if (value is PropertyInfo)
        {
          BrushConverter bc = new BrushConverter();

          Brush br = (Brush)bc.ConvertFromString(((PropertyInfo)value).Name);
          return br;
        }
        else
          return Brushes.Black;
      }
      catch (Exception ex)
      {
        Console.WriteLine("Exception caught converting property info: {0}", ex.Message);
        return Brushes.Black;
      }
    }

    #endregion
  }
}
