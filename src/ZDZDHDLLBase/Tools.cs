using System.Reflection;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;

namespace ZDZDHDLLBase
{
    public static class Tools
    {
        // The folder the plug-in's assembly was loaded from, with no separator at its end.
        public static string GetCurrentPath()
        {
            return Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
        }

        // Appends the entity to model space in the caller's open transaction, whose commit keeps it.
        public static ObjectId AddToModelSpace(Database db, Entity ent)
        {
            Transaction tran = db.TransactionManager.TopTransaction;
            var ms = (BlockTableRecord)tran.GetObject(SymbolUtilityServices.GetBlockModelSpaceId(db), OpenMode.ForWrite);
            ObjectId id = ms.AppendEntity(ent);
            tran.AddNewlyCreatedDBObject(ent, true);
            return id;
        }

        public static ObjectId[] AddToModelSpace(Database db, params Entity[] ents)
        {
            return Array.ConvertAll(ents, ent => AddToModelSpace(db, ent));
        }
    }

    public static class PolylineTools
    {
        public static void CreatePolyline(Polyline pl, Point2dCollection pts)
        {
            for (int i = 0; i < pts.Count; i++)
            {
                pl.AddVertexAt(i, pts[i], 0, 0, 0);
            }
        }
    }
}
