/*
 * Holds one character's state in shared static fields: name, level, unspent points, experience,
 * combat values, six attributes, twelve skills and an experience table. With no methods here, each
 * starts at its default until other code assigns it.
 */
using System.Windows.Forms;

namespace Client
{
    static class Player
    {
        public static string Name;

        public static double Level { get; set; }

        public static int StatPoint;

        public static int SkillPoint;

        public static int Exp;

        public static double AttackPower;
        public static double Health;
        public static double ActionPoints;
        public static double dodge;
        public static double Defense;
        public static double Resist;
        public static double weight;

        public static int Str;
        public static int Agility;
        public static int Vitality;
        public static int Perception;
        public static int Intelligence;
        public static int Charisma;

        public static int ClCombat;
        public static int RangedAttack;
        /// <summary>
        /// A skill rating, separate from the double Defense above despite the similar name.
        /// </summary>
        public static int Defence;
        public static int Alch;
        public static int Craft;
        public static int Farm;
        public static int Hiding;
        public static int Thief;
        public static int Detect;
        public static int Deal;
        public static int Trading;
        public static int Heal;
        

        /// <summary>
        /// Twenty ascending values from 0 to 70000; the step between neighbours grows by 1000 every
        /// three entries, e.g. 1000, 1000, 1000, then 2000.
        /// </summary>
        public static int[] exptable = new int[]
        {
            0,
            1000,
            2000,
            3000,
            5000,
            7000,
            9000,
            12000,
            15000,
            18000,
            22000,
            26000,
            30000,
            35000,
            40000,
            45000,
            51000,
            57000,
            63000,
            70000
        };
    }
}
