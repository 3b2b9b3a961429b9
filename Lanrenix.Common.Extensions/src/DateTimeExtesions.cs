/*
 * Formats a DateTime as a short year.month.day string.
 */
using System;

namespace Lanrenix.Common.Extensions
{
  public static class DateTimeExtesions
  {
    public static string ToShortDate(this DateTime source)
    {
      return source.ToString("yyyy.MM.dd");
    }
  }
}
