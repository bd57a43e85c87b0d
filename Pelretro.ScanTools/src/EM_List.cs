/*
 * Adds an IsNullOrEmpty extension for List<T>, true for a null list or one with no items.
 */
using System.Collections.Generic;

namespace Pelretro.ScanTools
{
   public static class EM_List
   {
      public static bool IsNullOrEmpty<T>(this List<T> list)
      {
         if (list == null)
         {
            return true;
         }

         if (list.Count == 0)
         {
            return true;
         }

         return false;
      }
   }
}
