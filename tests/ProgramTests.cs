/*
 * Runs the built launchers as child processes under mono, pointing the registry or local app data
 * at temp folders through environment variables, then checks exit codes, console output and side
 * effects.
 */
using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace Tests
{
    public class ProgramTests
    {
        /// <summary>
        /// Runs a built exe of this folder under mono with one environment variable set; gives its
        /// exit code and all that it and the processes it started wrote to the console.
        /// </summary>
        private static int RunMono(string exe, string variable, string value, out string output)
        {
            var info = new ProcessStartInfo("mono", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, exe))
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            };
            // Only the child's environment changes, so the test process keeps its own registry and
            // data folders.
            info.EnvironmentVariables[variable] = value;
            using (var process = Process.Start(info))
            {
                // Reading all of stdout before WaitForExit keeps the child from blocking on a full
                // pipe.
                output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                return process.ExitCode;
            }
        }

        private static string NewFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(folder);
            return folder;
        }

        [Fact]
        public void BackgroundLauncherStartsHostWithProductFromRegistry()
        {
            string registry = NewFolder();
            // This folder and its values.xml stand for the BIOS key that HpSystemInfoWin32 reads,
            // in Mono's file-based registry layout.
            string bios = Path.Combine(registry, "LocalMachine", "hardware", "description", "system", "bios");
            Directory.CreateDirectory(bios);
            File.WriteAllText(Path.Combine(bios, "values.xml"),
                "<values><value name=\"SystemProductName\" type=\"string\">OMEN by Test 16</value>" +
                "<value name=\"BaseBoardProduct\" type=\"string\">8BAD</value></values>");

            Assert.Equal(0, RunMono("HPSystemEventUtilityBackgroundLauncher.exe", "MONO_REGISTRY_PATH", registry, out string output));
            Assert.Contains("ProductName 'OMEN by Test 16', SSID '8BAD'", output);
            Assert.Contains("Delay 1 second for DT/AIO.", output);
            Assert.Contains("Launch HPSystemEventUtilityHost by HPSystemEventUtilityBackgroundLauncher", output);
            Assert.Contains("HPSystemEventUtilityHost stand-in started", output);
        }

        [Fact]
        public void UwpLauncherLaunchesFirstEntryOfInstalledPackage()
        {
            string data = NewFolder();
            // An empty data folder has no Packages folder, so no packages are found and exit code
            // 1 is expected.
            Assert.Equal(1, RunMono("UwpLauncher.exe", "XDG_DATA_HOME", data, out _));

            // Mono takes local application data from XDG_DATA_HOME, so this folder is an installed
            // package whose family name is its folder name.
            string package = Path.Combine(data, "Packages", "AD2F1837.OMENCommandCenter_test");
            Directory.CreateDirectory(package);
            Assert.Equal(1, RunMono("UwpLauncher.exe", "XDG_DATA_HOME", data, out _));

            string launched = Path.Combine(data, "launched");
            // Entries are ordered by ordinal file name, so a.sh comes before b.sh; only a.sh is
            // made executable and creates the marker.
            File.WriteAllText(Path.Combine(package, "a.sh"), "#!/bin/sh\ntouch '" + launched + "'\n");
            Process.Start("chmod", "+x " + Path.Combine(package, "a.sh")).WaitForExit();
            File.WriteAllText(Path.Combine(package, "b.sh"), "");
            Assert.Equal(0, RunMono("UwpLauncher.exe", "XDG_DATA_HOME", data, out _));
            // The marker shows the first entry actually ran.
            Assert.True(File.Exists(launched));
        }
    }
}
