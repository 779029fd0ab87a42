/*
 * Binds the shared install check and launch helpers in CommonHelper to one fixed package family
 * name, so callers pass no argument.
 */
using System;

namespace UwpLauncher
{
    internal static class OmccHelper
    {
        internal const String OmccPackageFamilyName = "AD2F1837.OMENCommandCenter";

        internal static Boolean IsInstalled()
        {
            return CommonHelper.IsInstalled(OmccPackageFamilyName);
        }

        internal static Boolean Launch()
        {
            return CommonHelper.Launch(OmccPackageFamilyName);
        }
    }
}
