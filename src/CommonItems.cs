/*
 * Holds the list of partial menu file names kept under a common configuration. Add, remove and
 * replace calls pass straight to that collection, which is created with this object as its owner.
 * After deserialization, PostProcess rebuilds the collection if it is missing and then
 * post-processes its entries against this owner.
 */
using System;
using System.Xml.Serialization;

namespace Autodesk.AutoCAD.Customization {
	#region class CommonItems
	[XmlType]
	internal class CommonItems : CustomizationElement {
		#region private members
		private PartialCuiFileCollection	_partialMenuFiles;
		#endregion
		#region public properties
		[ XmlElement( "PartialMenuFile", typeof(string))]
		public PartialCuiFileCollection PartialMenuFiles {
			get {
				return _partialMenuFiles;
			}
		}

		[XmlIgnore]
		public new CommonConfiguration Parent {
			get {
				return (CommonConfiguration)base.Parent;
			}
			set {
				base.Parent = value;
			}
		}
		#endregion

		#region constructors
		public CommonItems():base(null) {
			_partialMenuFiles	= new PartialCuiFileCollection(this);
		}
		public CommonItems(CommonConfiguration par):base(par) {
			_partialMenuFiles	= new PartialCuiFileCollection(this);
		}
		#endregion
		#region private methods
		private int CaseInsensitiveIndexOf ( string str ) {
			return Util.CaseInsensitiveIndexOf( PartialMenuFiles, str );
		}
		#endregion
		#region public methods
		public void AddPartialMenu ( string fileName, object insertBefore ) {
			PartialMenuFiles.Add(fileName, insertBefore);
		}

		public void RemovePartialMenu ( string fileName ) {
			PartialMenuFiles.Remove(fileName);
		}
	
		public void ReplacePartialMenu ( string newFile, string oldFile ) {
			PartialMenuFiles.Replace(newFile,oldFile);
		}
	
		
		#endregion
		#region internal methods
		internal override void PostProcess(ElementBase cc) {
			base.PostProcess (cc);
			// Both constructors create the collection, so this guard matters only if the field was
			// left null some other way; without it the next call would throw.
			if(_partialMenuFiles == null) {
				_partialMenuFiles	= new PartialCuiFileCollection(this);
			}
			_partialMenuFiles. PostProcessCollection(this);
		}
		#endregion 
	}
	#endregion
}
