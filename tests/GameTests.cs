/*
 * Plays games on a 10 by 10 mine field through the program's static state and the click handler
 * that gui() installs, and checks both the field array and pixels read back from the GraphABC
 * surface. Every test starts from NewGame, which resets the static fields and rebuilds the window;
 * because all of that state is static, the tests run one at a time. The first left click lays
 * random mines, so most tests then overwrite the field with LayColumn10 to make the outcome fixed.
 */
using System;
using System.Drawing;
using System.Reflection;
using program;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts as a new process would, then plays through the click handler that gui() sets.
public class GameTests
{
  /// <summary>
  /// xUnit builds a new instance for each test, so each test gets its own fresh game.
  /// </summary>
  public GameTests()
  {
    NewGame();
  }

  static void NewGame()
  {
    // Relative picture names, both in the program and in Picture below, resolve against the test
    // output folder.
    Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
    // Puts every non-constant static back to its default, as in a new process. __Initialized__ is
    // left alone.
    foreach (var f in typeof(Program).GetFields(BindingFlags.Public | BindingFlags.Static))
      if (!f.IsLiteral && f.Name != "__Initialized__")
        f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
    Program.__InitializeMainProgram__();
    // The handler and the surface are cleared, so the grid and handler checked later must come
    // from gui() itself.
    GraphABC.GraphABC.OnMouseDown = null;
    using (var g = Graphics.FromImage(GraphABC.GraphABC.surface))
      g.Clear(Color.White);
    Program.__InitializeGlobals__();
    Program.gui();
  }

  static void Click(int col, int row, int button)
  {
    // Cell centre in a 50-pixel grid: columns start at x 0, and rows start one cell down. For
    // example, Click(5, 5) hits (225, 275).
    GraphABC.GraphABC.OnMouseDown((col - 1) * 50 + 25, row * 50 + 25, button);
  }

  static int Shown(int col, int row)
  {
    return GraphABC.GraphABC.surface.GetPixel((col - 1) * 50 + 25, row * 50 + 25).ToArgb();
  }

  static int Picture(string file)
  {
    using (var b = new Bitmap(file))
      return b.GetPixel(0, 0).ToArgb();
  }

  // After the first click: mines fill column 10, so column 9 counts 2 or 3 and the rest is 0.
  static void LayColumn10()
  {
    for (int x = 1; x <= 10; x++)
      for (int y = 1; y <= 10; y++)
        Program.field[x, y] = new cell(x == 10, x == 9 ? (y == 1 || y == 10 ? 2 : 3) : 0, true, false, false, false);
  }

  // Dark pixels on the text line drawn at y, past where text would end: "VICTORY!!!" past
  // "DEFEAT", or a stale digit past the flag counter.
  static bool TextPast(string text, int y)
  {
    int from;
    using (var g = Graphics.FromImage(GraphABC.GraphABC.surface))
      from = (int)g.MeasureString(text, GraphABC.GraphABC.window.Font).Width + 1;
    for (int x = from; x < from + 40; x++)
      for (int row = y + 1; row < y + 14; row++)
        if (GraphABC.GraphABC.surface.GetPixel(x, row).R < 128)
          return true;
    return false;
  }

  [Fact]
  public void StartLoadsPicturesAndDrawsClosedGrid()
  {
    Assert.All(Program.pic, p => Assert.NotNull(p));
    for (int col = 1; col <= 10; col++)
      for (int row = 1; row <= 10; row++)
        Assert.Equal(Picture("closed.png"), Shown(col, row));
    Assert.NotNull(GraphABC.GraphABC.OnMouseDown);
  }

  [Fact]
  public void FirstClickLaysTwentyMinesAroundTheOpenedCell()
  {
    Click(5, 5, 1);
    int mines = 0;
    for (int x = 1; x <= 10; x++)
      for (int y = 1; y <= 10; y++)
      {
        if (Program.field[x, y].Bomb)
        {
          mines++;
          continue;
        }
        int near = 0;
        for (int dx = -1; dx <= 1; dx++)
          for (int dy = -1; dy <= 1; dy++)
            if (x + dx >= 1 && x + dx <= 10 && y + dy >= 1 && y + dy <= 10 && Program.field[x + dx, y + dy].Bomb)
              near++;
        // Each safe cell must count the mines among its in-bounds neighbours.
        Assert.Equal(near, Program.field[x, y].Numb);
      }
    Assert.Equal(20, mines);
    Assert.False(Program.field[5, 5].Bomb);
    Assert.True(Program.field[5, 5].Revelation);
    // The flag counter starts equal to the number of mines.
    Assert.Equal(20, Program.flags);
  }

