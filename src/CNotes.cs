/*
 * Provides an AutoCAD command that labels picked points with their coordinates, plus two numeric
 * helpers. CoordZJ repeats until the text-height prompt is cancelled. Each round asks for the
 * point to label and a text location, then builds an X/Y text pair and a three-vertex leader
 * polyline. It passes them to Tools.AddToModelSpace and PolylineTools.CreatePolyline and commits
 * its own transaction. NumBit sizes the leader from the digit count of the text location's Y
 * value, and Radius turns a bulge and chord length into an arc radius.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using System;
using ZDZDHDLLBase;
using Application = Autodesk.AutoCAD.ApplicationServices.Core.Application;

namespace LORVOTIX
{
    public class CNotes
    {
        [CommandMethod("CoordZJ")]
        public static void CoordZJ()
        {
            Database acCurDB = HostApplicationServices.WorkingDatabase;

            Editor ed = Application.DocumentManager.MdiActiveDocument.Editor;

            // Default text height for the first round; each accepted answer becomes the default
            // for the next round.
            double height = 1.2;
            // Each round uses its own transaction, so labels committed in earlier rounds stay in
            // the drawing when a later prompt is cancelled.
            while (true)
            {
                using (Transaction tran = acCurDB.TransactionManager.StartTransaction())
                {
                    //创建一个多段线对象
                    Polyline pl = new Polyline();

                    PromptDoubleOptions textheight = new PromptDoubleOptions("\n请输入文字高度");
                    textheight.AllowNegative = false;
                    textheight.DefaultValue = height;
                    PromptDoubleResult textheight_result = ed.GetDouble(textheight);
                    if (textheight_result.Status == PromptStatus.OK)
                    {
                        height = textheight_result.Value;
                    }
                    else
                    {
                        // Cancelling the height prompt ends the command; the polyline was never
                        // added to the database, so it is disposed here.
                        pl.Dispose();
                        break;
                    }

                    Point3d[] points = new Point3d[2];

                    Point2dCollection pt_collection2d = new Point2dCollection();
                    DBText acText_x = new DBText();
                    DBText acText_y = new DBText();

                    string[] prompts = new string[2];
                    prompts[0] = "\n指定需要标注的点位";
                    prompts[1] = "\n指定文字注记位置";

                    // The first pick is the labelled point and the second is where the text goes;
                    // both become the first two leader vertices.
                    for (int i = 0; i < 2; i++)
                    {
                        PromptPointOptions options = new PromptPointOptions(prompts[i]);
                        PromptPointResult result = ed.GetPoint(options);
                        ed.WriteMessage(result.Value.ToString());
                        // A cancelled pick returns from the whole command, not just this round,
                        // disposing the three objects not yet in the database.
                        if (result.Status != PromptStatus.OK) { pl.Dispose(); acText_x.Dispose(); acText_y.Dispose(); return; }

                        points[i] = result.Value;
                        pt_collection2d.Add(new Point2d(points[i].X, points[i].Y));
                    }

                    // When the labelled point lies right of or level with the text location, the
                    // leader runs left and the text sits left of the second pick; otherwise both
                    // extend right. With height 1.2 and a text-location Y of 3456.7, NumBit gives
                    // 4, so the last vertex is 1.2 × 9 = 10.8 units away and the left-aligned text
                    // starts 1.2 × 8.5 = 10.2 units left.
                    if (points[0].X >= points[1].X)
                    {
                        pt_collection2d.Add(new Point2d(points[1].X - height * (NumBit(points[1].Y) + 5), points[1].Y));
                        acText_x.Position = new Point3d(points[1].X - height * (NumBit(points[1].Y) + 4.5), points[1].Y, points[1].Z);
                        acText_x.Height = height;
                        // The X label shows the Y coordinate and the Y label shows the X
                        // coordinate, both to three decimals; X sits 0.1 above the leader,
                        // bottom-aligned, and Y 0.1 below it, top-aligned.
                        acText_x.TextString = "X" + String.Format("{0:0.000}", points[0].Y);
                        acText_x.HorizontalMode = TextHorizontalMode.TextLeft;
                        acText_x.VerticalMode = TextVerticalMode.TextBottom;
                        acText_x.AlignmentPoint = new Point3d(points[1].X - height * (NumBit(points[1].Y) + 4.5), points[1].Y + 0.1, points[1].Z);
                        acText_y.Position = new Point3d(points[1].X - height * (NumBit(points[1].Y) + 4.5), points[1].Y, points[1].Z);
                        acText_y.Height = height;
                        acText_y.TextString = "Y" + String.Format("{0:0.000}", points[0].X);
                        acText_y.HorizontalMode = TextHorizontalMode.TextLeft;
                        acText_y.VerticalMode = TextVerticalMode.TextTop;
                        acText_y.AlignmentPoint = new Point3d(points[1].X - height * (NumBit(points[1].Y) + 4.5), points[1].Y - 0.1, points[1].Z);
                    }
                    else if (points[0].X < points[1].X)
                    {
                        pt_collection2d.Add(new Point2d(points[1].X + height * (NumBit(points[1].Y) + 5), points[1].Y));
                        acText_x.Position = new Point3d(points[1].X, points[1].Y, points[1].Z);
                        acText_x.Height = height;
                        acText_x.TextString = "X" + String.Format("{0:0.000}", points[0].Y);
                        acText_x.HorizontalMode = TextHorizontalMode.TextLeft;
                        acText_x.VerticalMode = TextVerticalMode.TextBottom;
                        acText_x.AlignmentPoint = new Point3d(points[1].X, points[1].Y + 0.1, points[1].Z);
                        acText_y.Position = new Point3d(points[1].X, points[1].Y, points[1].Z);
                        acText_y.Height = height;
                        acText_y.TextString = "Y" + String.Format("{0:0.000}", points[0].X);
                        acText_y.HorizontalMode = TextHorizontalMode.TextLeft;
                        acText_y.VerticalMode = TextVerticalMode.TextTop;
                        acText_y.AlignmentPoint = new Point3d(points[1].X, points[1].Y - 0.1, points[1].Z);
                    }
                    // The texts are added before the polyline is built from the three collected
                    // vertices, and the transaction commits only after all three entities are
                    // added.
                    Tools.AddToModelSpace(acCurDB, acText_x, acText_y);

                    PolylineTools.CreatePolyline(pl, pt_collection2d);

                    Tools.AddToModelSpace(acCurDB, pl);

                    tran.Commit();
                }
            }
        }


        /// <summary>
        /// Divides by ten until the value is 10 or less, e.g. 3456.7 → 345.67 → 34.567 → 3.4567
        /// gives 4; any value up to 10, negatives included, gives 1.
        /// </summary>
        public static int NumBit(double Num)           //数值位数
        {
            int bit = 1;
            while (Num > 10.0)
            {
                Num = Num / 10;
                bit = bit + 1;
            }
            return bit;
        }


        /// <summary>
        /// Treats Convexity as a polyline bulge, so the included angle is four times its
        /// arctangent. A bulge of 1 gives angle π and a radius of half the chord, while a bulge of
        /// 0 divides by zero and gives infinity for a nonzero chord.
        /// </summary>
        public static double Radius(double Convexity, double Chordl)           //半径的计算
        {
            double angle = 4 * Math.Atan(Convexity);
            return Math.Abs(Chordl / (2 * Math.Sin(angle / 2)));
        }
    }
}
