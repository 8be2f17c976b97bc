/*
 * Swaps the console streams and the thread culture, then reads numbers, a rest-of-line string and
 * booleans through the program's IOStandardSystem and checks what it writes; the finally block
 * restores all three.
 */
using System;
using System.Globalization;
using System.IO;
using System.Threading;
using PABCSystem;
using Xunit;

public class ConsoleTests
{
  [Fact]
  public void ReadsAndWritesThroughTheConsole()
  {
    program.Program.__InitializeMainProgram__();
    var io = (IOStandardSystem)PABCSystem.PABCSystem.CurrentIOSystem;
    var culture = Thread.CurrentThread.CurrentCulture;
    TextReader input = Console.In;
    TextWriter output = Console.Out;
    var written = new StringWriter();
    // ru-RU uses a decimal comma, so reading 3.5 and writing "1.5" show that numbers ignore the
    // thread culture.
    Thread.CurrentThread.CurrentCulture = new CultureInfo("ru-RU");
    Console.SetIn(new StringReader("42 3.5 rest of line\nTRUE False maybe"));
    Console.SetOut(written);
    try
    {
      int i = 0;
      io.read(ref i);
      Assert.Equal(42, i);
      double d = 0;
      io.read(ref d);
      Assert.Equal(3.5, d);
      string s = null;
      io.read(ref s);
      // The string read takes the rest of the line after the number, leading space included.
      Assert.Equal(" rest of line", s);
      io.readln();
      bool b = false;
      io.read(ref b);
      Assert.True(b);
      io.read(ref b);
      Assert.False(b);
      // "TRUE" and "False" parse whatever their case, while "maybe" must throw.
      Assert.Throws<FormatException>(() => io.read(ref b));
      io.write(1.5);
      io.write("ab");
      io.writeln();
      Assert.Equal("1.5ab" + Environment.NewLine, written.ToString());
    }
    finally
    {
      Thread.CurrentThread.CurrentCulture = culture;
      Console.SetIn(input);
      Console.SetOut(output);
    }
  }
}
