using System;

namespace Autodesk.AutoCAD.Customization
{
   /// <summary>Thrown when a customization file cannot be written.</summary>
   public class FileSaveException : Exception
   {
      public FileSaveException(string message, Exception innerException)
         : base(message, innerException)
      {
      }
   }
}
