/*
 * A named workspace entry under the header, with display and my-workspace flags. The name is held
 * as an XlateString, so it carries its own string ID. Property setters bump the revision only on a
 * real change, and PostProcess registers the name's string with the UID table. Compare lets a list
 * of these entries be sorted by name.
 */
using System;
using System.Xml.Serialization;
using System.Collections;

namespace Autodesk.AutoCAD.Customization
{
   [XmlType]
   internal class WorkspaceConfig : CustomizationElement, IComparer
   {
      private XlateString _name;
      private bool m_display;
      private bool m_myWorkspace;

      internal XlateString SerializedName
      {
         get { return _name; }
         set { _name = value; }
      }

      [XmlIgnore]
      public string Name
      {
         get
         {
            return XlateString.ToString(_name);
         }
         set
         {
            // Assign reuses the existing XlateString or creates one with a new string ID;
            // assigning null drops it.
            if (Name != value)
            {
               _name = XlateString.Assign(this, _name, value);
               UpdateRevision();
            }
         }
      }

      [XmlAttribute]
      public bool Display
      {
         get { return m_display; }
         set
         {
            if (m_display != value)
            {
               m_display = value;
               UpdateRevision();
            }
         }
      }

      [XmlAttribute]
      public bool myWorkspace
      {
         get { return m_myWorkspace; }
         set
         {
            if (m_myWorkspace != value)
            {
               m_myWorkspace = value;
               UpdateRevision();
            }
         }
      }

      [XmlIgnore]
      public new HeaderSection Parent
      {
         get { return (HeaderSection) base.Parent; }
         set { base.Parent = value; }
      }

      public WorkspaceConfig()
         :base(null)
      {
      }

      public WorkspaceConfig(HeaderSection par)
         :base(par)
      {
         m_display = false;
         m_myWorkspace = false;
      }

      public WorkspaceConfig(HeaderSection par, string name, bool display, bool myWSFlag) //work spaces
         :base(par)
      {
         // Name goes through its setter, so a string ID is issued and the revision bumped; the two
         // flags are set on the fields directly.
         Name = name;
         m_display = display;
         m_myWorkspace = myWSFlag;
      }

      public int Compare(Object obj1, Object obj2)
      {
         WorkspaceConfig from_obj1 = (WorkspaceConfig)obj1;
         WorkspaceConfig from_obj2 = (WorkspaceConfig)obj2;

         // Uses string.CompareTo, which is culture-sensitive; a null name on the first entry
         // throws.
         return from_obj1.Name.CompareTo(from_obj2.Name);
      }

      internal override void PostProcess(ElementBase par)
      {
         base.PostProcess((HeaderSection) par);

         UIDTable uidTable = CustomizationSection.UIDTable;
         uidTable.PostProcessXlateString(_name);
      }

      internal override string GetUIDPrefix()
      {
         return "WSC" + UserPrefix();
      }
   }
}
