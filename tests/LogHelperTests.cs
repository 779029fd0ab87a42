/*
 * Checks LogHelper against a fresh temp log file: the private static logPath is swapped by
 * reflection and the console is redirected, then two entries are written and the console text is
 * compared with the file.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Utility;
using Xunit;

namespace Tests
{
    public class LogHelperTests
    {
        [Fact]
        public void WritesConsoleLineAndAppendsToNewFileAfterEmptyLine()
        {
            FieldInfo logPathField = typeof(LogHelper).GetField("logPath", BindingFlags.NonPublic | BindingFlags.Static);
            string original = (string)logPathField.GetValue(null);
            string logPath = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString(), "test.log");
            Directory.CreateDirectory(Path.GetDirectoryName(logPath));
            TextWriter console = Console.Out;
            var written = new StringWriter();
            // The finally restores the console and the original logPath even if a write throws, so
            // later tests see the shared static state unchanged.
            try
            {
                logPathField.SetValue(null, logPath);
                Console.SetOut(written);
                LogHelper.WriteLog(LogHelper.LogType.WARN, "first");
                LogHelper.WriteLog(LogHelper.LogType.ERROR, "second");
            }
            finally
            {
                Console.SetOut(console);
                logPathField.SetValue(null, original);
            }

            string[] lines = File.ReadAllLines(logPath);
            // Only the first entry's shape is pinned: timestamp, level, source file, calling
            // method and a number before the message.
            Assert.Matches(@"^\[\d{4}/\d\d/\d\d \d\d:\d\d:\d\d\.\d{4}\]\[WARN\]\[LogHelperTests\.cs\]\[WritesConsoleLineAndAppendsToNewFileAfterEmptyLine\]\[\d+\] first\r?\n", written.ToString());
            Assert.Equal(new[] { string.Empty }, lines.Take(1));
            // The file holds one leading empty line, then exactly the console lines in order.
            Assert.Equal(written.ToString().Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries), lines.Skip(1));
        }
    }
}
