// Stand-in for the PascalABC.NET graphics unit GraphABC, and for its empty helper unit
// GraphABCHelper, on Windows Forms: only the members that src/program.cs calls. One window paints
// a white bitmap, the surface that every drawing call draws on.
using System;
using System.Drawing;
using System.Windows.Forms;

[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("tests")]

namespace GraphABC
{
  public static class GraphABC
  {
    // x, y in the window's client area; button 1 is the left one, 2 the right one.
    public static Action<int, int, int> OnMouseDown;
    internal static Form window;
    internal static Bitmap surface;
    private static readonly StringFormat trailingSpaces = new StringFormat(StringFormatFlags.MeasureTrailingSpaces);

    public static void SetWindowSize(int w, int h)
    {
      var old = surface;
      surface = new Bitmap(w, h);
      using (var g = Graphics.FromImage(surface))
      {
        g.Clear(Color.White);
        g.DrawImageUnscaled(old, 0, 0);
      }
      old.Dispose();
      window.ClientSize = new Size(w, h);
      window.Invalidate();
    }

    public static void SetWindowIsFixedSize(bool b)
    {
      window.FormBorderStyle = b ? FormBorderStyle.FixedSingle : FormBorderStyle.Sizable;
      window.MaximizeBox = !b;
    }

    public static void DrawRectangle(int x1, int y1, int x2, int y2)
    {
      using (var g = Graphics.FromImage(surface))
        g.DrawRectangle(Pens.Black, x1, y1, x2 - x1, y2 - y1);
      window.Invalidate();
    }

    // Black text on an opaque white background, trailing spaces included.
    public static void TextOut(int x, int y, string s)
    {
      using (var g = Graphics.FromImage(surface))
      {
        var size = g.MeasureString(s, window.Font, PointF.Empty, trailingSpaces);
        g.FillRectangle(Brushes.White, x, y, size.Width, size.Height);
        g.DrawString(s, window.Font, Brushes.Black, x, y);
      }
      window.Invalidate();
    }
  }

  public class Picture
  {
    private Image image;

    public Picture(string file) { Load(file); }

    public void Load(string file) { image = new Bitmap(file); }

    // At the picture's own size, top-left corner at (x, y).
    public void Draw(int x, int y)
    {
      using (var g = Graphics.FromImage(GraphABC.surface))
        g.DrawImage(image, x, y, image.Width, image.Height);
      GraphABC.window.Invalidate();
    }
  }

  class Window : Form
  {
    public Window() { DoubleBuffered = true; }

    protected override void OnPaint(PaintEventArgs e)
    {
      e.Graphics.DrawImageUnscaled(GraphABC.surface, 0, 0);
    }

    protected override void OnMouseDown(MouseEventArgs e)
    {
      base.OnMouseDown(e);
      if (GraphABC.OnMouseDown != null)
        GraphABC.OnMouseDown(e.X, e.Y, e.Button == MouseButtons.Left ? 1 : e.Button == MouseButtons.Right ? 2 : 0);
      Invalidate();
    }
  }
}

namespace GraphABC_implementation______
{
  public static class GraphABC_implementation______
  {
    public static void __InitializeUnit__()
    {
      GraphABC.GraphABC.window = new GraphABC.Window();
      GraphABC.GraphABC.surface = new Bitmap(GraphABC.GraphABC.window.ClientSize.Width, GraphABC.GraphABC.window.ClientSize.Height);
      using (var g = Graphics.FromImage(GraphABC.GraphABC.surface))
        g.Clear(Color.White);
    }

    public static void __InitMainForm__()
    {
      GraphABC.GraphABC.window.Show();
      PABCSystem_implementation______.PABCSystem_implementation______.MainForm = GraphABC.GraphABC.window;
    }
  }
}

namespace GraphABCHelper_implementation______
{
  public static class GraphABCHelper_implementation______
  {
    public static void __InitializeUnit__() { }
  }
}
