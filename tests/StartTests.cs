/*
 * Two xUnit tests drive Form1 directly, with no message loop. Each shows the form and stops the
 * static timer. The first then checks the game data that was loaded; the second walks the menus by
 * calling the mouse handlers with screen coordinates and reading selit.
 */
using Xunit;

namespace Client.Tests
{
    public class StartTests
    {
        // Form1 показывается так же, как в Program.Main: тексты, таблицы и карта мира берутся из данных игры.
        [Fact]
        public void ShownFormLoadsTextsTablesAndWorldMap()
        {
            using (var form = new Form1())
            {
                form.Show();
                // aTimer is static, so it is stopped right after Show to keep it from firing
                // during the assertions.
                Form1.aTimer.Stop();
                Assert.Equal("Кметство", form.textline[5]);
                Assert.Equal("Море", form.textline[79]);
                Assert.Equal(3, form.kolitems);
                Assert.Equal("каменная стена", form.Item[2].desc);
                Assert.Equal(0, form.Item[2].transp);
                Assert.Equal(3, form.kolspr);
                Assert.Equal(12, form.Sprite[0].kolkadr.Length);
                Assert.Equal(3, form.kolact);
                // Index kolact is one past the count, so Act holds an extra entry that must share
                // Act[0]'s sprite.
                Assert.Equal(form.Act[0].sprID, form.Act[form.kolact].sprID);
                Assert.Equal(29, form.wmapX);
                Assert.Equal("Кметград", form.wmap[8, 20].desc);
                // With wmapX 29, (29 + 1) * 20 gives 600 pixels, which is 30 columns of 20 pixels.
                Assert.Equal(form.icons[10].Width, (form.wmapX + 1) * 20);
            }
        }

        // Главное меню: Настройки, каждое подменю и Назад; Выход закрывает окно.
        [Fact]
        public void MainMenuOpensOptionsSubMenusAndExitCloses()
        {
            // There is no using block, because the Exit click disposes the form, as the final
            // assert checks.
            var form = new Form1();
            form.Show();
            Form1.aTimer.Stop();
            form.mainscr_mousemove(60, 300);
            Assert.Equal(4, form.selit);
            form.mainscr_mouseclick(60, 300);
            // пункт подменю, его код, пункт "Назад", его код
            int[,] subs = { { 210, 6, 270, 33 }, { 240, 7, 300, 44 }, { 270, 8, 390, 27 } };
            for (int i = 0; i < 3; i++)
            {
                // Each row hovers an item and clicks it, then hovers that submenu's Back and
                // clicks it.
                form.mainscr_mousemove(60, subs[i, 0]);
                Assert.Equal(subs[i, 1], form.selit);
                form.mainscr_mouseclick(60, subs[i, 0]);
                form.mainscr_mousemove(60, subs[i, 2]);
                Assert.Equal(subs[i, 3], form.selit);
                form.mainscr_mouseclick(60, subs[i, 2]);
            }
            // y=300 now yields code 9 instead of 4; clicking it leads to the screen where y=330 is
            // Exit.
            form.mainscr_mousemove(60, 300);
            Assert.Equal(9, form.selit);
            form.mainscr_mouseclick(60, 300);
            form.mainscr_mousemove(60, 330);
            Assert.Equal(5, form.selit);
            form.mainscr_mouseclick(60, 330);
            Assert.True(form.IsDisposed);
        }
    }
}
