/*
 * Holds the image value before and after a change and the Macro it belongs to; the constructor
 * stores all three and the read-only properties only return them, so the values stay fixed.
 */
namespace Autodesk.AutoCAD.Customization
{
   /// <summary>Parameters to the ImageUpdatedEventHandler delegate.</summary>
   public sealed class ImageUpdatedEventArgs
   {
      private string oldImage;
      private string newImage;
      private Macro macro;

      public ImageUpdatedEventArgs(string oldImage, string newImage, Macro macro)
      {
         this.oldImage = oldImage;
         this.newImage = newImage;
         this.macro = macro;
      }

      public string OldImage { get { return oldImage; } }
      public string NewImage { get { return newImage; } }
      public Macro Macro { get { return macro; } }
   }
}
