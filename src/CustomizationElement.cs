/*
 * Base for customization elements that carry a unique ID, issued by the section-wide UID table
 * once the element has a parent. The prefix used when issuing comes from GetUIDPrefix, which
 * subclasses override. PostProcess registers deserialized elements with the same table. The
 * LTSupport and OEMSupport flags are not stored on the element; they are read from and written to
 * the section's LT and OEM difference lists, keyed by ElementID.
 */
using System;
using System.Xml;
using System.Xml.Serialization;

namespace Autodesk.AutoCAD.Customization
{
   public class CustomizationElement : VersionableElement
   {
      string m_uid;
		
      public CustomizationElement(ElementBase parent)
         : this(parent, Version.CurrentVersion)
      {
      }

      public CustomizationElement(ElementBase parent, Version revision)
         :base(parent, revision)
      {
         // Parentless construction, used by deserialization, leaves the ID null; the ElementID
         // setter later stores the serialized value as is.
         if (Parent != null)
         {
            m_uid = CustomizationSection.UIDTable.IssueUID(null, GetUIDPrefix(), this);
         }
      }

      [XmlAttribute(DataType = "ID")]
      public virtual string ElementID
      {
         get { return m_uid; }
         set
         {
            if (Parent == null)
            {
               m_uid = value;
               return;
            }

            // With a parent, the requested value goes through the UID table, which may return a
            // different ID than the one asked for.
            m_uid = CustomizationSection.UIDTable.IssueUID(value, GetUIDPrefix(), this);

            if (m_uid != value)	// some id was issued...
            {
               UpdateRevision();
            }
         }
      }

      internal virtual string GetUIDPrefix()
      {
         return "UID" + UserPrefix();
      }

      /// <summary>
      /// Outside the build environment this adds "U", so the base prefix becomes "UIDU"; in the
      /// build environment it adds nothing.
      /// </summary>
      protected string UserPrefix()
      {
         if (!CustomizationSection.IsBldEnv())
         {
            return "U";
         }
         return string.Empty;
      }

      internal override void PostProcess(ElementBase parent)
      {
         base.PostProcess(parent);

			CustomizationSection.UIDTable.PostProcessElement(this);
      }

      public virtual void FillPropertyBag(IPropertyBag bag)
      {
      }

      public virtual void Replace(CustomizationElement element)
      {
      }
      
      internal virtual bool LTSupport
      {
         get
         {
            // True when there is no LT list or when this ID is not among its removals.
            return ((CustomizationSection.LTDiffs == null) || !CustomizationSection.LTDiffs.Removes.Contains(ElementID));
         }
         set
         {
            // Nothing changes when the value is the same or the list is being parsed. Otherwise
            // true deletes the removal entry, false adds one, and either way the section is marked
            // dirty.
            if (LTSupport != value && !CustomizationSection.LTDiffs.IsParsing)
            {
               if (value)
               {
                  CustomizationSection.LTDiffs.DeleteItem(ElementID);
               }
               else
               {
                  CustomizationSection.LTDiffs.AddItem(new ModificationItem(MODIFICATIONACTION.Remove, ElementID));
               }
               CustomizationSection.MakeDirty();
            }
         }
      }

      internal virtual bool OEMSupport
      {
         get
         {
            return ((CustomizationSection.OEMDiffs == null) || !CustomizationSection.OEMDiffs.Removes.Contains(ElementID));
         }
         set
         {
            if (OEMSupport != value && !CustomizationSection.OEMDiffs.IsParsing)
            {
               if (value)
               {
                  CustomizationSection.OEMDiffs.DeleteItem(ElementID);
               }
               else
               {
                  CustomizationSection.OEMDiffs.AddItem(new ModificationItem(MODIFICATIONACTION.Remove, ElementID));
               }
               CustomizationSection.MakeDirty();
            }
         }
      }
   }
}
