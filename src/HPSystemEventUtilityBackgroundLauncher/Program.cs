using HpseuCommon;
using Microsoft.Win32;
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Security;
using System.Threading;
using System.Timers;
using System.Windows.Forms;
using Utility;

namespace HPSystemEventUtilityBackgroundLauncher
{
    class Program
    {
        static Mutex singleInstanceMutex = new Mutex(true, "HPSystemEventUtilityBackgroundLauncher");

        static void Main(string[] args)
        {
#if !DEBUG
                if (!singleInstanceMutex.WaitOne(TimeSpan.Zero, true))
                {
                    Application.Exit();
                    Environment.Exit(0);
                    return;
                }
#endif

            LogHelper.WriteLog(LogHelper.LogType.INFO, "Start " + Assembly.GetExecutingAssembly().GetName().FullName + ", userName '" + Environment.UserName + "', ProductName '" + HpSystemInfoWin32.SystemProductName + "', SSID '" + HpSystemInfoWin32.BaseBoardProduct + "'");

            string ProductName = HpSystemInfoWin32.SystemProductName.ToLower();

            if (IsExistBattery())
            {
                int BackgroundDelayMs = 30 * 1000 - 1;
                if (ProductName.Contains("omen"))
                {
                    BackgroundDelayMs = RegSetting.BackgroundDelayMs_OMEN;
                }
                else if (ProductName.Contains("spectre"))
                {
                    BackgroundDelayMs = RegSetting.BackgroundDelayMs_Spectre;
                }
                else if (ProductName.Contains("envy"))
                {
                    BackgroundDelayMs = RegSetting.BackgroundDelayMs_Envy;
                }

                if (HpSystemInfoWin32.BaseBoardProduct == "8A6E")
                {
                    BackgroundDelayMs = 0;
                }

                LogHelper.WriteLog(LogHelper.LogType.INFO, $"Delay '{BackgroundDelayMs}' ms for '{HpSystemInfoWin32.SystemProductName}'");
                System.Threading.Thread.Sleep(BackgroundDelayMs);
            }
            else
            {
                System.Threading.Thread.Sleep(1000);
                LogHelper.WriteLog(LogHelper.LogType.INFO, $"Delay 1 second for DT/AIO.");
            }

            var process = new Process();
            process.StartInfo.FileName = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\HPSystemEventUtilityHost.exe";
            process.Start();
            LogHelper.WriteLog(LogHelper.LogType.INFO, $"Launch HPSystemEventUtilityHost by HPSystemEventUtilityBackgroundLauncher");
            
            LogHelper.WriteLog(LogHelper.LogType.INFO, "End " + Assembly.GetExecutingAssembly().GetName().FullName);
        }

        private static bool IsExistBattery()
        {
            try
            {
                var pwr = SystemInformation.PowerStatus;
                LogHelper.WriteLog(LogHelper.LogType.INFO, $"pwr.BatteryChargeStatus: {pwr.BatteryChargeStatus}");
                if (pwr.BatteryChargeStatus == BatteryChargeStatus.NoSystemBattery)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog(LogHelper.LogType.INFO, $"Check battery with ex: {ex}");
                return false;
            }
        }
    }
}
