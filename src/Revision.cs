/*
 * A three-part revision (major, minor, user) serialized as XML attributes. A Compatibility
 * property maps between known major/minor pairs and Version values. Equality and the ordering
 * operators both use all three parts, compared in the order major, minor, user. When set through
 * Compatibility, the user part is 0 in the build environment and 1 elsewhere.
 */
using System;
using System.Xml.Serialization;

namespace Autodesk.AutoCAD.Customization
{
   [XmlType]
   internal sealed class Revision
   {
      int m_majorVersion;
      int m_minorVersion;
      int m_userVersion;

      internal Revision()
      {
      }

      public Revision(int major, int minor, int user)
      {
         m_majorVersion = major;
         m_minorVersion = minor;
         m_userVersion = user;
      }

      /// <summary>
      /// Copies the three parts; the source must be non-null.
      /// </summary>
      public Revision(Revision rev)
      {
         m_majorVersion = rev.MajorVersion;
         m_minorVersion = rev.MinorVersion;
         m_userVersion  = rev.UserVersion;
      }

      /// <summary>
      /// A Version that the setter does not handle leaves all three parts at zero.
      /// </summary>
      public Revision(Version cv)
      {
         Compatibility = cv;
      }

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

      public Version Compatibility
      {
         get 
         {
            // Only the pairs 16.2, 17.0, 17.1 and 17.2 are recognized. Any other pair reads back
            // as Unknown, including one set from CurrentVersion if its numbers differ from these.
            if (m_majorVersion == 16 && m_minorVersion == 2)
            {
               return Version.TwoThousandSix;
            }
			if (m_majorVersion == 17 && m_minorVersion == 0)
			{
				return Version.TwoThousandSeven;
			}
			if (m_majorVersion == 17 && m_minorVersion == 1)
			{
				return Version.TwoThousandEight;
			}
			if (m_majorVersion == 17 && m_minorVersion == 2)
			{
				return Version.TwoThousandNine;
			}
            return Version.Unknown;
         }
         set
         {
            // Version values without a case here, such as Unknown, leave the fields unchanged.
            // CurrentVersion takes its numbers from the section's current major and minor version.
            switch (value)
            {
               case Version.TwoThousandSix:
                  m_majorVersion = 16;
                  m_minorVersion = 2;
                  // Example: outside the build environment, TwoThousandEight gives 17, 1, 1.
                  m_userVersion  = ( CustomizationSection.IsBldEnv() ) ? 0 : 1;
                  break;
					case Version.TwoThousandSeven:
						m_majorVersion = 17;
						m_minorVersion = 0;
						m_userVersion  = ( CustomizationSection.IsBldEnv() ) ? 0 : 1;
						break;
					case Version.TwoThousandEight:
						m_majorVersion = 17;
						m_minorVersion = 1;
						m_userVersion  = ( CustomizationSection.IsBldEnv() ) ? 0 : 1;
						break;
					case Version.TwoThousandNine:
						m_majorVersion = 17;
						m_minorVersion = 2;
						m_userVersion  = ( CustomizationSection.IsBldEnv() ) ? 0 : 1;
						break;
					case Version.CurrentVersion:
						m_majorVersion = CustomizationSection.CurrMajorVer;
						m_minorVersion = CustomizationSection.CurrMinorVer;
						m_userVersion  = ( CustomizationSection.IsBldEnv() ) ? 0 : 1;
						break;
				}
         }
      }

      public override bool Equals(object obj)
      {
         // Uses as instead of a type check; the class is sealed, so only Revision instances can
         // match.
         Revision rev = obj as Revision;
         if (rev == null)
         {
            return false;
         }

			return this.MajorVersion == rev.MajorVersion && this.MinorVersion == rev.MinorVersion && this.UserVersion == rev.UserVersion;
      }

      public override int GetHashCode( )
      {
         // XORs the same three parts that Equals compares, so equal revisions hash alike.
         return this.MajorVersion ^ this.MinorVersion ^ this.UserVersion;
      }

      public static bool operator == (Revision rev1, Revision rev2)
      {
         return Object.Equals(rev1, rev2);
      }

      public static bool operator != (Revision rev1, Revision rev2)
      {
         return !Object.Equals(rev1, rev2);
      }

      public static bool operator < (Revision rev1, Revision rev2)
      {
         // Operands must be non-null. Example: 17.1.0 < 17.1.1 is true because major and minor tie
         // and the user part decides; 17.2.0 < 17.1.1 is false on minor.
         if (rev1.m_majorVersion < rev2.m_majorVersion)
         {
            return true;
         }
         else if (rev1.m_majorVersion > rev2.m_majorVersion)
         {
            return false;
         }

         else if (rev1.m_minorVersion < rev2.m_minorVersion)
         {
            return true;
         }
         else if (rev1.m_minorVersion > rev2.m_minorVersion)
         {
            return false;
         }

         else if (rev1.m_userVersion < rev2.m_userVersion)
         {
            return true;
         }
         else 
         {
            return false;
         }
      }

      public static bool operator > (Revision rev1, Revision rev2)
      {
         return rev2 < rev1;
      }
   }
}
