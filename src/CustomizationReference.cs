/*
 * Base for elements that point at a menu macro by its ID instead of holding the macro. MacroID
 * stores the ID and MenuMacroReference resolves it through the UID table. The owning CUI keeps a
 * reverse index of references, which PostProcess fills and the MacroID setter keeps current.
 */
using System;

namespace Autodesk.AutoCAD.Customization
{
   public abstract class  CustomizationReference : CustomizationElement, IReference
   {
      protected CustomizationReference(ElementBase parent)
         :base(parent)
      {
      }

      protected CustomizationReference(ElementBase parent, string macroID)
         :this(parent, macroID, Version.CurrentVersion)
      {
      }

      protected CustomizationReference(ElementBase parent, string macroID, Version revision)
         :base(parent, revision)
      {
         m_macroID = macroID;
      }

      string m_macroID;

      public string MacroID
      {
         get 
         { 
            return m_macroID; 
         }
         set
         {
            if (m_macroID != value)
            {
               string oldID = m_macroID;

               m_macroID = value;

               // The CUI index is updated here only outside parsing and once the element is
               // attached; during parsing, PostProcess registers the reference instead.
               if (!CustomizationSection.IsParsing && Parent != null && Parent.GetCUI() != null)
               {
                  Parent.GetCUI().UpdateMacroRef(oldID, m_macroID, this);
               }

               UpdateRevision();
            }
         }
      }

      public MenuMacro MenuMacroReference
      {
         get
         {
            // A null or empty ID yields null; a table entry that is not a MenuMacro makes the cast
            // throw.
            if (MacroID != null && MacroID.Length > 0)
            {
               return (MenuMacro) CustomizationSection.UIDTable[MacroID];
            }

	         return null;
         }
      }

      protected void addProperties(IPropertyBag bag, bool includeImages, bool includeName)
      {
         MenuMacro macro = MenuMacroReference;

         // The macro's own properties are added first; with no resolved macro, only the MacroID
         // entry is added.
         if (macro != null)
         {
            macro.macro.addProperties(bag, includeImages, includeName);	
         }

         string description = String.Format(LocalAPIResources.GetString("PROP_Description_UID"), LocalAPIResources.GetString("NAME_MenuItem"));
         bag.AddProperty(this, "MacroID", LocalAPIResources.GetString("PROP_Name_UID"), typeof(string), Util.PROP_CAT_Advanced, description, MacroID, true);
      }

      internal override void PostProcess(ElementBase obj)
      {
         base.PostProcess(obj);

         if (MacroID != null)
         {
            GetCUI().AddMacroRef(MacroID, this);
         }
      }

      internal static void AddMacroRef(CustomizationElement element)
      {
         // Elements that do not implement IReference, or that have no MacroID, are skipped.
         IReference iRef = element as IReference;

         if ((iRef != null) && (iRef.MacroID != null) && (element != null))
         {
            element.GetCUI().AddMacroRef(iRef.MacroID, element);
         }
      }
   }
}
