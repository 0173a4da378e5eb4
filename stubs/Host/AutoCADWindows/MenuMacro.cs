// Stand-in for the host program's flattened menu macro (namespace Autodesk.AutoCAD.Windows), the form
// in which ribbon content looks up the macros its command buttons run. Plain data.
namespace Autodesk.AutoCAD.Windows
{
    public class MenuMacro
    {
        public string Id { get; set; }
        public string Title { get; set; }
        public string Macro { get; set; }
        public string ImageSource { get; set; }
        public string ImageLargeSource { get; set; }
    }
}
