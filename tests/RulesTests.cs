/*
 * Checks the rules the game screen relies on, each against a freshly opened map: how scripts
 * compile into byte arrays, what RunScript does with each command code, how pathfind searches, how
 * LocateCursor turns a mouse point into a cell, and when triggers fire. Several tests rewrite
 * Form1's layer arrays or the static Bot and WorldMap state directly to build their cases.
 */
using System;
using System.Windows.Forms;
using Xunit;

namespace Client.Tests
{
    /// <summary>
    /// Правила, на которых стоят работы игрового экрана: компилятор скриптов, RunScript,
    /// поиск пути, выбор клетки под мышью и триггеры.
    /// </summary>
    public class RulesTests
    {
        // Каждая команда скрипта - 4 байта: код и три аргумента; сообщения и имена карт - в mapline.
        [Fact]
        public void ScriptCompilerGivesEachCommandItsFourBytes()
        {
            // Each command is four bytes, a code and three arguments. The chest's use script is
            // 13,8,6,1, then 14,8,6,2, 7,3,0,0 and 1,8,6,1, with cells given as row, column.
            using (var form = Game.Open(@"maps\forest-nakui.map"))
            {
                Assert.Equal(new byte[] { 7, 0, 0, 0 }, Bot.Sprites[8, 6].info);
                Assert.Equal(new byte[] { 13, 8, 6, 1, 14, 8, 6, 2, 7, 3, 0, 0, 1, 8, 6, 1 }, Bot.Sprites[8, 6].use);
                Assert.Equal(new byte[] { 13, 8, 6, 4, 7, 5, 0, 0, 1, 8, 6, 2, 5, 9, 6, 2 }, Bot.Sprites[8, 6].attak);
                Assert.Equal(new byte[] { 17, 6, 2, 0 }, WorldMap.trig[23, 5].pass);
                Assert.Equal(@"maps\mapa.map", WorldMap.mapline[6]);
                Assert.Equal("Сундук пуст.", WorldMap.mapline[2]);
                form.openmap(@"maps\mapa.map", 1);
                Assert.Equal(new byte[] { 13, 10, 5, 1, 14, 10, 5, 2, 7, 3, 0, 0, 7, 4, 0, 0, 1, 10, 5, 1, 4, 14, 8, 1 }, Bot.Sprites[10, 5].use);
                Assert.Equal(new byte[] { 13, 10, 5, 5, 7, 6, 0, 0, 7, 7, 0, 0, 1, 10, 5, 2, 2, 1, 2, 0, 3, 16, 3, 255 }, Bot.Sprites[10, 5].attak);
                Assert.Equal(1, Bot.Sprites[16, 3].SpriteType);
            }
        }

        // Команды меняют слои карты и состояния; код 0 и сработавшие IfUseMsg/IfBreakMsg останавливают скрипт.
        [Fact]
        public void RunScriptAppliesCommandsAndStops()
        {
            using (var form = Game.Open(@"maps\mapa.map"))
            {
                // The asserts show each code's effect: code 1 sets a sprite's SpriteType, 4 writes
                // the actor layer, 2 sets an actionT entry, 3 writes the sprite layer and 5 the
                // stuff layer.
                form.RunScript(Bot.Sprites[10, 5].use);
                Assert.Equal(1, Bot.Sprites[10, 5].SpriteType);
                Assert.Equal(1, form.actnakui[14, 8]);
                form.RunScript(Bot.Sprites[10, 5].attak);
                Assert.Equal(2, Bot.actionT[1]);
                Assert.Equal(255, form.sprnakui[16, 3]);
                Assert.True(form.label1.Width < form.label1.MaximumSize.Width);
                form.RunScript(new byte[] { 5, 6, 6, 2 });
                Assert.Equal(2, form.stuffnakui[6, 6]);
                form.label1.Text = "";
                WorldMap.mapline[0] = "а";
                WorldMap.mapline[1] = "б";
                // Code 0 ends the script, so only the first of the two messages is printed.
                form.RunScript(new byte[] { 7, 0, 0, 0, 0, 0, 0, 0, 7, 1, 0, 0 });
                Assert.Equal("а\n", form.label1.Text);
                foreach (byte code in new byte[] { 13, 14 })
                {
                    form.label1.Text = "";
                    Bot.Sprites[10, 5].used = Bot.Sprites[10, 5].breaked = false;
                    form.RunScript(new byte[] { code, 10, 5, 0, 7, 1, 0, 0 });
                    Assert.Equal("б\n", form.label1.Text);
                    form.label1.Text = "";
                    Bot.Sprites[10, 5].used = code == 14;
                    Bot.Sprites[10, 5].breaked = code == 13;
                    form.RunScript(new byte[] { code, 10, 5, 0, 7, 1, 0, 0 });
                    Assert.Equal("а\n", form.label1.Text);
                }
                Bot.Sprites[10, 5].breaked = false;
            }
        }

