/*
 * Runs a 10-by-10 minesweeper game in a GraphABC window, on top of PascalABC.NET runtime support
 * types for console input and output. Main initialises the runtime units, allocates the global
 * arrays, then calls gui, which loads the tile images, draws a closed board and registers
 * MouseDown_ as the mouse handler. The first left click places the mines away from the clicked
 * cell and computes the neighbour counts. Later clicks reveal cells, flood-fill zero regions
 * through empty, cycle flags and question marks, and report defeat or victory. All game state
 * lives in static fields of Program shared by these methods.
 */
using System;
using System.Numerics;
using System.Linq;
using System.Text;
using System.IO;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

    namespace PABCSystem
    {
        /// <summary>
        /// Console input and output with a one-character lookahead: peek and read_symbol share
        /// state and sym, and every console access first allocates a console if none exists yet.
        /// </summary>
        public class IOStandardSystem : IOSystem
        {
            /// <summary>
            /// Equals 1 while sym holds a character that peek has read but nobody has consumed yet,
            /// and 0 otherwise.
            /// </summary>
            internal int state;
            internal int sym;
            public void __ctor__()
            {
                this.state = 0;
            }
            public IOStandardSystem()
            {
                this.__ctor__();
            }
            /// <summary>
            /// Repeated peeks return the same buffered character without touching the console,
            /// until read_symbol consumes it.
            /// </summary>
            public virtual int peek()
            {
                if (!PABCSystem_implementation______.PABCSystem_implementation______.console_alloc)
                    PABCSystem_implementation______.PABCSystem_implementation______.AllocConsole();
                if (this.state == 1)
                    return this.sym;
                else
                {
                    this.state = 1;
                    this.sym = System.Console.Read();
                    return this.sym;
                }
            }
            /// <summary>
            /// Takes the buffered character if peek left one, otherwise reads straight from the
            /// console, so peek followed by read_symbol yields one character, not two.
            /// </summary>
            public virtual char read_symbol()
            {
                if (!PABCSystem_implementation______.PABCSystem_implementation______.console_alloc)
                    PABCSystem_implementation______.PABCSystem_implementation______.AllocConsole();
                char ch;
                if (this.state == 1)
                {
                    this.state = 0;
                    ch = (char)this.sym;
                    this.sym = -1;
                }
                else
                    ch = (char)System.Console.Read();
                return ch;
            }
            public virtual void read(ref int x)
            {
                // Numeric reads convert the next lexeme from read_lexem, so a lexeme that does not
                // parse makes Convert throw.
                x = System.Convert.ToInt32(PABCSystem_implementation______.PABCSystem_implementation______.read_lexem());
            }
            public virtual void read(ref double x)
            {
                // The nfi format provider fixes how the decimal separator is parsed.
                x = System.Convert.ToDouble(PABCSystem_implementation______.PABCSystem_implementation______.read_lexem(), PABCSystem_implementation______.PABCSystem_implementation______.nfi);
            }
            public virtual void read(ref char x)
            {
                // Goes through CurrentIOSystem rather than this, so a replaced IO system also
                // serves character reads made through this object.
                x = PABCSystem.CurrentIOSystem.read_symbol();
            }
            /// <summary>
            /// Reads characters up to a line end without consuming that CR or LF, which stays
            /// buffered by peek for the next read.
            /// </summary>
            public virtual void read(ref string x)
            {
                {
                    // In this branch the first character is consumed before testing, so an input
                    // that starts at a line end consumes that one terminator and yields an empty
                    // string.
                    if (PABCSystem_implementation______.PABCSystem_implementation______.IsWDE())
                    {
                        System.Text.StringBuilder sb = new System.Text.StringBuilder();
                        char c = this.read_symbol();
                        if ((c != '\r') && (c != '\n'))
                        {
                            sb.Append(c);
                            c = (char)this.peek();
                        }
                        while ((c != '\r') && (c != '\n'))
                        {
                            c = this.read_symbol();
                            sb.Append(c);
                            c = (char)this.peek();
                        }
                        x = sb.ToString();
                    }
                    else
                    {
                        // Here only peek looks at the first character, so an input at a line end
                        // yields an empty string and leaves the terminator unread.
                        System.Text.StringBuilder sb = new System.Text.StringBuilder();
                        char c = (char)this.peek();
                        while ((c != '\r') && (c != '\n'))
                        {
                            c = this.read_symbol();
                            if ((c != '\r') && (c != '\n'))
                                sb.Append(c);
                            c = (char)this.peek();
                        }
                        x = sb.ToString();
                    }
                }

            }
            public virtual void read(ref byte x)
            {
                x = System.Convert.ToByte(PABCSystem_implementation______.PABCSystem_implementation______.read_lexem());
            }
            public virtual void read(ref sbyte x)
            {
                x = System.Convert.ToSByte(PABCSystem_implementation______.PABCSystem_implementation______.read_lexem());
            }
            public virtual void read(ref short x)
            {
                x = System.Convert.ToInt16(PABCSystem_implementation______.PABCSystem_implementation______.read_lexem());
            }
            public virtual void read(ref ushort x)
            {
                x = System.Convert.ToUInt16(PABCSystem_implementation______.PABCSystem_implementation______.read_lexem());
            }
            public virtual void read(ref uint x)
            {
                x = System.Convert.ToUInt32(PABCSystem_implementation______.PABCSystem_implementation______.read_lexem());
            }
            public virtual void read(ref long x)
            {
                x = System.Convert.ToInt64(PABCSystem_implementation______.PABCSystem_implementation______.read_lexem());
            }
            public virtual void read(ref ulong x)
            {
                x = System.Convert.ToUInt64(PABCSystem_implementation______.PABCSystem_implementation______.read_lexem());
            }
            public virtual void read(ref float x)
            {
                x = System.Convert.ToSingle(PABCSystem_implementation______.PABCSystem_implementation______.read_lexem(), PABCSystem_implementation______.PABCSystem_implementation______.nfi);
            }
            public virtual void read(ref bool x)
            {
                // Lowercasing accepts any casing, for example "TRUE" or "False"; any other lexeme
                // throws FormatException.
                string s = PABCSystem_implementation______.PABCSystem_implementation______.read_lexem().ToLower();
                if (s == "true")
                    x = true;
                else if (s == "false")
                    x = false;
                else
                    throw new System.FormatException("Входная строка имела неверный формат");
            }
            /// <summary>
            /// Consumes characters through the next '\n', so a pending CR of a CRLF pair is
            /// discarded along with it.
            /// </summary>
            public virtual void readln()
            {
                while (PABCSystem.CurrentIOSystem.read_symbol() != '\n') ;
            }
            public virtual void write(object obj)
            {
                if (!PABCSystem_implementation______.PABCSystem_implementation______.console_alloc)
                    PABCSystem_implementation______.PABCSystem_implementation______.AllocConsole();
                // StructuredObjectToString turns the object into text at nesting level 0 before it
                // reaches the console.
                System.Console.Write(PABCSystem_implementation______.PABCSystem_implementation______.StructuredObjectToString(obj, 0));
            }
            public virtual unsafe void write(void* p)
            {
                this.write(PABCSystem.PointerToString(p));
            }
            public virtual void writeln()
            {
                if (!PABCSystem_implementation______.PABCSystem_implementation______.console_alloc)
                    PABCSystem_implementation______.PABCSystem_implementation______.AllocConsole();
                System.Console.WriteLine();
                // Also writes an empty line to the debug output, so each writeln is mirrored
                // there.
                System.Diagnostics.Debug.WriteLine("");
            }
            static IOStandardSystem()
            {
            }
        }
        /// <summary>
        /// Holds a writer, a reader and file information for one text file; the constructor only
        /// runs the empty __ctor__.
        /// </summary>
        public sealed class Text
        {
            internal System.IO.StreamWriter sw;
            internal System.IO.StreamReader sr;
            internal System.IO.FileInfo fi;
            public void __ctor__()
            {
            }
            public Text()
            {
                this.__ctor__();
            }
            static Text() { }
        }
        /// <summary>
        /// A range either of ints (low, high) or of arbitrary objects (clow, chigh); each
        /// constructor sets one pair and leaves the other at its default.
        /// </summary>
        public struct Diapason
        {
            public int low;
            public int high;
            public object clow;
            public object chigh;
            public void __ctor__()
            {
            }
            public void __init__()
            {
            }
            /// <summary>
            /// The chained this() zero-initialises every field first, which a struct constructor
            /// needs before it returns.
            /// </summary>
            public Diapason(int _low, int _high) : this()
            {
                this.low = _low;
                this.high = _high;
            }
            public Diapason(object _low, object _high) : this()
            {
                this.clow = _low;
                this.chigh = _high;
            }
            static Diapason() { }
        }
    }
