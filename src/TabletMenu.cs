/*
 * A tablet menu inside a menu group: a grid of rows by columns, a list of aliases and an ordered
 * list of tablet menu items. Every public constructor goes through ConstructorGuts, which builds
 * the collections, turns zero dimensions into one and adds the menu to its group's list at a given
 * index or at the end. The parameterless constructor, used for deserialization, does not attach
 * the menu; PostProcess later gives each item its back pointer.
 */
using System;
using System.Collections.Specialized;
using System.Xml.Serialization;

namespace Autodesk.AutoCAD.Customization
{
   [XmlType]
   public class TabletMenu : CustomizationElement, ICustomizationContainer
   {
      AliasCollection _aliases;
      TabletMenuItemCollection _tabletMenuItems;
      int _rows;
      int _columns;

      /// <summary>
      /// Rows and columns stay zero here unless the XML supplies them through the Rows and Columns
      /// setters.
      /// </summary>
      internal TabletMenu()
         :base(null)
      {
         _tabletMenuItems = new TabletMenuItemCollection(this);
         _aliases = new AliasCollection(this);
      }

      public TabletMenu(MenuGroup parent)
         :base(parent)
      {
         // Defaults to a 25 by 25 grid, so TabletArea is 625; there are no aliases and the menu is
         // appended at the end.
         ConstructorGuts(parent, null, 25, 25, -1);
      }

      public TabletMenu(MenuGroup parent, StringCollection aliases)
         : this(parent, aliases, 25, 25)
      {
      }

      public TabletMenu(MenuGroup parent, StringCollection aliases, int rows, int columns)
         :base(parent)
      {
         AliasCollection inAliases = new AliasCollection(this, aliases);
         ConstructorGuts(parent, inAliases, rows, columns, -1);
      }

      public TabletMenu(TabletMenu sourceMenu, MenuGroup parent)
         : this(sourceMenu, parent, -1)
      {
      }

      public TabletMenu(TabletMenu sourceMenu, MenuGroup parent, int index)
         :base(parent)
      {
         // Takes the source's aliases, rows and columns; the source's items are not copied.
         ConstructorGuts(parent, sourceMenu.Aliases, sourceMenu.Rows, sourceMenu.Columns, index);
      }

      private void ConstructorGuts(MenuGroup parent, AliasCollection aliases, int rows, int columns, int index)
      {
         _aliases = new AliasCollection(this, aliases);
         _tabletMenuItems = new TabletMenuItemCollection(this);
         // Only zero is replaced; negative values are kept as given. Example: rows 0 and columns
         // 10 give a 1 by 10 grid.
         _rows = (rows == 0) ? 1 : rows;
         _columns = (columns == 0) ? 1 : columns;

         // Index -1, or any index at or past the current count, appends. Example: with 3 menus,
         // index 1 inserts second and index 3 appends.
         if (index > -1 && index < this.Parent.TabletMenus.Count)
         {
            this.Parent.TabletMenus.Insert(index, this);
         }
         else
         {
            this.Parent.TabletMenus.Add(this);
         }
      }

      [XmlElement("Alias", typeof(string))]
      public AliasCollection Aliases
		{
			get 
			{
				// Created on demand, so the property never returns null even if the field was left
				// unset.
				if (this._aliases == null)
				{
					this._aliases = new AliasCollection(this);
				}
				return this._aliases;
			}
		}

      [XmlElement("TabletMenuItem", typeof(TabletMenuItem))]
      public TabletMenuItemCollection TabletMenuItems
      {
         get { return _tabletMenuItems;}
      }
		
      [XmlIgnore]
      public CustomizationCollection ContainerCollection
		{
			get { return this.TabletMenuItems; }
		}

      [XmlAttribute]
      public int TabletArea
      {
         // Not stored: computed as rows times columns on each read.
         get { return _rows * _columns;}
      }

      [XmlAttribute]
      public int Rows
      {
         get {return _rows;}                 
         set
         {
            if (_rows != value)
            {
               _rows = value;
               UpdateRevision();
            }
         }
      }

      [XmlAttribute]
      public int Columns
      {
         get {return _columns;}                 
         set
         {
            if (_columns != value)
            {
               _columns = value;
               UpdateRevision();
            }
         }
      }
	
      [XmlIgnore]
      public new MenuGroup Parent
		{
			get { return (MenuGroup) base.Parent; }
			set { base.Parent = value; }
		}

      /// <summary>
      /// The TabletMenuItem constructor adds the item to this menu's list itself, so the new object
      /// need not be kept.
      /// </summary>
      public void AddBlankLine()
      {
         new TabletMenuItem(this);
      }

      internal override void PostProcess(ElementBase tmr)
      {
         base.PostProcess((MenuGroup) tmr);

         // Deserialization may leave the item list null; it is recreated empty before the back
         // pointers are set.
         if (_tabletMenuItems == null)
         {
            _tabletMenuItems = new TabletMenuItemCollection(this);
         }

         // Set the back pointers and do some post processing
         foreach (TabletMenuItem tmi in this.TabletMenuItems)
         {
            tmi.PostProcess(this);
         }
      }

      internal override string GetUIDPrefix()
      {
         return "TM" + UserPrefix();
      }

      public override void FillPropertyBag(IPropertyBag bag)
      {
         bag.AddProperty(this, "Rows", LocalAPIResources.GetString("PROP_Name_Rows"), typeof(int), Util.PROP_CAT_Size, LocalAPIResources.GetString("PROP_Description_TabletMenu_Rows"), Rows, "", PropertyConverters.NumberErrorReflector);
         bag.AddProperty(this, "Columns", LocalAPIResources.GetString("PROP_Name_Columns"), typeof(int), Util.PROP_CAT_Size, LocalAPIResources.GetString("PROP_Description_TabletMenu_Columns"), Columns, "", PropertyConverters.NumberErrorReflector);			
			// A read-only section shows the aliases as a single string; otherwise they appear as a
			// string array with the alias editor.
			Type type = this.CustomizationSection.ReadOnly ? typeof(string) : typeof(string[]);

         string name = LocalAPIResources.GetString("NAME_TabletMenu");
			string description = String.Format(LocalAPIResources.GetString("PROP_Description_Aliases"), name);
         bag.AddProperty(this, "Aliases", LocalAPIResources.GetString("PROP_Name_Aliases"), type, Util.PROP_CAT_Advanced, description, Aliases, "Autodesk.AutoCAD.Customization.AliasEditor", PropertyConverters.StringCollectionConverter);

         // The OEM and LT flags are shown only in the application build environment.
         if (CustomizationSection.IsAcadBldEnv())
         {
            bag.AddProperty(this, "OEMSupport", "Supported by OEM", typeof(bool), Util.PROP_CAT_Internal, "Is this Tablet Menu available in OEM products?", OEMSupport, "", PropertyConverters.LocalizedBooleanConverter);			
            bag.AddProperty(this, "LTSupport", "Supported by LT", typeof(bool), Util.PROP_CAT_Internal, "Is this Tablet Menu available in AutoCAD LT?", LTSupport, "", PropertyConverters.LocalizedBooleanConverter);
         }
      }		
   }
}
