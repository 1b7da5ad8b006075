/*
 * Opens the character sheet, Form2, the ways the game does: by the c key in play and from the test
 * menu. The tests check how points are spent, how values are saved, and which derived values
 * result. The world map screen (mainscr 2) is covered too, with its return paths and the hover
 * line under the map. Private handlers such as Form2_MouseDown and Form2_Paint are invoked through
 * reflection with synthetic event arguments, and painting is checked on off-screen bitmaps.
 */
using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace Client.Tests
{
    /// <summary>
    /// Лист персонажа (Form2 с владельцем Form1) и карта мира, открытые так, как их открывает игра.
    /// </summary>
    public class SheetAndWorldTests
    {
        static NumericUpDown Spin(Form2 sheet, string name)
        {
            return (NumericUpDown)sheet.Controls[name];
        }

        static string Text(Form2 sheet, string name)
        {
            return sheet.Controls[name].Text;
        }

        /// <summary>
        /// Calls the private mouse-down handler with a single left click at (x, y), as if that
        /// point of the sheet were clicked.
        /// </summary>
        static void MouseDown(Form2 sheet, int x, int y)
        {
            Game.Call(sheet, "Form2_MouseDown", sheet, new MouseEventArgs(MouseButtons.Left, 1, x, y, 0));
        }

        // J4: из игры по c - очки 20 и 40, подъём тратит их, на нуле всё упирается и подсказка 59/60,
        // спуск освобождает, подписи дают подсказки, X сохраняет, сохранённое становится нижней границей.
        [Fact]
        public void SheetSpendsPointsSavesAndKeepsFloors()
        {
            using (var form = Game.Open(@"maps\forest-nakui.map"))
            {
                Player.Exp = 250;
                Game.WithSheet(() => GameTests.KeyPress(form, 'c'), sheet =>
                {
                    // Opened from the game, the sheet hides the name box; label1 shows the free
                    // stat pool and label2 the skill pool.
                    Assert.False(sheet.Controls["textBox1"].Visible);
                    Assert.Equal("20", Text(sheet, "label1"));
                    Assert.Equal("40", Text(sheet, "label2"));
                    Spin(sheet, "STR").Value = 10;
                    Spin(sheet, "AGI").Value = 10;
                    // Raising STR and AGI to 10 leaves 2 points, and PER at 3 takes the rest.
                    Assert.Equal("2", Text(sheet, "label1"));
                    Spin(sheet, "PER").Value = 3;
                    Assert.Equal("0", Text(sheet, "label1"));
                    Assert.Equal(form.textline[59], Text(sheet, "label10"));
                    // With the stat pool at 0, the up button leaves VIT at 1; lowering AGI frees a
                    // point that the next VIT step takes.
                    Spin(sheet, "VIT").UpButton();
                    Assert.Equal(1, Spin(sheet, "VIT").Value);
                    Spin(sheet, "AGI").DownButton();
                    Spin(sheet, "VIT").UpButton();
                    Assert.Equal(2, Spin(sheet, "VIT").Value);
                    // ClCombat at 41 empties the skill pool, so Heal's up button leaves it at 1.
                    Spin(sheet, "ClCombat").Value = 41;
                    Assert.Equal("0", Text(sheet, "label2"));
                    Assert.Equal(form.textline[60], Text(sheet, "label10"));
                    Spin(sheet, "Heal").UpButton();
                    Assert.Equal(1, Spin(sheet, "Heal").Value);
                    Assert.Equal(10 + 4.5 + 1 + 4.1, Player.AttackPower, 6);
                    // Clicks on captions and on the experience bar put hint lines from
                    // form.textline into label10.
                    MouseDown(sheet, 20, 230);
                    Assert.Equal(form.textline[42], Text(sheet, "label10"));
                    MouseDown(sheet, 300, 450);
                    Assert.Equal(form.textline[57], Text(sheet, "label10"));
                    MouseDown(sheet, 310, 20);
                    Assert.Equal(form.textline[58], Text(sheet, "label10"));
                    MouseDown(sheet, 300, 50);
                    Assert.Equal(form.textline[61] + "750", Text(sheet, "label10"));
                    // button1 saves: the name becomes Кмет and the spin values become the
                    // Player's.
                    Game.Press(sheet.Controls["button1"]);
                });
                Assert.Equal("Кмет", Player.Name);
                Assert.Equal(10, Player.Str);
                Assert.Equal(9, Player.Agility);
                Assert.Equal(2, Player.Vitality);
                Assert.Equal(41, Player.ClCombat);
                // Reopened, the sheet treats saved values as floors, so one step down on STR and
                // ClCombat is refused.
                Game.WithSheet(() => GameTests.KeyPress(form, 'c'), sheet =>
                {
                    Spin(sheet, "STR").DownButton();
                    Spin(sheet, "ClCombat").DownButton();
                    Assert.Equal(10, Spin(sheet, "STR").Value);
                    Assert.Equal(41, Spin(sheet, "ClCombat").Value);
                });
            }
        }

        // Calc на 4 уровне, когда все бонусы действуют (характеристики больше 5).
        [Fact]
        public void CalcAddsLevelBonusesAboveFive()
        {
            using (var form = Game.Open(@"maps\forest-nakui.map"))
            {
                Player.Level = 4;
                Player.Str = 6;
                Player.Agility = 7;
                Player.Perception = 6;
                Player.Vitality = 6;
                Player.ClCombat = 10;
                Player.Defence = 25;
                // Closing the sheet through WithSheet alone, without button1, still leaves these
                // derived values in Player.
                Game.WithSheet(() => GameTests.KeyPress(form, 'c'), sheet => { });
                Assert.Equal(14.5, Player.AttackPower, 6);
                Assert.Equal(44, Player.Health);
                Assert.Equal(9, Player.ActionPoints);
                Assert.Equal(15, Player.dodge);
                Assert.Equal(2, Player.Defense);
                Assert.Equal(42, Player.Resist);
                Assert.Equal(2 + 26 - 6 - 7 - 6 - 6 - 1 - 1, Player.StatPoint);
            }
        }

        // Test > Char: 20 уровень - очки 30 и 230, полная полоса опыта, щелчок по полосе и числу даёт 0.
        [Fact]
        public void LevelTwentySheetFromTheTestMenu()
        {
            using (var form = Game.Start())
            {
                // Test (y 300) and then its submenu (270) lead to a menu where (60, 210) opens the
                // level 20 sheet.
                Game.MainMenu(form, 300, 270);
                form.mainscr_mousemove(60, 210);
                Game.WithSheet(() => form.mainscr_mouseclick(60, 210), sheet =>
                {
                    Assert.Equal("30", Text(sheet, "label1"));
                    Assert.Equal("230", Text(sheet, "label2"));
                    using (var shot = new Bitmap(sheet.Width, sheet.Height))
                    using (var g = Graphics.FromImage(shot))
                    {
                        Game.Call(sheet, "Form2_Paint", sheet, new PaintEventArgs(g, sheet.ClientRectangle));
                        // At level 20 the experience bar is full, so a point inside it is painted
                        // Goldenrod.
                        Assert.Equal(Color.Goldenrod.ToArgb(), shot.GetPixel(380, 50).ToArgb());
                    }
                    MouseDown(sheet, 300, 50);
                    Assert.Equal(form.textline[61] + "0", Text(sheet, "label10"));
                    sheet.Controls["label10"].Text = "";
                    Game.Call(sheet, "label11_Click", sheet, System.EventArgs.Empty);
                    Assert.Equal(form.textline[61] + "0", Text(sheet, "label10"));
                    Game.Press(sheet.Controls["button1"]);
                });
                Assert.Equal("Тру кмет", Player.Name);
            }
        }

        // J11: карта мира из Test > World, из TMap и по m; Назад - в тестовое меню или обратно в игру.
        [Fact]
        public void WorldMapOpensAndReturnsWhereItCameFrom()
        {
            using (var form = Game.Start())
            {
                // Test, its submenu and World at y 270 switch mainscr to 2, the world map.
                Game.MainMenu(form, 300, 270, 270);
                Assert.Equal(2, Game.Get<byte>(form, "mainscr"));
                using (var shot = new Bitmap(form.ClientSize.Width, form.ClientSize.Height))
                using (var g = Graphics.FromImage(shot))
                {
                    form.world_paint(g);
                    // The map image icons[10] is centred horizontally, with its top at y 100 and
                    // 20-pixel cells; this pixel lies in row 6, column 8, which is painted blue.
                    int xfrom = form.ClientSize.Width / 2 - form.icons[10].Width / 2;
                    Assert.Equal(Color.Blue.ToArgb(), shot.GetPixel(xfrom + 8 * 20 + 6, 100 + 6 * 20 + 8).ToArgb());
                }
                int h = form.ClientSize.Height;
                // Back at (50, h - 40) returns to the test menu, where (60, 210) selects item 21.
                form.world_move(50, h - 40);
                form.world_click(50, h - 40);
                form.mainscr_mousemove(60, 210);
                Assert.Equal(21, form.selit);
                form.openmap(@"maps\forest-nakui.map", 1);
                // '\0' means the TMap button at (50, h - 100). Both it and m open the world map
                // paused, and Back returns to the game.
                foreach (char key in new[] { '\0', 'm' })
                {
                    if (key == '\0')
                    {
                        form.game_move(50, h - 100);
                        form.game_click(MouseButtons.Left, 50, h - 100);
                    }
                    else
                        GameTests.KeyPress(form, key);
                    Assert.Equal(2, Game.Get<byte>(form, "mainscr"));
                    Assert.True(Bot.Pause);
                    form.world_move(50, h - 40);
                    form.world_click(50, h - 40);
                    Assert.Equal(1, Game.Get<byte>(form, "mainscr"));
                    Assert.False(Bot.Pause);
                }
            }
        }

        // Подсказка под картой: строка по типу клетки (1 - строка 72), ничего за краем картинки.
        [Fact]
        public void WorldHoverLineFollowsTheCellType()
        {
            using (var form = Game.Start())
            {
                int xfrom = form.ClientSize.Width / 2 - form.icons[10].Width / 2;
                // line maps each cell type 0..11 to its textline index; the loop finds each type's
                // first cell row by row.
                int[] line = { 71, 72, 73, 74, 75, 76, 77, 78, 68, 69, 70, 79 };
                for (int type = 0; type <= 11; type++)
                {
                    int row = 0, col = 0;
                    while (form.wmap[row, col].type != type)
                        if (++col > form.wmapX) { col = 0; row++; }
                    string desc = form.wmap[row, col].desc;
                    // Types 8 and 9 append the cell's desc, type 10 wraps it in two pairs of
                    // single quotes, and the others add a space.
                    string tail = type == 8 || type == 9 ? desc : type == 10 ? "''" + desc + "''" : " ";
                    form.world_move(xfrom + col * 20 + 10, 100 + row * 20 + 10);
                    // The stripe painted while hovering the cell must equal the stripe with the
                    // expected text drawn over an unhovered map.
                    Assert.Equal(Hover(form, null), Hover(form, form.textline[line[type]] + tail));
                }
                // The bottom-right pixel of the image still selects the last column, wmapX.
                form.world_move(xfrom + form.icons[10].Width - 1, 100 + form.icons[10].Height - 1);
                object wsel = Game.Get<object>(form, "wsel");
                Assert.Equal((int)form.wmapX, wsel.GetType().GetField("x").GetValue(wsel));
                // One pixel past the right or bottom edge leaves the stripe blank.
                form.world_move(xfrom + form.icons[10].Width, 110);
                Assert.Equal(Hover(form, null), Hover(form, ""));
                form.world_move(xfrom + 10, 100 + form.icons[10].Height);
                Assert.Equal(Hover(form, null), Hover(form, ""));
            }
        }

        // Полоса подсказки под картой, как её рисует world_paint; с text - мышь уводится с картинки,
        // а text рисуется на месте подсказки.
        static string Hover(Form1 form, string text)
        {
            using (var shot = new Bitmap(form.ClientSize.Width, form.ClientSize.Height))
            using (var g = Graphics.FromImage(shot))
            {
                // The stripe starts at the image height plus 120, which is 20 pixels below the
                // image's bottom since its top is at y 100.
                int y = form.icons[10].Height + 120;
                if (text != null)
                    form.world_move(0, 0);
                form.world_paint(g);
                if (text != null)
                    g.DrawString(text, new Font("Arial", 12), new SolidBrush(Color.AliceBlue), form.ClientSize.Width / 2 - form.icons[10].Width / 2, y);
                var sb = new System.Text.StringBuilder();
                // Builds a fingerprint of the stripe: for each column, every second pixel of 20
                // rows is '.' when it matches the background at (0, y) and '#' otherwise.
                for (int x = 0; x < shot.Width; x++)
                    for (int dy = 0; dy < 20; dy += 2)
                        sb.Append(shot.GetPixel(x, y + dy).ToArgb() == shot.GetPixel(0, y).ToArgb() ? '.' : '#');
                return sb.ToString();
            }
        }
    }
}
