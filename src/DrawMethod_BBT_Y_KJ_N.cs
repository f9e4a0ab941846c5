/*
 * Registers one drawing routine, "BBT_Y_KJ_N", that builds a slanted solid from the numbers in d.
 * Two rectangular profiles are lofted and then deleted, and the solid is rotated about Z and moved
 * to (x, y, z). It is then tagged with every s and d entry as extended data and colored from
 * s["color"].
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Mrx.Plugin;
using MainFormWithIterface;

namespace DrawMethod_BBT_Y_KJ_N
{
    /// <summary>
    /// 续接斜台
    /// </summary>
    public class DrawMethod_BBT_Y_KJ_N : IDrawMethod
    {
        public (string[] MethodNames, Action<Dictionary<string, string>, Dictionary<string, double>, List<ulong>>) DrawMethod()
        {
            return (new string[] { "BBT_Y_KJ_N" }, (s, d, tempIds) =>
            {
                //获取变量的相对值
                double kjh1 = d["KJH1"];
                double kjh2 = d["KJH2"];
                double kjw1 = d["KJW1"];
                double kjw2 = d["KJW2"];
                double kjl1 = d["KJL1"];
                double kjl2 = d["KJL2"];
                double a = d["a"] * Math.PI / 180;
                // Tan(π/2 − a) is cot(a), the y shift per unit of x, and each profile's y span
                // m1y1 + m1y2 sums to KJL2. For example, a = 45°, KJL1 = 2, KJL2 = 10 and KJW1 = 1
                // give m1y1 = 7 and m1y2 = 3, a span from −7 to 3.
                double m1y1 = kjl2 - kjl1 - kjw1 * Math.Tan(Math.PI / 2 - a);
                double m1y2 = kjl1 + kjw1 * Math.Tan(Math.PI / 2 - a); ;
                double m2y1 = kjl2 - kjl1 - (kjw1 + kjw2) * Math.Tan(Math.PI / 2 - a);
                double m2y2 = kjl1 + (kjw1 + kjw2) * Math.Tan(Math.PI / 2 - a);
                double dx = d["x"];
                double dy = d["y"];
                double dz = d["z"];
                double c = d["北偏角"];

                // Rectangle in the plane x = KJW1, from z = −KJH1 down to −KJH1 − KJH2, with its
                // corners listed in order around the edge.
                Point[] p1 = new Point[]
                {
                    new Point(kjw1, -m1y1, -kjh1),
                    new Point(kjw1, -m1y1, -kjh1 - kjh2),
                    new Point(kjw1, m1y2, -kjh1- kjh2 ),
                    new Point(kjw1,m1y2,-kjh1),
                };
                // Same rectangle at x = KJW1 + KJW2, shifted further in y by KJW2·cot(a), which
                // gives the loft its slant.
                Point[] p2 = new Point[]
                {
                new Point(kjw1 + kjw2, -m2y1, -kjh1),
                new Point(kjw1 + kjw2, -m2y1, -kjh1 - kjh2),
                new Point(kjw1 + kjw2, m2y2, -kjh1- kjh2 ),
                new Point(kjw1 + kjw2,m2y2,-kjh1),
                };
                ulong p1Id = CCreateObject.CreatePline(ref p1[0], p1.Length, true);
                ulong p2Id = CCreateObject.CreatePline(ref p2[0], p2.Length, true);
                ulong[] ids = { p1Id, p2Id };
                ulong solid = CCreateObject.LoftSolid(ref ids[0], 2);
                CCreateObject.ObjectDelete(p1Id);
                CCreateObject.ObjectDelete(p2Id);
                CCreateObject.ObjectTransform_Z(solid, c);
                CCreateObject.ObjectMove(solid, new Point(0, 0, 0), new Point(dx, dy, dz));
                foreach (var item in s)
                {
                    Tools.AddXData(solid, item.Key, item.Value);
                }
                foreach (var item in d)
                {
                    // Numeric values are stored as their ToString text.
                    Tools.AddXData(solid, item.Key, item.Value.ToString());
                }
                // s must hold a "color" string that WebColorConverter can parse, and a missing key
                // throws KeyNotFoundException.
                Color color = (Color)new System.Web.UI.WebControls.WebColorConverter().ConvertFromString(s["color"]);
                Tools.SetObjectColor(solid, color.R, color.G, color.B);
            });
        }
    }
}
