// Stand-in for AutoCAD's Autodesk.AutoCAD.Customization: each element is a view of its element in a plain XML file.
using System.Collections.Specialized;
using System.Runtime.CompilerServices;
using System.Xml.Linq;

namespace Autodesk.AutoCAD.Customization;

public class CustomizationSection
{
    internal XElement Xml = new("CustomizationSection");

    public CustomizationSection() { }

    public CustomizationSection(string fileName) => Xml = XElement.Load(CUIFileName = fileName);

    public string CUIFileName { get; private set; }
    public MenuGroup MenuGroup => new(this);

    public string MenuGroupName
    {
        get => (string)Xml.Attribute("MenuGroup");
        set => Xml.SetAttributeValue("MenuGroup", value);
    }

    public MenuMacro getMenuMacro(string macroId) =>
        MenuGroup.MacroGroups.SelectMany(g => g.MenuMacros).FirstOrDefault(m => m.ElementID == macroId);

    public bool Save() => SaveAs(CUIFileName);

    public bool SaveAs(string fileName)
    {
        Xml.Save(CUIFileName = fileName);
        return true;
    }
}

public class MenuGroup(CustomizationSection section)
{
    public string Name => section.MenuGroupName;
    public CustomizationSection CustomizationSection => section;
    /// <summary>
    /// Each call builds a new list of views over the XML, so adding to or removing from the list
    /// itself changes nothing, unlike AutoCAD, whose collection belongs to the group.
    /// </summary>
    public List<MacroGroup> MacroGroups => section.Xml.Elements("MacroGroup").Select(e => new MacroGroup(e)).ToList();
    public List<PopMenu> PopMenus => section.Xml.Elements("PopMenu").Select(e => new PopMenu(e, section)).ToList();
}

public class MacroGroup
{
    internal XElement Xml;

    internal MacroGroup(XElement xml) => Xml = xml;

    public MacroGroup(string name, MenuGroup parent) : this(new("MacroGroup", new XAttribute("Name", name))) =>
        parent.CustomizationSection.Xml.Add(Xml);

    public List<MenuMacro> MenuMacros => Xml.Elements("MenuMacro").Select(e => new MenuMacro(e)).ToList();
}

public class MenuMacro
{
    internal MenuMacro(XElement xml) => macro = new(xml);

    public MenuMacro(MacroGroup parent, string name, string command, string tag) :
        this(new("MenuMacro", new XAttribute("ID", tag), new XAttribute("Name", name), new XAttribute("Command", command))) =>
        parent.Xml.Add(macro.Xml);

    public Macro macro { get; }
    public string ElementID => macro.Get("ID");
}

public class Macro
{
    internal XElement Xml;

    internal Macro(XElement xml) => Xml = xml;

    public string Name => Get();
    public string Command => Get();
    public string HelpString { get => Get(); set => Xml.SetAttributeValue(nameof(HelpString), value); }
    public string SmallImage { get => Get(); set => Xml.SetAttributeValue(nameof(SmallImage), value); }
    public string LargeImage { get => Get(); set => Xml.SetAttributeValue(nameof(LargeImage), value); }

    internal string Get([CallerMemberName] string name = null) => (string)Xml.Attribute(name);
}

public class PopMenu
{
    internal XElement Xml;

    internal PopMenu(XElement xml, CustomizationSection section)
    {
        Xml = xml;
        CustomizationSection = section;
    }

    public PopMenu(string name, StringCollection aliasList, string tag, MenuGroup parentMenuGroup) :
        this(new("PopMenu", new XAttribute("Name", name), new XAttribute("ID", tag),
            aliasList.Cast<string>().Select(a => new XElement("Alias", a))), parentMenuGroup.CustomizationSection) =>
        CustomizationSection.Xml.Add(Xml);

    public string Name => (string)Xml.Attribute("Name");
    public string ElementID => (string)Xml.Attribute("ID");
    public CustomizationSection CustomizationSection { get; }
    public List<PopMenuItem> PopMenuItems => Xml.Elements("PopMenuItem").Select(e => new PopMenuItem(e)).ToList();

    public StringCollection Aliases
    {
        get
        {
            StringCollection aliases = new();
            aliases.AddRange(Xml.Elements("Alias").Select(e => e.Value).ToArray());
            return aliases;
        }
    }
}

public class PopMenuItem
{
    internal PopMenuItem(XElement xml) => MacroID = (string)xml.Attribute("MacroID");

    /// <summary>
    /// nameRef is ignored and only the macro ID is stored, while AutoCAD's item uses the given
    /// name.
    /// </summary>
    public PopMenuItem(MenuMacro macro, string nameRef, PopMenu parentMenu, int index)
    {
        XElement xml = new("PopMenuItem", new XAttribute("MacroID", MacroID = macro.ElementID));
        XElement next = parentMenu.Xml.Elements("PopMenuItem").ElementAtOrDefault(index);
        if (next == null) parentMenu.Xml.Add(xml);
        else next.AddBeforeSelf(xml);
    }

    public string MacroID { get; }
}
