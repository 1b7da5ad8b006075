/*
 * Drives Form1 through the same handler methods its window events call: main-menu moves and
 * clicks, game_move and game_click on the map, game_paint into an off-screen bitmap, and game_time
 * as one logic step, since Game.Start stops aTimer. The tests then check the static state left in
 * Bot, WorldMap and Player together with Form1's layer arrays. Because that state is static and
 * shared, Game turns off parallel test runs for the assembly. Modal sheets go through
 * Game.WithSheet, and trigger scripts run by timer1 are waited for with Game.Pump.
 */
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace Client.Tests
{
    /// <summary>
    /// Работы игрового экрана на картах игры, через методы Form1, как их вызывает окно.
    /// </summary>
    public class GameTests
    {
        const string Forest = @"maps\forest-nakui.map";

        // J3: новая игра - вступление, лист персонажа (без имени не закрывается), второе вступление, лес.
        [Fact]
        public void NewGameGoesThroughIntroAndSheetToTheForest()
        {
            using (var form = Game.Start())
            {
                // Each click follows a move because the click acts on the item that the last move
                // put into selit, as the 91 and 92 checks show.
                form.mainscr_mousemove(60, 210);
                form.mainscr_mouseclick(60, 210);
                form.mainscr_mousemove(120, 300);
                Assert.Equal(91, form.selit);
                // The click opens the sheet modally, so the checks run inside its message loop
                // from WithSheet's timer, and any failure is rethrown after it closes.
                Game.WithSheet(() => form.mainscr_mouseclick(120, 300), sheet =>
                {
                    Assert.True(sheet.Controls["textBox1"].Visible);
                    Assert.Equal("", sheet.Controls["textBox1"].Text);
                    // With an empty name, button1 only shows the prompt in label10 and the sheet
                    // stays open; once a name is typed, the same button closes it.
                    Game.Press(sheet.Controls["button1"]);
                    Assert.Equal("ВВЕДИТЕ ИМЯ!", sheet.Controls["label10"].Text);
                    Assert.True(sheet.Visible);
                    sheet.Controls["textBox1"].Text = "Иван";
                    Game.Press(sheet.Controls["button1"]);
                    Assert.False(sheet.Visible);
                });
                Assert.Equal("Иван", Player.Name);
                form.mainscr_mousemove(120, 300);
                Assert.Equal(92, form.selit);
                form.mainscr_mouseclick(120, 300);
                Assert.StartsWith("Лес", WorldMap.namaeva);
                // The hero starts at row 4, column 4, and the actor layer holds the hero's index
                // kolact at that cell.
                Assert.Equal(4, Bot.heropoint.Y);
                Assert.Equal(4, Bot.heropoint.X);
                Assert.Equal(form.kolact, form.actnakui[4, 4]);
            }
        }

        // J5: клетки, вещи, объект, NPC и герой на своих местах, кадры сменяются, курсор и прокрутка.
        [Fact]
        public void GameScreenDrawsTheMapAnimatesAndScrolls()
        {
            using (var form = Game.Open(Forest))
            using (var shot = new Bitmap(form.ClientSize.Width, form.ClientSize.Height))
            using (var g = Graphics.FromImage(shot))
            {
                // Game.X and Game.Y give (192, 96) for cell (6,3) with the camera at 0: 3 * 64 and
                // 6 / 2 * 32.
                form.game_move(192, 96);
                form.game_paint(g);
                // Each check compares one screen pixel with a pixel of the source bitmap of the
                // layer expected there, so a wrong tile, item or position changes the colour.
                Assert.Equal(form.Item[0].Bitmap.GetPixel(32, 16), shot.GetPixel(200, 100));   // трава (6,3)
                Assert.Equal(form.Item[2].Bitmap.GetPixel(32, 60), shot.GetPixel(320, 10));    // стена (0,5)
                Assert.Equal(form.Stuff[0].Bitmap.GetPixel(32, 16), shot.GetPixel(480, 80));   // цветы (5,7)
                Assert.Equal(Color.FromArgb(255, 0, 0, 0), shot.GetPixel(191, 80));           // курсор на (6,3)
                byte[] tick = Game.Get<byte[]>(form, "tick");
                Assert.Equal(Frame(form, 2, 0, tick), shot.GetPixel(384, 124));                // сундук (8,6)
                Assert.Equal(Frame(form, 1, 0, tick), shot.GetPixel(192, 176));                // крестьянин (12,3)
                Color hero = shot.GetPixel(256, 48);
                Assert.Equal(Frame(form, 0, Bot.actionT[form.kolact], tick), hero);           // герой (4,4)
                form.game_time();
                form.game_paint(g);
                Assert.NotEqual(hero, shot.GetPixel(256, 48));
                // Runs up to 500 logic steps until the hero's action state falls in 4..7; never
                // reaching that range fails the test.
                bool idle = false;
                for (int i = 0; i < 500 && !idle; i++)
                {
                    form.game_time();
                    idle = Bot.actionT[form.kolact] >= 4 && Bot.actionT[form.kolact] < 8;
                }
                Assert.True(idle);
                // Hovering 5 pixels below the top edge scrolls the camera, and after this single
                // move CameraY reads -2.
                form.game_move(500, 5);
                Assert.Equal(-2, form.CameraY);
            }
        }

        /// <summary>
        /// Centre pixel of the current frame: the column is tick[kolkadr[row]] frames across, and
        /// the row is the sprite row. For a 64 by 64 sprite on row 0 with counter 3, this gives
        /// pixel (3 * 64 + 32, 32) = (224, 32).
        /// </summary>
        static Color Frame(Form1 form, int sprite, int row, byte[] tick)
        {
            var s = form.Sprite[sprite];
            return s.bmp.GetPixel(tick[s.kolkadr[row]] * s.Width + s.Width / 2, row * s.Height + s.Height / 2);
        }

        // J6: левый клик по свободной клетке ведёт героя туда по проходимым клеткам; стена, объект и NPC - ничего.
        // Второй приказ до шага логики оставляет герою простое направление 0..3.
        [Fact]
        public void LeftClickWalksToFreeCellsOnly()
        {
            using (var form = Game.Open(Forest))
            {
                // Both orders come before any logic step, so the second replaces the first while
                // the hero still holds a plain direction.
                Game.Click(form, 10, 8, MouseButtons.Left);
                Game.Click(form, 16, 8, MouseButtons.Left);
                Assert.InRange(Bot.actionT[form.kolact], 0, 3);
                // waypoint runs from index 0 to points inclusive, and every cell on it must be a
                // tile whose transp flag is 1.
                var path = Game.Get<Bot.Tpath>(form, "curentpath");
                for (int i = 0; i <= path.points; i++)
                    Assert.Equal(1, form.Item[form.mapanakui[path.waypoint[i].Y, path.waypoint[i].X]].transp);
                Game.Walk(form);
                Assert.Equal(16, Bot.heropoint.Y);
                Assert.Equal(8, Bot.heropoint.X);
                // Wall (10,11), chest (8,6) and peasant (12,3): a left click on any of them must
                // leave no solved path.
                foreach (var cell in new[] { new[] { 10, 11 }, new[] { 8, 6 }, new[] { 12, 3 } })
                {
                    Game.Click(form, cell[0], cell[1], MouseButtons.Left);
                    Assert.False(Game.Walking(form));
                }
            }
        }

        // J7: меню пустой клетки - выбор четверти, осмотр клетки и ходьба.
        [Fact]
        public void EmptyCellMenuLooksAndWalks()
        {
            using (var form = Game.Open(Forest))
            {
                Game.Click(form, 6, 8, MouseButtons.Right);
                Assert.Equal(0, form.menu_type);
                // Each row holds an offset of 20 pixels from the cell centre and the quarter it
                // must select. This matches how Game.Menu places items: odd items to the left,
                // items up to 2 on top.
                int[,] quarter = { { -20, -20, 1 }, { 20, -20, 2 }, { -20, 20, 3 }, { 20, 20, 4 } };
                for (int i = 0; i < 4; i++)
                {
                    form.game_move(Game.X(form, 6, 8) + quarter[i, 0], Game.Y(form, 6, 8) + quarter[i, 1]);
                    Assert.Equal(quarter[i, 2], form.menu_select);
                }
                form.game_click(MouseButtons.Left, 0, 0);
                form.label1.Text = "";
                Game.Menu(form, 6, 8, 2);
                Game.Menu(form, 7, 3, 2);
                Assert.Equal("Вы видите: трава и цветы\nВы видите: трава\n", form.label1.Text);
                Game.Menu(form, 10, 5, 1);
                Game.Walk(form);
                Assert.Equal(10, Bot.heropoint.Y);
                Assert.Equal(5, Bot.heropoint.X);
            }
        }

        // J8: меню объекта - сведения сразу, использовать и сломать после подхода, повтор даёт другое сообщение.
        [Fact]
        public void ObjectMenuRunsItsScripts()
        {
            using (var form = Game.Open(Forest))
            {
                Game.Menu(form, 8, 6, 2);
                Assert.Equal("Старый дубовый сундук, окован железом.\n", form.label1.Text);
                form.label1.Text = "";
                // Use needs the hero beside the chest, so nothing is printed until Walk brings the
                // hero there and the script runs.
                Game.Menu(form, 8, 6, 1);
                Assert.Equal("", form.label1.Text);
                Game.Walk(form);
                Assert.True(form.IsHeroNear(6, 8));
                Assert.Equal("Вы открыли сундук. Внутри только паутина.\n", form.label1.Text);
                // The use script sets the chest's SpriteType to 1. Breaking it sets 2 and puts
                // item 2 on the stuff layer at (9,6).
                Assert.Equal(1, Bot.Sprites[8, 6].SpriteType);
                Game.Menu(form, 8, 6, 1);
                Game.Walk(form);
                Game.Menu(form, 8, 6, 3);
                Game.Walk(form);
                Assert.Equal(2, Bot.Sprites[8, 6].SpriteType);
                Assert.Equal(2, form.stuffnakui[9, 6]);
                Game.Menu(form, 8, 6, 3);
                Game.Walk(form);
                // Repeating use and break prints the alternative messages from the scripts'
                // conditional commands instead of acting again.
                Assert.EndsWith("Сундук пуст.\nВы разбили сундук. Щепки легли на траву.\nСундук уже разбит.\n", form.label1.Text);
                // Каждое сообщение - одна строка лога: перенесённая строка растягивает label1 до MaximumSize.
                Assert.True(form.label1.Width < form.label1.MaximumSize.Width);
            }
        }

        // aTimer ведёт логику на потоке окна: скрипт сундука пишет в лог тем же потоком, что рисует.
        [Fact]
        public void LogicTimerRunsScriptsOnTheWindowThread()
        {
            using (var form = Game.Open(Forest))
            {
                Game.Menu(form, 8, 6, 1);
                Game.Walk(form);
                int thread = 0;
                form.label1.TextChanged += (s, e) => thread = Thread.CurrentThread.ManagedThreadId;
                Game.Menu(form, 8, 6, 1);
                // Only here does the real aTimer run. Pump keeps the message loop going for up to
                // about 2 seconds until the script's write arrives.
                Form1.aTimer.Start();
                Game.Pump(() => thread != 0);
                Form1.aTimer.Stop();
                Assert.Equal(Thread.CurrentThread.ManagedThreadId, thread);
            }
        }

        // J9: поговорить, лечить и украсть ведут героя к NPC.
        [Fact]
        public void ActorMenuWalksUpToTheActor()
        {
            using (var form = Game.Open(Forest))
            {
                foreach (int item in new[] { 1, 3, 4 })
                {
                    Game.Click(form, 18, 9, MouseButtons.Left);
                    Game.Walk(form);
                    Game.Menu(form, 12, 3, item);
                    Assert.Equal(1, form.menu_type);
                    Game.Walk(form);
                    // IsHeroNear takes column then row, so (3, 12) is the peasant at row 12,
                    // column 3.
                    Assert.True(form.IsHeroNear(3, 12));
                }
            }
        }

        // J10: выход из леса ведёт на вторую точку деревни, и с клетки прибытия можно уйти.
        [Fact]
        public void ExitOpensTheOtherMapAndTheHeroWalksOn()
        {
            using (var form = Game.Open(Forest))
            {
                Game.Click(form, 14, 5, MouseButtons.Left);
                Game.Walk(form);
                // Cell (23,5) holds the exit trigger. Its map switch is carried out by trigger
                // handling on timer1, hence the Pump.
                Game.Click(form, 23, 5, MouseButtons.Left);
                Game.Walk(form);
                Game.Pump(() => WorldMap.namaeva.StartsWith("Накуй"));
                Assert.StartsWith("Накуй", WorldMap.namaeva);
                Assert.Equal(3, Bot.heropoint.Y);
                Assert.Equal(5, Bot.heropoint.X);
                Game.Click(form, 8, 8, MouseButtons.Left);
                Game.Walk(form);
                // Pump with a condition that is never met runs all 100 rounds, giving any trigger
                // on the arrival path time to fire before the map is checked again.
                Game.Pump(() => false);
                Assert.StartsWith("Накуй", WorldMap.namaeva);
                Assert.Equal(8, Bot.heropoint.Y);
                Assert.Equal(8, Bot.heropoint.X);
            }
        }

        // J12: TPers и c открывают лист (игра на паузе), TAren и Esc - в меню, второй Esc - обратно в игру; журнал прокручен вниз.
        [Fact]
        public void InterfaceButtonsAndKeys()
        {
            using (var form = Game.Open(Forest))
            {
                int h = form.ClientSize.Height;
                foreach (char key in new[] { '\0', 'c' })
                {
                    Game.WithSheet(() =>
                    {
                        if (key == '\0')
                        {
                            form.game_move(50, h - 160);
                            form.game_click(MouseButtons.Left, 50, h - 160);
                        }
                        else
                            KeyPress(form, key);
                    }, sheet =>
                    {
                        Assert.True(Bot.Pause);
                        Game.Press(sheet.Controls["button1"]);
                    });
                    Assert.False(Bot.Pause);
                }
                // The TAren button at h - 40 switches mainscr to the main menu and pauses the
                // game; Escape then toggles between menu and game.
                form.game_move(50, h - 40);
                form.game_click(MouseButtons.Left, 50, h - 40);
                Assert.Equal(0, Game.Get<byte>(form, "mainscr"));
                Assert.True(Bot.Pause);
                KeyPress(form, (char)Keys.Escape);
                Assert.Equal(1, Game.Get<byte>(form, "mainscr"));
                Assert.False(Bot.Pause);
                KeyPress(form, (char)Keys.Escape);
                Assert.Equal(0, Game.Get<byte>(form, "mainscr"));
                KeyPress(form, (char)Keys.Escape);
                Assert.Equal(1, Game.Get<byte>(form, "mainscr"));
                // Thirty lines make label1 taller than its parent panel. Its Top goes negative so
                // that its bottom, within 3 pixels, stays inside the visible log.
                for (int i = 0; i < 30; i++)
                    form.label1.Text += "Вы видите: трава\n";
                Application.DoEvents();
                Control log = form.label1.Parent;
                Assert.InRange(form.label1.Width, 100, 300);
                Assert.True(form.label1.Top < 0);
                Assert.InRange(form.label1.Bottom, 0, log.ClientSize.Height + 3);
                // Ровно десять строк, затем новая карта: её сообщения видны с верха журнала.
                form.label1.Text = "";
                for (int i = 0; i < 10; i++)
                    form.label1.Text += "Вы видите: трава\n";
                Application.DoEvents();
                // Reopening a map must reset that scroll, so the next line shows with label1's top
                // inside the log panel.
                form.openmap(Forest, 1);
                form.label1.Text += "Вы видите: трава\n";
                Application.DoEvents();
                Assert.InRange(form.label1.Top, 0, log.ClientSize.Height);
            }
        }

        /// <summary>
        /// Calls the private Form1_KeyPress handler through reflection with the form as sender.
        /// </summary>
        internal static void KeyPress(Form1 form, char key)
        {
            Game.Call(form, "Form1_KeyPress", form, new KeyPressEventArgs(key));
        }

        // J13: тестовое меню, Mapa - деревня с первой точки.
        [Fact]
        public void TestMenuMapaOpensTheVillage()
        {
            using (var form = Game.Start())
            {
                // Test sits at y 300, its submenu at 270 and Mapa at 240; the village opens at its
                // point 1, row 4, column 4.
                Game.MainMenu(form, 300, 270, 240);
                Assert.StartsWith("Накуй", WorldMap.namaeva);
                Assert.Equal(4, Bot.heropoint.Y);
                Assert.Equal(4, Bot.heropoint.X);
            }
        }
    }
}
