using Microsoft.Win32;
using System;

namespace HpseuCommon
{
    /// <summary>
    /// Settings read as DWORD values under HKEY_LOCAL_MACHINE\SOFTWARE\HpseuCommon.
    /// </summary>
    public static class RegSetting
    {
        public static int BackgroundDelayMs_OMEN => ReadDelay("BackgroundDelayMs_OMEN");

        public static int BackgroundDelayMs_Spectre => ReadDelay("BackgroundDelayMs_Spectre");

        public static int BackgroundDelayMs_Envy => ReadDelay("BackgroundDelayMs_Envy");

        /// <summary>
        /// A missing value gives the delay the launcher uses for every other product.
        /// </summary>
        private static int ReadDelay(String name)
        {
            return Registry.GetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\HpseuCommon", name, null) as int? ?? 30 * 1000 - 1;
        }
    }
}
