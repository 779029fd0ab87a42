/*
 * Formats a message with a timestamp, level and the caller's file name, member and line, prints it
 * to the console, then appends it to one fixed log file. Any exception is caught and printed, so
 * logging never throws to the caller.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Threading;

namespace Utility
{
    public class LogHelper
    {
        public enum LogType
        {
            INFO = 0,
            WARN = 1,
            ERROR = 2
        };

        private static string logPath = @"C:\system.sav\logs\SystemEventUtilityCentennial.log";

        public static void WriteLog(LogType type, string message,
            [CallerMemberName] string callerMemberName = "",
            [CallerFilePath] string callerFilePath = "",
            [CallerLineNumber] int callerLineNumber = 0)
        {
            try
            {
                // Caller details come from the compiler-filled optional parameters, so callers
                // pass only type and message; only the file name of the caller's path is kept.
                string m = $"[{DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss.ffff")}][{type}][{Path.GetFileName(callerFilePath)}][{callerMemberName}][{callerLineNumber}] {message}";
                Console.WriteLine(m);

                // log to file
                lock (logPath)
                {
                    // The folder is never created here, so without it the message reaches only the
                    // console.
                    if (Directory.Exists(Path.GetDirectoryName(logPath)))
                    {
                        if (!File.Exists(logPath))
                        {
                            using (var tw = File.CreateText(logPath))
                            {
                                tw.WriteLine(String.Empty);
                            }
                        }

                        // A failed append is retried up to 10 times, 50 ms apart, then the message
                        // is dropped.
                        int retryTimes = 0;
                        do
                        {
                            try
                            {
                                using (StreamWriter sw = File.AppendText(logPath))
                                {
                                    sw.WriteLine(m);
                                }

                                break;
                            }
                            catch
                            {
                                if (retryTimes < 10)
                                {
                                    Thread.Sleep(50);
                                    retryTimes++;
                                }
                            }
                        } while (retryTimes < 10);
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine($"WriteLog exception: {ex}");
            }
        }
    }
}
