// Host (engine player stand-in): starts the game and reads commands from a file given as the
// argument, or from standard input.
using System;
using System.IO;

static class Program
{
    static int Main(string[] args)
    {
        TextReader commands = args.Length > 0 ? new StreamReader(args[0]) : Console.In;
        Host.Boot();
        Host.Report();
        string line;
        while ((line = commands.ReadLine()) != null) {
            Host.Print("> " + line);
            if (!Host.Execute(line)) {
                break;
            }
        }
        return 0;
    }
}
