// Stand-in for AutoCAD's Autodesk.AutoCAD.EditorInput: the command line is standard input and output.
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.EditorInput;

public enum PromptStatus { Cancel, OK }

public class PromptOptions(string message)
{
    public string Message => message;
}

public class PromptPointOptions(string message) : PromptOptions(message);

public class PromptDoubleOptions(string message) : PromptOptions(message)
{
    public bool AllowNegative { get; set; }
    public double DefaultValue { get; set; }
}

public record PromptPointResult(PromptStatus Status, Point3d Value);

public record PromptDoubleResult(PromptStatus Status, double Value);

public class Editor
{
    public void WriteMessage(string message) => Console.Write(message);

    public PromptDoubleResult GetDouble(PromptDoubleOptions options)
    {
        double value = 0;
        return new(Ask(options, s => double.TryParse(s, out value) && (value >= 0 || options.AllowNegative)), value);
    }

    public PromptPointResult GetPoint(PromptPointOptions options)
    {
        double[] c = new double[3];
        // Only two or three comma-separated numbers are taken, unlike AutoCAD, which also takes
        // picked and relative points.
        PromptStatus status = Ask(options, s => s.Split(',') is { Length: 2 or 3 } parts
            && parts.Select((p, i) => double.TryParse(p, out c[i])).All(ok => ok));
        return new(status, status == PromptStatus.OK ? new(c[0], c[1], c[2]) : new());
    }

    // Asks until an answer is taken; an empty line or the end of input cancels, as Esc does.
    PromptStatus Ask(PromptOptions options, Func<string, bool> take)
    {
        while (true)
        {
            WriteMessage(options.Message + ": ");
            string s = Console.ReadLine();
            if (string.IsNullOrEmpty(s)) return PromptStatus.Cancel;
            if (take(s)) return PromptStatus.OK;
            WriteMessage("\nInvalid input.");
        }
    }
}
