using System;

namespace Example
{
  /// <summary>
  /// Plays Visual Studio's part: each command calls the integration the way the IDE would.
  /// </summary>
  static class Program
  {
    [STAThread]
    static int Main(string[] args)
    {
      if (args.Length == 0)
      {
        Console.Error.WriteLine("usage: Example.exe browse|split|compare|editor|project|help ...");
        return 2;
      }
      string[] rest = new string[args.Length - 1];
      Array.Copy(args, 1, rest, 0, rest.Length);
      // A refusal shows as the IDE shows it: its message, not a crash.
      try
      {
        switch (args[0])
        {
          case "browse": return Browse.Run(rest);
          case "split": return Browse.Split(rest);
          case "compare": return Browse.Compare(rest);
          case "editor": return Editor.Run(rest);
          case "project": return ProjectCommand.Run(rest);
          case "help": return HelpCommand.Run(rest);
          default:
            Console.Error.WriteLine("unknown command: " + args[0]);
            return 2;
        }
      }
      catch (Exception ex)
      {
        Console.Error.WriteLine(ex.GetType().Name + ": " + ex.Message);
        return 1;
      }
    }
  }
}
