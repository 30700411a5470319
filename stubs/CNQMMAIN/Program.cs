// Stand-in for CNQMMAIN.exe (the main menu program, not in this tree): shows the command line it was started with.
using System;

namespace Selnevel.QuickMenu.Stubs
{
    class Program
    {
        static void Main(string[] args)
        {
            Console.WriteLine("CNQMMAIN started with: " + string.Join(" ", args));
        }
    }
}
