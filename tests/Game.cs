using System;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Client.Tests
{
    /// <summary>
    /// Запуск игры и управление ею так, как это делают окно и таймеры программы.
    /// </summary>
    static class Game
    {
        // Окно показывается как в Program.Main; таймер логики останавливается, время идёт через game_time.
        public static Form1 Start()
        {
            var form = new Form1();
            form.Show();
            Form1.aTimer.Stop();
            return form;
        }

        public static Form1 Open(string map, byte point = 1)
        {
            var form = Start();
            form.openmap(map, point);
            return form;
        }

        // Пункты меню (x = 60) по их высоте, по порядку.
        public static void MainMenu(Form1 form, params int[] ys)
        {
            foreach (int y in ys)
            {
                form.mainscr_mousemove(60, y);
                form.mainscr_mouseclick(60, y);
            }
        }

        public static T Get<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        public static bool Walking(Form1 form)
        {
            return Get<Bot.Tpath>(form, "curentpath").Solved;
        }

        // Центр клетки (строка, колонка) на экране при текущей камере.
        public static int X(Form1 form, int row, int col)
        {
            return (col - form.CameraX) * 64 + (row % 2) * 32;
        }

        public static int Y(Form1 form, int row, int col)
        {
            return (row - form.CameraY) / 2 * 32 + (row % 2) * 16;
        }

        public static void Click(Form1 form, int row, int col, MouseButtons button)
        {
            form.game_move(X(form, row, col), Y(form, row, col));
            form.game_click(button, X(form, row, col), Y(form, row, col));
        }

        // Пункт меню правой кнопки: 1 - левый верхний, 2 - правый верхний, 3 - левый нижний, 4 - правый нижний.
        public static void Menu(Form1 form, int row, int col, int item)
        {
            Click(form, row, col, MouseButtons.Right);
            int x = X(form, row, col) + (item % 2 == 1 ? -20 : 20);
            int y = Y(form, row, col) + (item <= 2 ? -20 : 20);
            form.game_move(x, y);
            form.game_click(MouseButtons.Left, x, y);
        }

        // Шаги логики до конца пути и ещё несколько, как тики aTimer.
        public static void Walk(Form1 form)
        {
            for (int i = 0; i < 400 && Walking(form); i++)
                form.game_time();
            form.game_time();
        }

        // Даёт поработать timer1 (перерисовка и скрипты триггеров) до выполнения условия.
        public static void Pump(Func<bool> done)
        {
            for (int i = 0; i < 100 && !done(); i++)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        // open показывает модальный Form2; act получает его, как только он показан, и закрывает, если тот ещё открыт.
        public static void WithSheet(Action open, Action<Form2> act)
        {
            Exception error = new Exception("Form2 не открылся");
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                var sheet = Application.OpenForms.OfType<Form2>().FirstOrDefault();
                if (sheet == null || !sheet.Visible) return;
                timer.Stop();
                error = null;
                try { act(sheet); }
                catch (Exception ex) { error = ex; }
                finally { if (sheet.Visible) sheet.Close(); }
            };
            timer.Start();
            open();
            timer.Dispose();
            if (error != null) ExceptionDispatchInfo.Capture(error).Throw();
        }

        public static void Call(object o, string method, params object[] args)
        {
            o.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, args);
        }

        public static void Press(Control c)
        {
            ((Button)c).PerformClick();
        }
    }
}
