// Stand-in for the game's launcher, which the client starts when it is run without a user name
// and password: it only says that it started, and exits.
using System;

namespace SliderPartyLauncher
{
    static class Program
    {
        static void Main(string[] args)
        {
            Console.WriteLine("Launcher started.");
        }
    }
}
