/*
 * Lets the player spend stat points on six base stats and skill points on twelve skills, then
 * saves them into the static Player. Form2_Load raises each up-down's Minimum to the player's
 * current value and runs Calc. Every later change goes through numericUpDown1_ValueChanged or
 * ClCombat_ValueChanged, which recount the free points, lock or unlock the Maximum of their group,
 * and call Calc to write derived combat values into Player and the labels. Paint and MouseDown
 * share one layout of caption rectangles, and button1 commits the values. Every handler reads
 * Owner as a Form1 whose icons and textline arrays are already filled, so the form must be shown
 * with such an owner.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Client {
    public partial class Form2 : Form {
        /// <summary>
        /// Level-based bonuses that Calc sets just before using them; they are zero unless the
        /// matching stat is above 5.
        /// </summary>
        private double BonATK;
        private double BonHP;
        private double BonAP;
        private double BonDodge;

        public Form2() {
            InitializeComponent();
        }

        /// <summary>
        /// Runs once on show, before any paint, and fills both stat groups from Player.
        /// </summary>
        private void Form2_Load(object sender, EventArgs e) {
            Form1 mainForm = Owner as Form1;
            this.BackgroundImage = mainForm.icons[12];
            label9.Text = Player.Level.ToString();

            // Setting Minimum to the stored value also lifts the shown Value up to it, which fires
            // the ValueChanged handlers. Points already spent therefore can't be taken back, only
            // added.
            STR.Minimum = Player.Str;
            AGI.Minimum = Player.Agility;
            VIT.Minimum = Player.Vitality;
            PER.Minimum = Player.Perception;
            INT.Minimum = Player.Intelligence;
            CHA.Minimum = Player.Charisma;
            ClCombat.Minimum = Player.ClCombat;
            RnAtk.Minimum = Player.RangedAttack;
            Defense.Minimum = Player.Defence;
            Alch.Minimum = Player.Alch;
            Craft.Minimum = Player.Craft;
            Farm.Minimum = Player.Farm;
            Thief.Minimum = Player.Thief;
            Hiding.Minimum = Player.Hiding;
            Detect.Minimum = Player.Detect;
            Dealing.Minimum = Player.Deal;
            Trading.Minimum = Player.Trading;
            Heal.Minimum = Player.Heal;

            // The name box is offered only while Player has no name, so a named character can't be
            // renamed here.
            if(Player.Name != "") {
                textBox1.Visible = false;
            }else {
                textBox1.Visible = true;
            }

            pictureBox1.Image = mainForm.icons[11];
            Calc();
        }

        /// <summary>
        /// Writes every up-down value into Player before checking the name, so the values are saved
        /// even when the form stays open.
        /// </summary>
        private void button1_Click(object sender, EventArgs e) {
            Player.Str = Convert.ToInt32(STR.Value);
            Player.Agility = Convert.ToInt32(AGI.Value);
            Player.Vitality = Convert.ToInt32(VIT.Value);
            Player.Perception = Convert.ToInt32(PER.Value);
            Player.Intelligence = Convert.ToInt32(INT.Value);
            Player.Charisma = Convert.ToInt32(CHA.Value);
            Player.ClCombat = Convert.ToInt32(ClCombat.Value);
            Player.RangedAttack = Convert.ToInt32(RnAtk.Value);
            Player.Defence = Convert.ToInt32(Defense.Value);
            Player.Alch = Convert.ToInt32(Alch.Value);
            Player.Farm = Convert.ToInt32(Farm.Value);
            Player.Craft = Convert.ToInt32(Craft.Value);
            Player.Thief = Convert.ToInt32(Thief.Value);
            Player.Hiding = Convert.ToInt32(Hiding.Value);
            Player.Detect = Convert.ToInt32(Detect.Value);
            Player.Deal = Convert.ToInt32(Dealing.Value);
            Player.Trading = Convert.ToInt32(Trading.Value);
            Player.Heal = Convert.ToInt32(Heal.Value);
            // The text box is read only while visible, so an existing name is never overwritten.
            if(textBox1.Visible == true) {
                Player.Name = textBox1.Text;
            }
            if (Player.Name != "") {
                textBox1.Visible = false;
                Close();
            }else {
                // With an empty name the window stays open and label10 asks for a name.
                label10.Text = "ВВЕДИТЕ ИМЯ!";
            }
        }

        /// <summary>
        /// Recomputes free points and derived values from the current up-down values, not from the
        /// stored Player stats, so it shows what the choices would give before they are saved.
        /// </summary>
        public void Calc() {
            // Free stat points are floor(Level / 2) + 26 minus the six stats. At level 1 with
            // every stat at 1 this is 0 + 26 - 6 = 20.
            Player.StatPoint = Convert.ToInt32(Math.Floor(Player.Level / 2)) + 26 - Convert.ToInt32(STR.Value) - Convert.ToInt32(VIT.Value)
                - Convert.ToInt32(AGI.Value) - Convert.ToInt32(PER.Value) - Convert.ToInt32(INT.Value) - Convert.ToInt32(CHA.Value);
            // Free skill points are Level * 10 + 42 minus the twelve skills. At level 1 with every
            // skill at 1 this is 52 - 12 = 40.
            Player.SkillPoint = Convert.ToInt32(Player.Level * 10) + 42 - Convert.ToInt32(ClCombat.Value) - Convert.ToInt32(RnAtk.Value) - Convert.ToInt32(Defense.Value)
                - Convert.ToInt32(Alch.Value) - Convert.ToInt32(Craft.Value) - Convert.ToInt32(Farm.Value) - Convert.ToInt32(Detect.Value) - Convert.ToInt32(Thief.Value)
                - Convert.ToInt32(Hiding.Value) - Convert.ToInt32(Dealing.Value) - Convert.ToInt32(Trading.Value) - Convert.ToInt32(Heal.Value);

            // Each bonus needs the stat strictly above 5, so a value of exactly 5 gives nothing.
            if (VIT.Value > 5) {
                BonHP = Player.Level * 2;
            }else {
                BonHP = 0;
            }
            if (STR.Value > 5) {
                BonATK = Player.Level;
            }else {
                BonATK = 0;
            }
            if (AGI.Value > 5) {
                BonAP = Player.Level * 0.1;
            }else {
                BonAP = 0;
            }
            if (PER.Value > 5) {
                BonDodge = Player.Level;
            }else {
                BonDodge = 0;
            }

            // Example at level 1 with STR 6, AGI 4 and ClCombat 10: BonATK is 1, so the attack is
            // 6 + 2 + 1 + 1 = 10.
            Player.AttackPower = Convert.ToDouble(STR.Value) + Convert.ToDouble(AGI.Value) * 0.5 + BonATK + 0.1 * Convert.ToDouble(ClCombat.Value);
            // Example at level 1 with VIT 6 and STR 6: BonHP is 2, so health is 30 + 6 + 2 = 38.
            Player.Health = Convert.ToDouble(VIT.Value) * 5 + Convert.ToDouble(STR.Value) + BonHP;
            Player.ActionPoints = Math.Floor(Convert.ToDouble(AGI.Value) + BonAP + 2);
            // Only the perception bonus is halved, and the floor comes after adding it. With AGI
            // 3, PER 6 and level 3, the result is floor(3 + 6 + 1.5) = 10.
            Player.dodge = Math.Floor(Convert.ToDouble(AGI.Value) + Convert.ToDouble(PER.Value) + BonDodge * 0.5);
            Player.weight = 10 + Convert.ToDouble(STR.Value) * 2;
            // Only every tenth point of the Defense skill counts. A skill of 15 gives 1, and any
            // value below 10 gives 0.
            Player.Defense = Math.Floor(0.1 * Convert.ToDouble(Defense.Value));
            Player.Resist = Convert.ToDouble(VIT.Value) * 6 + Convert.ToDouble(PER.Value);

            // Shows damage as a range from AttackPower up to 1.2 times it. An attack of 10 shows
            // "10 - 12".
            label3.Text = Player.AttackPower.ToString() + " - " + (0.2 * Player.AttackPower + Player.AttackPower).ToString();
            label4.Text = Player.ActionPoints.ToString();
            label5.Text = Player.Health.ToString();
            label6.Text = Player.dodge.ToString() + "%";
            label7.Text = Player.Defense.ToString();
            label8.Text = Player.Resist.ToString();
            label1.Text = Player.StatPoint.ToString();
            label2.Text = Player.SkillPoint.ToString();
        }

        /// <summary>
        /// Draws the captions taken from the owner's textline array at fixed points beside the
        /// controls, then the experience bar. These positions must match the hit boxes in
        /// Form2_MouseDown.
        /// </summary>
        private void Form2_Paint(object sender, PaintEventArgs e) {
            Form1 mainForm = Owner as Form1;
            Graphics g = e.Graphics;
            Font drawFont = new Font("Arial", 10);
            Font drawFont2 = new Font("Arial", 12,FontStyle.Bold);
            Font drawFont3 = new Font("Arial", 10, FontStyle.Bold);
            SolidBrush aliceBlueBrush = new SolidBrush(Color.AliceBlue);
            SolidBrush khakiBrush = new SolidBrush(System.Drawing.Color.Khaki);
            SolidBrush goldenrodBrush = new SolidBrush(System.Drawing.Color.Goldenrod);
            g.DrawString(mainForm.textline[11], drawFont2, aliceBlueBrush, 10, 175);
            g.DrawString(mainForm.textline[12], drawFont2, aliceBlueBrush, 10, 201);
            g.DrawString(mainForm.textline[13], drawFont2, aliceBlueBrush, 10, 227);
            g.DrawString(mainForm.textline[14], drawFont2, aliceBlueBrush, 10, 253);
            g.DrawString(mainForm.textline[15], drawFont2, aliceBlueBrush, 10, 279);
            g.DrawString(mainForm.textline[16], drawFont2, aliceBlueBrush, 10, 305);

            g.DrawString(mainForm.textline[19], drawFont3, aliceBlueBrush, 280, 160);
            g.DrawString(mainForm.textline[20], drawFont3, aliceBlueBrush, 280, 186);
            g.DrawString(mainForm.textline[21], drawFont3, aliceBlueBrush, 280, 212);
            g.DrawString(mainForm.textline[22], drawFont3, aliceBlueBrush, 280, 238);
            g.DrawString(mainForm.textline[23], drawFont3, aliceBlueBrush, 280, 264);
            g.DrawString(mainForm.textline[24], drawFont3, aliceBlueBrush, 280, 290);
            g.DrawString(mainForm.textline[25], drawFont3, aliceBlueBrush, 280, 316);
            g.DrawString(mainForm.textline[26], drawFont3, aliceBlueBrush, 280, 342);
            g.DrawString(mainForm.textline[27], drawFont3, aliceBlueBrush, 280, 368);
            g.DrawString(mainForm.textline[28], drawFont3, aliceBlueBrush, 280, 394);
            g.DrawString(mainForm.textline[29], drawFont3, aliceBlueBrush, 280, 420);
            g.DrawString(mainForm.textline[30], drawFont3, aliceBlueBrush, 280, 446);

            g.DrawString(mainForm.textline[17], drawFont, aliceBlueBrush, 10, 155);
            g.DrawString(mainForm.textline[18], drawFont, aliceBlueBrush, 320, 141);
            g.DrawString(mainForm.textline[31], drawFont3, aliceBlueBrush, 302, 12);

            g.DrawString(mainForm.textline[32], drawFont, aliceBlueBrush, 153, 78);
            g.DrawString(mainForm.textline[33], drawFont, aliceBlueBrush, 153, 95);
            g.DrawString(mainForm.textline[34], drawFont, aliceBlueBrush, 153, 112);
            g.DrawString(mainForm.textline[35], drawFont, aliceBlueBrush, 315, 78);
            g.DrawString(mainForm.textline[36], drawFont, aliceBlueBrush, 315, 95);
            g.DrawString(mainForm.textline[37], drawFont, aliceBlueBrush, 315, 112);

            // The name is drawn over the spot where the text box sits, which is hidden whenever a
            // name exists.
            if (Player.Name != "") {
                g.DrawString(Player.Name, drawFont2, aliceBlueBrush, 153, 10);
            }

            Pen pen = new Pen(Brushes.DarkKhaki);
            g.DrawRectangle(pen, 10, 340, 250, 120);
            g.FillRectangle(khakiBrush, 280, 41, 108, 20);
            // The bar width in pixels is the percentage of the current level's experience target
            // plus 1. With Exp 50 and a target of 200 it is 25 + 1 = 26. Level 20 is drawn as a
            // full 100, and no table lookup is made there.
            int exx;
            if (Player.Level != 20) {
                 exx = Convert.ToInt32(Convert.ToDouble(Player.Exp) / Player.exptable[Convert.ToInt32(Player.Level)] * 100) + 1;
            }else {
                exx = 100;
            }
            g.FillRectangle(goldenrodBrush, 284, 43, exx, 16);
            // The fonts, brushes and pen are made for this paint only.
            drawFont.Dispose(); drawFont2.Dispose(); drawFont3.Dispose(); pen.Dispose();
            aliceBlueBrush.Dispose(); khakiBrush.Dispose(); goldenrodBrush.Dispose();

            // label11 is refreshed on every repaint, so it follows Player.Exp without a separate
            // update call.
            label11.Text = Player.Exp.ToString();
        }
        
        /// <summary>
        /// Shared ValueChanged handler of all six stat up-downs, so any one change rechecks the
        /// whole group.
        /// </summary>
        private void numericUpDown1_ValueChanged(object sender, EventArgs e) {
            Form1 mainForm = Owner as Form1;
            int stat = Convert.ToInt32(Math.Floor(Player.Level / 2)) + 26 - Convert.ToInt32(STR.Value) - Convert.ToInt32(VIT.Value)
                - Convert.ToInt32(AGI.Value) - Convert.ToInt32(PER.Value) - Convert.ToInt32(INT.Value) - Convert.ToInt32(CHA.Value);
            // When no stat points are left, each Maximum is pinned to its current value so no stat
            // can rise further. The message from textline[59] then explains this.
            if (stat == 0) {
                STR.Maximum = STR.Value;
                AGI.Maximum = AGI.Value;
                VIT.Maximum = VIT.Value;
                PER.Maximum = PER.Value;
                INT.Maximum = INT.Value;
                CHA.Maximum = CHA.Value;

                label10.Text = mainForm.textline[59];
            }
            // Once points are free again the cap goes back to 10. A negative count matches neither
            // branch and leaves the maxima unchanged.
            if (stat > 0) {
                STR.Maximum = 10;
                AGI.Maximum = 10;
                VIT.Maximum = 10;
                PER.Maximum = 10;
                INT.Maximum = 10;
                CHA.Maximum = 10;
            }

            Calc();
        }

        /// <summary>
        /// Skill counterpart of numericUpDown1_ValueChanged, shared by all twelve skill up-downs.
        /// Its free cap is 100 and its message is textline[60].
        /// </summary>
        private void ClCombat_ValueChanged(object sender, EventArgs e) {
            Form1 mainForm = Owner as Form1;
            int skill = Convert.ToInt32(Player.Level * 10) + 42 - Convert.ToInt32(ClCombat.Value) - Convert.ToInt32(RnAtk.Value) - Convert.ToInt32(Defense.Value)
                - Convert.ToInt32(Alch.Value) - Convert.ToInt32(Craft.Value) - Convert.ToInt32(Farm.Value) - Convert.ToInt32(Detect.Value) - Convert.ToInt32(Thief.Value)
                - Convert.ToInt32(Hiding.Value) - Convert.ToInt32(Dealing.Value) - Convert.ToInt32(Trading.Value) - Convert.ToInt32(Heal.Value);
            if (skill == 0) {
                ClCombat.Maximum = ClCombat.Value;
                RnAtk.Maximum = RnAtk.Value;
                Defense.Maximum = Defense.Value;
                Alch.Maximum = Alch.Value;
                Craft.Maximum = Craft.Value;
                Farm.Maximum = Farm.Value;
                Detect.Maximum = Detect.Value;
                Thief.Maximum = Thief.Value;
                Hiding.Maximum = Hiding.Value;
                Dealing.Maximum = Dealing.Value;
                Trading.Maximum = Trading.Value;
                Heal.Maximum = Heal.Value;

                label10.Text = mainForm.textline[60];
            }
            if (skill > 0) {
                ClCombat.Maximum = 100;
                RnAtk.Maximum = 100;
                Defense.Maximum = 100;
                Alch.Maximum = 100;
                Craft.Maximum = 100;
                Farm.Maximum = 100;
                Detect.Maximum = 100;
                Thief.Maximum = 100;
                Hiding.Maximum = 100;
                Dealing.Maximum = 100;
                Trading.Maximum = 100;
                Heal.Maximum = 100;
            }

            Calc();
        }

        private void Form2_Click(object sender, EventArgs e) {
        }

        /// <summary>
        /// Maps a click on a drawn caption to its help text in label10. The checks are not
        /// exclusive, but the rectangles do not overlap, so at most one text is set.
        /// </summary>
        private void Form2_MouseDown(object sender, MouseEventArgs e) {
            Form1 mainForm = Owner as Form1;
            // Stat rows start at y 175 and step by 26, matching the DrawString calls in
            // Form2_Paint. The bounds are exclusive, so edge pixels do not count.
            if (e.X > 9 && e.X < 130 && e.Y > 175 && e.Y < 195) {
                label10.Text = mainForm.textline[40];
            }
            if (e.X > 9 && e.X < 130 && e.Y > 201 && e.Y < 221) {
                label10.Text = mainForm.textline[41];
            }
            if (e.X > 9 && e.X < 130 && e.Y > 227 && e.Y < 247) {
                label10.Text = mainForm.textline[42];
            }
            if (e.X > 9 && e.X < 130 && e.Y > 253 && e.Y < 273) {
                label10.Text = mainForm.textline[43];
            }
            if (e.X > 9 && e.X < 130 && e.Y > 279 && e.Y < 299) {
                label10.Text = mainForm.textline[44];
            }
            if (e.X > 9 && e.X < 130 && e.Y > 305 && e.Y < 325) {
                label10.Text = mainForm.textline[45];
            }
            
            

            // Skill rows start at y 161, one pixel below the caption's paint y of 160.
            if (e.X > 279 && e.X < 390 && e.Y > 161 && e.Y < 181) {
                label10.Text = mainForm.textline[46];
            }
            if (e.X > 279 && e.X < 390 && e.Y > 187 && e.Y < 207) {
                label10.Text = mainForm.textline[47];
            }
            if (e.X > 279 && e.X < 390 && e.Y > 213 && e.Y < 233) {
                label10.Text = mainForm.textline[48];
            }
            if (e.X > 279 && e.X < 390 && e.Y > 239 && e.Y < 259) {
                label10.Text = mainForm.textline[49];
            }
            if (e.X > 279 && e.X < 390 && e.Y > 265 && e.Y < 285) {
                label10.Text = mainForm.textline[50];
            }
            if (e.X > 279 && e.X < 390 && e.Y > 291 && e.Y < 311) {
                label10.Text = mainForm.textline[51];
            }
            if (e.X > 279 && e.X < 390 && e.Y > 317 && e.Y < 337) {
                label10.Text = mainForm.textline[52];
            }
            if (e.X > 279 && e.X < 390 && e.Y > 343 && e.Y < 363) {
                label10.Text = mainForm.textline[53];
            }
            if (e.X > 279 && e.X < 390 && e.Y > 369 && e.Y < 389) {
                label10.Text = mainForm.textline[54];
            }
            if (e.X > 279 && e.X < 390 && e.Y > 395 && e.Y < 415) {
                label10.Text = mainForm.textline[55];
            }
            if (e.X > 279 && e.X < 390 && e.Y > 421 && e.Y < 441) {
                label10.Text = mainForm.textline[56];
            }
            if (e.X > 279 && e.X < 390 && e.Y > 447 && e.Y < 467) {
                label10.Text = mainForm.textline[57];
            }
            // This area covers the level caption drawn at (302, 12).
            if (e.X > 300 && e.X < 360 && e.Y > 10 && e.Y < 30) {
                label10.Text = mainForm.textline[58];
            }
            // This area matches the khaki experience bar rectangle, so a click on the bar gives
            // the same text as a click on label11.
            if (e.X > 280 && e.X<388 && e.Y>41 && e.Y<61) {
                label11_Click(sender, e);
            }
        }

        /// <summary>
        /// Shows the experience still needed for the next level, which is the table entry for the
        /// current level minus Exp. At level 20 it shows 0 without a table lookup.
        /// </summary>
        private void label11_Click(object sender, EventArgs e) {
            Form1 mainForm = Owner as Form1;
            if (Player.Level != 20) {
                label10.Text = mainForm.textline[61] + (Player.exptable[Convert.ToInt32(Player.Level)] - Player.Exp).ToString();
            }else {
                label10.Text = mainForm.textline[61] + "0";
            }
        }

        /// <summary>
        /// Runs however the window closes, including through button1's Close. It always sets
        /// Bot.Pause back to false.
        /// </summary>
        private void Form2_FormClosing(object sender, FormClosingEventArgs e) {
            Bot.Pause = false;
        }

    }
}
