using System.Collections.Specialized;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.Customization;

namespace ZDZDHDLLBase
{
    public static class CUITools
    {
        // Opens the file when it exists, else makes and saves one with that menu group.
        public static CustomizationSection AddCui(Document doc, string cuiFile, string menuGroupName)
        {
            if (File.Exists(cuiFile)) return new CustomizationSection(cuiFile);
            CustomizationSection cs = new CustomizationSection { MenuGroupName = menuGroupName };
            cs.SaveAs(cuiFile);
            return cs;
        }

        // Adds the macro to the menu group's macro group, unless one has that element ID already.
        public static void AddMacro(CustomizationSection cs, string name, string command, string id, string helpString, string imagePath)
        {
            if (cs.getMenuMacro(id) != null) return;
            MenuGroup mg = cs.MenuGroup;
            MacroGroup group = mg.MacroGroups.Count > 0 ? mg.MacroGroups[0] : new MacroGroup(mg.Name, mg);
            Macro macro = new MenuMacro(group, name, command, id).macro;
            macro.HelpString = helpString;
            macro.SmallImage = imagePath;
            macro.LargeImage = imagePath;
        }

        // Returns null when the group has a menu of that name already.
        public static PopMenu AddPopMenu(MenuGroup menuGroup, string name, StringCollection aliases, string id)
        {
            foreach (PopMenu menu in menuGroup.PopMenus)
            {
                if (menu.Name == name) return null;
            }
            return new PopMenu(name, aliases, id, menuGroup);
        }

        // Adds an item running the macro at index, -1 for the end; a null name keeps the macro's name.
        public static void AddMenuItem(PopMenu popMenu, int index, string name, string macroId)
        {
            new PopMenuItem(popMenu.CustomizationSection.getMenuMacro(macroId), name, popMenu, index);
        }

        public static void LoadCui(CustomizationSection cs)
        {
            cs.Save();
            Application.LoadPartialMenu(cs.CUIFileName);
        }
    }
}
