using System.Xml.Serialization;

namespace Autodesk.AutoCAD.Customization {
	/// <summary>
	/// The command of a double-click action: the macro it runs, by UID.
	/// </summary>
	[XmlType]
	public class DoubleClickCmd : ElementBase, IReference {
		private string m_macroID;

		internal DoubleClickCmd() : base(null) {
		}

		/// <summary>
		/// A command that runs menuMacro for the parent action.
		/// </summary>
		public DoubleClickCmd(DoubleClickAction parent, MenuMacro menuMacro) : base(parent) {
			m_macroID = menuMacro.ElementID;
		}

		/// <summary>
		/// Copy constructor: as with other copied items, the copy runs its own clone of the
		/// source's macro, taken into the parent's section.
		/// </summary>
		public DoubleClickCmd(DoubleClickAction parent, DoubleClickCmd source) : base(parent) {
			if (source.MacroID != null) {
				MenuMacro macro = CustomizationSection.CloneMenuMacro(source.MenuMacroReference, false);
				m_macroID = macro.ElementID;
			}
		}

		public string MacroID {
			get {
				return m_macroID;
			}
			set {
				if (m_macroID != value) {
					string oldID = m_macroID;
					m_macroID = value;
					// Keeps the CUI's macro-reference index in step; while parsing, PostProcess
					// registers the reference instead.
					if (!CustomizationSection.IsParsing && Parent != null && GetCUI() != null) {
						GetCUI().UpdateMacroRef(oldID, m_macroID, this);
					}
				}
			}
		}

		[XmlIgnore]
		public MenuMacro MenuMacroReference {
			get {
				if (Util.IsEmpty(MacroID))
					return null;
				return (MenuMacro) CustomizationSection.UIDTable[MacroID];
			}
		}

		/// <summary>
		/// After loading: takes the menu group as parent and enters the macro reference in the
		/// CUI's index, so that a change of the macro's UID reaches this command.
		/// </summary>
		internal override void PostProcess(ElementBase parent) {
			base.PostProcess(parent);
			if (MacroID != null) {
				GetCUI().AddMacroRef(MacroID, this);
			}
		}
	}
}
