using System;

namespace Autodesk.AutoCAD.Customization
{
   /// <summary>Thrown when a container is added under a name that is already in use.</summary>
   public class DuplicateContainerException : Exception
   {
      public DuplicateContainerException()
      {
      }

      public DuplicateContainerException(string message)
         : base(message)
      {
      }
   }
}
