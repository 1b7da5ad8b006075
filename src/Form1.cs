/*
 * Runs a tile-based isometric game in one form whose picture box shows one of three screens,
 * chosen by mainscr: the main menu (0), a map in play (1) and the world map (2). Paint, mouse-move
 * and mouse-click events of the picture box go to the paint, move and click methods of the current
 * screen, and aTimer's ticks go to the time methods of the menu and game screens; timer1 only
 * repaints and runs cell triggers. Form1_Load reads the text lines, icons, databases and world
 * map, and openmap fills the 512x512 layer grids (objects, items, sprites, actors) and compiles
 * the map's text script into 4-byte commands that RunScript executes. In play, the pointer sets
 * sel, hero_move asks pathfind for a waypoint list, and game_time walks the hero along it one tick
 * at a time and fires use and break scripts when he arrives.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Timers;
using System.IO;
using System.Text;

namespace Client
{
    public partial class Form1 : Form
    {
        
        /// <summary>
        /// One record of the object or item table read by loaddbs. pathfind and the click and
        /// cursor tests read transp: a cell can be walked on only when its object's and its item's
        /// transp both allow it, and Stuff[255].transp is set to 1 so an empty item layer never
        /// blocks.
        /// </summary>
        public struct TItem {//Объекты и предметы на карте
           public string desc;
           public string file;
           public byte itemheight;
           public byte transp;
           public Bitmap Bitmap;
        };
        
        /// <summary>
        /// One sprite sheet: each action is a row Height pixels tall and each frame a column Width
        /// pixels wide in bmp. kolkadr holds the frame count of every row; game_paint also uses
        /// that count as the index into tick, whose entry is the row's current frame.
        /// </summary>
        public struct SpriteInfo {  //Спрайты
           public string desc;
           public string file;
           public byte[] kolkadr;
           public byte actions;
           public byte Height;
           public byte Width;
           public Bitmap bmp;
        };
        
        /// <summary>
        /// One actor type read from Actors.db; the map's actor layer stores indexes into Act, and
        /// loaddbs appends the hero as one more entry copied from entry 0.
        /// </summary>
        public struct TAct {  //Актеры
                public string name;       //Имя
                public byte sprID;          //ID спрайта
                public byte flags;			  //ИИ, враждебный и конечно же живой
                public byte inventory;		//количество предметов
                public byte grupa;			//для стратегического ИИ
                public byte react;			//Реакция на действия игрока (от дружелюбного до полностью враждебного)
                /// <summary>
                /// ItemID and amount are parallel arrays of length inventory; loaddbs leaves both
                /// null when inventory is 0.
                /// </summary>
                public byte[] ItemID;		  //ID предмета из инвентаря
                public byte[] amount;			//количество
                public byte[] Stats;			//статистики
              }

        /// <summary>
        /// Flags for the interface and for the hero's pending task. game_click sets a task flag
        /// after calling hero_move, game_time polls wtat, wtus and wtidl, and clearflag resets the
        /// six task flags while leaving menu, contin and noSave alone.
        /// </summary>
        private struct Ttrigger{//Переменные триггера
              public bool noSave;
              public bool contin;
              public bool menu;
              public bool wtta;
              public bool wthe;
              public bool WaitingSteal;
              public bool wtus;
              public bool wtat;
              public bool wtidl;
        }

        /// <summary>
        /// A cell as column x and row y of the layer grids, or, for menu_cent, a point in
        /// picture-box pixels.
        /// </summary>
        private struct TSelec //координаты клетки или точки экрана
        {
              public int x;
              public int y;
        }
       
       /// <summary>
       /// Cell under the mouse, set by LocateCursor in map coordinates with the camera added; it
       /// can lie outside the map, so every user checks it against 0, mapX and mapY before
       /// indexing.
       /// </summary>
       TSelec sel = new TSelec();
       /// <summary>
       /// Pixel where the right click opened the ring menu; game_move picks menu_select by the
       /// pointer's quadrant around this point and game_paint draws the four icons around it.
       /// </summary>
       TSelec menu_cent = new TSelec();
       /// <summary>
       /// World-map cell under the pointer in 20-pixel steps, or -1,-1 when the pointer is off the
       /// map image.
       /// </summary>
       TSelec wsel = new TSelec();
       /// <summary>
       /// Target cell of a pending task; game_time runs that cell's script once the walk is over
       /// and the hero is within one index of it.
       /// </summary>
       TSelec taskcoord = new TSelec();
       /// <summary>
       /// Drives game_time and mainscr_time through OnTimedEvent. Its interval is 200 ms after
       /// openmap or a resume and 40 ms on the menu, and world_click reads the value back to tell
       /// whether a map is open.
       /// </summary>
       public static System.Timers.Timer aTimer;
       System.Drawing.Rectangle rect = new System.Drawing.Rectangle();
       /// <summary>
       /// Text box for the long messages of menu pages 9 and 91; mainscr_paint sets its width to
       /// the picture-box width minus 80 before drawing.
       /// </summary>
       System.Drawing.RectangleF rectF = new System.Drawing.RectangleF(50, 200, 688, 90);
       /// <summary>
       /// TickCount of the last edge scroll; all four edges share it, so a scroll in any direction
       /// holds back every other direction for scrolsens ms.
       /// </summary>
       private int t1;
       Ttrigger trigger;
       /// <summary>
       /// World-map cells as [row, column], filled from maps\world.wmap up to wmapY and wmapX.
       /// </summary>
       public TMap[,] wmap = new TMap[50, 90]; //Карта всего мира
       /// <summary>
       /// Objects (Item) and ground items (Stuff) share the record layout of Items.db; index 255 is
       /// kept for the empty cell, see loaddbs.
       /// </summary>
       public TItem[] Item = new TItem[256]; //макс число объектов на карте = 256
       public TItem[] Stuff = new TItem[256];//макс число предметов на карте = 256
       public SpriteInfo[] Sprite = new SpriteInfo[256]; //макс число спрайтов = 256
       public TAct[] Act = new TAct[256]; //макс число типов актеров = 256
       /// <summary>
       /// Hover code of the entry under the pointer, reset on every mouse move: 1 to 92 are
       /// main-menu entries, 101 the world-map exit and 201 to 203 the game panel buttons. Click
       /// handlers act on the last value, so a click does what the preceding move selected.
       /// </summary>
       public byte selit = 0;  //Для выбора пункта меню задний фон
       public Bitmap[] icons = new Bitmap[20]; //Иконки
       /// <summary>
       /// Main-menu page drawn by mainscr_paint; pages 0, 1, 2, 3, 4, 9 and 91 each have their own
       /// entries and hit boxes.
       /// </summary>
       byte scr = 0; //Тип задника
       byte mainscr = 0; //0-Меню, 1-Игра, 2 - Мир
       /// <summary>
       /// Width in pixels of the border strip that scrolls the map; scrolsens is the least time in
       /// ms between two scroll steps.
       /// </summary>
       public short otstup = 20; //отступ экрана для скрола карты
       public short scrolsens = 300;
       /// <summary>
       /// Map cell (row CameraY, column CameraX) drawn at the top-left of the picture box;
       /// LocateCursor adds these to the on-screen cell.
       /// </summary>
       public short CameraY = 0;//Смещение камеры по У
       public short CameraX = 0;//по Х
       /// <summary>
       /// Largest column and row index of the loaded map, not its size: openmap reads
       /// (mapY+1)*(mapX+1) values per layer and every bounds test uses &lt;=.
       /// </summary>
       public short mapX = 0;//ширина карты в блоках
       public short mapY = 0;
       /// <summary>
       /// Record counts read from the databases. game_paint draws nothing from a layer whose value
       /// is above kolstuff, kolspr or kolact, and draws the background for an object value above
       /// kolitems.
       /// </summary>
       public byte kolitems;
       public byte kolstuff;
       public byte kolspr;
       /// <summary>
       /// After loaddbs this is the hero's actor index, equal to the number of actors read, because
       /// the hero is appended after them; Bot's per-actor arrays have kolact+1 entries.
       /// </summary>
       public byte kolact;
       /// <summary>
       /// Shared by two screens: mainscr_time uses it as the rise or fall direction of the menu
       /// curves, and LocateCursor uses it to record that a corner colour of the mask was hit.
       /// </summary>
       bool flag1 = true;
       /// <summary>
       /// Interface strings, one per line of Rus.txt in file order; the screens index them by fixed
       /// numbers.
       /// </summary>
       public string[] textline = new string[512];
       /// <summary>
       /// Seeded with 100, so the random idle moments come in the same order on every run.
       /// </summary>
       System.Random rnd = new System.Random(100);
       /// <summary>
       /// Control-point offsets of the two menu curves, moved by mainscr_time.
       /// </summary>
       public int[] ticka = new int[2] { 100, 500 };
       /// <summary>
       /// The layer grids are indexed [row, column] and are 512x512 whatever the map size; clearmap
       /// sets every cell to 255, the empty value, before a map is read.
       /// </summary>
       public short[,] mapanakui = new short[512, 512];//Карта предметов
       /// <summary>
       /// 1 marks a cell whose object and item are drawn mirrored left to right; openmap takes it
       /// from the low bit of the object value in the map file.
       /// </summary>
       byte[,] rotatenakui = new byte[512, 512];//Зеркальные предметы
       public short[,] stuffnakui = new short[512, 512];//Карта вещей
       public short[,] sprnakui = new short[512, 512];//Карта спрайтов
       /// <summary>
       /// Actor layer; the hero appears in it as kolact, and game_time moves that entry from cell
       /// to cell as he walks.
       /// </summary>
       public short[,] actnakui = new short[512, 512];//Карта акторов
       /// <summary>
       /// One world-map cell read in Form1_Load; world_paint labels it with desc and picks its
       /// description line and marker from type.
       /// </summary>
       public struct TMap //Карта мира
       {
            public string desc;
            public string map;
            public byte type;
            public bool hide;
        };
       /// <summary>
       /// The hero's current walk. Solved stays true while waypoints are left; game_time clears it
       /// after the last one, and game_paint outlines the waypoints still ahead.
       /// </summary>
       private Bot.Tpath curentpath;
       public short menu_type; //0-пустая клетка; 1-на акторе; 2-на спрайте;
       /// <summary>
       /// 0 for none, 1 to 4 for the top-left, top-right, bottom-left and bottom-right icons of the
       /// ring menu.
       /// </summary>
       public short menu_select;
       /// <summary>
       /// Largest column and row index of the world map, read as bytes.
       /// </summary>
       public short wmapX;
       public short wmapY;

       /// <summary>
       /// Scratch bitmap: game_paint replaces it with a mirrored copy of a picture for each
       /// mirrored cell and disposes it after drawing.
       /// </summary>
       Bitmap uBitmap = new Bitmap(@"bmp/bkg.png"); //разворот изображения
       /// <summary>
       /// Colour mask of one 64x32 cell block; LocateCursor reads the pixel under the pointer to
       /// tell which of the five cells overlapping the block it is on.
       /// </summary>
       Bitmap dBitmap = new Bitmap(@"bmp/mask.png"); //битмап маски
       
       //Шрифты
       Font Arial16Font = new Font("Arial", 16);
       Font Arial16FontB = new Font("Arial", 16, System.Drawing.FontStyle.Bold);
       Font Arial12Font = new Font("Arial", 12);
       Font Arial12FontB = new Font("Arial", 12, System.Drawing.FontStyle.Bold);
       Font Arial10FontB = new Font("Arial", 10, System.Drawing.FontStyle.Bold);
       Font Arial8Font = new Font("Arial", 8);
       
       
       //Кисти
       SolidBrush brush_haki = new SolidBrush(Color.Khaki);
       SolidBrush Brush_DH = new SolidBrush(Color.DarkKhaki);
       SolidBrush t1Brush = new SolidBrush(Color.AliceBlue);
       SolidBrush t2Brush = new SolidBrush(Color.PowderBlue);
       SolidBrush blueBrush = new SolidBrush(Color.CornflowerBlue);
       SolidBrush TanBrush = new SolidBrush(Color.Tan);
       SolidBrush BlackBrush = new SolidBrush(Color.Black);
       
       //Перья
       Pen pen_DH = new Pen(Brushes.DarkKhaki); //Перо для выделения елементов
       Pen pen_Blue2 = new Pen(Color.Blue, 2); //Перо для мировой карты
       Pen pen = new System.Drawing.Pen(Color.Black); //Перо выделенной ячейки
       Pen pen_DG = new Pen(Color.DarkGreen); //Темно Зеленый
       Pen pen_Lime = new Pen(Color.LimeGreen, 2); //Для бегающих линий
       /// <summary>
       /// Colour made transparent in every loaded object, item and sprite bitmap.
       /// </summary>
       Color transp = Color.FromArgb(0, 4, 4, 4);
       /// <summary>
       /// tick[n] counts 0 to n-1 and is the current frame of every animation row with n frames;
       /// game_time advances entries 2 to 20, so tick[0] and tick[1] stay 0 and one-frame rows
       /// always show frame 0.
       /// </summary>
       byte[] tick = new byte[21]; //Время анимация спрайтов

        //Конструктор
        public Form1()
       {
           // The game data is loaded later, in Form1_Load.
           InitializeComponent();
       }
       public void TrigCheck()
        {

        }
       /// <summary>
       /// Executes a compiled script: par is read in 4-byte groups of opcode and three arguments,
       /// as openmap writes them, until the end of the array, a 0 opcode or a message test that
       /// stops it. Cell arguments come as row then column, so a line ChangeSprT(3,7),2 becomes {1,
       /// 3, 7, 2} and sets Bot.Sprites[3, 7].SpriteType to 2. Opcodes not handled below are
       /// skipped.
       /// </summary>
       public void RunScript(byte[] par) //параметры для скрипта
        {
            int d=0;
            // A null array means the cell has no script of that kind, and the call does nothing.
            if (par == null) //если параметров нет
              { 
               return; 
              }
            while (d < par.Length) //перебор всех параметров
             {
              // par[d] is the opcode and par[d+1] to par[d+3] its arguments.
              switch (par[d]) //Ищем обьект
               {
               // Opcode 0 ends the script; unwritten bytes of a block are 0, so a block declared
               // longer than its lines stops at the first unused slot.
               case 0:
                    return;
               // 1: sets the animation row (SpriteType) of the sprite at row par[d+1], column
               // par[d+2].
               case 1:
                    Bot.Sprites[par[d + 1], par[d + 2]].SpriteType = par[d + 3]; 
                    break;
               case 2:
                    // 2: sets the action row of actor index par[d+1]; ChangeActT lines compile to
                    // this.
                    Bot.actionT[par[d + 1]] = par[d + 2];
                    break;
               // 3 to 5 write a sprite, actor or item index straight into a layer cell; a value of
               // 255 empties the cell.
               case 3:
                    sprnakui[par[d + 1], par[d + 2]] = par[d + 3];
                    break;
               case 4:
                    actnakui[par[d + 1], par[d + 2]] = par[d + 3];
                    break;
               case 5:
                    stuffnakui[par[d + 1], par[d + 2]] = par[d + 3];
                    break;
               // 7: appends a stored message line to the log label.
               case 7:
                    label1.Text += WorldMap.mapline[par[d + 1]] + "\n";
                    break;
               // 13 and 14 test a sprite's breaked or used flag; when it is set they append the
               // message and end the script, so the commands after the test run only while the
               // flag is still clear.
               case 13:
                    if (Bot.Sprites[par[d + 1], par[d + 2]].breaked)
                     {
                      label1.Text += WorldMap.mapline[par[d + 3]] + "\n";
                      return;
                     }
                    break;
               case  14:
                    if (Bot.Sprites[par[d + 1], par[d + 2]].used)
                     {
                      label1.Text += WorldMap.mapline[par[d + 3]] + "\n";
                      return;
                     }
                    break;
               // 17: loads another map and enters it at point par[d+2]. openmap replaces
               // WorldMap.trig and moves the hero, so passed is set on the new map's trigger at
               // his start cell.
               case 17:
                    openmap(WorldMap.mapline[par[d + 1]], par[d+2]); 
                    WorldMap.trig[Bot.heropoint.Y, Bot.heropoint.X].passed = true;
                    break;
                 }//switch
              // Every command takes 4 bytes whatever its opcode.
              d = d + 4;
             }//while
        }
       /// <summary>
       /// True when the hero's cell differs from (x, y) by at most 1 in both column and row index,
       /// the same cell included. Example: hero at column 5, row 6 and target (6, 7) give
       /// differences -1 and -1, so the result is true.
       /// </summary>
       public bool IsHeroNear(int x, int y)
       {
           bool vozv = false;
           if (Bot.heropoint.X - x >= -1 && Bot.heropoint.X - x <= 1 && Bot.heropoint.Y - y >= -1 && Bot.heropoint.Y - y <= 1)
            {
             vozv = true;
            }
           return vozv;
       }
       /// <summary>
       /// Unpauses the game, switches to the game screen and shows the message panel; the aTimer
       /// interval stays as the caller set it.
       /// </summary>
       public void gamescr()//Переход в игру 
        {
            Bot.Pause = false;
            mainscr = 1;
            panel1.Visible = true;
        }
       /// <summary>
       /// Drops any pending task and the idle animation so the next task starts with no flags set.
       /// </summary>
       public void clearflag()//Сброс задачи 
       {
           trigger.wtat = false;
           trigger.wthe = false;
           trigger.WaitingSteal = false;
           trigger.wtta = false;
           trigger.wtus = false;
           trigger.wtidl = false;
       }
       /// <summary>
       /// Sends the hero to sel. The action row and step state are first cut back to a standing
       /// pose, since a new walk can start while he is walking or idling.
       /// </summary>
       public void hero_move()//Движение игрока 
        {
                // The +8 offset comes with game_time's first step, so a path found but not yet
                // started has none to remove.
                if (Bot.actionT[kolact] >= 8)
                 {
                  Bot.actionT[kolact] -= 8;
                 }
                // Rows 4 to 7 are the idle rows game_time switches to; taking 4 off gives the
                // standing row of the same direction.
                if (Bot.actionT[kolact] >= 4 && Bot.actionT[kolact] < 8)
                 {
                  Bot.actionT[kolact] -= 4;
                 }
                // Clearing wtidl here keeps game_time from finishing an idle cycle on a row that
                // was already reset.
                clearflag();
                curentpath.Solved = false;
                // actionN is the waypoint index while walking and the idle frame count while
                // idling; 0 makes the new walk start at its first waypoint, and Speed 0 makes the
                // next game_time tick begin a step.
                Bot.actionN[kolact] = 0;
                Bot.Speed[kolact] = 0;
                // When no path is found the result has Solved false, so the hero stays where he
                // is.
                curentpath = pathfind(Bot.heropoint.X, Bot.heropoint.Y, sel.x, sel.y);
        }
       /// <summary>
       /// Breadth-first wave search on the staggered cell grid from (x1, y1) to (x2, y2), each
       /// given as column then row. Wave numbers are written into mapp, then the path is traced
       /// back from the target through decreasing numbers. The result runs from waypoint[0], the
       /// start, to waypoint[points], each waypoint holding the direction of the step to the next
       /// one; Solved is false when no path exists.
       /// </summary>
       public Bot.Tpath pathfind(int x1, int y1, int x2, int y2) 
        {//Построение пути
            bool sol = false;
            short x0, y0;
            Bot.Tpath path;
            path.Solved = false;
            path.near = false;
            path.points = 0;
            // At most 40 waypoints, so a walk has at most 39 steps.
            path.waypoint = new Bot.TCoord[40]; //40 точек на путь
            int i, j, k;
            for (i = 0; i < 40; i++)
            {
                path.waypoint[i].X = 0;
                path.waypoint[i].Y = 0;
            }
            // Targets more than 15 columns or rows away are refused without searching.
            if (Math.Abs(x1 - x2) > 15) //Определяем расстояние в линеях
              { 
               return path; 
              }
            if (Math.Abs(y1 - y2) > 15)
              { 
               return path; 
              }
            // mapp holds each reached cell's wave number, and 0 means not reached.
            int[,] mapp = new int[mapY + 1, mapX + 1]; //Карта массив
            for (i = 0; i <= mapY; i++)
             {
              for (j = 0; j <= mapX; j++)
               { 
                mapp[i, j] = 0; 
               }//for j
             }//for i
            // The start cell is wave 1 and its neighbours get 2, so a cell's number is one more
            // than its step count from the start.
            mapp[y1, x1] = 1;
            int d = 0;
            // mind holds the smallest wave number at which the target was seen next to a reached
            // cell but was itself blocked. It lets the hero walk up to an occupied target, which
            // is how the use, talk and break actions reach their object. It starts at 40, so a
            // target first seen at wave 40, whose index would not fit the 40 waypoints, is not near.
            int mind = 40;
            // Each pass spreads wave d to wave d+1 over the whole map; the loop ends when the
            // target is reached or after 40 waves.
            while (!sol && d < 40)
             {
              d = d + 1;
              y0 = 0;
              // Rows are scanned in pairs: the first inner loop handles the even row y0, the
              // second the odd row y0+1. Even rows are drawn half a cell to the left, so an even
              // cell's four edge neighbours are (y-1,x-1), (y-1,x), (y+1,x) and (y+1,x-1), while
              // an odd cell's are (y-1,x), (y-1,x+1), (y+1,x) and (y+1,x+1).
              while ( y0<= mapY)//цикл по линиям
               {
                x0 = 0;
                  while (x0 <= mapX) //цикл по и колонкам
                   {
                    // Only cells reached in the last wave are expanded.
                    if (mapp[y0, x0] == d)//определяем номер точки маршрута
                     {
                      // Up-left neighbour of an even-row cell.
                      if ((x0 - 1 != -1) && (y0 - 1 != -1)) //Если есть выход на диагонали
                       {
                        // A neighbour is opened when the transp values of its object and item let
                        // it through, no sprite or actor stands on it (255 means empty) and it has
                        // no wave number yet. A target that fails this test still counts as near
                        // when it borders a wave-d cell, for the smallest such d.
                        if ((Item[mapanakui[y0 - 1, x0 - 1]].transp != 0) && (Stuff[stuffnakui[y0 - 1, x0 - 1]].transp != 0) && (sprnakui[y0 - 1, x0 - 1] == 255) && (actnakui[y0 - 1, x0 - 1] == 255) && (mapp[y0 - 1, x0 - 1] == 0))//и есть выход на соседа2
                         {
                          mapp[y0 - 1, x0 - 1] = d + 1; //Заносим номер точки в массив
                          if (((x0 - 1 == x2) && (y0 - 1 == y2)))  //Если достигли нужной нам точки
                           {
                            sol=true; //Выход из цикла
                           }
                         }
                        else
                            if ((x0 - 1 == x2) && (y0 - 1 == y2) && (d < mind))
                            {
                                path.near = true;
                                mind = d;
                            }
                       }
                      // Up-right neighbour.
                      if (y0 - 1 != -1)
                       {
                        if ((Item[mapanakui[y0 - 1, x0]].transp == 1) && (Stuff[stuffnakui[y0 - 1, x0]].transp == 1) && (sprnakui[y0 - 1, x0] == 255) && (actnakui[y0 - 1, x0] == 255) && (mapp[y0 - 1, x0] == 0))//и есть выход на соседа2
                         {
                          mapp[y0 - 1, x0] = d + 1;
                           if ((x0 == x2) && (y0 - 1 == y2))
                           {
                            sol = true;
                           }
                         }
                        else
                            if ((x0 == x2) && (y0 - 1 == y2) && (d < mind))
                            {
                                path.near = true;
                                mind = d;
                            }
                       }
                      // Down-right neighbour.
                      if (y0 + 1 <= mapY)
                       {
                        if ((Item[mapanakui[y0 + 1, x0]].transp == 1) && (Stuff[stuffnakui[y0 + 1, x0]].transp == 1) && (sprnakui[y0 + 1, x0] == 255) && (actnakui[y0 + 1, x0] == 255) && (mapp[y0 + 1, x0] == 0))
                         {
                          mapp[y0 + 1, x0] = d + 1;
                           if ((x0 == x2) && (y0 + 1 == y2))
                           {
                             sol = true;
                           }
                         }
                        else
                            if ((x0 == x2) && (y0 + 1 == y2) && (d < mind))
                            {
                                path.near = true;
                                mind = d;
                            }
                       }
                      // Down-left neighbour.
                      if (x0 - 1 != -1 && y0 + 1 <= mapY)
                       {
                        if ((Item[mapanakui[y0 + 1, x0 - 1]].transp != 0) && (Stuff[stuffnakui[y0 + 1, x0 - 1]].transp != 0) && (sprnakui[y0 + 1, x0 - 1] == 255) && (actnakui[y0 + 1, x0 - 1] == 255) && (mapp[y0 + 1, x0 - 1] == 0))//и есть выход на соседа2
                         {
                          mapp[y0 + 1, x0 - 1] = d + 1;
                           if ((x0 - 1 == x2) && (y0 + 1 == y2))
                           {
                             sol = true;
                           }
                         }
                        else
                            if ((x0 - 1 == x2) && (y0 + 1 == y2) && (d < mind))
                            {
                                path.near = true;
                                mind = d;
                            }
                       }
                     }//if mapp==d
                    x0 = (short)(x0 + 1);
                   }//while x0
                    x0 = 0;
                  // Second pass over the same pair: the cells of odd row y0+1 that carry wave d.
                  while (x0 <= mapX) //цикл по и колонкам
                   { 
                    if ((y0 + 1 <= mapY) && mapp[y0 + 1, x0] == d)
                     {
                      // The odd cell's up-left neighbour is (y0, x0) in the even row above.
                      if ((Item[mapanakui[y0, x0]].transp != 0) && (Stuff[stuffnakui[y0, x0]].transp != 0) && (sprnakui[y0, x0] == 255) && (actnakui[y0, x0] == 255) && (mapp[y0, x0] == 0))//и есть выход на соседа2
                       {
                        mapp[y0, x0] = d + 1;
                         if ((x0 == x2) && (y0 == y2))
                         {
                           sol = true;
                         }
                       }
                      else
                            if ((x0 == x2) && (y0 == y2) && (d < mind))
                            {
                                path.near = true;
                                mind = d;
                            }
                      // Up-right neighbour: (y0, x0+1).
                      if (x0 + 1 <= mapX)
                       {
                        if ((Item[mapanakui[y0, x0 + 1]].transp == 1) && (Stuff[stuffnakui[y0, x0 + 1]].transp == 1) && (sprnakui[y0, x0 + 1] == 255) && (actnakui[y0, x0 + 1] == 255) && (mapp[y0, x0 + 1] == 0))
                         {
                          mapp[y0, x0 + 1] = d + 1;
                           if ((x0 + 1 == x2) && (y0 == y2))
                           {
                             sol = true;
                           }
                         }
                        else
                            if ((x0 + 1 == x2) && (y0 == y2) && (d < mind))
                            {
                                path.near = true;
                                mind = d;
                            }
                       }
                      // Down-left neighbour: (y0+2, x0).
                      if (y0 + 2 <= mapY)
                       {
                        if ((Item[mapanakui[y0 + 2, x0]].transp == 1) && (Stuff[stuffnakui[y0 + 2, x0]].transp == 1) && (sprnakui[y0 + 2, x0] == 255) && (actnakui[y0 + 2, x0] == 255) && (mapp[y0 + 2, x0] == 0))
                         {
                          mapp[y0 + 2, x0] = d + 1;
                          if ((x0 == x2) && (y0 + 2 == y2))
                          {
                              sol = true;
                          }
                         }
                              else
                                  if ((x0 == x2) && (y0 + 2 == y2) && (d < mind))
                                  {
                                      path.near = true;
                                      mind = d;
                                  }
                       }
                      // Down-right neighbour: (y0+2, x0+1).
                      if ((x0 + 1 != -1) && (y0 + 2 <= mapY))
                       {
                        if ((Item[mapanakui[y0 + 2, x0 + 1]].transp != 0) && (Stuff[stuffnakui[y0 + 2, x0 + 1]].transp != 0) && (sprnakui[y0 + 2, x0 + 1] == 255) && (actnakui[y0 + 2, x0 + 1] == 255) && (mapp[y0 + 2, x0 + 1] == 0))//и есть выход на соседа2
                         {
                          mapp[y0 + 2, x0 + 1] = d + 1;
                           if ((x0 + 1 == x2) && (y0 + 2 == y2))
                           {
                             sol = true;
                           }
                         }
                        else
                          {
                              if ((x0 + 1 == x2) && (y0 + 2 == y2) && (d < mind))
                              {
                                  path.near = true;
                                  mind = d;
                              }
                          }
                       }
                     }//if
                    x0 = (short)(x0 + 1);
                   }//x0
                 // On to the next pair of rows.
                 y0 = (short)(y0 + 2);
               }//y0
             }//d
            // Without a near target, a search that did not reach the target within 40 waves
            // returns the empty path.
            if (!path.near)
             {
              if (!sol || d >= 40) 
               { 
                return path; 
               }
             }
              // Tracing back starts at the target; (j, i) is the column and row of the waypoint
              // whose predecessor is looked for next.
              i = y2; //координаты точки назначения
              j = x2;
              int l = 0;
            // When solved, the target holds wave number d, and points = d makes the last waypoint
            // index equal the target. When only adjacent, the target gets index mind, but points
            // stops at mind-1, so the hero halts next to the blocked cell. A target solved only at
            // wave 40 would need index 40, past the waypoints, so it takes the near path.
            if (sol && d < 40)
              {
                  l = d; //номер последней точки =кол-во точек
                  path.points = d; 
              }
            else
             { 
                  l = mind;
                  path.points = mind - 1; 
             }
              path.waypoint[l].X = x2; //сохраняем координаты точки назначения как 1-ю точку пути
              path.waypoint[l].Y = y2;
             // For k from the last index down to 1, the neighbour of waypoint k whose wave number
             // is k becomes waypoint k-1, ending at the start cell as waypoint 0. Example: start
             // wave 1, a middle cell 2 and the target 3 give d = 2, points = 2 and waypoints
             // start, middle, target.
             for (k = l; k >= 1; k--) //идем в обратном направлении
               {
                  y0 = 0;
                  // The row pairs are scanned to find the cell (j, i) and test its four neighbours
                  // by the same even and odd rules as the search.
                  while (y0 <= mapY) //цикл по линиям
                   {
                    x0 = 0;
                     while (x0 <= mapX) //цикл по и колонкам
                       {
                        if ((x0 == j) && (y0 == i)) //если точка = последней точке пути = точке назначения
                         {
                          // A predecessor up-left of the current cell means the step from it goes
                          // down-right, stored as angle 2. For both row kinds the angle on
                          // waypoint k-1 is the step to waypoint k: 0 down-left, 1 up-left, 2
                          // down-right and 3 up-right.
                          if ((x0 - 1 != -1) && (y0 - 1 != -1) && mapp[y0 - 1, x0 - 1] == k) // и номер текущий на карте = k (= номер последней точки) то это одна из точек пути с номером k-1
                           {
                            path.waypoint[k - 1].X = x0 - 1; //сохраняем координаты как k-ю точку пути
                            path.waypoint[k - 1].Y = y0 - 1;
                            path.waypoint[k - 1].angle = 2; //запоминаем направление
                            j = path.waypoint[k - 1].X; //теперь k-ая точка - актуальная, она же = последняя
                            i = path.waypoint[k - 1].Y;
                            break; //выходим из поиска индекс=-1
                           }
                          if ((y0 - 1 != -1) && mapp[y0 - 1, x0] == k)
                           {
                            path.waypoint[k - 1].X = x0;
                            path.waypoint[k - 1].Y = y0 - 1;
                            path.waypoint[k - 1].angle = 0;
                            j = path.waypoint[k - 1].X;
                            i = path.waypoint[k - 1].Y;
                            break; //выходим из поиска индекс=0
                           }
                          if ((y0 + 1 <= mapY) && mapp[y0 + 1, x0] == k)
                           {
                            path.waypoint[k - 1].X = x0;
                            path.waypoint[k - 1].Y = y0 + 1;
                            path.waypoint[k - 1].angle = 1;
                            j = path.waypoint[k - 1].X;
                            i = path.waypoint[k - 1].Y;
                            break; //выходим из поиска индекс=1
                           }
                          if ((x0 - 1 != -1) && (y0 + 1 <= mapY) && mapp[y0 + 1, x0 - 1] == k)
                           {
                            path.waypoint[k - 1].X = x0 - 1;
                            path.waypoint[k - 1].Y = y0 + 1;
                            path.waypoint[k - 1].angle = 3;
                            j = path.waypoint[k - 1].X;
                            i = path.waypoint[k - 1].Y;
                            break; //выходим из поиска индекс=1
                           }
                         } //первый if 
                         // The same four tests for a current cell in the odd row y0+1.
                         if ((x0 == j) && (y0 + 1 == i))
                         {
                           if (mapp[y0, x0] == k)
                           {
                             path.waypoint[k - 1].X = x0;
                             path.waypoint[k - 1].Y = y0;
                             path.waypoint[k - 1].angle = 2;
                             j = path.waypoint[k - 1].X;
                             i = path.waypoint[k - 1].Y;
                             break;
                           }
                           if ((x0 + 1 <= mapX) && mapp[y0, x0 + 1] == k)
                           {
                             path.waypoint[k - 1].X = x0 + 1;
                             path.waypoint[k - 1].Y = y0;
                             path.waypoint[k - 1].angle = 0;
                             j = path.waypoint[k - 1].X;
                             i = path.waypoint[k - 1].Y;
                             break;
                           }
                           if ((y0 + 2 <= mapY) && mapp[y0 + 2, x0] == k)
                           {
                             path.waypoint[k - 1].X = x0;
                             path.waypoint[k - 1].Y = y0 + 2;
                             path.waypoint[k - 1].angle = 3;
                             j = path.waypoint[k - 1].X;
                             i = path.waypoint[k - 1].Y;
                             break;
                           }
                           if ((x0 + 1 != -1) && (y0 + 2 <= mapY) && mapp[y0 + 2, x0 + 1] == k)
                           {
                             path.waypoint[k - 1].X = x0 + 1;
                             path.waypoint[k - 1].Y = y0 + 2;
                             path.waypoint[k - 1].angle = 1;
                             j = path.waypoint[k - 1].X;
                             i = path.waypoint[k - 1].Y;
                             break;
                           }
                         }
                        x0 = (short)(x0 + 1);
                      }
                    y0 = (short)(y0 + 2);
                   }
               } //for k
              // Gives waypoint l the direction of the step into it. On a reached target that is
              // the direction the hero keeps when he stops; on a near path he stops at waypoint
              // l-1, whose angle already points at the blocked target.
              path.waypoint[l].angle = path.waypoint[l - 1].angle; //Последнее направление - последняя точка
              path.Solved = true;
              return path;
        }//pathfind
       /// <summary>
       /// Loads a map and its script and enters play. The binary map file holds a 25-byte name, the
       /// largest column and row index and four full layers of 16-bit values; the script of the
       /// same base name in the script folder places the hero and camera for entry point pt (1 or
       /// 2) and compiles the command blocks of sprites and triggers. The hero is then put into the
       /// actor layer and the game screen is shown.
       /// </summary>
       public void openmap(string filename, byte pt) //filename - полное имя файла с заголовочкм, pt- старт-1 или 
        {
            FileInfo f;
            short x1, y1, l;
            short q, offset = 0, col = 0, row = 0;
            short j, k, i1;
            byte b1, b2, b3, code;
            byte komanda1 = 0;
            byte iL = 0; //Линия текстового скрипта
            string strline=null;
            string komanda, value, args;
            byte[] c = new byte[1];
            byte[] namaeva = new byte[25];
            // The camera goes to the top-left corner unless the script sets camXY for this entry
            // point.
            CameraX = 0; CameraY = 0;
            if ((f = new System.IO.FileInfo(filename)) != null)
                {
                    // 200 ms is the game-speed interval, and world_click later reads this value to
                    // know a map is loaded.
                    aTimer.Interval = 200;
                    // Running clearmap before reading leaves cells past the new map's edge empty
                    // (255) instead of holding values from the previous map.
                    clearmap(); //очищаем карты (неисп предметы) ибо 512*512 будет
                    using (BinaryReader br = new BinaryReader(f.OpenRead()))
                    {
                        namaeva = br.ReadBytes(25);
                        // The name bytes are converted from the system's default code page to
                        // UTF-16 before decoding.
                        namaeva = Encoding.Convert(Encoding.Default, Encoding.Unicode, namaeva);
                        WorldMap.namaeva = Encoding.Unicode.GetString(namaeva);
                        mapX = br.ReadInt16();
                        mapY = br.ReadInt16(); //читаем размеры карты mapY mapX из файла
                        for (y1 = 0; y1 <= mapY; y1 = (short)(y1 + 1))
                        {
                            for (x1 = 0; x1 <= mapX; x1 = (short)(x1 + 1))
                            {
                                // Object layer value: bit 0 is the mirror flag and the rest the
                                // object index, so 7 gives object 3 drawn mirrored.
                                l = br.ReadInt16();
                                rotatenakui[y1, x1] = Convert.ToByte(l & 1);
                                mapanakui[y1, x1] = Convert.ToInt16(l >> 1);
                            } //for x1
                        } // for y1
                        // The item, sprite and actor layers follow, each (mapY+1)*(mapX+1) values
                        // in row order.
                        for (y1 = 0; y1 <= mapY; y1 = (short)(y1 + 1))
                        {
                            for (x1 = 0; x1 <= mapX; x1 = (short)(x1 + 1))
                            {
                                stuffnakui[y1, x1] = br.ReadInt16();
                            }
                        }
                        for (y1 = 0; y1 <= mapY; y1 = (short)(y1 + 1))
                        {
                            for (x1 = 0; x1 <= mapX; x1 = (short)(x1 + 1))
                            {
                                sprnakui[y1, x1] = br.ReadInt16();
                            }
                        }
                        for (y1 = 0; y1 <= mapY; y1 = (short)(y1 + 1))
                        {
                            for (x1 = 0; x1 <= mapX; x1 = (short)(x1 + 1))
                            {
                                actnakui[y1, x1] = br.ReadInt16();
                            }
                        }
                        br.Close();
                    } //using
                }
            else
                {
                MessageBox.Show("ERROR LOADING MAP!");  //В случае ошибки закрываемся и выводим сообщение
                Close();
                }
            //Считывание скрипта (файла scr)
            Bot.Sprites = new Bot.Sprite[mapY + 1, mapX + 1]; //Заполняем координаты
            WorldMap.trig = new WorldMap.TTrig[mapY + 1, mapX + 1];
            // The script name is the map file name after the last backslash without its
            // 4-character extension: for maps\mapa.map, l = 4 and j = 13 - 4 - 5 = 4, giving
            // script\mapa.txt.
            l = (short)filename.LastIndexOf("\\");
            j = (short)(filename.Length - l - 5);
            strline = filename.Substring(l + 1, j)+".txt";
            using (StreamReader txt = File.OpenText(@"script\"+strline))
            {
                // Each line is either key=value, which sets a value or opens a command block, or
                // Command(args) with a trailing value, which appends one 4-byte command to the
                // open block.
                while (txt.Peek() >= 0)
                    {
                        strline = txt.ReadLine();
                        // j and k are -1 when the line has no '=' or '(' and 0 when it starts with
                        // one; both cases fail the > 0 tests below.
                        j = (short)strline.IndexOf('=');
                        k = (short)strline.IndexOf('(');
                        if (j > 0) //=
                        {
                            komanda = strline.Substring(0, j);
                            
                            // HeroPoint values are written row;column, while camXY values are
                            // column;row.
                            if (komanda == "HeroPoint1" && pt==1) 
                                {
                                    value = strline.Substring(j + 1);
                                    i1 = (short)value.IndexOf(';');
                                    Bot.heropoint.Y = Convert.ToInt16(value.Substring(0, i1));
                                    Bot.heropoint.X = Convert.ToInt16(value.Substring(i1 + 1));
                                }
                           if (komanda == "HeroPoint2" && pt == 2)
                           {
                               value = strline.Substring(j + 1);
                               i1 = (short)value.IndexOf(';');
                               Bot.heropoint.Y = Convert.ToInt16(value.Substring(0, i1));
                               Bot.heropoint.X = Convert.ToInt16(value.Substring(i1 + 1));
                           }
                            // HeroAngle sets the hero's action row, the sprite row game_paint
                            // draws him with.
                            if (komanda == "HeroAngle1" && pt==1) //hero angle
                                {
                                 Bot.actionT[kolact] = Convert.ToInt16(strline.Substring(j + 1));
                                }
                            if (komanda == "HeroAngle2" && pt == 2) //hero angle
                              {
                                  Bot.actionT[kolact] = Convert.ToInt16(strline.Substring(j + 1));
                              }
                            if (komanda == "camXY1" && pt==1) 
                                {
                                    value = strline.Substring(j + 1);
                                    i1 = (short)value.IndexOf(';');
                                    CameraX = Convert.ToInt16(value.Substring(0, i1));
                                    CameraY = Convert.ToInt16(value.Substring(i1 + 1));
                                }
                            if (komanda == "camXY2" && pt == 2)
                            {
                                value = strline.Substring(j + 1);
                                i1 = (short)value.IndexOf(';');
                                CameraX = Convert.ToInt16(value.Substring(0, i1));
                                CameraY = Convert.ToInt16(value.Substring(i1 + 1));
                            }
                            // Sprite= and Trigger= both set the current target cell as row;column
                            // in row;col. Every following OnIdle/OnUse/OnInfo/OnBreak/OnMove refers
                            // to that cell until the next Sprite= or Trigger= line.
                            if (komanda == "Sprite")
                                {
                                    value = strline.Substring(j + 1);
                                    i1 = (short)value.IndexOf(';');
                                    row = Convert.ToInt16(value.Substring(0, i1));
                                    col = Convert.ToInt16(value.Substring(i1 + 1));
                                }
                            if (komanda == "Trigger")
                                {
                                    value = strline.Substring(j + 1);
                                    i1 = (short)value.IndexOf(';');
                                    row = Convert.ToInt16(value.Substring(0, i1));
                                    col = Convert.ToInt16(value.Substring(i1 + 1));
                                }
                            // OnIdle sets the animation row of the current sprite cell.
                            if ((komanda == "OnIdle"))
                                {
                                    Bot.Sprites[row, col].SpriteType = Convert.ToInt16(strline.Substring(j + 1));
                                }
                            if (komanda == "OnUse")
                                {
                                    // komanda1 chooses which byte array the following command
                                    // lines are copied into, and offset is the write position
                                    // within it, reset to 0 for every new block.
                                    komanda1 = 1; offset = 0;
                                    // The number after = is the count of command lines in the
                                    // block, and four bytes are reserved for each; fewer lines
                                    // leave zero bytes that RunScript reads as opcode 0.
                                    Bot.Sprites[row, col].use = new byte[Convert.ToInt16(strline.Substring(j + 1)) * 4]; //Кол-во строк скрипта
                                }
                            if (komanda == "OnInfo")
                                {
                                    komanda1 = 2; offset = 0;
                                    Bot.Sprites[row, col].info = new byte[Convert.ToInt16(strline.Substring(j + 1)) * 4];
                                }
                            if (komanda == "OnBreak")
                                {
                                    komanda1 = 3; offset = 0;
                                    Bot.Sprites[row, col].attak = new byte[Convert.ToInt16(strline.Substring(j + 1)) * 4];
                                }
                            // OnMove also enables the cell's trigger; timer1_Tick runs this block
                            // when Bot.runTrig is raised while the hero is on the cell.
                            if ((komanda == "OnMove"))
                                {
                                    komanda1 = 11; offset = 0;
                                    WorldMap.trig[row, col].pass = new byte[Convert.ToInt16(strline.Substring(j + 1)) * 4];
                                    WorldMap.trig[row, col].enable = true;
                                }
                        }//j>0 =
                        // Command lines: the name runs up to '(', the arguments up to the first
                        // ')', and one character after ')' is skipped before the last value.
                        // Example: ChangeActT(3),1 gives value "3),1", i1 = 1, b2 = 3 and b3 = 1,
                        // compiled to {2, 3, 1, 0}.
                        if (k > 0) // (
                         {
                             komanda = strline.Substring(0, k);
                             value = strline.Substring(k + 1);
                             i1 = (short)value.IndexOf(')');
                             if (komanda == "ChangeActT")
                                {
                                 b2 = Convert.ToByte(value.Substring(0, i1));
                                 b3 = Convert.ToByte(value.Substring(i1 + 2));
                                 c = new byte[4] { 2, b2, b3, 0 };
                                }
                             // These commands take row,column in the parentheses and the new value
                             // after them; ChangeSprnakui(4,9),255 compiles to {3, 4, 9, 255},
                             // which empties the sprite layer at row 4, column 9.
                             if (komanda == "ChangeSprT" || komanda == "ChangeSprnakui" || komanda == "ChangeActnakui" || komanda == "ChangeStuffnakui")
                                {
                                 args = value.Substring(0, i1);
                                 q = (short)args.IndexOf(',');
                                 b1 = Convert.ToByte(args.Substring(0, q));
                                 b2 = Convert.ToByte(args.Substring(q + 1));
                                 b3 = Convert.ToByte(value.Substring(i1 + 2));
                                 if (komanda == "ChangeSprT")
                                     code = 1;
                                 else if (komanda == "ChangeSprnakui")
                                     code = 3;
                                 else if (komanda == "ChangeActnakui")
                                     code = 4;
                                 else
                                     code = 5;
                                 c = new byte[4] { code, b1, b2, b3 };
                                }
                            // The message text ends at the first ')'. It is stored in
                            // WorldMap.mapline under iL, a running index shared by all blocks of
                            // the file that restarts at 0 for each map, and the command keeps only
                            // that index.
                            if (komanda == "Messaga") //Выводит сообщение
                                {
                                    args = value.Substring(0, i1);
                                    WorldMap.mapline[iL] = args;
                                    c = new byte[4] { 7, iL, 0, 0 };
                                    iL++;
                                }
                            // The sprite to test is given as row,column in the parentheses and the
                            // message follows the separator; it compiles to opcode 13 or 14 with
                            // the message index.
                            if (komanda == "IfBreakMsg" || komanda == "IfUseMsg")
                                {
                                 args = value.Substring(0, i1);
                                 q = (short)args.IndexOf(',');
                                 b1 = Convert.ToByte(args.Substring(0, q));
                                 b2 = Convert.ToByte(args.Substring(q + 1));
                                 WorldMap.mapline[iL] = value.Substring(i1 + 2);
                                 if (komanda == "IfBreakMsg")
                                     code = 13;
                                 else
                                     code = 14;
                                 c = new byte[4] { code, b1, b2, iL };
                                 iL++;
                                }
                            // ChangeMap takes the map file in the parentheses and the entry point
                            // after them; the file name is stored in mapline like a message.
                            if (komanda == "ChangeMap")
                                {
                                 args = value.Substring(0, i1);
                                 WorldMap.mapline[iL] = args;
                                 b3 = Convert.ToByte(value.Substring(i1 + 2));
                                 c = new byte[4] { 17, iL, b3, 0 };
                                 iL++;
                                }
                            // komanda1 is still 0 before the first block key, so commands above
                            // any OnUse, OnInfo, OnBreak or OnMove line are parsed but not stored.
                            if (komanda1 == 1) //запись команды
                                {
                                System.Array.Copy(c, 0, Bot.Sprites[row, col].use, offset, 4);
                                }
                            if (komanda1 == 2)
                                {
                                System.Array.Copy(c, 0, Bot.Sprites[row, col].info, offset, 4);
                                }
                           if (komanda1 == 3)
                                {
                                System.Array.Copy(c, 0, Bot.Sprites[row, col].attak, offset, 4);
                                }
                           if (komanda1 == 11)
                                {
                                System.Array.Copy(c, 0, WorldMap.trig[row, col].pass, offset, 4);
                                }
                           // Each command line moves the write position on by one 4-byte slot.
                           offset = (short)(offset + 4);
                          }//If
                        }//Цикл по строкам скрипта
                    }//using
                // The hero enters the actor layer only after the script is read, so HeroPoint
                // decides his cell.
                actnakui[Bot.heropoint.Y, Bot.heropoint.X] = kolact;
                curentpath.Solved = false;
		        label1.ResetText();
		        // gamescr switches to the game screen and unpauses; the refresh draws the new map
		        // at once.
		        gamescr();
		        pictureBox1.Refresh(); //Перерисовка формы
            }
         /// <summary>
         /// Resets all 512x512 cells: 255, the empty value, in the object, item, sprite and actor
         /// layers and 0, not mirrored, in the mirror layer. An empty object cell draws as
         /// background and blocks walking, an empty item cell blocks nothing.
         /// </summary>
         public void clearmap()
        {
            short x, y;
            for (x = 0; x < 512; x++) 
             {
              for (y = 0; y < 512; y++) 
               {
                 mapanakui[x, y] = 255;
               }
             }
            for (x = 0; x < 512; x++)
             {
              for (y = 0; y < 512; y++) 
               {
                 stuffnakui[x, y] = 255;
               }
             }
            for (x = 0; x < 512; x++) 
             { 
              for (y = 0; y < 512; y++) 
               {
                 rotatenakui[x, y] = 0;
               }
             }
            for (x = 0; x < 512; x++) 
             { 
              for (y = 0; y < 512; y++) 
               {
                 sprnakui[x, y] = 255;
               }
             }
            for (x = 0; x < 512; x++) 
             { 
              for (y = 0; y < 512; y++) 
               {
                 actnakui[x, y] = 255;
               }
             }
        }
       /// <summary>
       /// Finds the map cell under the picture-box point (X, Y) and stores it in sel. The screen is
       /// cut into 64x32 blocks, each the bounding box of one even-row cell, and the pointer's
       /// place inside the block is looked up in the colour mask to tell whether it is in that
       /// cell's diamond or in one of the four corner triangles that belong to the odd-row cells
       /// around it.
       /// </summary>
       public void LocateCursor(int X, int Y) //Позиция курсора
            {
                // flag1 turns true when a corner colour is hit; otherwise the block's own even-row
                // cell is chosen.
                flag1 = false;
                double istx, isty; //istx, isty - смещение мыши относительно блока 64x32
                int B, A; //B, А - колонка и строка
                int Bx = 64;
                int By = 32;
                // The half-cell shift makes block (A, B) cover exactly the box where game_paint
                // draws even-row cell B of screen row A, 32 px left and 16 px above the grid.
                X = X + 32;
                Y = Y + 16;
                // B is the block column and A the screen row. Example: pointer (64, 32) becomes
                // (96, 48), so B = 1, A = 1, istx = 32 and isty = 16; if the mask pixel there
                // matches no corner colour, sel becomes row 2 + CameraY, column 1 + CameraX.
                B = X / Bx;
                A = Y / By;
                istx = Bx * WorldMap.FractionalPart(X * 1.0 / Bx);
                isty = By * WorldMap.FractionalPart(Y * 1.0 / By); //остатки от деления мышиных координат на Bx и By
                Color pix;
                // Convert.ToInt32 rounds the fractional offsets to the nearest pixel.
                pix = dBitmap.GetPixel(Convert.ToInt32(istx), Convert.ToInt32(isty)); //цвет маски под курсором
                // Red: odd row above (2A-1 plus CameraY), column B-1.
                if (pix == Color.FromArgb(255, 255, 0, 0))
                 {
                  flag1 = true;
                  A = A - 1; B = B - 1;
                  sel.y = A * 2 + 1 + CameraY;
                  sel.x = B + CameraX;
                 }
                // Blue: odd row above, column B.
                if (pix == Color.FromArgb(255, 0, 0, 255))
                 {
                  flag1 = true;
                  A = A - 1;
                  sel.y = A * 2 + 1 + CameraY;
                  sel.x = B + CameraX;
                 }
                // Green: odd row below (2A+1 plus CameraY), column B.
                if (pix == Color.FromArgb(255, 0, 255, 0))
                 {
                  flag1 = true;
                  sel.y = A * 2 + 1 + CameraY;
                  sel.x = B + CameraX;
                 }
                // Yellow: odd row below, column B-1.
                if (pix == Color.FromArgb(255, 255, 255, 0))
                 {
                  flag1 = true;
                  B = B - 1;
                  sel.y = A * 2 + 1 + CameraY;
                  sel.x = B + CameraX;
                 }
                // No corner colour: the block's own even-row cell, row 2A plus CameraY.
                if (!flag1)
                 {
                  sel.y = A * 2 + CameraY;
                  sel.x = B + CameraX;
                 }
            }
        /// <summary>
        /// Reads the three binary databases from the working folder. Strings are fixed 30-byte
        /// fields in the default code page, padded with zero characters that Trim removes, and each
        /// object, item and sprite loads its bitmap from the file name in its record. Fields have
        /// no separators, so the reads must follow the file layout exactly.
        /// </summary>
        public void loaddbs() //Загрузка баз данных
            {
                short i;
                int q;
                byte[] itembmp = new byte[30];
                byte[] itemtext = new byte[30];
                // Items.db holds the object records and then the item records, each list led by a
                // one-byte count; a record is file name, height byte, description and transp byte.
                FileInfo fileInf = new FileInfo("Items.db");
                using (BinaryReader br = new BinaryReader(fileInf.OpenRead()))
                {
                    kolitems = br.ReadByte();
                    for (i = 0; i < kolitems; i++)
                    {
                        itembmp = br.ReadBytes(30);
                        itembmp = Encoding.Convert (Encoding.Default,Encoding.Unicode,itembmp);
                        Item[i].file = Encoding.Unicode.GetString(itembmp).Trim('\0');
                        Item[i].itemheight = br.ReadByte();
                        itemtext = br.ReadBytes(30);
                        itemtext = Encoding.Convert(Encoding.Default, Encoding.Unicode, itemtext);
                        Item[i].desc = Encoding.Unicode.GetString(itemtext).Trim('\0');
                        Item[i].transp = br.ReadByte();
                        // The picture path in the record is resolved against the working folder.
                        Item[i].Bitmap = new Bitmap(Item[i].file);
                        Item[i].Bitmap.MakeTransparent(transp);
                    }
                    kolstuff = br.ReadByte();
                    for (i = 0; i < kolstuff; i++)
                    {
                        itembmp = br.ReadBytes(30);
                        itembmp = Encoding.Convert(Encoding.Default, Encoding.Unicode, itembmp);
                        Stuff[i].file = Encoding.Unicode.GetString(itembmp).Trim('\0');
                        Stuff[i].itemheight = br.ReadByte();
                        itemtext = br.ReadBytes(30);
                        itemtext = Encoding.Convert(Encoding.Default, Encoding.Unicode, itemtext);
                        Stuff[i].desc = Encoding.Unicode.GetString(itemtext).Trim('\0');
                        Stuff[i].transp = br.ReadByte();
                        Stuff[i].Bitmap = new Bitmap(Stuff[i].file);
                        Stuff[i].Bitmap.MakeTransparent(transp);
                    }
                    br.Close();
                    // Entry 255 is the empty cell: its object picture is the background drawn
                    // outside the map, and its transp keeps the default 0, so an empty object cell
                    // can't be walked on. Stuff[255].transp = 1 lets cells with no item pass.
                    Item[255].file = "bmp\\bkg.png";
                    Item[255].Bitmap = new Bitmap("bmp/bkg.png");
                    Item[255].Bitmap.MakeTransparent(transp);
                    Stuff[255].transp = 1;
                }
                // Sprites.db: a count, then for each sprite description, file name, action count,
                // frame width, frame height and one frame count per action.
                fileInf = new FileInfo("Sprites.db");
                using (BinaryReader br = new BinaryReader(fileInf.OpenRead()))
                {
                        kolspr = br.ReadByte();
                        for (i = 0; i < kolspr; i++)
                        {
                            itemtext = br.ReadBytes(30);
                            itemtext = Encoding.Convert(Encoding.Default, Encoding.Unicode, itemtext);
                            Sprite[i].desc = Encoding.Unicode.GetString(itemtext).Trim('\0');
                            itembmp = br.ReadBytes(30);
                            itembmp = Encoding.Convert(Encoding.Default, Encoding.Unicode, itembmp);
                            Sprite[i].file = Encoding.Unicode.GetString(itembmp).Trim('\0');
                            Sprite[i].actions = br.ReadByte();
                            Sprite[i].Width = br.ReadByte();
                            Sprite[i].Height = br.ReadByte();
                            Sprite[i].kolkadr = new byte[Sprite[i].actions];
                            for (q = 0; q < Sprite[i].actions; q++)
                                Sprite[i].kolkadr[q] = br.ReadByte();
                            Sprite[i].bmp = new Bitmap(Sprite[i].file);
                            Sprite[i].bmp.MakeTransparent(transp);
                        }
                        br.Close();
                }
                // Actors.db: a count, then for each actor name, sprite index, flags, group and
                // reaction bytes, 10 stat bytes, item count and that many item and amount byte
                // pairs.
                fileInf = new FileInfo("Actors.db");
                using (BinaryReader br = new BinaryReader(fileInf.OpenRead()))
                {
                       kolact = br.ReadByte();
                       for (i = 0; i < kolact; i++)
                        {
                            itembmp = br.ReadBytes(30);
                            itembmp = Encoding.Convert(Encoding.Default, Encoding.Unicode, itembmp);
                            Act[i].name = Encoding.Unicode.GetString(itembmp).Trim('\0');
                            Act[i].sprID = br.ReadByte();
                            Act[i].flags = br.ReadByte();
                            Act[i].grupa = br.ReadByte();
                            Act[i].react = br.ReadByte();
                            Act[i].Stats = br.ReadBytes(10);
                            Act[i].inventory = br.ReadByte();
                            if (Act[i].inventory > 0)
                             {
                                 Act[i].ItemID = new byte[Act[i].inventory];
                                 Act[i].amount = new byte[Act[i].inventory];
                                 for (q = 0; q < Act[i].inventory; q++)
                                 {
                                     Act[i].ItemID[q] = br.ReadByte();
                                     Act[i].amount[q] = br.ReadByte();
                                 }
                                }
                          }
                        // The hero is appended as one more actor copied from actor 0; as a struct
                        // copy, its Stats, ItemID and amount refer to actor 0's arrays. Example: 3
                        // actors read give hero index 3 and Bot arrays of length 4.
                        kolact++; //Создаем актора игрока как копию нулевого
                        Act[kolact] = Act[0];
                        // Per-actor animation and movement state, one slot per loaded actor plus
                        // the hero.
                        Bot.actionN = new short[kolact + 1];
                        Bot.actionT = new short[kolact + 1];
                        Bot.Speed = new short[kolact + 1];
                        Bot.tabX = new short[kolact + 1];
                        Bot.tabY = new short[kolact + 1];
                        br.Close();
                }
             }//procloaddbs
       /// <summary>
       /// Handles a click on the game screen. With the ring menu open the click only carries out
       /// the highlighted choice and closes the menu; otherwise a right click on a map cell opens
       /// the menu, a click on a panel button acts on selit, and a left click on a walkable cell
       /// walks the hero there.
       /// </summary>
       public void game_click(MouseButtons button, int X, int Y)//Нажатия на игровом экране
        {
            if (trigger.menu)
             {
              // Empty cell: the top-left choice walks there, the top-right one prints what lies on
              // the cell.
              if (menu_type == 0)
               {
                if (menu_select == 1)
                  {
                    hero_move();
                  }
                if (menu_select == 2)
                 {
                  clearflag();
                  label1.Text += "Вы видите: " + Item[mapanakui[sel.y, sel.x]].desc;
                  // An item is named only when the item layer holds a real index; 255 is empty.
                  if (stuffnakui[sel.y, sel.x] >= 0 && stuffnakui[sel.y, sel.x] != 255)
                    {
                     label1.Text += " и " + Stuff[stuffnakui[sel.y, sel.x]].desc + "\n";
                    }
                   else
                    {
                     label1.Text += "\n";
                    }
                 }
               }//0
              // Actor: the top-left, bottom-left and bottom-right choices each walk toward the
              // actor and record a task flag and its target cell.
              if (menu_type == 1)
               {
                if (menu_select == 1)
                 {
                  hero_move();
                  // The flag is set after hero_move because hero_move clears every task flag
                  // first.
                  trigger.wtta = true;
                  taskcoord.x = sel.x;
                  taskcoord.y = sel.y;
                 }
                if (menu_select == 3)
                 {
                  hero_move();
                  trigger.wthe = true;
                  taskcoord.x = sel.x;
                  taskcoord.y = sel.y;
                 }
                if (menu_select == 4)
                 {
                  hero_move();
                  trigger.WaitingSteal = true;
                  taskcoord.x = sel.x;
                  taskcoord.y = sel.y;
                 }
               }
              // Sprite: the top-left and bottom-left choices walk there and leave wtus or wtat for
              // game_time, which runs the use or attak block on arrival; the top-right choice runs
              // the info block at once without moving.
              if (menu_type == 2)
               {
                if (menu_select == 1)
                 {
                  hero_move();
                  trigger.wtus = true;
                  taskcoord.x = sel.x;
                  taskcoord.y = sel.y;
                 }
                if (menu_select == 2)
                 {
                  clearflag();
                  taskcoord.x = sel.x;
                  taskcoord.y = sel.y;
                  RunScript(Bot.Sprites[taskcoord.y, taskcoord.x].info);
                 }
                if (menu_select == 3)
                 {
                  hero_move();
                  trigger.wtat = true;
                  taskcoord.x = sel.x;
                  taskcoord.y = sel.y;
                 }
                }//2
              // Any click, even away from the icons, closes the menu.
              trigger.menu = false;
              return;
             }
            // A right click inside the map bounds and above the 215-pixel panel opens the menu at
            // the pointer.
            if ((sel.x >= 0) && (sel.y >= 0) && (sel.x <= mapX) && (sel.y <= mapY) && (Y < pictureBox1.Height - 215) && (button == MouseButtons.Right)) //Если в игровом поле карты
             {
              trigger.menu = true;
              menu_cent.x = X; menu_cent.y = Y;
              menu_type = 0;
              // A sprite takes precedence over an actor on the same cell.
              if (actnakui[sel.y, sel.x] != 255)
               { menu_type = 1; }
              if (sprnakui[sel.y, sel.x] != 255)
               { menu_type = 2; }
              menu_select = 1;
              return;
            }
            // Panel buttons, with selit set by game_move; 201 pauses the game and shows Form2
            // modally.
            if (selit == 201)
              {
                Bot.Pause = true;
                Form2 secondForm = new Form2();
                secondForm.StartPosition = FormStartPosition.CenterParent;
                secondForm.Owner = this;
                secondForm.ShowInTaskbar = false;
                secondForm.ShowDialog(this);
                secondForm.Dispose();
              }
            // 202 pauses and shows the world map; aTimer stays at 200 ms, so world_click returns
            // to the game.
            if (selit == 202)
              {
                Bot.Pause = true;
                panel1.Visible = false;
                mainscr = 2;
                pictureBox1.Refresh();
              }
            // 203 leaves for the main menu the same way Escape does: contin lets the next Escape
            // resume, and the menu page goes back to 0 unless page 2 was open.
            if (selit == 203)
            {
                mainscr = 0;
                Bot.Pause = true;
                panel1.Visible = false;
                trigger.contin = true;
                if (scr != 2) scr = 0;
                aTimer.Interval = 40;
            }
            // A left click walks only to a free cell, the same test game_paint uses to draw the
            // cursor.
            if ((sel.x >= 0) && (sel.y >= 0) && (sel.x <= mapX) && (sel.y <= mapY) && (Y < pictureBox1.Height - 215) && (button == MouseButtons.Left)) //Если в игровом поле карты
             {
                if (Item[mapanakui[sel.y, sel.x]].transp == 1 && Stuff[stuffnakui[sel.y, sel.x]].transp == 1 && (sprnakui[sel.y, sel.x] == 255) && (actnakui[sel.y, sel.x] == 255))
                 {
                   hero_move();
                 }
             }
        }
       /// <summary>
       /// Handles pointer motion on the game screen: picks the ring-menu quadrant while the menu is
       /// open, otherwise scrolls at the edges and then either locates the map cell under the
       /// pointer or sets selit for a panel button.
       /// </summary>
       public void game_move(int X, int Y) //Перемещение мышки
       {
            selit = 0;
            if (trigger.menu)
            {
                // A pointer exactly on the menu centre's row or column selects nothing.
                menu_select = 0;
                if (X < menu_cent.x && Y < menu_cent.y)
                 {
                  menu_select = 1;
                 }
                if (X < menu_cent.x && Y > menu_cent.y)
                 {
                  menu_select = 3;
                 }
                if (X > menu_cent.x && Y < menu_cent.y)
                 {
                  menu_select = 2;
                 }
                if (X > menu_cent.x && Y > menu_cent.y)
                 {
                  menu_select = 4;
                 }
             return;
            }
            // Each edge test needs scrolsens ms since the last scroll of any edge, so with the
            // default 300 ms a pointer held at an edge scrolls about three times a second.
            int tk = Environment.TickCount;
            if (Y < otstup && tk - t1 >= scrolsens)
            {
                // Vertical scrolling moves two map rows, one 32-px screen row, which keeps the
                // parity of CameraY and so which map rows are drawn shifted.
                CameraY = (short)(CameraY - 2);
                t1 = Environment.TickCount;
                pictureBox1.Refresh();
            }
            // The bottom edge counts only while the pointer is still inside the picture box.
            if (Y > (pictureBox1.Height - otstup) && Y < pictureBox1.Height && tk - t1 >= scrolsens)
            {
                CameraY = (short)(CameraY + 2);
                t1 = Environment.TickCount;
                pictureBox1.Refresh();
            }
            if (X > pictureBox1.Width - otstup && tk - t1 >= scrolsens)
            {
                CameraX = (short)(CameraX + 1);
                t1 = Environment.TickCount;
                pictureBox1.Refresh();
            }
            if (X < otstup && tk - t1 >= scrolsens)
            {
                CameraX = (short)(CameraX - 1);
                t1 = Environment.TickCount;
                pictureBox1.Refresh();
            }
         //---спрайты и объекты
            if (Y < pictureBox1.Height - 200)
            {
               // Above the bottom 200 px the pointer is over the map, so selit stays 0 and the
               // cell under it is located.
               LocateCursor(X, Y);
               return;
            }
         //---Кнопки ---
         if ((X > 10) && (X < 150) && (Y > pictureBox1.Height - 180) && (Y < pictureBox1.Height - 140))
           {
             // The button hit boxes lie inside the rectangles game_paint draws at 180, 120 and 60
             // px above the bottom.
             selit = 201;
           }
         if ((X > 10) && (X < 150) && (Y > pictureBox1.Height - 120) && (Y < pictureBox1.Height - 80))
           {
            selit = 202;
           }
         if ((X > 10) && (X < 150) && (Y > pictureBox1.Height - 60) && (Y < pictureBox1.Height - 20))
           {
            selit = 203;
           }
        }//Game Move
       /// <summary>
       /// Draws the game screen in 32-px screen rows from the top down to 200 px above the bottom.
       /// Each screen row holds two map rows: the even one, drawn 32 px left and 16 px up, then the
       /// odd one; in each cell the object, item, sprite and actor are drawn in that order, so
       /// later cells paint over earlier ones. The cursor outline, the bottom panel and the ring
       /// menu come after the map.
       /// </summary>
       public void game_paint(Graphics g) //Отрисовка
        {
            //Рисуем задний фон и предметы
            bool itemhere = false;
            bool sprhere = false;
            bool acthere = false;
            int selx = 0;
            int sely = 0;
            short x0; //x0 - точка экрана по ширине
            short y0; //y0 - точка экрана по высоте
            // xO and yO are the map column and row being drawn, starting at the camera cell.
            short xO = CameraX;
            short yO = CameraY; //текущая точка координат = смещение камеры
            int i1, i2, sprid;
            // With the 1018x740 picture box this gives 17 screen rows (y0 = 0 to 512), so 34 map
            // rows, with 17 cells in each even row and 16 in each odd row.
            for (y0 = 0; y0 < pictureBox1.Height - 200; y0 = (short)(y0 + 32)) //идем с шагом 32
            {
                x0 = 0;
                while (x0 < pictureBox1.Width + 32) //цикл по горизонтали
                {
                    // Bounds are tested before indexing; cells outside the map, or with an object
                    // index above kolitems, show the background picture Item[255].
                    if ((xO > mapX) || (yO > mapY) || (xO < 0) || (yO < 0) || mapanakui[yO, xO] > kolitems) //если за пределами карты
                      {
                        g.DrawImage(Item[255].Bitmap, x0 - 32, y0 - 16 - (Item[255].Bitmap.Height - 32));
                      }
                    else //отрисовываем саму карту
                        {
                          // Mirrored cells draw a flipped copy. Pictures are bottom-aligned on the
                          // 32-px cell, so taller ones reach upward by Height - 32.
                          if (rotatenakui[yO, xO] == 1) //0 или 1 способ отрисовки
                            {
                            uBitmap = new Bitmap(Item[mapanakui[yO, xO]].Bitmap);
                            uBitmap.RotateFlip(RotateFlipType.RotateNoneFlipX);
                            g.DrawImage(uBitmap, x0 - 32, y0 - 16 - (uBitmap.Height - 32));
                            uBitmap.Dispose();
                            }//rotate
                        else
                            { g.DrawImage(Item[mapanakui[yO, xO]].Bitmap, x0 - 32, y0 - 16 - (Item[mapanakui[yO, xO]].Bitmap.Height - 32)); }
                            // Layer values no greater than the table count mark something to draw
                            // on this cell.
                            if (stuffnakui[yO, xO] <= kolstuff) { itemhere = true; }
                            if (sprnakui[yO, xO] <= kolspr) { sprhere = true; }
                            if (actnakui[yO, xO] <= kolact) { acthere = true; }
                        }
                    if (itemhere)
                     {
                      if (rotatenakui[yO, xO] == 1) //0 или 1 способ отрисовки
                       {
                        uBitmap = new Bitmap(Stuff[stuffnakui[yO, xO]].Bitmap);
                        uBitmap.RotateFlip(RotateFlipType.RotateNoneFlipX);
                        // Pictures wider than 64 px are centred on the cell: a 128-px item moves
                        // 32 px left.
                        if (uBitmap.Width > 64)
                          { i1 = uBitmap.Width / 2 - 32; }
                        else { i1 = 0; }
                            g.DrawImage(uBitmap, x0 - 32 - i1, y0 - 16 - (uBitmap.Height - 32));
                            uBitmap.Dispose();
                        }//rotate
                        else
                        { 
                            if (Stuff[stuffnakui[yO, xO]].Bitmap.Width > 64) 
                            { i1 = Stuff[stuffnakui[yO, xO]].Bitmap.Width / 2 - 32; }
                            else {i1=0;}
                            g.DrawImage(Stuff[stuffnakui[yO, xO]].Bitmap, x0 - 32 - i1, y0 - 16 - (Stuff[stuffnakui[yO, xO]].Bitmap.Height - 32));
                        }
                      itemhere = false;
                     }
                    if (sprhere)
                     {
                      // Sprite frame: the column comes from tick for the frame count of the
                      // sheet's first row, the row from the cell's SpriteType.
                      rect = new Rectangle(tick[Sprite[sprnakui[yO, xO]].kolkadr[0]] * Sprite[sprnakui[yO, xO]].Width, Bot.Sprites[yO, xO].SpriteType * Sprite[sprnakui[yO, xO]].Height, Sprite[sprnakui[yO, xO]].Width, Sprite[sprnakui[yO, xO]].Height);
                      // Narrow sprites are centred too: a 32-px sprite moves 16 px right, a 96-px
                      // one 16 px left.
                      if (Sprite[sprnakui[yO, xO]].Width > 64) { i1 = -1 * (Sprite[sprnakui[yO, xO]].Width / 2 - 32); }
                      else if (Sprite[sprnakui[yO, xO]].Width < 64) { i1 = (32 - Sprite[sprnakui[yO, xO]].Width / 2); }
                      else { i1 = 0; }
                      g.DrawImage(Sprite[sprnakui[yO, xO]].bmp, x0 - 32 + i1, y0 - 16 - (Sprite[sprnakui[yO, xO]].Height - 32), rect, GraphicsUnit.Pixel);
                      sprhere = false;
                     }
                    if (acthere)
                     {
                      // Actors draw from their type's sprite sheet, with the current action
                      // (actionT) as the row and the frame from tick for that row's frame count as
                      // the column.
                      sprid = Act[actnakui[yO, xO]].sprID;
                      i2 = Bot.actionT[actnakui[yO, xO]];
                      rect = new Rectangle(tick[Sprite[sprid].kolkadr[i2]] * Sprite[sprid].Width, i2 * Sprite[sprid].Height, Sprite[sprid].Width, Sprite[sprid].Height);
                      if (Sprite[sprid].Width > 64) { i1 = -1 * (Sprite[sprid].Width / 2 - 32); }
                      else if (Sprite[sprid].Width < 64) { i1 = (32 - Sprite[sprid].Width / 2); }
                      else { i1 = 0; }
                      // tabX and tabY are the in-between walking offsets set by game_time.
                      i1 = i1 + Bot.tabX[actnakui[yO, xO]];
                      g.DrawImage(Sprite[sprid].bmp, x0 - 32 + i1, y0 - 16 - (Sprite[sprid].Height - 32) + Bot.tabY[actnakui[yO, xO]], rect, GraphicsUnit.Pixel);
                      acthere = false;
                     }
                    // The cursor's pixel position is noted here and drawn after the whole map.
                    if ((yO == sel.y) && (xO == sel.x)) //Если координаты курсора = текущие то сохраняем координаты для отрисовки курсора
                    {
                        sely = y0 - 16; selx = x0 - 32;
                    }
                    if (curentpath.Solved)
                     {
                      // Waypoints from actionN onward, those not reached yet, are outlined in dark
                      // green.
                      for (i1 = Bot.actionN[kolact]; i1 <= curentpath.points; i1++)
                       {
                        if ((curentpath.waypoint[i1].X == xO) && (curentpath.waypoint[i1].Y == yO))
                           {
                            Point[] points0 ={new Point(x0-32, 15+y0-16),
                                              new Point(31+x0-32, y0-16),
                                              new Point(32+x0-32, y0-16),
                                              new Point(63+x0-32, 15+y0-16),
                                              new Point(31+x0-32, 31+y0-16),
                                              new Point(x0-32, 15+y0-16) };
                               g.DrawLines(pen_DG, points0);//метка клетки пути
                           }
                       }//цикл i1
                     } //curentpath
                    xO = (short)(xO + 1);
                    x0 = (short)(x0 + 64);
                   } //while horiz
                // Second half of the screen row: odd map row yO+1, drawn without the shift and
                // only up to the right edge.
                xO = CameraX;
                x0 = 0;
                while (x0 < pictureBox1.Width) //цикл по горизонтали
                  {
                    // The same drawing steps as above, for row yO+1.
                    if ((xO > mapX) || (((yO + 1) > mapY)) || (xO < 0) || (yO < 0) ||  mapanakui[(yO + 1), xO] > kolitems)
                      {
                       g.DrawImage(Item[255].Bitmap, x0, y0 - (Item[255].Bitmap.Height - 32));
                      }
                    else
                        {
                         if (rotatenakui[yO + 1, xO] == 1)
                          {
                            uBitmap = new Bitmap(Item[mapanakui[yO + 1, xO]].Bitmap);
                            uBitmap.RotateFlip(RotateFlipType.RotateNoneFlipX);
                            g.DrawImage(uBitmap, x0, y0 - (uBitmap.Height - 32));
                            uBitmap.Dispose();
                          }//rotate
                         else
                            { 
                                g.DrawImage(Item[mapanakui[yO + 1, xO]].Bitmap, x0, y0 - (Item[mapanakui[yO + 1, xO]].Bitmap.Height - 32)); 
                            }
                         if (stuffnakui[yO + 1, xO] <= kolstuff) { itemhere = true; }
                         if (sprnakui[yO + 1, xO] <= kolspr) { sprhere = true; }
                         if (actnakui[yO + 1, xO] <= kolact) { acthere = true; }
                        }//mapanakui=255
                    if (itemhere)
                     {
                      if (rotatenakui[yO + 1, xO] == 1)
                       {
                         uBitmap = new Bitmap(Stuff[stuffnakui[yO + 1, xO]].Bitmap);
                         uBitmap.RotateFlip(RotateFlipType.RotateNoneFlipX);
                         if (uBitmap.Width > 64) { i1 = uBitmap.Width / 2 - 32; }
                         else { i1 = 0; }
                         g.DrawImage(uBitmap, x0 - i1, y0 - (uBitmap.Height - 32));
                         uBitmap.Dispose();
                       }
                      else //rotate
                        { 
                         if (Stuff[stuffnakui[yO + 1, xO]].Bitmap.Width > 64)
                           { i1 = Stuff[stuffnakui[yO + 1, xO]].Bitmap.Width / 2 - 32; }
                         else { i1 = 0; }
                            g.DrawImage(Stuff[stuffnakui[yO + 1, xO]].Bitmap, x0 - i1, y0 - (Stuff[stuffnakui[yO + 1, xO]].Bitmap.Height - 32));
                        }
                       itemhere = false;
                     }
                    if (sprhere)
                     {
                      rect = new Rectangle(tick[Sprite[sprnakui[yO + 1, xO]].kolkadr[0]] * Sprite[sprnakui[yO + 1, xO]].Width, Bot.Sprites[yO + 1, xO].SpriteType * Sprite[sprnakui[yO + 1, xO]].Height, Sprite[sprnakui[yO + 1, xO]].Width, Sprite[sprnakui[yO + 1, xO]].Height);
                      if (Sprite[sprnakui[yO + 1, xO]].Width > 64) { i1 = -1 * (Sprite[sprnakui[yO + 1, xO]].Width / 2 - 32); }
                      else if (Sprite[sprnakui[yO + 1, xO]].Width < 64) { i1 = (32 - Sprite[sprnakui[yO + 1, xO]].Width / 2); }
                      else { i1 = 0; }
                      g.DrawImage(Sprite[sprnakui[yO + 1, xO]].bmp, x0 + i1, y0 - (Sprite[sprnakui[yO + 1, xO]].Height - 32), rect, GraphicsUnit.Pixel);
                      sprhere = false;
                     }
                    if (acthere)
                        {
                            sprid = Act[actnakui[yO + 1, xO]].sprID;
                            i2 = Bot.actionT[actnakui[yO + 1, xO]];
                            rect = new Rectangle(tick[Sprite[sprid].kolkadr[i2]] * Sprite[sprid].Width, i2 * Sprite[sprid].Height, Sprite[sprid].Width, Sprite[sprid].Height);
                            if (Sprite[sprid].Width > 64) { i1 = -1 * (Sprite[sprid].Width / 2 - 32); }
                            else if (Sprite[sprid].Width < 64) { i1 = (32 - Sprite[sprid].Width / 2); }
                            else { i1 = 0; }
                            i1 = i1 + Bot.tabX[actnakui[yO + 1, xO]];
                            g.DrawImage(Sprite[sprid].bmp, x0 + i1, y0 - (Sprite[sprid].Height - 32) + Bot.tabY[actnakui[yO + 1, xO]], rect, GraphicsUnit.Pixel);
                            acthere = false;
                        }
                    if ((yO + 1 == sel.y) && (xO == sel.x)) //курсор на второй линии карты
                         {
                           sely = y0;
                           selx = x0;
                         }
                     if (curentpath.Solved)
                     {
                      for (i1 = Bot.actionN[kolact]; i1 <= curentpath.points; i1++)
                       {
                        if ((curentpath.waypoint[i1].X == xO) && ((curentpath.waypoint[i1].Y == yO + 1)))
                           {
                         Point[] points1 ={new Point(x0, 15 + y0),
                                           new Point(31 + x0, y0),
                                           new Point(32 + x0, y0),
                                           new Point(63 + x0, 15 + y0),
                                           new Point(31 + x0, 31 + y0),
                                           new Point(x0, 15 + y0) };
                         g.DrawLines(pen_DG, points1);
                           }
                       }//i1
                     }//sol
                    xO = (short)(xO + 1);
                    x0 = (short)(x0 + 64);
                  }//while horiz
                // The next screen row starts two map rows lower.
                yO = (short)(yO + 2);
                xO = CameraX;
              }//while vert
            //Рисуем курсор
            if ((sel.x >= 0) && (sel.y >= 0) && (sel.x <= mapX) && (sel.y <= mapY) && Item[mapanakui[sel.y, sel.x]].transp == 1 && Stuff[stuffnakui[sel.y, sel.x]].transp == 1 && (sprnakui[sel.y, sel.x] == 255) && (actnakui[sel.y, sel.x] == 255))
             {
                    // The cursor diamond appears only over a cell that a left click would walk to.
                    Point[] points = {new Point(selx, 15 + sely),
                                      new Point(31 + selx, sely),
                                      new Point(32 + selx, sely),
                                      new Point(63 + selx, 15 + sely),
                                      new Point(31 + selx, 31 + sely),
                                      new Point(selx, 15 + sely) };
                    g.DrawLines(pen, points);
             }
            //Рисуем интерфейс
            g.FillRectangle(brush_haki, 0, pictureBox1.Height - 215, pictureBox1.Width, 215);
            // Panel buttons; game_move tests the same rows for selit 201 to 203.
            g.DrawRectangle(pen_DH, 10, pictureBox1.Height - 180, 150, 40);
            g.DrawString("TPers", Arial10FontB, Brush_DH, 20, pictureBox1.Height - 170);
            g.DrawRectangle(pen_DH, 10, pictureBox1.Height - 120, 150, 40);
            g.DrawString("TMap", Arial10FontB, Brush_DH, 20, pictureBox1.Height - 110);
            g.DrawRectangle(pen_DH, 10, pictureBox1.Height - 60, 150, 40);
            g.DrawString("TAren", Arial10FontB, Brush_DH, 20, pictureBox1.Height - 50);

            //Рисуем меню
            if (trigger.menu)
             {
              // Icons for the three menu types, with the info icon always top-right. Each sits in
              // a 40x40 square 10 px from the centre, and the selected one gets an inner frame.
              if (menu_type == 0)
               {
                g.DrawImage(icons[0], menu_cent.x - 50, menu_cent.y - 50);
                g.DrawImage(icons[1], menu_cent.x + 10, menu_cent.y - 50);
                g.DrawImage(icons[2], menu_cent.x - 50, menu_cent.y + 10);
                g.DrawImage(icons[3], menu_cent.x + 10, menu_cent.y + 10);
               }
              if (menu_type == 1)
               {
                g.DrawImage(icons[4], menu_cent.x - 50, menu_cent.y - 50);
                g.DrawImage(icons[1], menu_cent.x + 10, menu_cent.y - 50);
                g.DrawImage(icons[5], menu_cent.x - 50, menu_cent.y + 10);
                g.DrawImage(icons[6], menu_cent.x + 10, menu_cent.y + 10);
               }
              if (menu_type == 2)
               {
                g.DrawImage(icons[7], menu_cent.x - 50, menu_cent.y - 50);
                g.DrawImage(icons[1], menu_cent.x + 10, menu_cent.y - 50);
                g.DrawImage(icons[8], menu_cent.x - 50, menu_cent.y + 10);
                g.DrawImage(icons[9], menu_cent.x + 10, menu_cent.y + 10);
               }
              g.DrawRectangle(pen_DH, menu_cent.x - 50, menu_cent.y - 50, 40, 40);
              g.DrawRectangle(pen_DH, menu_cent.x + 10, menu_cent.y - 50, 40, 40);
              g.DrawRectangle(pen_DH, menu_cent.x - 50, menu_cent.y + 10, 40, 40);
              g.DrawRectangle(pen_DH, menu_cent.x + 10, menu_cent.y + 10, 40, 40);
              if (menu_select == 1)
               {
                g.DrawRectangle(pen_DH, menu_cent.x - 49, menu_cent.y - 49, 38, 38);}
              if (menu_select == 2)
               {
                g.DrawRectangle(pen_DH, menu_cent.x + 11, menu_cent.y - 49, 38, 38);}
              if (menu_select == 3)
               {
                g.DrawRectangle(pen_DH, menu_cent.x - 49, menu_cent.y + 11, 38, 38);}
              if (menu_select == 4)
               {
                g.DrawRectangle(pen_DH, menu_cent.x + 11, menu_cent.y + 11, 38, 38);}
             }//trigger.menu
        }
       /// <summary>
       /// One game tick, run at each aTimer interval while playing: advances the animation
       /// counters, may start an idle animation, runs a use or break script once the walk is over
       /// and the hero is beside the target, and moves the hero along the current path.
       /// </summary>
       public void game_time()
        {
            // tick[i] counts 0 to i-1; tick[4], for example, goes 0, 1, 2, 3, 0.
            for (int i = 2; i < tick.Length; i++)
                {
                    tick[i]++;
                    if (tick[i] == i)
                        { tick[i] = 0; }
                }
            //Тригеры событий
            if ((!curentpath.Solved) && !trigger.wtat && !trigger.wtus && !trigger.wtta && !trigger.WaitingSteal && !trigger.wthe && !trigger.wtidl)
             {
                // With no walk and no task pending, each tick has a 4 in 100 chance to start an
                // idle animation.
                int random = rnd.Next(100);
                if (random < 4)
                  {
                    trigger.wtidl = true; //hero idle
                  }
             }
            if (trigger.wtidl)
             {
                // The idle row (standing row + 4) starts only when its frame counter is at 0, so
                // it plays from its first frame; actionN then holds that row's frame count, which
                // is also its index into tick.
                if (tick[Sprite[Act[kolact].sprID].kolkadr[Bot.actionT[kolact] + 4]] == 0 && Bot.actionT[kolact] < 4)
                    { 
                        Bot.actionT[kolact] = (short)(Bot.actionT[kolact] + 4);
                        Bot.actionN[kolact] = Sprite[Act[kolact].sprID].kolkadr[Bot.actionT[kolact]]; 
                    }
                // When the counter shows the last frame (count - 1) the hero returns to the
                // standing row and the idle ends.
                if (Bot.actionT[kolact] >= 4 && Bot.actionT[kolact] < 8 && Bot.actionN[kolact]-1 == tick[Bot.actionN[kolact]])
                   {
                    Bot.actionT[kolact] = (short)(Bot.actionT[kolact] - 4)  ; Bot.actionN[kolact] = 0; trigger.wtidl = false;
                   }
             }
            // The break script runs before breaked is set, so an IfBreakMsg on the same sprite
            // inside it sees false the first time and true on every later break.
            if ((trigger.wtat) && (!curentpath.Solved) && IsHeroNear(taskcoord.x, taskcoord.y))
              {
                RunScript(Bot.Sprites[taskcoord.y, taskcoord.x].attak);
                trigger.wtat = false;
                Bot.Sprites[taskcoord.y, taskcoord.x].breaked = true;
              }
            // The same order holds for use and IfUseMsg.
            if ((trigger.wtus) && (!curentpath.Solved) && (IsHeroNear(taskcoord.x, taskcoord.y)))
              {
                RunScript(Bot.Sprites[taskcoord.y, taskcoord.x].use);
                trigger.wtus = false;
                Bot.Sprites[taskcoord.y, taskcoord.x].used = true;
              }
            if (curentpath.Solved)
             {
              // Speed 0 starts a step: the hero is moved in the actor layer onto the next
              // waypoint, drawing offsets are reset, and the waypoint index advances. Passing
              // points ends the walk and removes the +8 walking offset. Y is set before X, whose
              // setter checks the trigger of the cell being entered.
              if (Bot.Speed[kolact] == 0)
               {
                Bot.actionT[kolact] = (short)(curentpath.waypoint[Bot.actionN[kolact]].angle+8);
                actnakui[Bot.heropoint.Y, Bot.heropoint.X] = 255;
                Bot.heropoint.Y = curentpath.waypoint[Bot.actionN[kolact]].Y;
                Bot.heropoint.X = curentpath.waypoint[Bot.actionN[kolact]].X;
                actnakui[Bot.heropoint.Y, Bot.heropoint.X] = kolact;
                Bot.tabX[kolact]= 0;
                Bot.tabY[kolact]=0;
                Bot.actionN[kolact]++;
                if ((Bot.actionN[kolact]) > (curentpath.points))
                 {
                  curentpath.Solved = false;
                  Bot.actionN[kolact]= 0;
                  Bot.actionT[kolact]= (short)(Bot.actionT[kolact]-8);
                 }
                Bot.Speed[kolact]++;
                return;
               } // spd=0
              // Between steps the hero's actor entry is removed, put back on the cell chosen for
              // the step's direction and drawn with an offset that moves part of a cell per tick.
              actnakui[Bot.heropoint.Y, Bot.heropoint.X] = 255;
              // The angle of the last reached waypoint is the direction of the step under way. For
              // the downward moves (2 and 0) the hero is already recorded on the next cell, with
              // an offset that starts at the old cell and shrinks; for the upward moves (3 and 1)
              // he stays on the cell just left, with a growing offset. Either way he sits in the
              // lower cell, which the top-down drawing paints later.
              if (curentpath.waypoint[Bot.actionN[kolact]-1].angle==2)
               {
                Bot.heropoint.Y = curentpath.waypoint[Bot.actionN[kolact]].Y;
                Bot.heropoint.X = curentpath.waypoint[Bot.actionN[kolact]].X;
                // Agility up to 5: four ticks per step, 8 px across and 4 px down per tick, so
                // speed 1 gives -24 and -12. Above 5: three ticks per step at 11 and 5 px per
                // tick.
                if (Player.Agility <=5)
                 {Bot.tabX[kolact]=(short)(Bot.Speed[kolact]*8-32);Bot.tabY[kolact]=(short)(Bot.Speed[kolact]*4-16);}
                if (Player.Agility >5)
                {Bot.tabX[kolact]=(short)(Bot.Speed[kolact]*11-32);Bot.tabY[kolact]=(short)(Bot.Speed[kolact]*5-16);}
               }
              if (curentpath.waypoint[Bot.actionN[kolact]-1].angle==0)
               {
                Bot.heropoint.Y = curentpath.waypoint[Bot.actionN[kolact]].Y;
                Bot.heropoint.X = curentpath.waypoint[Bot.actionN[kolact]].X;
                if (Player.Agility <=5)
                 {Bot.tabX[kolact]=(short)((4-Bot.Speed[kolact])*8);Bot.tabY[kolact]=(short)(Bot.Speed[kolact]*4-16);}
                if (Player.Agility >5)
                {Bot.tabX[kolact]=(short)((3-Bot.Speed[kolact])*11);Bot.tabY[kolact]=(short)(Bot.Speed[kolact]*5-16);}
               }
              if (curentpath.waypoint[Bot.actionN[kolact]-1].angle==3)
               {
                Bot.heropoint.X = curentpath.waypoint[Bot.actionN[kolact]-1].X;
                Bot.heropoint.Y = curentpath.waypoint[Bot.actionN[kolact]-1].Y;
                if (Player.Agility <=5)
                 {Bot.tabX[kolact]=(short)(Bot.Speed[kolact]*8);Bot.tabY[kolact]=(short)(-4*Bot.Speed[kolact]);}
                if (Player.Agility >5)
                {Bot.tabX[kolact]=(short)(Bot.Speed[kolact]*11);Bot.tabY[kolact]=(short)(-5*Bot.Speed[kolact]);}
               }
              if (curentpath.waypoint[Bot.actionN[kolact]-1].angle==1)
               {
                Bot.heropoint.X = curentpath.waypoint[Bot.actionN[kolact]-1].X;
                Bot.heropoint.Y = curentpath.waypoint[Bot.actionN[kolact]-1].Y;
                if (Player.Agility <=5)
                 {Bot.tabX[kolact]=(short)(-8*Bot.Speed[kolact]);Bot.tabY[kolact]=(short)(-4*Bot.Speed[kolact]);}
                if (Player.Agility >5)
                {Bot.tabX[kolact]=(short)(-11*Bot.Speed[kolact]);Bot.tabY[kolact]=(short)(-5*Bot.Speed[kolact]);}
               }
              // Puts the hero back in the actor layer at the cell chosen above.
              actnakui[Bot.heropoint.Y, Bot.heropoint.X] = kolact;
              Bot.Speed[kolact]++;
              // Wrapping Speed to 0 makes the next tick place the hero exactly on the next
              // waypoint.
              if ((Player.Agility <=5) && (Bot.Speed[kolact]==4))
               {Bot.Speed[kolact]=0;}
              if ((Player.Agility >5) && (Bot.Speed[kolact]==3))
               {Bot.Speed[kolact]=0;}
             }
        }
       //Основное меню
       public void mainscr_mouseclick(int X, int Y)
       {
           // Acts on the entry highlighted by mainscr_mousemove. Most entries change the page in
           // scr: entry 1 opens page 9, 4 page 1, 6 to 8 pages 3, 4 and 2, and the back entries 9,
           // 27, 33 and 44 lead to page 0 or 1.
           if (selit == 1) { scr = 9; }
           if (selit == 4) { scr = 1; }
           if (selit == 6) { scr = 3; }
           if (selit == 7) { scr = 4; }
           if (selit == 8) { scr = 2; }
           if (selit == 9) { scr = 0; }
           if (selit == 27) { scr = 1; }
           if (selit == 33) { scr = 1; }
           if (selit == 44) { scr = 1; }
           // Entry 5 closes the form.
           if (selit == 5) { Close(); }
           if (selit == 21)
           {
               // Entry 21 sets the player to level 20 before showing Form2.
               Player.Level = 20;
               Player.Name = "Тру кмет";
               Player.Exp = 70000;
               Form2 secondForm = new Form2();
               secondForm.StartPosition = FormStartPosition.CenterParent;
               secondForm.Owner = this;
               secondForm.ShowInTaskbar = false;
               secondForm.ShowDialog(this);
               secondForm.Dispose();
           }
           // Entry 22 opens maps\mapa.map at entry point 1; contin is cleared because the new map
           // replaces any game that could be resumed.
           if (selit == 22) { openmap(@"maps\mapa.map", 1); trigger.contin = false; }
           if (selit == 23) { mainscr = 2; pictureBox1.Refresh(); }
           // Entry 91 clears the player name, shows Form2 modally and, after it closes, moves to
           // page 91.
           if (selit == 91)
            {
              Player.Name = "";
              Form2 secondForm = new Form2();
              secondForm.StartPosition = FormStartPosition.CenterParent;
              secondForm.Owner = this;
              secondForm.ShowInTaskbar = false;
              secondForm.ShowDialog(this);
              secondForm.Dispose();
              scr = 91;
            }
           // Entry 92 opens maps\forest-nakui.map at entry point 1.
           if (selit == 92) { openmap(@"maps\forest-nakui.map", 1); trigger.contin = false; }
        }
       public void mainscr_mousemove(int X, int Y)
       {
            // Sets selit from fixed 20-px-high hit boxes on the current page; they line up with
            // the text mainscr_paint draws at x 50 and y 200, 230, 260 and so on, and their widths
            // differ per entry.
            selit = 0;
            if (scr == 0)
                {
                    if ((X > 49) && (X < 120) && (Y > 200) && (Y < 220)) { selit = 1; }
                    if ((X > 49) && (X < 160) && (Y > 230) && (Y < 250)) { selit = 2; }
                    if ((X > 49) && (X < 160) && (Y > 260) && (Y < 280)) { selit = 3; }
                    if ((X > 49) && (X < 120) && (Y > 290) && (Y < 310)) { selit = 4; }
                    if ((X > 49) && (X < 120) && (Y > 320) && (Y < 340)) { selit = 5; }
                }
            if (scr == 1)
                {
                    if ((X > 49) && (X < 120) && (Y > 200) && (Y < 220)) { selit = 6; }
                    if ((X > 49) && (X < 100) && (Y > 230) && (Y < 250)) { selit = 7; }
                    if ((X > 49) && (X < 180) && (Y > 260) && (Y < 280)) { selit = 8; }
                    if ((X > 49) && (X < 120) && (Y > 290) && (Y < 310)) { selit = 9; }
                }
            if (scr == 2)
                {
                    if ((X > 49) && (X < 100) && (Y > 200) && (Y < 220)) { selit = 21; }
                    if ((X > 49) && (X < 110) && (Y > 230) && (Y < 250)) { selit = 22; }
                    if ((X > 49) && (X < 120) && (Y > 260) && (Y < 280)) { selit = 23; }
                    if ((X > 49) && (X < 180) && (Y > 290) && (Y < 310)) { selit = 24; }
                    if ((X > 49) && (X < 130) && (Y > 320) && (Y < 340)) { selit = 25; }
                    if ((X > 49) && (X < 140) && (Y > 350) && (Y < 370)) { selit = 26; }
                    if ((X > 49) && (X < 120) && (Y > 380) && (Y < 400)) { selit = 27; }
                }
            if (scr == 3)
                {
                    if ((X > 49) && (X < 200) && (Y > 200) && (Y < 220)) { selit = 31; }
                    if ((X > 49) && (X < 180) && (Y > 230) && (Y < 250)) { selit = 32; }
                    if ((X > 49) && (X < 120) && (Y > 260) && (Y < 280)) { selit = 33; }
                }
            if (scr == 4)
                {
                    if ((X > 49) && (X < 170) && (Y > 200) && (Y < 220)) { selit = 41; }
                    if ((X > 49) && (X < 180) && (Y > 230) && (Y < 250)) { selit = 42; }
                    if ((X > 49) && (X < 220) && (Y > 260) && (Y < 280)) { selit = 43; }
                    if ((X > 49) && (X < 120) && (Y > 290) && (Y < 310)) { selit = 44; }
                }
            if (scr == 9)
                {
                    if ((X > 99) && (X < 170) && (Y > (290)) && (Y < 310)) { selit = 91; }
                }
            if (scr == 91)
                {
                    if ((X > 99) && (X < 170) && (Y > (290)) && (Y < 310)) { selit = 92; }
                }
        }
       public void mainscr_paint(Graphics g)
       {
            //Фон
            g.FillRectangle(blueBrush, 0, 0, pictureBox1.Width, pictureBox1.Height);
            // Two curves whose control points follow ticka, so they sway as mainscr_time moves it.
            g.DrawBezier(pen_Lime, 0, 100, ticka[0], 10, ticka[1], 190, pictureBox1.Width, 100);
            g.DrawBezier(pen_Lime, 0, 110, 550 - ticka[0], 240, 950 - ticka[1], -40, pictureBox1.Width, 120);
            //Кнопки
            if (scr == 0)
             {
              //---меню
              if (selit == 1) { g.DrawString(textline[0], Arial16FontB, t1Brush, 50, 200); }
              else { g.DrawString(textline[0], Arial16Font, t1Brush, 50, 200); }
              if (selit == 2) { g.DrawString(textline[1], Arial16FontB, t1Brush, 50, 230); }
              else { g.DrawString(textline[1], Arial16Font, t1Brush, 50, 230); }
              // While noSave is set, as it is from load, entry 3 is drawn in the pale brush and
              // never bold.
              if (trigger.noSave) 
               {g.DrawString(textline[2], Arial16Font, t2Brush, 50, 260);}
              else if (selit == 3)
                {
                 g.DrawString(textline[2], Arial16FontB, t1Brush, 50, 260);
                } 
              else { g.DrawString(textline[2], Arial16Font, t1Brush, 50, 260); }
              if (selit == 4) { g.DrawString(textline[3], Arial16FontB, t1Brush, 50, 290); }
              else { g.DrawString(textline[3], Arial16Font, t1Brush, 50, 290); }
              if (selit == 5) { g.DrawString(textline[4], Arial16FontB, t1Brush, 50, 320); }
              else { g.DrawString(textline[4], Arial16Font, t1Brush, 50, 320); }
              //--названия
              g.DrawString(textline[5] + ": 0.0.0.4", Arial8Font, t1Brush, 10, pictureBox1.Height - 30); //Название, номер версии
             }//scr 0
            if (scr == 1)
             {
              if (selit == 6) { g.DrawString(textline[6], Arial16FontB, t1Brush, 50, 200); }
              else { g.DrawString(textline[6], Arial16Font, t1Brush, 50, 200); }
              if (selit == 7) { g.DrawString(textline[7], Arial16FontB, t1Brush, 50, 230); }
              else { g.DrawString(textline[7], Arial16Font, t1Brush, 50, 230); }
              if (selit == 8) { g.DrawString(textline[8], Arial16FontB, t1Brush, 50, 260); }
              else { g.DrawString(textline[8], Arial16Font, t1Brush, 50, 260); }
              if (selit == 9) { g.DrawString(textline[9], Arial16FontB, t1Brush, 50, 290); }
              else { g.DrawString(textline[9], Arial16Font, t1Brush, 50, 290); }
             }//scr1
            if (scr == 2)
             {
              if (selit == 21) { g.DrawString("Char", Arial16FontB, t1Brush, 50, 200); } else { g.DrawString("Char", Arial16Font, t1Brush, 50, 200); }
              if (selit == 22) { g.DrawString("Mapa", Arial16FontB, t1Brush, 50, 230); } else { g.DrawString("Mapa", Arial16Font, t1Brush, 50, 230); }
              if (selit == 23) { g.DrawString("World", Arial16FontB, t1Brush, 50, 260); } else { g.DrawString("World", Arial16Font, t1Brush, 50, 260); }
              if (selit == 24) { g.DrawString("Inventory", Arial16FontB, t1Brush, 50, 290); } else { g.DrawString("Inventory", Arial16Font, t1Brush, 50, 290); }
              if (selit == 25) { g.DrawString("Dialog", Arial16FontB, t1Brush, 50, 320); } else { g.DrawString("Dialog", Arial16Font, t1Brush, 50, 320); }
              if (selit == 26) { g.DrawString("Trading", Arial16FontB, t1Brush, 50, 350); } else { g.DrawString("Trading", Arial16Font, t1Brush, 50, 350); }
              if (selit == 27) { g.DrawString(textline[9], Arial16FontB, t1Brush, 50, 380); } else { g.DrawString(textline[9], Arial16Font, t1Brush, 50, 380); }
             }//scr2
            if (scr == 3)
             {
              if (selit == 31) { g.DrawString(textline[62], Arial16FontB, t1Brush, 50, 200); } else { g.DrawString(textline[62], Arial16Font, t1Brush, 50, 200); }
              if (selit == 32) { g.DrawString(textline[63], Arial16FontB, t1Brush, 50, 230); } else { g.DrawString(textline[63], Arial16Font, t1Brush, 50, 230); }
              if (selit == 33) { g.DrawString(textline[9], Arial16FontB, t1Brush, 50, 260); } else { g.DrawString(textline[9], Arial16Font, t1Brush, 50, 260); }
             }//scr3
            if (scr == 4)
             {
              if (selit == 41) { g.DrawString(textline[64], Arial16FontB, t1Brush, 50, 200); } else { g.DrawString(textline[64], Arial16Font, t1Brush, 50, 200); }
              if (selit == 42) { g.DrawString(textline[65], Arial16FontB, t1Brush, 50, 230); } else { g.DrawString(textline[65], Arial16Font, t1Brush, 50, 230); }
              if (selit == 43) { g.DrawString(textline[66], Arial16FontB, t1Brush, 50, 260); } else { g.DrawString(textline[66], Arial16Font, t1Brush, 50, 260); }
              if (selit == 44) { g.DrawString(textline[9], Arial16FontB, t1Brush, 50, 290); } else { g.DrawString(textline[9], Arial16Font, t1Brush, 50, 290); }
             }//scr4
            if (scr == 9)
                {
                 // Pages 9 and 91 show a long text wrapped in rectF and one button at (100, 290)
                 // that matches selit 91 or 92.
                 rectF.Width = pictureBox1.Width - 80;
                 g.DrawString(textline[38], Arial12Font, t1Brush, rectF);
                 if (selit == 91)
                     g.DrawString(textline[10], Arial16FontB, t1Brush, 100, 290);
                 else
                     g.DrawString(textline[10], Arial16Font, t1Brush, 100, 290);
                }//scr9
            if (scr == 91)
                {
                 rectF.Width = pictureBox1.Width - 80;
                 g.DrawString(textline[39], Arial12Font, t1Brush, rectF);
                 if (selit == 92)
                     g.DrawString(textline[10], Arial16FontB, t1Brush, 100, 290);
                 else
                     g.DrawString(textline[10], Arial16Font, t1Brush, 100, 290);
                }//scr91
        }
        public void mainscr_time()
        {
            // Moves both curve offsets by 2 per tick in the direction flag1 gives. They move
            // together, so ticka[0] reaching 400 after 150 ticks turns both around with ticka[1]
            // at 800, and as the falling block runs in the same call they step back at once (400
            // to 398); ticka[0] returning to 100 turns them up again.
            if (flag1)
            {
                ticka[0] = ticka[0] + 2;
                if (ticka[0] == 400)
                { flag1 = false; }
                ticka[1] = ticka[1] + 2;
                if (ticka[1] == 900)
                { flag1 = false; }
            }
            if (!flag1)
            {
                ticka[0] = ticka[0] - 2;
                if (ticka[0] == 100)
                { flag1 = true; }
                ticka[1] = ticka[1] - 2;
                if (ticka[1] == 500)
                { flag1 = true; }
            }
        }
       //Карта мира
       public void world_click(Int32 X, Int32 Y)
       {
            // The exit entry returns to the game when aTimer runs at 200 ms, the value openmap and
            // a resume set, and otherwise goes to page 2 of the main menu.
            if (selit == 101) 
               { 
                if (aTimer.Interval == 200)
                   {
                    gamescr();
                   }
                else 
                   { 
                   mainscr = 0; 
                   scr = 2;
                   }
               }
       }
        public void world_move(Int32 X, Int32 Y)
        {
            selit = 0;
            // selit 101 marks the exit text at the lower left.
            if ((X > 10) && (X < 120) && (Y > (pictureBox1.Height - 50)) && (Y < (pictureBox1.Height - 30))) { selit = 101; } //quit
            // The world image is centred horizontally with its top at y 100, the same origin
            // world_paint uses.
            int xfrom = pictureBox1.Width / 2 - icons[10].Width / 2;
            int yfrom = 100;
            int xx = X - xfrom;
            int yy = Y - yfrom;
            wsel.x = -1; wsel.y = -1;
            if (xx < 0 || xx >= icons[10].Width)
             {
              return;
             }
            if (yy < 0 || yy >= icons[10].Height) 
             {
              return;
             }
            // Cells are 20-px squares: a pointer 45 px right of and 30 px below the image origin
            // gives column 2, row 1.
            wsel.x = Convert.ToInt16(Math.Floor(xx / 20.0));//20 пикселей = 1 блок карты мира
            wsel.y = Convert.ToInt16(Math.Floor(yy / 20.0));
        }
        public void world_paint(Graphics g)
        {
            //Фон
            g.FillRectangle(TanBrush, 0, 0, pictureBox1.Width, pictureBox1.Height);
            g.DrawString(textline[67], Arial16Font, t1Brush, pictureBox1.Width / 2 - 100, 20);
            // Same origin as world_move.
            int xfrom = pictureBox1.Width / 2 - icons[10].Width / 2;
            int yfrom = 100;
            int i, j;
            int x = 0;
            int y = 0;
            g.DrawImage(icons[10], xfrom, yfrom);
            // Walks the image in 20-px cells; cells of type 8 to 10 get a blue ring and their
            // desc.
            for (j = yfrom; j < icons[10].Height + yfrom; j = j + 20)
            {
                x = 0;
                for (i = xfrom; i < icons[10].Width + xfrom; i = i + 20)
                 {
                   if (wmap[y, x].type > 7 && wmap[y, x].type < 11)
                    {
                      g.DrawEllipse(pen_Blue2, i + 6, j + 4, 8, 8);
                      g.DrawString(wmap[y, x].desc, Arial10FontB, BlackBrush, i + 4, j + 10);
                    }
                 x = x + 1;
                 }
               y = y + 1;
            }
            if (selit == 101)
                g.DrawString(textline[9], Arial12FontB, t1Brush, 10, pictureBox1.Height - 50);
            else
                g.DrawString(textline[9], Arial12Font, t1Brush, 10, pictureBox1.Height - 50);
            // Description of the hovered cell: textline[71] by default, 72 to 78 for types 1 to 7,
            // 68 to 70 followed by desc for types 8 to 10 (type 10's name between two pairs of
            // apostrophes) and 79 for type 11.
            if ((wsel.x) >= 0 && (wsel.y) >= 0)
            {
                int com = 71; // = textline
                string s1=" ";
                switch (wmap[wsel.y, wsel.x].type)
                 {
                   case 1:
                        com = 72;
                        break;
                   case 2:
                        com = 73;
                        break;
                   case 3:
                        com = 74;
                        break;
                   case 4:
                        com = 75;
                        break;
                   case 5:
                        com = 76;
                        break;
                   case 6:
                        com = 77;
                        break;
                   case 7:
                        com = 78;
                        break;
                   case 8:
                        com = 68;
                        s1 = wmap[wsel.y, wsel.x].desc;
                        break;
                   case 9:
                        com = 69;
                        s1 = wmap[wsel.y, wsel.x].desc;
                        break;
                   case 10:
                        com = 70;
                        s1 = "''" + wmap[wsel.y, wsel.x].desc + "''";
                        break;
                   case 11:
                        com = 79;
                        break;
                 }
                g.DrawString(textline[com] + s1, Arial12Font, t1Brush, xfrom, icons[10].Height + 120);
            }
        }
       //Нажатия и перемещения на основном экране
       private void Form1_Load(object sender, EventArgs e)
        {
            // Loads everything the screens need before the first paint: interface text, icons, the
            // three databases and the world map, then sets the player's starting values and starts
            // aTimer. Line n of Rus.txt goes to textline[n-1], which has 512 slots.
            using (StreamReader txt = new StreamReader(@"Rus.txt"))
            {
                string strline;
                int i = -1;
                while ((strline = txt.ReadLine()) != null)
                {
                    i++;
                    textline[i] = strline;
                }
            }
            // Slots 0 to 9 are the ring-menu pictures in the order game_paint uses them, and 10 is
            // the world-map image.
            icons[0] = new Bitmap(@"bmp/Background/move.png");
            icons[1] = new Bitmap(@"bmp/Background/info.png");
            icons[2] = new Bitmap(@"bmp/Background/throw.png");
            icons[3] = new Bitmap(@"bmp/Background/sneak.png");
            icons[4] = new Bitmap(@"bmp/Background/talk.png");
            icons[5] = new Bitmap(@"bmp/Background/heal.png");
            icons[6] = new Bitmap(@"bmp/Background/steal.png");
            icons[7] = new Bitmap(@"bmp/Background/use.png");
            icons[8] = new Bitmap(@"bmp/Background/break.png");
            icons[9] = new Bitmap(@"bmp/Background/res.png");
            icons[10] = new Bitmap(@"bmp/mapa.png");
            icons[11] = new Bitmap(@"bmp/Background/avatar1.png");
            icons[12] = new Bitmap(@"bmp/Background/charscr.png");
            // The timer below raises Elapsed on the form's own thread (SynchronizingObject), so
            // game_time and mainscr_time run there as timer1 does. Cross-thread checks stay off.
            Control.CheckForIllegalCrossThreadCalls = false;
            // The databases are read here, before any map is opened, because openmap and
            // game_paint index their tables.
            loaddbs();
            //Считываем карту мира
            FileInfo f;
            byte[] namaeva = new byte[30];
            {
                if ((f = new System.IO.FileInfo(@"maps\world.wmap")) != null)
                {
                 using (BinaryReader br = new BinaryReader(f.OpenRead()))
                  {
                   // World file: largest column and row index as bytes, then for each cell in row
                   // order a 30-byte label, type byte, hide flag and 30-byte map name.
                   wmapX = br.ReadByte();
                   wmapY = br.ReadByte();
                   for (short i = 0; i <= wmapY; i++)
                    {
                     for (short j = 0; j <= wmapX; j++)
                       {
                          namaeva = br.ReadBytes(30);
                          namaeva = Encoding.Convert(Encoding.Default, Encoding.Unicode, namaeva);
                          wmap[i, j].desc = Encoding.Unicode.GetString(namaeva).Trim('\0');
                          wmap[i, j].type = br.ReadByte();
                          wmap[i, j].hide = br.ReadBoolean();
                          namaeva = br.ReadBytes(30);
                          namaeva = Encoding.Convert(Encoding.Default, Encoding.Unicode, namaeva);
                          wmap[i, j].map = Encoding.Unicode.GetString(namaeva).Trim('\0');
                       }
                    }
                   br.Close();
                  }
                }
            {//Значения
                // Starting player values; Agility 1 gives the slower four-tick step in game_time.
                Player.Name = "Кмет";
                Player.Level = 1;
                Player.Str = 1;
                Player.Agility = 1;
                Player.Vitality = 1;
                Player.Perception = 1;
                Player.Intelligence = 1;
                Player.Charisma = 1;
                Player.ClCombat = 1;
                Player.RangedAttack = 1;
                Player.Defence = 1;
                Player.Alch = 1;
                Player.Farm = 1;
                Player.Craft = 1;
                Player.Thief = 1;
                Player.Hiding = 1;
                Player.Detect = 1;
                Player.Deal = 1;
                Player.Trading = 1;
                Player.Heal = 1;
                // The 10000 ms passed to the constructor is replaced by the 40-ms menu interval
                // below.
                aTimer = new System.Timers.Timer(10000);
                aTimer.Elapsed += new ElapsedEventHandler(OnTimedEvent);
                aTimer.SynchronizingObject = this;
                aTimer.Interval = 40;
                aTimer.Enabled = true;
                // noSave draws the third main-menu entry greyed out.
                trigger.noSave = true;//Ненужно в начале
            }
         }
      }
        /// <summary>
        /// Raised on the form's thread (SynchronizingObject). The menu animation runs only on screen
        /// 0, and game logic only on screen 1 while not paused.
        /// </summary>
        private void OnTimedEvent(object source, ElapsedEventArgs e)
        {
            if (mainscr==0) mainscr_time();
            if (!Bot.Pause && mainscr == 1) game_time();
        }
        private void pictureBox1_Paint(object sender, PaintEventArgs e)
        {
            // Each screen paints only while mainscr selects it.
            if (mainscr == 0) { mainscr_paint(e.Graphics); }
            if (mainscr == 1) { game_paint(e.Graphics); }
            if (mainscr == 2) { world_paint(e.Graphics); }
        }
        private void timer1_Tick(object sender, EventArgs e)
        {
            // timer1 fires every 40 ms on every screen, so repainting does not depend on aTimer.
            pictureBox1.Refresh();
            // Runs the OnMove block of the hero's current cell when runTrig is raised, then clears
            // the flag so the block runs once each time it is raised.
            if (Bot.runTrig)
            {
                RunScript(WorldMap.trig[Bot.heropoint.Y, Bot.heropoint.X].pass);
                Bot.runTrig = false;
            }
        }
        private void pictureBox1_MouseMove(object sender, MouseEventArgs e)
        {
            if (mainscr == 0) { mainscr_mousemove(e.X, e.Y); }
            if (mainscr == 1) { game_move(e.X, e.Y); }
            if (mainscr == 2) { world_move(e.X, e.Y); }
        }
        private void pictureBox1_Click(object sender, EventArgs e)
        {
        }
        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
        }
        private void Form1_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Escape switches between game and main menu: it first resumes a game left with contin
            // set, and otherwise leaves the game screen the same way panel button 203 does.
            if (e.KeyChar == (char)Keys.Escape)
            {
                if (trigger.contin)
                {
                    aTimer.Interval = 200;
                    gamescr();
                    trigger.contin = false;
                    return;
                }
                if (mainscr == 1)
                {
                    mainscr = 0;
                    Bot.Pause = true;
                    panel1.Visible = false;
                    trigger.contin = true;
                    if (scr != 2) scr = 0;
                    aTimer.Interval = 40;
                }
            }
            // c pauses and shows Form2, and m pauses and shows the world map, as panel buttons 201
            // and 202 do.
            if (e.KeyChar == 'c' && mainscr == 1)
            {
                Bot.Pause = true;
                Form2 secondForm = new Form2();
                secondForm.StartPosition = FormStartPosition.CenterParent;
                secondForm.Owner = this;
                secondForm.ShowInTaskbar = false;
                secondForm.ShowDialog(this);
                secondForm.Dispose();
            }
            if (e.KeyChar == 'm' && mainscr == 1)
            {
                Bot.Pause = true;
                panel1.Visible = false;
                mainscr = 2;
                pictureBox1.Refresh();
            }
        }
        private void pictureBox1_MouseClick(object sender, MouseEventArgs e)
        {
            // Clicks go to the handler of the current screen, as paint and mouse-move events do.
            if (mainscr == 0) { mainscr_mouseclick(e.X, e.Y); }
            if (mainscr == 1) { game_click(e.Button, e.X, e.Y); }
            if (mainscr == 2) { world_click(e.X, e.Y); }
        }
        private void label1_SizeChanged(object sender, EventArgs e)
        {
            // Keeps the message log scrolled to the newest line as the label grows past the panel.
            if (label1.Height > panel1.ClientSize.Height) panel1.VerticalScroll.Value = panel1.VerticalScroll.Maximum;
        }
        
	}
}
