/*
 * Drives the plug-in through Host.Main with scripted console input, then checks the printed
 * listing, the menu file that ZDMenuLoad writes, and two numeric helpers. Run swaps standard input
 * and output, and Main returns only once the script runs out.
 */
using Autodesk.AutoCAD.Customization;
using LORVOTIX;
using Xunit;
using ZDZDHDLLBase;

public class Tests
{
    static string Run(string input)
    {
        StringWriter output = new();
        Console.SetIn(new StringReader(input));
        Console.SetOut(output);
        Host.Main();
        return output.ToString();
    }

    [Fact]
    public void CoordZJLabelsBothSidesAndAddsNothingForACancelledPass()
    {
        // The working database is static, so model space keeps entities from earlier runs and only
        // the tail is compared. The third pass stops at end of input, and no third label pair or
        // polyline appears.
        Assert.EndsWith("""
            (0,0,0)
            X200.000 (75,210.1,0) 2
            Y100.000 (75,209.9,0) 2
            (100,200) (90,210) (74,210)
            X200.000 (110,210.1,0) 2
            Y100.000 (110,209.9,0) 2
            (100,200) (110,210) (126,210)
            Command: 
            """, Run("coordzj\n2\n100,200\n90,210\n2\n100,200\n110,210\n2\n1,1\n"));
    }

    [Fact]
    public void NumBitAndRadius()
    {
        Assert.Equal([4, 1, 1, 1], new double[] { 3456, 10, 0, -500 }.Select(CNotes.NumBit));
        Assert.Equal(1, CNotes.Radius(1, 2), 9);
    }

    [Fact]
    public void ZDMenuLoadInstallsTheMenuOnce()
    {
        // Deleting the file makes the first ZDMenuLoad create it; the second run must add no
        // second menu, macro or item.
        string path = Tools.GetCurrentPath(), file = path + "\\ZDCustom.cui";
        File.Delete(file);
        Assert.Contains($"Loaded partial menu {file}, menu group ZDCustom.", Run("ZDMenuLoad\nZDMenuLoad\n"));
        CustomizationSection cs = new(file);
        // Stripping the image folder keeps the expected strings independent of where the tests
        // run.
        Assert.Equal([
            "多线标注 ^C^C_DDXBCZJ ID_DDXBCZJ 标注轻量多段线的边长 DDXBCZJ.BMP DDXBCZJ.BMP",
            "直线标注 ^C^C_ZXBCZJ ID_ZXBCZJ 标注直线的边长 ZXBCZJ.BMP ZXBCZJ.BMP",
            "坐标标注 ^C^C_COORDZJ ID_COORDZJ 标注指定点位的坐标 COORDZJ.BMP COORDZJ.BMP"],
            cs.MenuGroup.MacroGroups.SelectMany(g => g.MenuMacros).Select(m => ($"{m.macro.Name} {m.macro.Command} {m.ElementID} "
                + $"{m.macro.HelpString} {m.macro.SmallImage} {m.macro.LargeImage}").Replace(path + "\\Imange\\", "")));
        PopMenu menu = Assert.Single(cs.MenuGroup.PopMenus);
        Assert.Equal("中地CASS ID_ZDCASS ZDCASS", $"{menu.Name} {menu.ElementID} {string.Join(",", menu.Aliases.Cast<string>())}");
        Assert.Equal(["ID_DDXBCZJ", "ID_ZXBCZJ", "ID_COORDZJ"], menu.PopMenuItems.Select(i => i.MacroID));
    }
}