  [Fact]
  public void NumberedCellOpensAlone()
  {
    Click(5, 5, 1);
    LayColumn10();
    // (9, 5) touches three mines, so only it opens. LayColumn10 had closed every cell again.
    Click(9, 5, 1);
    Assert.Equal(Picture("num3.png"), Shown(9, 5));
    for (int x = 1; x <= 10; x++)
      for (int y = 1; y <= 10; y++)
        Assert.Equal(x == 9 && y == 5, Program.field[x, y].Revelation);
  }

  [Fact]
  public void ZeroCellFillsToTheNumberedRimAndTakesBackFlags()
  {
    Click(5, 5, 1);
    LayColumn10();
    Click(3, 3, 2);
    Assert.Equal(19, Program.flags);
    // (1, 1) counts 0, so the opening spreads through columns 1 to 9. It stops at the numbered
    // column 9, and the flag at (3, 3) is removed and its count given back.
    Click(1, 1, 1);
    for (int x = 1; x <= 10; x++)
      for (int y = 1; y <= 10; y++)
        Assert.Equal(x <= 9, Program.field[x, y].Revelation);
    Assert.False(Program.field[3, 3].Flag);
    Assert.Equal(20, Program.flags);
    Assert.Equal(Picture("zero.png"), Shown(3, 3));
    Assert.Equal(Picture("num2.png"), Shown(9, 1));
  }

  [Fact]
  public void RightClickCyclesFlagQuestionClosed()
  {
    // A right click before the first left click places no flag.
    Click(5, 5, 2);
    Assert.False(Program.field[5, 5].Flag);
    Click(5, 5, 1);
    LayColumn10();
    Click(1, 1, 2);
    Assert.True(Program.field[1, 1].Flag);
    Assert.Equal(19, Program.flags);
    Assert.Equal(Picture("flaged.png"), Shown(1, 1));
    Click(1, 1, 2);
    Assert.True(Program.field[1, 1].Question);
    Assert.False(Program.field[1, 1].Flag);
    Assert.Equal(20, Program.flags);
    Assert.Equal(Picture("inform.png"), Shown(1, 1));
    Click(1, 1, 2);
    Assert.False(Program.field[1, 1].Question);
    Assert.Equal(Picture("closed.png"), Shown(1, 1));
    Click(9, 5, 1);
    // An opened cell cannot be flagged.
    Click(9, 5, 2);
    Assert.False(Program.field[9, 5].Flag);
    Program.flags = 0;
    // With the counter at 0, no flag is placed. The counter line must be redrawn reading 0, with
    // no digit of the older, longer "20" left after it.
    Click(2, 2, 2);
    Assert.False(Program.field[2, 2].Flag);
    Assert.Equal(0, Program.flags);
    Assert.False(TextPast("Flags left 0", 0));
  }

  [Fact]
  public void MineEndsTheGameAndShowsTheMines()
  {
    Click(5, 5, 1);
    LayColumn10();
    // One right flag at (10, 1) and one wrong flag at (1, 1), then the mine at (10, 5) is opened.
    Click(10, 1, 2);
    Click(1, 1, 2);
    Click(10, 5, 1);
    Assert.True(Program.defeat);
    Assert.Equal(Picture("bombed.png"), Shown(10, 5));
    Assert.Equal(Picture("bomb.png"), Shown(10, 2));
    Assert.Equal(Picture("flaged.png"), Shown(10, 1));
    Assert.Equal(Picture("nobomb.png"), Shown(1, 1));
    // Clicks after a defeat open nothing.
    Click(1, 5, 1);
    Assert.False(Program.field[1, 5].Revelation);
    NewGame();
    Click(5, 5, 1);
    LayColumn10();
    for (int row = 1; row <= 9; row++)
      Click(10, row, 2);
    // Nine mines are flagged and the tenth is opened. A loss must not also write the longer
    // victory text after "DEFEAT".
    Click(10, 10, 1);
    Assert.True(Program.defeat);
    Assert.False(TextPast("DEFEAT", 20));
  }

  [Fact]
  public void FlaggingEveryMineWins()
  {
    Click(5, 5, 1);
    LayColumn10();
    for (int row = 1; row <= 9; row++)
      Click(10, row, 2);
    Assert.False(TextPast("DEFEAT", 20));
    Click(10, 10, 2);
    Assert.True(TextPast("DEFEAT", 20));
  }
}
