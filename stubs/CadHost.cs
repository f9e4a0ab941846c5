// Stand-in for the CAD host program, which is not rebuilt: each call that would draw or change
// an object writes one line to the console with what it was given.
using System;
using System.Collections.Generic;

public struct Point
{
    public double X, Y, Z;

    public Point(double x, double y, double z)
    {
        X = x;
        Y = y;
        Z = z;
    }

    public override string ToString()
    {
        return $"({X}, {Y}, {Z})";
    }
}

namespace MainFormWithIterface
{
    public interface IDrawMethod
    {
        (string[] MethodNames, Action<Dictionary<string, string>, Dictionary<string, double>, List<ulong>>) DrawMethod();
    }
}

namespace Mrx.Plugin
{
    public static class CCreateObject
    {
        static ulong lastId;

        static ulong Create(string line)
        {
            Console.WriteLine(++lastId + " = " + line);
            return lastId;
        }

        static unsafe string Join<T>(T* first, int count) where T : unmanaged
        {
            var items = new string[count];
            for (int i = 0; i < count; i++)
            {
                items[i] = first[i].ToString();
            }
            return string.Join(" ", items);
        }

        public static unsafe ulong CreatePline(ref Point first, int count, bool closed)
        {
            fixed (Point* p = &first)
            {
                return Create($"CreatePline {Join(p, count)} closed {closed}");
            }
        }

        public static unsafe ulong LoftSolid(ref ulong first, int count)
        {
            fixed (ulong* p = &first)
            {
                return Create($"LoftSolid {Join(p, count)}");
            }
        }

        public static void ObjectDelete(ulong id)
        {
            Console.WriteLine($"ObjectDelete {id}");
        }

        public static void ObjectTransform_Z(ulong id, double angle)
        {
            Console.WriteLine($"ObjectTransform_Z {id} {angle}");
        }

        public static void ObjectMove(ulong id, Point from, Point to)
        {
            Console.WriteLine($"ObjectMove {id} {from} {to}");
        }
    }

    public static class Tools
    {
        public static void AddXData(ulong id, string key, string value)
        {
            Console.WriteLine($"AddXData {id} {key} {value}");
        }

        public static void SetObjectColor(ulong id, byte r, byte g, byte b)
        {
            Console.WriteLine($"SetObjectColor {id} {r} {g} {b}");
        }
    }
}
