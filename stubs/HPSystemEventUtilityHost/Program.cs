// Stand-in for HPSystemEventUtilityHost.exe, the separate program that the background launcher
// starts; it only tells that it was started.
using System;

namespace HPSystemEventUtilityHost
{
    class Program
    {
        static void Main(string[] args)
        {
            Console.WriteLine("HPSystemEventUtilityHost stand-in started");
        }
    }
}
