// The start program (stands in for the phone the app runs on): starts the app and reads commands from
// standard input, one a line; after each it prints the screen. See Phone for the commands.
using System;

namespace SoldeMex.Host
{
    static class Program
    {
        static int Main(string[] args)
        {
            using (Phone oPhone = new Phone(null))
            {
                Console.Write(oPhone.Start());
                string sLine;
                while ((sLine = Console.ReadLine()) != null)
                {
                    sLine = sLine.Trim();
                    if (sLine.Length == 0 || sLine.StartsWith("#", StringComparison.Ordinal))
                        continue;
                    Console.WriteLine();
                    Console.WriteLine("> " + sLine);
                    Console.Write(oPhone.Do(sLine));
                    if (sLine == "quit")
                        break;
                }
            }
            return 0;
        }
    }
}
