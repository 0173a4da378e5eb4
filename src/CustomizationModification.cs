using System.Collections.Specialized;
using System.IO;

namespace Autodesk.AutoCAD.Customization
{
   /// <summary>
   /// An OEM or LT modification file: the IDs of the elements of the main customization file that
   /// the other product leaves out. The file holds one removed ID per line.
   /// </summary>
   internal class CustomizationModification
   {
      private string m_fileName;
      private StringCollection m_removes = new StringCollection();
      private bool m_isParsing;
      private bool m_isModified;

      /// <summary>
      /// Reads the file if it exists; a missing file removes nothing and is created by Save. The
      /// section and the product type are not needed to read or write the list.
      /// </summary>
      public CustomizationModification(string fileName, CustomizationSection section, RelativeFileType type)
      {
         m_fileName = fileName;
         if (File.Exists(fileName))
         {
            m_isParsing = true;
            try
            {
               foreach (string line in File.ReadAllLines(fileName))
               {
                  if (line.Length > 0 && !m_removes.Contains(line))
                  {
                     m_removes.Add(line);
                  }
               }
            }
            finally
            {
               m_isParsing = false;
            }
         }
      }

      /// <summary>The IDs of the removed elements.</summary>
      public StringCollection Removes
      {
         get { return m_removes; }
      }

      /// <summary>True while the file is being read.</summary>
      public bool IsParsing
      {
         get { return m_isParsing; }
      }

      /// <summary>True when the list has changed since it was read or saved.</summary>
      public bool isModified
      {
         get { return m_isModified; }
      }

      /// <summary>
      /// Records a change. Only removals are kept; an ID already removed is not added twice.
      /// </summary>
      public void AddItem(ModificationItem item)
      {
         if (item.Action == MODIFICATIONACTION.Remove && !m_removes.Contains(item.ID))
         {
            m_removes.Add(item.ID);
            m_isModified = true;
         }
      }

      /// <summary>Drops the change recorded for the element, so that it is supported again.</summary>
      public void DeleteItem(string id)
      {
         if (m_removes.Contains(id))
         {
            m_removes.Remove(id);
            m_isModified = true;
         }
      }

      /// <summary>Writes the removed IDs back, one per line.</summary>
      public void Save()
      {
         string[] lines = new string[m_removes.Count];
         m_removes.CopyTo(lines, 0);
         File.WriteAllLines(m_fileName, lines);
         m_isModified = false;
      }
   }
}
