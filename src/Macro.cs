/*
 * Holds one revision of a macro's definition and ties its translatable strings to string IDs in
 * the customization section's UID table. New macros get IDs through XlateString.Assign or a given
 * label ID, and copies either keep or reissue them through CopyString. PostProcess registers the
 * strings after loading, and Kill removes them from the table. Most setters mark a new revision
 * only when the value changes, and a rename is reported to the section's menu group once the macro
 * is attached.
 */
using System;
using System.Collections.Specialized;
using System.Xml.Serialization;

namespace Autodesk.AutoCAD.Customization
{
   /// <summary>
   /// One revision of a MenuMacro's definition: its name, command, help string, images, tags and
   /// tool tip.
   /// </summary>
   [XmlType]
   public class Macro : VersionableElement
   {
      [XmlAttribute]
      public MacroType type;

      XlateString m_name;
      XlateString m_helpString;
      XlateString m_cliCommand;
      string m_command;
      string m_smallImage;
      string m_largeImage;
      /// <summary>
      /// Created here so Tags is not null whichever constructor ran; the setter keeps that by
      /// turning null into an empty collection.
      /// </summary>
      StringCollection m_tags = new StringCollection();
      ToolTip m_toolTip;

      /// <summary>Used while loading; the parent is set in PostProcess.</summary>
      internal Macro()
         : base(null)
      {
         m_toolTip = new ToolTip(this);
      }

      public Macro(Macro source, MenuMacro parent)
         : this(source, parent, false)
      {
      }

      /// <summary>
      /// Copies source, revisions included. A duplicate made inside the same MenuMacro keeps the
      /// source's string IDs; any other copy gets its own.
      /// </summary>
      public Macro(Macro source, MenuMacro parent, bool duplicate)
         : base(parent, source.Revision)
      {
         type = source.type;
         // The revision is passed on to the base, and the compatibility revision is copied into a
         // new Revision so the two macros do not share one object.
         if (source.CompatibilityRevision != null)
         {
            CompatibilityRevision = new Revision(source.CompatibilityRevision);
         }
         // Example: duplicating within one MenuMacro keeps the source's name ID; copying into
         // another MenuMacro asks for a fresh ID for the same text.
         m_name = CopyString(source.m_name, duplicate);
         m_helpString = CopyString(source.m_helpString, duplicate);
         m_cliCommand = CopyString(source.m_cliCommand, duplicate);
         m_command = source.m_command;
         m_smallImage = source.m_smallImage;
         m_largeImage = source.m_largeImage;
         // Tags are copied one by one into this macro's own collection, so later edits to either
         // list leave the other alone.
         foreach (string tag in source.m_tags)
         {
            m_tags.Add(tag);
         }
         m_toolTip = new ToolTip(source.m_toolTip, this);
      }

      /// <summary>
      /// A new macro; a labelID (a converted menu source gives one) becomes the string ID of the
      /// name, otherwise the section's table issues one.
      /// </summary>
      public Macro(string name, string command, string helpString, MacroType macroType,
                   string smallImage, string largeImage, string labelID, MenuMacro parent)
         : base(parent, null)
      {
         type = macroType;
         // Example: name "Save" with labelID "ID_Save" keeps "ID_Save" as the string ID; an empty
         // labelID, or a null name, lets XlateString.Assign handle the name instead.
         m_name = (Util.IsEmpty(labelID) || name == null) ? XlateString.Assign(this, null, name) : new XlateString(name, labelID);
         m_helpString = XlateString.Assign(this, null, helpString);
         // The command-line name is not set here and stays null until CLICommand is assigned.
         m_command = command;
         m_smallImage = smallImage;
         m_largeImage = largeImage;
         m_toolTip = new ToolTip(this);
      }

      XlateString CopyString(XlateString source, bool keepUID)
      {
         // Null stays null; with keepUID a copy of the XlateString keeps its ID, otherwise only
         // the text is carried over and Assign gives it a new one.
         if (source == null || keepUID)
         {
            return (source == null) ? null : new XlateString(source);
         }
         return XlateString.Assign(this, null, source.Text);
      }

      [XmlIgnore]
      public new MenuMacro Parent
      {
         get { return (MenuMacro) base.Parent; }
         set { base.Parent = value; }
      }

