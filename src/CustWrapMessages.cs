namespace Autodesk.AutoCAD.Customization
{
   /// <summary>Passes the messages of the file code on to the host services.</summary>
   internal class CustWrapMessages
   {
      public void Show(string message, string title)
      {
         CustomizationSection.HostServices.DisplayMessage(message, title);
      }

      public void WriteMessage(string message)
      {
         CustomizationSection.HostServices.WriteMessage(message);
      }
   }
}
