/*
 * Runs the project's console programs under Mono for the tests. Start launches a background server
 * with its streams redirected. WaitForPort polls until that server accepts TCP connections. Type
 * runs a program inside a pseudo-terminal through script(1), types one line, waits until a
 * condition on the collected output holds, then presses Enter until the program exits or is
 * killed. Output lines arrive on another thread, so every read and write of the shared buffer
 * takes its lock.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Tests
{
    /// <summary>
    /// Runs a console program of the project under Mono inside a terminal (script(1)), as a user
    /// runs it: it types the given line, waits until the output shows what is expected, then
    /// presses the keys the program waits for.
    /// </summary>
    static class ConsoleRun
    {
        public static string Dir(string file)
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, file);
        }

        public static Process Start(string exe, string args)
        {
            // The executable path is quoted and the arguments are passed on as given.
            ProcessStartInfo info = new ProcessStartInfo("mono", "\"" + Dir(exe) + "\" " + args);
            info.UseShellExecute = false;
            info.RedirectStandardOutput = true;
            info.RedirectStandardError = true;
            return Process.Start(info);
        }

        public static void WaitForPort(int port)
        {
            // Up to 100 tries with 100 ms pauses, about ten seconds. It returns without error even
            // if the port never opens.
            for (int i = 0; i < 100; i++)
            {
                try { using (new TcpClient("127.0.0.1", port)) return; }
                catch (SocketException) { Thread.Sleep(100); }
            }
        }

        public static string Type(string exe, string line, Func<string, bool> done)
        {
            // script runs mono in a pseudo-terminal: -q suppresses its messages, -f flushes output
            // at once, -e passes on the child's exit code, and the typescript goes to /dev/null.
            ProcessStartInfo info = new ProcessStartInfo("script", "-qfec \"mono '" + Dir(exe) + "'\" /dev/null");
            info.UseShellExecute = false;
            info.RedirectStandardInput = true;
            info.RedirectStandardOutput = true;
            StringBuilder output = new StringBuilder();
            using (Process process = Process.Start(info))
            {
                process.OutputDataReceived += (s, e) => { lock (output) output.AppendLine(e.Data); };
                process.BeginOutputReadLine();
                // One second for the program to print its menu before the choice is typed.
                Thread.Sleep(1000);
                // A carriage return acts as Enter on the terminal.
                process.StandardInput.Write(line + "\r");
                process.StandardInput.Flush();
                Stopwatch watch = Stopwatch.StartNew();
                // The wait ends when the condition holds, the program exits, or 30 seconds pass.
                while (watch.Elapsed.TotalSeconds < 30 && !done(Text(output)) && !process.HasExited)
                    Thread.Sleep(200);
                // A short pause lets the last lines of output arrive before keys are pressed.
                Thread.Sleep(500);
                // Up to three Enters, one second apart, answer the key prompts the program waits
                // for before it exits.
                for (int i = 0; i < 3 && !process.HasExited; i++)
                {
                    process.StandardInput.Write("\r");
                    process.StandardInput.Flush();
                    process.WaitForExit(1000);
                }
                if (!process.HasExited)
                    process.Kill();
                process.WaitForExit();
            }
            return Text(output);
        }

        static string Text(StringBuilder output)
        {
            lock (output) return output.ToString();
        }
    }
}
