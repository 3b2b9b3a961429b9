/*
 * Reads attributes on enum members by reflection and splits a combined flags value into its single
 * members. GetDescription builds on GetAttribute and falls back to the value's name. GetFlags
 * hands each member of the type to the recursive define_items, which fills a shared HashSet with
 * the contained members that hold no smaller member.
 */
using System;
using System.Linq;
using System.Reflection;
using System.ComponentModel;
using System.Collections.Generic;

namespace Lanrenix.Common.Extensions
{
  public static class EnumExtensions
  {
    #region GetAttribute
    /// <summary>
    /// Looks up the member named by ToString, so a combined or undefined value, which has no single
    /// matching member, yields default. Only the first T declared directly on that member is
    /// returned.
    /// </summary>
    public static T GetAttribute<T>(this Enum source) where T : Attribute
    {
      if (source != null)
      {
        var memInfo = source.GetType().GetMember(source.ToString());
        if (memInfo != null && memInfo.Length > 0)
        {
          var attributes = memInfo[0].GetCustomAttributes(typeof(T), false);
          if (attributes != null && attributes.Length > 0)
            return (T)attributes[0];
          else
            return default(T);
        }
        else
          return default(T);
      }
      else
        return default(T);
    }

    public static string GetDescription(this Enum source)
    {
      if (source != null)
      {
        DescriptionAttribute atr;
        return (atr = source.GetAttribute<DescriptionAttribute>()) != null ? atr.Description : source.ToString();
      }
      else
        return null;
    }
    #endregion

    #region GetFlags
    /// <summary>
    /// Example: with Read=1, Write=2 and ReadWrite=3, ReadWrite yields Read and Write. A zero
    /// value, or one holding no smaller member, yields the value itself.
    /// </summary>
    public static IEnumerable<T> GetFlags<T>(this T source) where T : struct
    {
      var type = source.GetType();
      var current_enum = (Enum)Enum.Parse(type, source.ToString());
      var all_enums = Enum.GetValues(type);
      var enum_collection = new HashSet<object>();
      foreach (Enum item in all_enums)
        define_items(all_enums, current_enum, item, enum_collection);
      if (enum_collection.Count == 0) enum_collection.Add(source);
      return enum_collection.Cast<T>();
    }

    private static bool define_items(Array enums, Enum source_enum, Enum @enum, HashSet<object> enum_collection)
    {
      var isAdded = false;
      // Recursion descends only into flags contained in the value and distinct from it, so each
      // level holds fewer bits and ends. A zero member is never a contained flag, though HasFlag
      // of zero is always true.
      if (!source_enum.Equals(@enum) && source_enum.HasFlag(@enum) && !@enum.Equals(Enum.ToObject(@enum.GetType(), 0)))
      {
        var bAdded = false;
        foreach (Enum item in enums)
        {
          if (define_items(enums, @enum, item, enum_collection))
            if (!bAdded) bAdded = true;
        }
        // A member is added only when none of its own contained members was, so composites give
        // way to their parts.
        if (!bAdded)
        {
          enum_collection.Add(@enum);
          isAdded = true;
        }
      }
      return isAdded;
    }
    #endregion
  }
}
