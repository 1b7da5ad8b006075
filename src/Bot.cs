using System;
using System.Windows.Forms;

namespace Client
{
    public static class Bot
    {
        public static short[] actionN;
        public static short[] actionT;
        public static short[] Speed;
        public static short[] tabX;
        public static short[] tabY;

        /// <summary>
        /// A struct, so changes through a copy never reach heropoint; assign heropoint.X directly.
        /// </summary>
        public struct TSelfCoord
        {
            int x;
            public int X
            {
                get { return x; }
                set
                {
                    // Stores x first and then checks the trigger at the hero's cell, so with Y set
                    // before X it flags the tile being entered. Trig is indexed [Y, X] and must be
                    // allocated before any assignment to X.
                    x = value;
                    if (WorldMap.trig[heropoint.Y, heropoint.X].enable && !WorldMap.trig[heropoint.Y, heropoint.X].passed)
                    {
                        // Only raises the flag; nothing here clears runTrig or marks the trigger
                        // passed.
                        runTrig = true;
                    }
                }
            }
            public int Y { get; set; }
            public int angle { get; set; }
        }

        public struct TCoord
        {
            public int X;
            public int Y;
            public int angle;
        }

        public struct Sprite
        {
            public byte[] use;
            public byte[] info;
            public byte[] attak;
            public bool used;
            public bool breaked;
            public Int16 SpriteType;
        }

        public struct Tpath
        {
            public bool Solved;
            public bool near;
            public int points;
            public TCoord[] waypoint;
        }

        public static bool Pause = false;

        public static bool runTrig = false;

        public static Bot.TSelfCoord heropoint;

        public static Sprite[,] Sprites;
    }
}
