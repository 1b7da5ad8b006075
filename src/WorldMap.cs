/*
 * Shared map state: text rows, a trigger grid read by the hero's X setter, and a fractional-part
 * helper.
 */
using System;
using System.Windows.Forms;

namespace Client
{
    static class WorldMap
    {
        public struct TTrig
        {
            public bool enable;
            public byte[] pass;
            public bool passed;
        }

        public static string namaeva = null;

        /// <summary>
        /// Always in [0, 1): -2.25 gives 0.75.
        /// </summary>
        public static double FractionalPart(double x)
        {
            return x - Math.Floor(x);
        }

        public static string[] mapline = new string[255];

        public static TTrig[,] trig;
    }
}
