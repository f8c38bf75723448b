using System;
using System.IO;

namespace Host
{
    /// <summary>dotnet run --project host [DATA_FOLDER]: builds the Logo scene, then runs one command a
    /// line from standard input until quit, the end of the input or the game quitting.</summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            string data = args.Length > 0 ? args[0]
                : Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".arcard");
            var shell = new Shell(data, true);
            string line;
            while (!shell.Finished && (line = Console.ReadLine()) != null)
            {
                try
                {
                    string output = shell.Execute(line);
                    if (output.Length > 0) Console.WriteLine(output);
                }
                catch (Exception e) when (e is ArgumentException || e is FormatException || e is IndexOutOfRangeException || e is NullReferenceException)
                {
                    Console.WriteLine("error: " + e.Message);
                }
            }
        }
    }
}