      public string Name
      {
         get { return XlateString.ToString(m_name); }
         set
         {
            // The old name is captured before the assignment so the change event can report it.
            string oldName = Name;
            if (oldName == value)
            {
               return;
            }
            m_name = XlateString.Assign(this, m_name, value);
            UpdateRevision();
            // Detached macros, such as those still being read, change their name without raising
            // the event.
            if (Parent != null && CustomizationSection != null)
            {
               CustomizationSection.MenuGroup.FireMacroNameChanged(this, oldName);
            }
         }
      }

      public string Command
      {
         get { return m_command; }
         set
         {
            if (m_command != value)
            {
               m_command = value;
               UpdateRevision();
            }
         }
      }

      public string HelpString
      {
         get { return XlateString.ToString(m_helpString); }
         set
         {
            if (HelpString != value)
            {
               m_helpString = XlateString.Assign(this, m_helpString, value);
               UpdateRevision();
            }
         }
      }

      /// <summary>The command-line name shown in the tool tip.</summary>
      public string CLICommand
      {
         get { return XlateString.ToString(m_cliCommand); }
         set
         {
            if (CLICommand != value)
            {
               m_cliCommand = XlateString.Assign(this, m_cliCommand, value);
               UpdateRevision();
            }
         }
      }

      public string SmallImage
      {
         get { return m_smallImage; }
         set
         {
            if (m_smallImage != value)
            {
               m_smallImage = value;
               UpdateRevision();
            }
         }
      }

      public string LargeImage
      {
         get { return m_largeImage; }
         set
         {
            if (m_largeImage != value)
            {
               m_largeImage = value;
               UpdateRevision();
            }
         }
      }

      public StringCollection Tags
      {
         get { return m_tags; }
         set
         {
            // Unlike the other value setters, this one marks a new revision on every assignment,
            // even of the same collection.
            m_tags = (value == null) ? new StringCollection() : value;
            UpdateRevision();
         }
      }

      public ToolTip ToolTip
      {
         get { return m_toolTip; }
         set { m_toolTip = value; }
      }

      /// <summary>
      /// The Serialized properties hand the raw XlateString to loading and saving without touching
      /// the revision or the UID table; PostProcess registers what was read.
      /// </summary>
      internal XlateString SerializedName
      {
         get { return m_name; }
         set { m_name = value; }
      }

      internal XlateString SerializedHelpString
      {
         get { return m_helpString; }
         set { m_helpString = value; }
      }

      internal XlateString SerializedCLICommand
      {
         get { return m_cliCommand; }
         set { m_cliCommand = value; }
      }

      /// <summary>Releases the string IDs this macro holds in its section's table.</summary>
      internal void Kill()
      {
         CustomizationSection section = CustomizationSection;
         if (section == null)
         {
            return;
         }
         // The name, help string and command-line name are released in turn; null ones are
         // skipped.
         foreach (XlateString str in new XlateString[] { m_name, m_helpString, m_cliCommand })
         {
            if (str != null)
            {
               section.UIDTable.Remove(str.UID);
            }
         }
      }

      /// <summary>
      /// Replaces the menu group named in "$M=" references of the command, e.g.
      /// "$M=$(OLD.x)" becomes "$M=$(NEW.x)" when renaming OLD to NEW.
      /// </summary>
      internal void RenameMenuGroup(string oldGroupName, string newGroupName)
      {
         if (Util.IsEmpty(m_command) || Util.IsEmpty(oldGroupName) || newGroupName == null)
         {
            return;
         }
         // The old name is escaped so its characters match literally, is followed by a literal
         // dot, and is matched ignoring case; each "$" in the new name is doubled because "$"
         // starts a substitution in a .NET replacement string. Example: renaming "OLD" to "A$B"
         // turns "$M=$(old.x)" into "$M=$(A$B.x)".
         string renamed = System.Text.RegularExpressions.Regex.Replace(m_command,
            System.Text.RegularExpressions.Regex.Escape(oldGroupName) + @"\.",
            newGroupName.Replace("$", "$$") + ".",
            System.Text.RegularExpressions.RegexOptions.IgnoreCase);
         // Assigned through Command so the revision changes only when the text actually changed.
         Command = renamed;
      }