namespace program
{
  /// <summary>
  /// One board square. Bomb marks a mine, Closed, Flag and Question hold the marks, and Revelation
  /// records that the square was opened.
  /// </summary>
  public struct cell
  {
    public bool Bomb;
    /// <summary>
    /// Count of adjacent mines for a safe cell; border cells hold -1 and mine cells hold 0.
    /// </summary>
    public int Numb;
    public bool Closed;
    public bool Flag;
    public bool Question;
    public bool Revelation;
    public cell(bool Bomb, int Numb, bool Closed, bool Flag, bool Question, bool Revelation)
    {
      this.Bomb = Bomb;
      this.Numb = Numb;
      this.Closed = Closed;
      this.Flag = Flag;
      this.Question = Question;
      this.Revelation = Revelation;
    }
  }
  [PABCUsing("System", "System.Collections.Generic", "System.Collections",
    "System.IO", "System.Runtime.InteropServices", "System.Drawing", "System.Drawing.Drawing2D",
    "System.Windows.Forms", "System.Threading")]
  public partial class Program
  {
    /// <summary>
    /// Side length of the playable board; indices 1 to sq are playable, and 0 and sq+1 form the
    /// border ring.
    /// </summary>
    public const int sq = 10;
    /// <summary>
    /// Flags still available: set to BN on the first click, decreased by each flag placed and
    /// increased when a flag is removed.
    /// </summary>
    public static int flags;
    /// <summary>
    /// 12-by-12 grid whose outer ring is filled with border cells on the first click, so neighbour
    /// loops at index 1 or 10 stay inside the array.
    /// </summary>
    public static cell[,] field;
    public static int start_x;
    public static int start_y;
    public static bool firstClick;
    /// <summary>
    /// Rows 0 to BN-1 hold mine coordinates, and row BN holds the (-1, -1) entry that mine
    /// placement starts from.
    /// </summary>
    public static int[,] bombs;
    /// <summary>
    /// After the first click, bombMap holds 1 where a cell is a mine or border and 0 otherwise, and
    /// numberMap holds the counts of safe playable cells.
    /// </summary>
    public static int[,] bombMap;
    public static int[,] numberMap;
    public static bool defeat;
    public static int BN;
    public static string[] img;
    /// <summary>
    /// Tiles indexed as loaded in gui: 0 mine, 1 zero, 2 closed, 3 flag, 4 question, 5 wrong flag,
    /// 6 to 13 the digits 1 to 8, 14 opened, 15 exploded mine.
    /// </summary>
    public static GraphABC.Picture[] pic;
    public static bool __Initialized__ = false;
    [STAThread]
    public static void Main()
    {
      {
        // The order matters: the runtime units start first, then the arrays are allocated, because
        // gui fills img and pic and would fail on null arrays.
        __InitializeMainProgram__();
        __InitializeGlobals__();
        __GlobalInit__();
        GraphABC_implementation______.GraphABC_implementation______.__InitMainForm__();
        PABCSystem_implementation______.PABCSystem_implementation______.__FinalizeMainForm__();
      }

    }
    /// <summary>
    /// Counts mines in the playable 1 to sq area; before the first click no cell is a mine, so it
    /// returns 0.
    /// </summary>
    public static int bombsNumber()
    {
      {
        int bn = 0, ys;
        int fin__ = sq;
        ys = 1;
        if (!(ys > fin__))
          for (;;)
          {
            int fin__1 = sq;
            int xs = 1;
            if (!(xs > fin__1))
              for (;;)
              {
                if (field[ys, xs].Bomb)
                  bn++;
                if(xs == fin__1)
                    break;
                xs++;
              }
            if(ys == fin__)
                break;
            ys++;
          }
        return bn;
      }
    }
    /// <summary>
    /// Victory needs every mine in the playable area flagged, and a flag count at most BN means no
    /// extra flags are possible. MouseDown_ does not use the returned value.
    /// </summary>
    public static bool winCondition()
    {
      {
        bool win = true;
        int x;
        int fin__ = sq;
        x = 1;
        if (!(x > fin__))
          for (;;)
          {
            int fin__1 = sq;
            int y = 1;
            if (!(y > fin__1))
              for (;;)
              {
                if ((field[x, y].Bomb) && (!field[x, y].Flag))
                  win = false;
                if(y == fin__1)
                    break;
                y++;
              }
            if(x == fin__)
                break;
            x++;
          }
        // The defeat check keeps the victory text from appearing after a mine was hit.
        if ((win) && (!defeat))
        {
          GraphABC.GraphABC.TextOut(0,20, "VICTORY!!!");
        }
        return false;
      }
    }
    /// <summary>
    /// Draws pic with its corner at pixel (x, y), repeating the draw sq times at the same position.
    /// </summary>
    public static void Draw(GraphABC.Picture pic, int x, int y)
    {
      {
        int i;
        int fin__ = sq;
        i = 1;
        if (!(i > fin__))
          for (;;)
          {
            pic.Draw(x, y);
            if(i == fin__)
                break;
            i++;
          }
      }
    }
    /// <summary>
    /// Also reports true for the first-click cell, so no mine can land there. The loop runs to BN+1
    /// so it also checks row BN, the (-1, -1) entry.
    /// </summary>
    public static bool inBombs(int x, int y)
    {
      {
        bool result = false;
        int i;
        int fin__ = BN + 1;
        i = 1;
        if (!(i > fin__))
          for (;;)
          {
            if (((bombs[i - 1,0] == x) && (bombs[i - 1,1] == y))||((x == start_x) && (y == start_y)))
              result = true;
            if(i == fin__)
                break;
            i++;
          }
        return result;
      }
    }
    /// <summary>
    /// Reveals cell (x, y): a zero cell draws the empty tile and recurses into its eight
    /// neighbours, and a numbered cell draws its digit. Any flag on a revealed cell is removed and
    /// returned to flags.
    /// </summary>
    public static void empty(int x, int y)
    {
      // Marked before the neighbour loop, so the j = 0, i = 0 step sees this cell as revealed and
      // does not recurse into it again.
      field[x, y].Revelation = true;
      if (field[x, y].Numb == 0)
      {
        if (field[x, y].Flag)
        {
          field[x, y].Flag = !field[x, y].Flag;
          flags++;
        }
        // The 20 ms pause makes the flood fill show up on screen cell by cell.
        PABCSystem.PABCSystem.Sleep(20);
        Draw(pic[2 - 1], (x - 1) * 50, y * 50);
        int j;
        int i;
        for (j = -1; j <= 1; j++)
        {
          int fin__ = 1;
          for (i = -1; i <= fin__; i++)
          {
            // The recursion stops on revealed cells. A border cell is only marked: its Numb -1
            // is neither 0 nor above, so the fill never steps past it to index -1 or 12. A zero
            // cell has no mine neighbours, so the fill never opens a mine.
            if (!field[x + j, y + i].Revelation)
              empty(x + j, y + i);
          }
        }
      }
      else if (field[x, y].Numb > 0)
      {
        if (field[x, y].Flag)
        {
          field[x, y].Flag = !field[x, y].Flag;
          flags++;
        }
        PABCSystem.PABCSystem.Sleep(20);
        // Numb+6-1 maps a count to its tile: Numb 3 gives pic[8], num3.png.
        Draw(pic[field[x, y].Numb + 6 - 1], (x - 1) * 50, y * 50);
      }
    }
    /// <summary>
    /// Handles a click at pixel (x, y): button 1 opens cells and button 2 cycles marks. A cell
    /// index is x/50+1 and (y-50)/50+1, so a click at (130, 175) hits column 3, row 3, whose tile
    /// is drawn at (100, 150).
    /// </summary>
    public static void MouseDown_(int x, int y, int button)
    {
      // The rectangle matches the New game button drawn in gui; the game is restarted by launching
      // program.exe and halting this process.
      if ((x > 421) && (y > 7) && (x < 498) && (y < 30))
      {
        PABCSystem.PABCSystem.Execute("program.exe");
        PABCSystem.PABCSystem.Halt();
      }
      // The board occupies x 0 to 499 and y 51 to 549, giving columns and rows 1 to 10; clicks in
      // the top 50-pixel strip are ignored here.
      if ((x > 0) && (x < 500) && (y > 50) && (y < 550))
      {
        // Mines are placed only on the first left click, so the clicked cell can be kept free of
        // mines.
        if ((firstClick) && (button == 1))
        {
          flags = BN;
          int minesAround = 0;
          start_x = x / 50 + 1;
          start_y = (y - 50) / 50 + 1;
          firstClick = false;
          // Starting from (-1, -1), which row BN also holds, makes inBombs report true, so the
          // inner loop always draws a random position at least once.
          int xs = -1;
          int ys = -1;
          bombs[BN,0] = xs;
          bombs[BN,1] = ys;
          int fin__ = BN;
          int b = 1;
          if (!(b > fin__))
            for (;;)
            {
              // Redraws a random position until inBombs says it is neither a placed mine nor the
              // start cell. Each next mine starts from the previous mine's position, which is
              // already in bombs, so it is redrawn too.
              for (;;)
              {
                if (!inBombs(xs, ys))
                {
                  break;
                }
                xs = PABCSystem.PABCSystem.Random(1, sq);
                ys = PABCSystem.PABCSystem.Random(1, sq);
              }
              bombs[b - 1,0] = xs;
              bombs[b - 1,1] = ys;
              if(b == fin__)
                  break;
              b++;
            }
          // Builds the border ring as mine cells with Numb -1 and resets the start cell. Other
          // interior cells keep their values until the mine and count loops below.
          int fin__1 = 11;
          int i = 0;
          if (!(i > fin__1))
            for (;;)
            {
              int fin__2 = 11;
              int j = 0;
              if (!(j > fin__2))
                for (;;)
                {
                  if ((i == start_x) && (j == start_y))
                  {
                    field[i, j] = new cell(false, 0, true, false, false, false);
                  }
                  else if ((i == 0) || (i == 11) || (j == 0) || (j == 11))
                  {
                    field[i, j] = new cell(true, - 1, true, false, false, false);
                  }
                  if(j == fin__2)
                      break;
                  j++;
                }
              if(i == fin__1)
                  break;
              i++;
            }
          // Mine cells get Numb 0, so in the click handling below they fall through the Numb > 0
          // test to the Bomb test.
          int fin__3 = BN;
          int num = 1;
          if (!(num > fin__3))
            for (;;)
            {
              field[bombs[num - 1,0], bombs[num - 1,1]] = new cell(true, 0, true, false, false, false);
              if(num == fin__3)
                  break;
              num++;
            }
          // Counts mines in the 3x3 block around each safe playable cell. The cell itself is safe,
          // so it never adds to its own count.
          int fin__4 = sq;
          int z = 1;
          if (!(z > fin__4))
            for (;;)
            {
              int fin__5 = sq;
              int k = 1;
              if (!(k > fin__5))
                for (;;)
                {
                  if (!field[z, k].Bomb)
                  {
                    int fin__6 = 1;
                    int s = -1;
                    if (!(s > fin__6))
                      for (;;)
                      {
                        int fin__7 = 1;
                        int x2 = -1;
                        if (!(x2 > fin__7))
                          for (;;)
                          {
                            // Numb != -1 excludes border cells: a corner cell at (1, 1) next to
                            // two mines counts 2, not 7.
                            if ((field[z + s, k + x2].Bomb) && (field[z + s, k + x2].Numb != - 1))
                              minesAround++;
                            if(x2 == fin__7)
                                break;
                            x2++;
                          }
                        if(s == fin__6)
                            break;
                        s++;
                      }
                    field[z, k].Numb = minesAround;
                    minesAround = 0;
                    numberMap[z, k] = field[z, k].Numb;
                  }
                  if(k == fin__5)
                      break;
                  k++;
                }
              if(z == fin__4)
                  break;
              z++;
            }
          // Covers the full 12x12 grid, so border cells are recorded as 1 along with the mines.
          int fin__8 = 11;
          int i2 = 0;
          if (!(i2 > fin__8))
            for (;;)
            {
              int fin__9 = 11;
              int j2 = 0;
              if (!(j2 > fin__9))
                for (;;)
                {
                  if (field[i2, j2].Bomb)
                    bombMap[i2, j2] = 1;
                  else
                    bombMap[i2, j2] = 0;
                  if(j2 == fin__9)
                      break;
                  j2++;
                }
              if(i2 == fin__8)
                  break;
              i2++;
            }
        }
        // Numb > 0 is tested before Bomb, and Bomb before Numb == 0, because mine cells also hold
        // Numb 0 and would otherwise start a flood fill.
        if ((button == 1) && (!defeat))
        {
          if (field[x / 50 + 1, (y - 50) / 50 + 1].Numb > 0)
          {
            Draw(pic[field[x / 50 + 1, (y - 50) / 50 + 1].Numb + 6 - 1], x / 50 * 50, ((y - 50) / 50 + 1) * 50);
            field[x / 50 + 1, (y - 50) / 50 + 1].Revelation = true;
          }
          else if (field[x / 50 + 1, (y - 50) / 50 + 1].Bomb)
          {
            // The defeat flag blocks every later left and right click, and the text is drawn over
            // the status strip.
            GraphABC.GraphABC.TextOut(0,20, "DEFEAT");
            defeat = true;
            Draw(pic[16 - 1], x / 50 * 50, ((y - 50) / 50 + 1) * 50);
            // Clearing Bomb on the hit cell keeps the loop below from covering its exploded tile
            // with the plain mine tile.
            field[x / 50 + 1, (y - 50) / 50 + 1].Bomb = false;
            int fin__ = sq;
            int i = 1;
            if (!(i > fin__))
              for (;;)
              {
                int fin__1 = sq;
                int j = 1;
                if (!(j > fin__1))
                  for (;;)
                  {
                    // Unflagged mines are shown and wrong flags get the crossed tile; correctly
                    // flagged mines keep their flag.
                    if((field[i, j].Bomb) && (!field[i, j].Flag))
                      Draw(pic[1 - 1], i * 50 - 50, j * 50);
                    if((!field[i, j].Bomb) && (field[i, j].Flag))
                      Draw(pic[6 - 1], i * 50 - 50, j * 50);
                    if (j == fin__1)
                      break;
                    j++;
                  }
                if(i == fin__)
                    break;
                i++;
              }
          }
          else if (field[x / 50 + 1, (y - 50) / 50 + 1].Numb == 0)
          {
            // Zero cells open through the recursive fill in empty, which also opens the numbered
            // cells around the region.
            empty(x / 50 + 1, (y - 50) / 50 + 1);
          }
        }
        else if ((button == 2) && (firstClick == false) && (!defeat))
        {
          // Opened cells take no marks. Marks cycle from closed to flag to question and back to
          // closed.
          if (!field[x / 50 + 1, (y - 50) / 50 + 1].Revelation)
          {
            if (field[x / 50 + 1, (y - 50) / 50 + 1].Question)
            {
              pic[2].Draw((x / 50) * 50, ((y - 50) / 50 + 1) * 50);
              field[x / 50 + 1, (y - 50) / 50 + 1].Question = false;
            }
            else if (field[x / 50 + 1, (y - 50) / 50 + 1].Flag == false)
            {
              // A flag is placed only while flags remain, so at most BN cells can be flagged at
              // once.
              if (flags > 0)
              {
                pic[3].Draw((x / 50) * 50, ((y - 50) / 50 + 1) * 50);
                field[x / 50 + 1, (y - 50) / 50 + 1].Flag = true;
                flags--;
              }
            }
            else if (field[x / 50 + 1, (y - 50) / 50 + 1].Flag)
            {
              // Turning a flag into a question mark returns the flag to the count.
              pic[4].Draw((x / 50) * 50, ((y - 50) / 50 + 1) * 50);
              field[x / 50 + 1, (y - 50) / 50 + 1].Question = true;
              field[x / 50 + 1, (y - 50) / 50 + 1].Flag = false;
              flags++;
            }
          }
        }
        // The status line and victory check are skipped before the first click, while the board
        // still has no mines.
        if (bombsNumber() != 0)
        {
          // The trailing spaces cover longer earlier text: going from "Flags left 10" to "Flags
          // left 9" leaves no stray digit behind.
          GraphABC.GraphABC.TextOut(0, 0, "Flags left " + PABCSystem.PABCSystem.IntToStr(flags) + "             ");
          winCondition();
        }
      }
    }
    /// <summary>
    /// Sets up a new game: a 500x550 window with a 50-pixel status strip above a 10x10 grid of
    /// 50-pixel tiles, all drawn closed.
    /// </summary>
    public static void gui()
    {
      BN = 20;
      defeat = false;
      GraphABC.GraphABC.SetWindowSize(500, 550);
      GraphABC.GraphABC.SetWindowIsFixedSize(true);
      GraphABC.GraphABC.DrawRectangle(421,7,498,30);
      GraphABC.GraphABC.TextOut(428,10,"New game");
      // The order of these names sets the pic indices that the drawing code uses.
      img[1 - 1] = "bomb.png";
      img[2 - 1] = "zero.png";
      img[3 - 1] = "closed.png";
      img[4 - 1] = "flaged.png";
      img[5 - 1] = "inform.png";
      img[6 - 1] = "nobomb.png";
      img[7 - 1] = "num1.png";
      img[8 - 1] = "num2.png";
      img[9 - 1] = "num3.png";
      img[10 - 1] = "num4.png";
      img[11 - 1] = "num5.png";
      img[12 - 1] = "num6.png";
      img[13 - 1] = "num7.png";
      img[14 - 1] = "num8.png";
      img[15 - 1] = "opened.png";
      img[16 - 1] = "bombed.png";
      int fin__ = 16;
      int i = 1;
      if (!(i > fin__))
        for (;;)
        {
          pic[i - 1] = new GraphABC.Picture(img[i - 1]);
          pic[i - 1].Load(img[i - 1]);
          if(i == fin__)
              break;
          i++;
        }
      // j selects the column and i2 the row, each from 0 to 9, offset 50 pixels down for the
      // status strip.
      int fin__1 = 9;
      int j = 0;
      if (!(j > fin__1))
        for (;;)
        {
          int fin__2 = 9;
          int i2 = 0;
          if (!(i2 > fin__2))
            for (;;)
            {
              pic[2].Draw(j * 50, i2 * 50 + 50);
              if(i2 == fin__2)
                  break;
              i2++;
            }
          if(j == fin__1)
              break;
          j++;
        }
      // Registering the handler last means no click is handled before the images are loaded and
      // the board is drawn.
      firstClick = true;
      GraphABC.GraphABC.OnMouseDown = MouseDown_;
    }
    /// <summary>
    /// Left empty; gui registers MouseDown_ as the mouse handler instead.
    /// </summary>
    public static void MouseDown(int x, int y, int button)
    {
    }
    public static void __GlobalInit__()
    {
      gui();
    }
    /// <summary>
    /// The __Initialized__ guard makes a second call return at once, so runtime units and config
    /// entries are not set up twice.
    /// </summary>
    public static void __InitializeMainProgram__()
    {
      if (__Initialized__)
        return;
      __Initialized__ = true;
      PABCSystem.PABCSystem.IsConsoleApplication = false;
      // Sets the runtime locale settings before the library units are initialised.
      PABCSystem.PABCSystem.__CONFIG__.Add("locale", "ru");
      PABCSystem.PABCSystem.__CONFIG__.Add("full_locale", "ru-RU");
      PABCSystem_implementation______.PABCSystem_implementation______.__InitStandardVariables__();
      PABCExtensions_implementation______.PABCExtensions_implementation______.__InitializePABCExtensions__();
      __RedirectIOMode_implementation______.__RedirectIOMode_implementation______.__InitializeRedirectIOMode__();
      GraphABCHelper_implementation______.GraphABCHelper_implementation______.__InitializeUnit__();
      GraphABC_implementation______.GraphABC_implementation______.__InitializeUnit__();
    }
    /// <summary>
    /// Each array is created only while still null, so a repeated call keeps the current game
    /// state.
    /// </summary>
    public static void __InitializeGlobals__()
    {
      if (field == null) field = new cell[12, 12];
      if (img == null) img = new string[16];
      if (pic == null) pic = new GraphABC.Picture[16];
      // 21 rows give room for BN = 20 mines plus the (-1, -1) row at index BN.
      if (bombs == null) bombs = new int[21, 2];
      if (bombMap == null) bombMap = new int[12, 12];
      if (numberMap == null) numberMap = new int[12, 12];
    }
  }
}
