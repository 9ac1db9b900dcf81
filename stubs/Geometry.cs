// Stand-in for AutoCAD's Autodesk.AutoCAD.Geometry: only what the plug-in and its host use.
namespace Autodesk.AutoCAD.Geometry;

public record struct Point2d(double X, double Y)
{
    public override string ToString() => $"({X},{Y})";
}

public record struct Point3d(double X, double Y, double Z)
{
    public override string ToString() => $"({X},{Y},{Z})";
}

public class Point2dCollection : List<Point2d>;