      internal override void PostProcess(ElementBase parent)
      {
         // The base step runs first, since the parent is set in PostProcess and the rest of this
         // method needs it.
         base.PostProcess(parent);
         // A converted menu source hands its help strings to the macros through their tags,
         // as PopMenu does for its description.
         CustWrap cui = GetCUI();
         // A migrated help string is looked up by the owning MenuMacro's ElementID and used only
         // when the macro has no help string of its own.
         if (cui != null && cui.IsMigratingHelpStrings() && Parent != null && Util.IsEmpty(HelpString))
         {
            XlateString help = cui.LookupMigratedHelpString(Parent.ElementID);
            if (help != null)
            {
               m_helpString = help;
            }
         }
         CustomizationSection section = CustomizationSection;
         if (section != null)
         {
            // Registers each string read from the file, including the tool tip's basic content,
            // with the section's UID table.
            section.UIDTable.PostProcessXlateString(m_name);
            section.UIDTable.PostProcessXlateString(m_helpString);
            section.UIDTable.PostProcessXlateString(m_cliCommand);
            if (m_toolTip != null)
            {
               section.UIDTable.PostProcessXlateString(m_toolTip.SerializedBasicContent);
            }
         }
      }

      internal void addProperties(IPropertyBag bag, bool includeImages, bool includeName)
      {
         // Each property added here takes the section's read-only flag.
         bool readOnly = CustomizationSection.ReadOnly;
         // includeName and includeImages only decide whether Name and the two image entries are
         // added; HelpString, CLICommand, Command and Tags are added in every case.
         if (includeName)
         {
            bag.AddProperty(this, "Name", LocalAPIResources.GetString("PROP_Name_Name"), typeof(string),
               Util.PROP_CAT_Macro, LocalAPIResources.GetString("PROP_Description_Macro_Name"), Name, readOnly);
         }
         bag.AddProperty(this, "HelpString", LocalAPIResources.GetString("PROP_Name_Description"), typeof(string),
            Util.PROP_CAT_Macro, String.Format(LocalAPIResources.GetString("PROP_DESC_Description"),
            LocalAPIResources.GetString("NAME_MenuMacro")), HelpString, readOnly);
         bag.AddProperty(this, "CLICommand", LocalAPIResources.GetString("PROP_Name_ToolTip_CLICommand"), typeof(string),
            Util.PROP_CAT_Macro, LocalAPIResources.GetString("PROP_Description_ToolTip_CLIName"), CLICommand, readOnly);
         bag.AddProperty(this, "Command", LocalAPIResources.GetString("PROP_Name_Macro"), typeof(string),
            Util.PROP_CAT_Macro, LocalAPIResources.GetString("PROP_Description_Macro"), Command,
            "Autodesk.AutoCAD.Customization.LongStringEditor", PropertyConverters.NOCONVERTER, readOnly);
         bag.AddProperty(this, "Tags", LocalAPIResources.GetString("PROP_Name_Tags"), typeof(StringCollection),
            Util.PROP_CAT_Macro, LocalAPIResources.GetString("PROP_Description_Tags"), Tags,
            "Autodesk.AutoCAD.Customization.TagsEditor", PropertyConverters.StringCollectionConverter, readOnly);
         if (includeImages)
         {
            bag.AddProperty(this, "SmallImage", LocalAPIResources.GetString("PROP_Name_Small_image"), typeof(string),
               LocalAPIResources.GetString("PROP_Category_Small_image"), LocalAPIResources.GetString("PROP_Description_Small_image"),
               SmallImage, "Autodesk.AutoCAD.Customization.ImageFileNameEditor", PropertyConverters.NOCONVERTER, readOnly);
            bag.AddProperty(this, "LargeImage", LocalAPIResources.GetString("PROP_Name_Large_image"), typeof(string),
               LocalAPIResources.GetString("PROP_Category_Large_image"), LocalAPIResources.GetString("PROP_Description_Large_image"),
               LargeImage, "Autodesk.AutoCAD.Customization.ImageFileNameEditor", PropertyConverters.NOCONVERTER, readOnly);
         }
      }
   }
}
