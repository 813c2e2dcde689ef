/*
 * Prints a file word by word, or line by line, each piece after how far reading has got.
 */
using System;
namespace Swiftword;
public class Program
{
    public static void Main(string[] args)
    {
        File file = new File();
        try
        {
            // With no arguments, args[0] throws inside the try, so its message is printed and Main
            // returns.
            file.Start(args[0]);
        }
        catch (Exception e)
        {
            Console.WriteLine(e.Message);
            return;
        }
        bool lines = args.Length > 1 && args[1] == "lines";
        while (!file.EndOfFile())
        {
            string text = lines ? file.GetNextLine() : file.GetNextWord();
            Console.WriteLine(file.PercentageRead() + " " + text);
        }
    }
}
