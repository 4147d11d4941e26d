using System;
using System.Diagnostics;
using System.Linq;

namespace reboot
{
    class Program
    {
        [STAThread]
        public static void Main(string[] args)
        {
            // Both a process name and a program path are required; with fewer arguments nothing is
            // closed or launched.
            if (args.Length < 2)
            {
                return;
            }

            try
            {
                Process[] ps = Process.GetProcessesByName(args[0].Trim());
                if (ps.Count() != 0)
                {
                    foreach (Process pss in ps)
                    {
                        try
                        {
                            // Each copy gets up to five seconds to close by itself before it is
                            // forced.
                            if (!pss.WaitForExit(5000))
                            {
                                pss.Kill();
                                pss.WaitForExit(500);
                            }
                        }
                        catch
                        {
                            // A failure here only skips to a short wait, so the remaining copies
                            // are still handled.
                            pss.WaitForExit(500);
                        }
                    }
                }
            }
            finally
            {
                // The launch runs even if closing the old copies threw, and the exit runs even if
                // the launch fails.
                try
                {
                    Process.Start(args[1].Trim());
                }
                finally
                {
                    Environment.Exit(0);
                }
            }
        }
    }
}
