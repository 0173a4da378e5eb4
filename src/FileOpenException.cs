using System;

namespace Autodesk.AutoCAD.Customization
{
   /// <summary>Thrown when a customization file cannot be read.</summary>
   public class FileOpenException : Exception
   {
      public FileOpenException(string message, Exception innerException)
         : base(message, innerException)
      {
      }
   }
}
