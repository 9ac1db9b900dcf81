// Stand-in for AutoCAD's Autodesk.AutoCAD.ApplicationServices: partial menus are only reported as loaded.
using Autodesk.AutoCAD.Customization;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;

namespace Autodesk.AutoCAD.ApplicationServices
{
    public class Document(Database database)
    {
        public Database Database => database;
        public Editor Editor { get; } = new();
    }

    public class DocumentCollection
    {
        public Document MdiActiveDocument { get; set; }
    }

    public static class Application
    {
        public static void LoadPartialMenu(string file) =>
            Console.Write($"\nLoaded partial menu {file}, menu group {new CustomizationSection(file).MenuGroupName}.");
    }
}

namespace Autodesk.AutoCAD.ApplicationServices.Core
{
    public static class Application
    {
        public static DocumentCollection DocumentManager { get; } = new();
    }
}
