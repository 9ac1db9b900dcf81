// Stand-in for AutoCAD's Autodesk.AutoCAD.DatabaseServices: a drawing held in memory, with model space only.
using System.Collections;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.DatabaseServices;

public enum OpenMode { ForRead, ForWrite }

public record struct ObjectId
{
    internal DBObject Object;
}

public class DBObject : IDisposable
{
    public void Dispose() { }
}

public class Entity : DBObject;

public class BlockTableRecord : DBObject, IEnumerable
{
    List<ObjectId> ids = [];

    public ObjectId AppendEntity(Entity entity)
    {
        ids.Add(new() { Object = entity });
        return ids[^1];
    }

    public IEnumerator GetEnumerator() => ids.GetEnumerator();
}

public class Database
{
    internal BlockTableRecord ModelSpace = new();

    public TransactionManager TransactionManager { get; } = new();
}

public class TransactionManager
{
    public Transaction TopTransaction { get; private set; }

    public Transaction StartTransaction() => TopTransaction = new();
}

// Appended entities stay in model space; the stand-in undoes nothing.
public class Transaction : IDisposable
{
    /// <summary>
    /// The mode is ignored, unlike AutoCAD, which throws when an object opened ForRead is changed.
    /// </summary>
    public DBObject GetObject(ObjectId id, OpenMode mode) => id.Object;

    public void AddNewlyCreatedDBObject(DBObject obj, bool add) { }

    public void Commit() { }

    public void Dispose() { }
}

public static class HostApplicationServices
{
    public static Database WorkingDatabase { get; } = new();
}

public static class SymbolUtilityServices
{
    public static ObjectId GetBlockModelSpaceId(Database db) => new() { Object = db.ModelSpace };
}

public enum TextHorizontalMode { TextLeft }

public enum TextVerticalMode { TextBottom, TextTop }

public class DBText : Entity
{
    public Point3d Position { get; set; }
    public double Height { get; set; }
    public string TextString { get; set; }
    public TextHorizontalMode HorizontalMode { get; set; }
    public TextVerticalMode VerticalMode { get; set; }
    public Point3d AlignmentPoint { get; set; }
}

public class Polyline : Entity
{
    List<Point2d> vertices = [];

    public int NumberOfVertices => vertices.Count;

    /// <summary>
    /// Bulge and widths are dropped, unlike AutoCAD, which keeps them on the vertex.
    /// </summary>
    public void AddVertexAt(int index, Point2d pt, double bulge, double startWidth, double endWidth) => vertices.Insert(index, pt);

    public Point2d GetPoint2dAt(int index) => vertices[index];
}
