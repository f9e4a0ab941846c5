/*
 * Splits each command-line argument of the form KEY=VALUE into a text map and a number map. It
 * then asks the plugin for its method names and drawing action, prints the names, and runs the
 * action with both maps and an empty id list.
 */
using System;
using System.Collections.Generic;
using MainFormWithIterface;

namespace Example
{
    /// <summary>
    /// Does the host's part: reads KEY=VALUE inputs, calls DrawMethod() and runs its action.
    /// </summary>
    class Program
    {
        static void Main(string[] args)
        {
            var s = new Dictionary<string, string>();
            var d = new Dictionary<string, double>();
            foreach (string arg in args)
            {
                // The limit of 2 keeps any later '=' in the value, so "k=a=b" gives key "k" and
                // value "a=b"; an argument without '=' yields one element and pair[1] then throws.
                string[] pair = arg.Split(new[] { '=' }, 2);
                // Any value that parses as a double goes to the number map, and everything else is
                // text, so "x=10" lands in d and "color=Red" in s.
                if (double.TryParse(pair[1], out double number))
                {
                    d[pair[0]] = number;
                }
                else
                {
                    s[pair[0]] = pair[1];
                }
            }
            IDrawMethod plugin = new DrawMethod_BBT_Y_KJ_N.DrawMethod_BBT_Y_KJ_N();
            var (names, draw) = plugin.DrawMethod();
            Console.WriteLine(string.Join(", ", names));
            draw(s, d, new List<ulong>());
        }
    }
}
