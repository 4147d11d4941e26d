/*
 * Stops each process named by the first argument, killing it if it hasn't exited within five
 * seconds, then starts the second argument and exits with code 0.
 */
using System;
using System.Diagnostics;

namespace reboot
{
    class Program
    {
        [STAThread]
        public static void Main(string[] args)
        {
            // With fewer than two arguments, nothing is stopped or started.
            if (args.Length < 2)
            {
                return;
            }

            try
            {
                Process[] processes = Process.GetProcessesByName(args[0].Trim());
                if (processes.Length != 0)
                {
                    foreach (Process process in processes)
                    {
                        try
                        {
                            if (!process.WaitForExit(5000))
                            {
                                process.Kill();
                                process.WaitForExit(500);
                            }
                        }
                        catch
                        {
                            // A failed wait or kill only adds a short wait before moving to the
                            // next process.
                            process.WaitForExit(500);
                        }
                    }
                }
            }
            finally
            {
                // This runs even if the process lookup throws, and the inner finally exits with
                // code 0 even if the start fails.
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
