/*
 * Header node of a customization section, owning the common configuration, the workspace
 * collection and an optional file-references object. Both constructors create the first two
 * children. PostProcess recreates them if deserialization left them null, then post-processes each
 * with this header as parent.
 */
using System.Xml.Serialization;

namespace Autodesk.AutoCAD.Customization
{
   [XmlType]
   public class HeaderSection : CustomizationElement
   {
      [XmlIgnore]
      internal new CustomizationSection Parent
      {
         get { return (CustomizationSection) base.Parent; }
         set { base.Parent = value; }
      }

      CommonConfiguration m_commonConfiguration;
      WorkspaceCollection m_workspaces;
      /// <summary>
      /// No constructor creates this; it stays null until the setter is called.
      /// </summary>
      FileReferences m_fileReferences;

      internal CommonConfiguration CommonConfiguration
      {
         get { return m_commonConfiguration; }
      }

      internal WorkspaceCollection Workspaces
      {
         get { return m_workspaces; }
      }

      internal HeaderSection()
         :base(null)
      {
         // Special constructor used only during the deserialization 
         m_commonConfiguration = new CommonConfiguration(this);
         m_workspaces = new WorkspaceCollection(this);
      }

      internal HeaderSection(CustomizationSection parent)
         :base(parent)
      {
         m_commonConfiguration = new CommonConfiguration(this);
         m_workspaces = new WorkspaceCollection(this);
      }

      internal override void PostProcess(ElementBase par)
      {
         // The cast throws InvalidCastException if the parent passed in is not a
         // CustomizationSection.
         CustomizationSection customizationSection = (CustomizationSection) par;

         // The base step, which registers this header with the UID table, runs before the children
         // are processed.
         base.PostProcess(customizationSection);

         if (CommonConfiguration == null)
         {
            m_commonConfiguration = new CommonConfiguration(this);
         }
         CommonConfiguration.PostProcess(this);

         if (Workspaces == null)
         {
            m_workspaces = new WorkspaceCollection(this);
         }
         Workspaces.PostProcessCollection(this);
      }

      internal FileReferences FileReferences
      {
         get { return m_fileReferences; }
         set { m_fileReferences = value; }
      }
   }
}
