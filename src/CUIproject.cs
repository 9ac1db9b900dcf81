/*
 * Registers a menu for the labelling commands. ZDMenuLoad loads ZDCustom.cui from the folder given
 * by Tools.GetCurrentPath and adds three macros with bitmaps from its Imange subfolder. It then
 * puts the macros into a popup menu aliased ZDCASS and finally loads the section.
 */
using System.Collections.Specialized;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.Runtime;
using ZDZDHDLLBase;
using Application = Autodesk.AutoCAD.ApplicationServices.Core.Application;


namespace LORVOTIX
{
    public class CUIproject
    {
        string cuiFile = Tools.GetCurrentPath() + "\\ZDCustom.cui";
        string menuGroupName = "ZDCustom";
        /// <summary>
        /// Set when the instance is created, so it holds the document active at that moment.
        /// </summary>
        Document activeDoc = Application.DocumentManager.MdiActiveDocument;

        [CommandMethod("ZDMenuLoad")]
        public void ZDMenuLoad()
        {
            string currentPath = Tools.GetCurrentPath();
            //载入cui文件，获取CustomizationSection类型的实例
            var cS = CUITools.AddCui(activeDoc, cuiFile, menuGroupName);

            CUITools.AddMacro(cS, "多线标注", "^C^C_DDXBCZJ", "ID_DDXBCZJ", "标注轻量多段线的边长", currentPath + "\\Imange" + "\\DDXBCZJ.BMP");
            CUITools.AddMacro(cS, "直线标注", "^C^C_ZXBCZJ", "ID_ZXBCZJ", "标注直线的边长", currentPath + "\\Imange" + "\\ZXBCZJ.BMP");
            CUITools.AddMacro(cS, "坐标标注", "^C^C_COORDZJ", "ID_COORDZJ", "标注指定点位的坐标", currentPath + "\\Imange" + "\\COORDZJ.BMP");

            var aliases = new StringCollection();
            aliases.Add("ZDCASS");

            var acPopup = CUITools.AddPopMenu(cS.MenuGroup, "中地CASS", aliases, "ID_ZDCASS");
            if (acPopup != null)
            {
                // Items refer to macros by the IDs given above, so these must match; a null popup
                // skips them but still loads the section.
                CUITools.AddMenuItem(acPopup, -1, null, "ID_DDXBCZJ");
                CUITools.AddMenuItem(acPopup, -1, null, "ID_ZXBCZJ");
                CUITools.AddMenuItem(acPopup, -1, null, "ID_COORDZJ");
            }

            CUITools.LoadCui(cS);//载入菜单栏

        }


    }
}
