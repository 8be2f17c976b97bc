// Stand-in for the PascalABC.NET system unit (PABCSystem) and for the units PABCExtensions and
// __RedirectIOMode: only the members that src/program.cs calls, written from those calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows.Forms;

public class PABCUsingAttribute : Attribute
{
  public PABCUsingAttribute(params string[] namespaces) { }
}

namespace PABCSystem
{
  public interface IOSystem
  {
    int peek();
    char read_symbol();
  }

  public static class PABCSystem
  {
    public static IOSystem CurrentIOSystem;
    public static bool IsConsoleApplication;
    public static Dictionary<string, object> __CONFIG__ = new Dictionary<string, object>();
    private static System.Random random = new System.Random();

    public static void Sleep(int ms) { System.Threading.Thread.Sleep(ms); }
    // Both bounds are included.
    public static int Random(int a, int b) { return random.Next(a, b + 1); }
    public static string IntToStr(int a) { return a.ToString(); }
    public static void Execute(string file) { System.Diagnostics.Process.Start(file); }
    public static void Halt() { Environment.Exit(0); }
    public static unsafe string PointerToString(void* p) { return ((long)p).ToString("X"); }
  }
}

namespace PABCSystem_implementation______
{
  public static class PABCSystem_implementation______
  {
    public static bool console_alloc;
    public static NumberFormatInfo nfi = CultureInfo.InvariantCulture.NumberFormat;
    // The window that GraphABC hands over; __FinalizeMainForm__ runs its message loop.
    internal static Form MainForm;

    // The console is already attached here; only the fact is recorded.
    public static void AllocConsole() { console_alloc = true; }

    public static string read_lexem()
    {
      var io = PABCSystem.PABCSystem.CurrentIOSystem;
      while (io.peek() != -1 && char.IsWhiteSpace((char)io.peek()))
        io.read_symbol();
      var sb = new StringBuilder();
      while (io.peek() != -1 && !char.IsWhiteSpace((char)io.peek()))
        sb.Append(io.read_symbol());
      return sb.ToString();
    }

    public static bool IsWDE() { return false; }

    public static string StructuredObjectToString(object obj, int level)
    {
      if (obj == null)
        return "nil";
      if (obj is IEnumerable && !(obj is string))
        return "[" + string.Join(",", ((IEnumerable)obj).Cast<object>().Select(o => StructuredObjectToString(o, level + 1))) + "]";
      if (obj is IFormattable)
        return ((IFormattable)obj).ToString(null, nfi);
      return obj.ToString();
    }

    public static void __InitStandardVariables__()
    {
      PABCSystem.PABCSystem.CurrentIOSystem = new PABCSystem.IOStandardSystem();
    }

    public static void __FinalizeMainForm__()
    {
      if (MainForm != null)
        Application.Run(MainForm);
    }
  }
}

namespace PABCExtensions_implementation______
{
  public static class PABCExtensions_implementation______
  {
    public static void __InitializePABCExtensions__() { }
  }
}

namespace __RedirectIOMode_implementation______
{
  public static class __RedirectIOMode_implementation______
  {
    public static void __InitializeRedirectIOMode__() { }
  }
}