        // Путь: до цели по соседним клеткам, до занятой цели - на соседнюю, нет прохода, слишком далеко.
        [Fact]
        public void PathfindReachesWalksUpToOrGivesUp()
        {
            using (var form = Game.Open(@"maps\forest-nakui.map"))
            {
                // The arguments are start column, start row, target column, target row;
                // waypoint[0] is the start and waypoint[points] the target.
                var path = form.pathfind(4, 4, 8, 10);
                Assert.True(path.Solved);
                Assert.Equal(4, path.waypoint[0].X);
                Assert.Equal(4, path.waypoint[0].Y);
                Assert.Equal(8, path.waypoint[path.points].X);
                Assert.Equal(10, path.waypoint[path.points].Y);
                for (int i = 1; i <= path.points; i++)
                {
                    Assert.Equal(1, Math.Abs(path.waypoint[i].Y - path.waypoint[i - 1].Y));
                    Assert.InRange(path.waypoint[i].X - path.waypoint[i - 1].X, -1, 1);
                }
                path = form.pathfind(4, 4, 6, 8);
                Assert.True(path.Solved && path.near);
                var last = path.waypoint[path.points];
                Assert.False(last.X == 6 && last.Y == 8);
                Assert.True(Math.Abs(last.X - 6) <= 1 && Math.Abs(last.Y - 8) == 1);
                // Tile 2 on the four neighbours of row 14, column 8 walls that target in.
                foreach (var n in new[] { new[] { 13, 7 }, new[] { 13, 8 }, new[] { 15, 7 }, new[] { 15, 8 } })
                    form.mapanakui[n[0], n[1]] = 2;
                Assert.False(form.pathfind(4, 4, 8, 14).Solved);
                Assert.False(form.pathfind(4, 3, 4, 19).Solved);
                // Коридор от (2,1): (3,3) в 39 шагах, (2,3) в 40, и к ней ведут две клетки; 40 шагов в путь не входят.
                for (int r = 0; r <= form.mapY; r++)
                    for (int c = 0; c <= form.mapX; c++)
                    {
                        // Open cells are column 1 rows 2..21, column 3 rows 2..20, and column 2 at
                        // rows 3, 21 and 22; every other tile is 2 and the item and actor layers
                        // are emptied. The path runs 19 steps down column 1 to row 21, then to row
                        // 22 col 2, row 21 col 2 and row 20 col 3, and 17 steps up to row 3 col 3:
                        // 39 steps. Row 2 col 3 is one step further.
                        bool way = c == 1 && r >= 2 && r <= 21 || c == 3 && r >= 2 && r <= 20 || c == 2 && (r == 3 || r == 21 || r == 22);
                        form.mapanakui[r, c] = (short)(way ? 0 : 2);
                        form.stuffnakui[r, c] = form.actnakui[r, c] = 255;
                    }
                Assert.Equal(39, form.pathfind(1, 2, 3, 3).points);
                Assert.False(form.pathfind(1, 2, 3, 2).Solved);
                form.sprnakui[2, 3] = 2;
                Assert.False(form.pathfind(1, 2, 3, 2).Solved);
            }
        }

        // Цвет маски под мышью выбирает клетку: ромб - чётный ряд, четыре угла - нечётные ряды вокруг; камера сдвигает всё.
        [Fact]
        public void LocateCursorPicksTheCellByMaskColour()
        {
            using (var form = Game.Open(@"maps\forest-nakui.map"))
            {
                // Each row is x, y, expected row, expected column. (192,64) is the centre of even
                // row 4, column 3, and the four corners around it fall in rows 3 and 5, columns 2
                // and 3.
                int[,] cases = { { 192, 64, 4, 3 }, { 162, 50, 3, 2 }, { 221, 50, 3, 3 }, { 221, 77, 5, 3 }, { 162, 77, 5, 2 } };
                for (int i = 0; i < 5; i++)
                {
                    form.LocateCursor(cases[i, 0], cases[i, 1]);
                    Assert.Equal(cases[i, 2], Sel(form, "y"));
                    Assert.Equal(cases[i, 3], Sel(form, "x"));
                }
                // Camera (1,2) adds its offsets, so the upper-left corner now gives row 5, column
                // 3.
                form.CameraX = 1;
                form.CameraY = 2;
                form.LocateCursor(162, 50);
                Assert.Equal(5, Sel(form, "y"));
                Assert.Equal(3, Sel(form, "x"));
            }
        }

        /// <summary>
        /// Reads the private sel field and its x or y field by reflection.
        /// </summary>
        static int Sel(Form1 form, string axis)
        {
            object sel = Game.Get<object>(form, "sel");
            return (int)sel.GetType().GetField(axis).GetValue(sel);
        }

        // Триггер срабатывает, когда герой входит на его клетку (и шагом вверх), пока клетка не отмечена
        // пройденной; клетка прибытия после ChangeMap отмечена.
        [Fact]
        public void TriggerFiresOnItsCellUntilPassed()
        {
            using (var form = Game.Open(@"maps\forest-nakui.map"))
            {
                Bot.runTrig = false;
                WorldMap.trig[3, 4].enable = true;
                Game.Click(form, 3, 4, MouseButtons.Left);
                Game.Walk(form);
                Assert.True(Bot.runTrig);
                Bot.runTrig = false;
                // Setting heropoint directly runs the check too: (22,6) has no trigger, while
                // (23,5) holds the exit.
                Bot.heropoint.Y = 22;
                Bot.heropoint.X = 6;
                Assert.False(Bot.runTrig);
                Bot.heropoint.Y = 23;
                Bot.heropoint.X = 5;
                Assert.True(Bot.runTrig);
                Bot.runTrig = false;
                WorldMap.trig[23, 5].passed = true;
                Bot.heropoint.X = 5;
                Assert.False(Bot.runTrig);
                WorldMap.trig[23, 5].passed = false;
                // Running the exit script changes the map. The arrival cell comes out marked
                // passed, so the hero is not sent straight back.
                form.RunScript(WorldMap.trig[23, 5].pass);
                Assert.True(WorldMap.trig[Bot.heropoint.Y, Bot.heropoint.X].passed);
                Assert.Equal(3, Bot.heropoint.Y);
            }
        }
    }
}
