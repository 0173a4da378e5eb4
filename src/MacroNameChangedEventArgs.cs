/*
 * Stores a Macro and the name it had before a rename; both are set once in the constructor and
 * only read afterwards.
 */
namespace Autodesk.AutoCAD.Customization
{
   /// <summary>Parameters to the MacroNameChangedEventHandler delegate.</summary>
   public sealed class MacroNameChangedEventArgs
   {
      private Macro macro;
      private string oldMacroName;

      public MacroNameChangedEventArgs(Macro macro, string oldMacroName)
      {
         this.macro = macro;
         this.oldMacroName = oldMacroName;
      }

      public Macro Macro { get { return macro; } }
      public string OldMacroName { get { return oldMacroName; } }
   }
}
