namespace Autodesk.AutoCAD.Customization
{
   /// <summary>Entry of a PropertyCollection: a property or a category of properties.</summary>
   public abstract class ObjectPropertyBase
   {
      public ePropertyState state;
      XlateString m_name;
      Revision m_revision;

      internal ObjectPropertyBase()
      {
      }

      protected ObjectPropertyBase(string name)
      {
         // Property names come from the host, so the string has no UID of the section.
         m_name = new XlateString();
         m_name.Text = name;
         m_revision = new Revision(Version.CurrentVersion);
      }

      public string Name
      {
         get { return XlateString.ToString(m_name); }
      }

      internal XlateString SerializedName
      {
         get { return m_name; }
         set { m_name = value; }
      }

      internal Revision Revision
      {
         get { return m_revision; }
         set { m_revision = value; }
      }
   }
}
