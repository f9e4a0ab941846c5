/*
 * Runs the plugin's drawing action with console output captured and compares the exact lines the
 * CAD stub writes for each call. Numbers builds the shared number inputs. Draw creates the plugin,
 * checks its one method name, redirects Console and returns the non-empty output lines. One test
 * checks the whole expected call sequence for a red solid. The other checks the exceptions for a
 * missing number and an unknown colour name.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using MainFormWithIterface;
using Xunit;

namespace Tests
{
    public class DrawMethodTests
    {
        static Dictionary<string, double> Numbers()
        {
            return new Dictionary<string, double>
            {
                ["KJH1"] = 1, ["KJH2"] = 2, ["KJW1"] = 2, ["KJW2"] = 1, ["KJL1"] = 3, ["KJL2"] = 10,
                ["a"] = 45, ["x"] = 10, ["y"] = 20, ["z"] = 30, ["北偏角"] = 90,
            };
        }

        static string[] Draw(string color, Dictionary<string, double> d)
        {
            IDrawMethod plugin = new DrawMethod_BBT_Y_KJ_N.DrawMethod_BBT_Y_KJ_N();
            var (names, draw) = plugin.DrawMethod();
            Assert.Equal(new[] { "BBT_Y_KJ_N" }, names);
            var output = new StringWriter();
            // The stub reports every draw or change call only by writing a line to the console, so
            // capturing Console output is how the calls are observed.
            Console.SetOut(output);
            draw(new Dictionary<string, string> { ["color"] = color }, d, new List<ulong>());
            // RemoveEmptyEntries drops the empty piece after the final newline, so the array holds
            // exactly one entry per stub call.
            return output.ToString().Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
        }

        [Fact]
        public void DrawsLoftedSolidTurnedMovedWithInputsAndColour()
        {
            var d = Numbers();
            string[] lines = Draw("Red", d);
            // Ids come from the stub's static counter, which keeps counting across tests in the
            // same process, so the first id is read from the output rather than assumed; the far
            // profile and the solid then take the next two consecutive ids.
            ulong near = ulong.Parse(lines[0].Split(' ')[0]), far = near + 1, solid = near + 2;
            var expected = new List<string>
            {
                $"{near} = CreatePline (2, -5, -1) (2, -5, -3) (2, 5, -3) (2, 5, -1) closed True",
                $"{far} = CreatePline (3, -4, -1) (3, -4, -3) (3, 6, -3) (3, 6, -1) closed True",
                $"{solid} = LoftSolid {near} {far}",
                $"ObjectDelete {near}",
                $"ObjectDelete {far}",
                $"ObjectTransform_Z {solid} 90",
                $"ObjectMove {solid} (0, 0, 0) (10, 20, 30)",
                $"AddXData {solid} color Red",
            };
            // One AddXData line is expected per number input, in the order this dictionary
            // enumerates, after the text entry for color.
            expected.AddRange(d.Select(item => $"AddXData {solid} {item.Key} {item.Value}"));
            // The colour name "Red" is expected to arrive at the host as the bytes 255 0 0.
            expected.Add($"SetObjectColor {solid} 255 0 0");
            Assert.Equal(expected, lines);
        }

        [Fact]
        public void MissingNumberOrUnknownColourThrows()
        {
            var d = Numbers();
            // With KJL2 removed, the action is expected to fail with KeyNotFoundException rather
            // than draw with a default.
            d.Remove("KJL2");
            Assert.Throws<KeyNotFoundException>(() => Draw("Red", d));
            // A fresh, complete Numbers() is used here, so the colour name is the only thing wrong
            // and the ArgumentException is attributable to it.
            Assert.Throws<ArgumentException>(() => Draw("NoSuchColour", Numbers()));
        }
    }
}
