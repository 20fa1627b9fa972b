using System;
using MultiBrandScanLauncher;

namespace LauncherExample {
    internal static class Program {
        // A launcher's start: the site check comes before anything else, with its error dialog.
        [STAThread]
        private static int Main() {
            bool allowed = SecurityGuard.ValidateEnvironment();
            Console.WriteLine("site check: " + (allowed ? "allowed" : "refused"));
            return allowed ? 0 : 1;
        }
    }
}
