// Stand-in for AutoCAD's Autodesk.AutoCAD.Runtime.
namespace Autodesk.AutoCAD.Runtime;

[AttributeUsage(AttributeTargets.Method)]
public class CommandMethodAttribute(string globalName) : Attribute
{
    public string GlobalName => globalName;
}
