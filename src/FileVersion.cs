/*
 * A four-part version number (major, minor, incremental, user), serialized as XML attributes
 * through internal read-write properties while the public properties stay read-only. Equality
 * compares all four parts. The ordering operators compare only major and minor, so two versions
 * that differ only in the incremental or user part are unequal, yet neither is less than the
 * other.
 */
using System;
using System.Xml;
using System.Xml.Serialization;

namespace Autodesk.AutoCAD.Customization
{
   [XmlType]
   public class FileVersion
   {
      int m_majorVersion;
      int m_minorVersion;
      int m_incrementalVersion;
      int m_userVersion;

      public int MajorVersion
      { 
         get { return m_majorVersion; } 
      }	

      [XmlAttribute]
      internal int SerializedMajorVersion
      {
         get { return m_majorVersion; }
         set { m_majorVersion = value; }
      }

      public int MinorVersion
      { 
         get { return m_minorVersion; } 
      }

      [XmlAttribute]
      internal int SerializedMinorVersion
      {
         get { return m_minorVersion; }
         set { m_minorVersion = value; }
      }

      public int IncrementalVersion
      {
         get { return m_incrementalVersion; }
      }	

      [XmlAttribute]
      internal int SerializedIncrementalVersion
      {
         get { return m_incrementalVersion; }
         set { m_incrementalVersion = value; }
      }

      public int UserVersion
      { 
         get { return m_userVersion; } 
      }		

      [XmlAttribute]
      internal int SerializedUserVersion
      {
         get { return m_userVersion; }
         set { m_userVersion = value; }
      }

      /// <summary>
      /// Parameterless constructor for the XML serializer; all parts start at zero.
      /// </summary>
      internal FileVersion()
      {
      }

      internal FileVersion(int major, int minor, int incremental, int user)
      {
         m_majorVersion = major;
         m_minorVersion = minor;
         m_incrementalVersion = incremental;
         m_userVersion = user;
      }

      // only for Equals comparisons. For sorting purposes, see below the custom operator <
      public override bool Equals(object obj)
      {
         // Because the exact runtime type must match, an instance of a derived type never equals a
         // FileVersion.
         if (obj == null || this.GetType() != obj.GetType())
         {
            return false;
         }

			FileVersion rev = (FileVersion) obj;
			return this.MajorVersion == rev.MajorVersion && this.MinorVersion == rev.MinorVersion && this.IncrementalVersion == rev.IncrementalVersion && this.UserVersion == rev.UserVersion;
      }

      public override int GetHashCode( )
      {
         // The hash XORs the same four fields Equals compares, so equal versions hash alike.
         // Values such as 1.2 and 2.1 collide.
         return MajorVersion ^ MinorVersion ^ IncrementalVersion ^ UserVersion;
      }

      public static bool operator == (FileVersion rev1, FileVersion rev2)
      {
         // Object.Equals handles null operands: two nulls are equal and a single null is not, so
         // == never dereferences null.
         return Object.Equals(rev1, rev2);
      }

      public static bool operator != (FileVersion rev1, FileVersion rev2)
      {
         return !Object.Equals(rev1, rev2);
      }

      public static bool operator < (FileVersion rev1, FileVersion rev2)
      {
         if (rev1.m_majorVersion < rev2.m_majorVersion)
         {
            return true;
         }
         else if (rev1.m_majorVersion > rev2.m_majorVersion)
         {
            return false;
         }
         else 
         {
            if (rev1.m_minorVersion < rev2.m_minorVersion)
            {
               return true;
            }
            else if (rev1.m_minorVersion > rev2.m_minorVersion)
            {
               return false;
            }
         }
         return false;// == 0

      }

      public static bool operator > (FileVersion rev1, FileVersion rev2)
      {
         // Reuses < with the operands swapped, so it follows the same major/minor-only rule.
         return rev2 < rev1;
      }
   }
}
