// The stand-in phone (a stand-in for the Android head and device): the program. The main thread is
// the UI thread; commands come one a line on standard input (tap N, type N TEXT, pick N INDEX,
// date N YYYY-MM-DD, back, answer TEXT, quit) and each is followed by the screen.
using System;
using System.Threading;

namespace Host
{
    static class Program
    {
        static int Main()
        {
            var ui = new UiThread();
            var exitCode = 0;
            var person = new Thread(() =>
            {
                try
                {
                    using (var phone = new Phone(ui, null))
                    {
                        Console.Write(phone.Boot() + phone.Screen);
                        string line;
                        while ((line = Console.ReadLine()) != null)
                        {
                            line = line.Trim();
                            if (line.Length == 0)
                                continue;
                            if (Console.IsInputRedirected)
                                Console.WriteLine("> " + line);
                            if (line == "quit")
                                break;
                            Console.Write(phone.Run(line) + phone.Screen);
                        }
                    }
                }
                catch (Exception ex)
                {
                    Console.Error.WriteLine("host: " + ex);
                    exitCode = 1;
                }
                finally
                {
                    ui.Stop();
                }
            });
            person.Start();
            ui.Run();
            person.Join();
            return exitCode;
        }
    }
}
