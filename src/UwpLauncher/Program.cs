/*
 * Returns 0 only when OmccHelper.IsInstalled and then Launch both succeed.
 */
namespace UwpLauncher
{
    class Program
    {
        static int Main(string[] args)
        {
            return OmccHelper.IsInstalled() && OmccHelper.Launch() ? 0 : 1;
        }
    }
}
