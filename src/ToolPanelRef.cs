using System.Xml.Serialization;

namespace Autodesk.AutoCAD.Customization
{
    /// <summary>
    /// The reference from a dashboard panel to one of its tool panels, by the tool panel's UID.
    /// </summary>
    [XmlType("PanelItemRef")]
    public class ToolPanelRef : VersionableElement
    {
        private string m_panelReference;

        // This constructor is provided as part of the XmlSerializer
        // contract.  It is not part of the public API.
        internal ToolPanelRef() : base(null)
        {
        }

        /// <summary>
        /// A reference, owned by parent, to the tool panel with UID panelReference; assign it to
        /// the panel's UpperPanel or LowerPanel.
        /// </summary>
        public ToolPanelRef(Panel parent, string panelReference) : base(parent)
        {
            m_panelReference = panelReference;
        }

        /// <summary>
        /// The UID of the tool panel.
        /// </summary>
        [XmlAttribute("UID")]
        public string PanelReference
        {
            get
            {
                return m_panelReference;
            }
            internal set
            {
                m_panelReference = value;
            }
        }

        internal override void PostProcess(ElementBase panel)
        {
            base.PostProcess((Panel)panel);
        }
    }
}
