/*
 * An ordered list of alias strings held in a StringCollection, filled empty, from a
 * StringCollection, or copied from another AliasCollection. Add keeps duplicates and order;
 * removal is by position only. Enumeration yields the strings in order.
 */
using System.Collections;
using System.Collections.Specialized;

namespace Autodesk.AutoCAD.Customization
{
   /// <summary>The aliases (e.g. POP1) under which menus, toolbars and panels are referenced.</summary>
   public class AliasCollection : IEnumerable
   {
      CustomizationElement m_owner;
      StringCollection m_aliases = new StringCollection();

      public AliasCollection(CustomizationElement owner)
      {
         m_owner = owner;
      }

      /// <summary>
      /// A null list gives an empty collection rather than an error.
      /// </summary>
      public AliasCollection(CustomizationElement owner, StringCollection aliases)
         : this(owner)
      {
         if (aliases != null)
         {
            foreach (string alias in aliases)
            {
               m_aliases.Add(alias);
            }
         }
      }

      /// <summary>
      /// Copies the strings one by one, so later changes to either collection do not reach the
      /// other.
      /// </summary>
      public AliasCollection(CustomizationElement owner, AliasCollection aliases)
         : this(owner)
      {
         if (aliases != null)
         {
            foreach (string alias in aliases)
            {
               m_aliases.Add(alias);
            }
         }
      }

      public int Count
      {
         get { return m_aliases.Count; }
      }

      public string this[int index]
      {
         // An index outside 0 to Count - 1 throws from the underlying StringCollection.
         get { return m_aliases[index]; }
      }

      public void Add(string alias)
      {
         m_aliases.Add(alias);
      }

      public void Remove(int index)
      {
         m_aliases.RemoveAt(index);
      }

      public void Clear()
      {
         m_aliases.Clear();
      }

      public void CopyTo(string[] array, int index)
      {
         // The array needs room for Count strings from index onward.
         m_aliases.CopyTo(array, index);
      }

      public IEnumerator GetEnumerator()
      {
         return ((IEnumerable) m_aliases).GetEnumerator();
      }
   }
}
