/*
 * Serializable list of a header section's workspace configurations, stored as an untyped ArrayList
 * whose entries are written as WorkspaceConfig elements.
 */
using System.Collections;
using System.Xml.Serialization;

namespace Autodesk.AutoCAD.Customization
{
   [XmlType]
   internal class WorkspaceConfigurationCollection : ElementBase
   {
      private ArrayList _workspaceConfigs;
		
      [XmlElement("WorkspaceConfig", typeof(WorkspaceConfig))]
      public ArrayList WorkspaceConfigs
      {
         get { return _workspaceConfigs; }
      }

      [XmlIgnore]
      public new HeaderSection Parent
      {
         get { return (HeaderSection) base.Parent; }
         set { base.Parent = value; }
      }

      public WorkspaceConfigurationCollection()
         :base(null)
      {
         _workspaceConfigs = new ArrayList();
      }

      public WorkspaceConfigurationCollection(HeaderSection parent)
         :base(parent)
      {
         _workspaceConfigs = new ArrayList();
      }

      internal override void PostProcess(ElementBase par)
      {
         base.PostProcess((HeaderSection) par);

         // Set the back pointers and do some post processing
         foreach (WorkspaceConfig ws in this.WorkspaceConfigs)
         {
            // Each entry gets the header rather than this collection, because
            // WorkspaceConfig.PostProcess casts its argument to HeaderSection; an entry that is
            // not a WorkspaceConfig makes the loop's cast throw.
            ws.PostProcess(this.Parent);
         }
      }
   }
}
