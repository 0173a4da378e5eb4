/*
 * Holds the tool tip parts of a Macro and tells the owner about each change. Every public setter
 * stores its value and calls Changed, which updates the owner's revision when an owner exists. The
 * Has properties report which parts hold something, and HasContent is true when any of them does.
 * The internal copy constructor duplicates another tool tip for a new owner.
 */
using System.Xml.Serialization;

namespace Autodesk.AutoCAD.Customization
{
   /// <summary>
   /// The tool tip of a macro: command name, help reference, basic text and extended content.
   /// Only the parts that were set are written.
   /// </summary>
   [XmlType]
   public class ToolTip
   {
      Macro m_owner;
      string m_commandName;
      bool m_enableHelp;
      /// <summary>
      /// Records whether EnableHelp was ever set, so an explicit false still counts as content.
      /// </summary>
      bool m_hasEnableHelp;
      string m_helpSource;
      string m_helpTopic;
      XlateString m_basicContent;
      ToolTipContent m_extendedContent;

      public ToolTip(Macro owner)
      {
         m_owner = owner;
      }

      internal ToolTip(ToolTip source, Macro owner)
      {
         m_owner = owner;
         m_commandName = source.m_commandName;
         m_enableHelp = source.m_enableHelp;
         m_hasEnableHelp = source.m_hasEnableHelp;
         m_helpSource = source.m_helpSource;
         m_helpTopic = source.m_helpTopic;
         if (source.m_basicContent != null)
         {
            // Basic content is rebuilt as a fresh XlateString under the new owner from the
            // source's text.
            m_basicContent = XlateString.Assign(owner, null, source.m_basicContent.Text);
         }
         if (source.m_extendedContent != null)
         {
            // A new ToolTipContent with the same source key and URI, so the copy does not share
            // the source's object.
            m_extendedContent = new ToolTipContent();
            m_extendedContent.SourceKey = source.m_extendedContent.SourceKey;
            m_extendedContent.UriSource = source.m_extendedContent.UriSource;
         }
      }

      void Changed()
      {
         // A tool tip with no owner only stores values.
         if (m_owner != null)
         {
            m_owner.UpdateRevision();
         }
      }

      public string CommandName
      {
         get { return m_commandName; }
         // Changed runs even when the same value is set again.
         set { m_commandName = value; Changed(); }
      }

      public bool EnableHelp
      {
         get { return m_enableHelp; }
         // Setting false still sets HasEnableHelp; for example, a new tool tip given EnableHelp =
         // false has HasContent true.
         set { m_enableHelp = value; m_hasEnableHelp = true; Changed(); }
      }

      public string HelpSource
      {
         get { return m_helpSource; }
         set { m_helpSource = value; Changed(); }
      }

      public string HelpTopic
      {
         get { return m_helpTopic; }
         set { m_helpTopic = value; Changed(); }
      }

      public ToolTipContent ExtendedContent
      {
         get { return m_extendedContent; }
         set { m_extendedContent = value; Changed(); }
      }

      /// <summary>The file that holds the extended tool tip; empty removes the extended content.</summary>
      public string ExtendedHelpFile
      {
         get { return (m_extendedContent == null) ? null : m_extendedContent.UriSource; }
         set
         {
            // A value that Util.IsEmpty treats as empty clears the extended content through
            // ExtendedContent, which also calls Changed.
            if (Util.IsEmpty(value))
            {
               ExtendedContent = null;
               return;
            }
            ToolTipContent content = new ToolTipContent();
            content.UriSource = value;
            if (m_extendedContent != null)
            {
               // A new object always replaces the old one, and only its SourceKey is carried over.
               // For example, an old key K combined with a new file gives content with key K and
               // the new URI.
               content.SourceKey = m_extendedContent.SourceKey;
            }
            ExtendedContent = content;
         }
      }

      public bool HasCommandName { get { return !Util.IsEmpty(m_commandName); } }
      public bool HasEnableHelp { get { return m_hasEnableHelp; } }
      public bool HasHelpSource { get { return !Util.IsEmpty(m_helpSource); } }
      public bool HasHelpTopic { get { return !Util.IsEmpty(m_helpTopic); } }
      /// <summary>
      /// Basic content counts only when the XlateString exists and its text is not empty.
      /// </summary>
      public bool HasBasicContent { get { return m_basicContent != null && !Util.IsEmpty(m_basicContent.Text); } }

      public bool HasContent
      {
         get
         {
            // Extended content counts whenever the object exists, even if its URI is empty.
            return HasCommandName || HasEnableHelp || HasHelpSource || HasHelpTopic || HasBasicContent
               || m_extendedContent != null;
         }
      }

      internal XlateString SerializedBasicContent
      {
         // Setting this property does not call Changed.
         get { return m_basicContent; }
         set { m_basicContent = value; }
      }
   }
}
