// Plays AutoCAD's part: runs each command typed at the prompt through the plug-in's [CommandMethod] of that name,
// then lists model space.
using System.Reflection;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;
using LORVOTIX;
using Application = Autodesk.AutoCAD.ApplicationServices.Core.Application;

public static class Host
{
    public static void Main()
    {
        Database db = HostApplicationServices.WorkingDatabase;
        // Wrapping the working database makes the plug-in's active document and the listing below
        // share one drawing.
        Application.DocumentManager.MdiActiveDocument = new Document(db);
        Console.Write("Command: ");
        // The loop ends when ReadLine returns null at end of input, and the prompt is written
        // again after each command.
        for (string name; (name = Console.ReadLine()) != null; Console.Write("\nCommand: "))
        {
            // Searches the public methods of every type in the plug-in's assembly. A method
            // without the attribute gives a null name, which never equals a typed line, and the
            // first match ignoring case wins.
            MethodInfo command = typeof(CNotes).Assembly.GetTypes().SelectMany(t => t.GetMethods()).FirstOrDefault(m =>
                string.Equals(m.GetCustomAttribute<CommandMethodAttribute>()?.GlobalName, name, StringComparison.OrdinalIgnoreCase));
            if (command == null)
            {
                Console.Write($"Unknown command \"{name}\".");
                continue;
            }
            // An instance command gets a new object each time, so its instance fields don't carry
            // over between commands.
            command.Invoke(command.IsStatic ? null : Activator.CreateInstance(command.DeclaringType), null);
            using Transaction tran = db.TransactionManager.StartTransaction();
            // Prints each text as its string, alignment point and height, and each polyline as its
            // vertices; other entities are skipped.
            foreach (ObjectId id in (BlockTableRecord)tran.GetObject(SymbolUtilityServices.GetBlockModelSpaceId(db), OpenMode.ForRead))
            {
                DBObject obj = tran.GetObject(id, OpenMode.ForRead);
                if (obj is DBText t) Console.Write($"\n{t.TextString} {t.AlignmentPoint} {t.Height}");
                if (obj is Polyline pl) Console.Write("\n" + string.Join(" ", Enumerable.Range(0, pl.NumberOfVertices).Select(pl.GetPoint2dAt)));
            }
        }
    }
}
