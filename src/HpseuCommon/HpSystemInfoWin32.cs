using Microsoft.Win32;
using System;

namespace HpseuCommon
{
    /// <summary>
    /// System strings read once from the BIOS description in the registry; empty where a value is missing.
    /// </summary>
    public static class HpSystemInfoWin32
    {
        public static readonly String SystemProductName = ReadBios("SystemProductName");

        public static readonly String BaseBoardProduct = ReadBios("BaseBoardProduct");

        private static String ReadBios(String name)
        {
            return Registry.GetValue(@"HKEY_LOCAL_MACHINE\HARDWARE\DESCRIPTION\System\BIOS", name, null) as String ?? String.Empty;
        }
    }
}
