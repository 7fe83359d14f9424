// Stands in for the Android device/OS host: the console around Host. It starts the app and reads one command a line:
//   tap <id> [x y] | drag <id> x1 y1 x2 y2 | type <id> <text> | enter <id> | pick <id> <index> | press <which> | link <id> <url>
//   back | show | all (every view) | wait [ms] | quit
// <id> is a Resource.Id name (or number); "name#2" is the third view shown with that id.
// Usage: AndroidHost [--app <IXTADOR.IxneLio.Android.dll>] [--assets <dir>] [--quiet <ms>] [--data <dir>]
// --data is the app's data folder, kept between runs as on a device (default: AndroidHost/<app> under the user's
// local application data folder, else the temp folder).
using System;
using System.Globalization;
using System.IO;

namespace AndroidHost
{
    public static class Program
    {
        const string DefaultApp = "IXTADOR.IxneLio.Android.dll";

        public static int Main(string[] args)
        {
            string app = null, assets = null, data = null; int quiet = 300;
            for (int i = 0; i < args.Length; i++)
            {
                switch (args[i])
                {
                    case "--app" when i + 1 < args.Length: app = args[++i]; break;
                    case "--assets" when i + 1 < args.Length: assets = args[++i]; break;
                    case "--quiet" when i + 1 < args.Length: quiet = int.Parse(args[++i], CultureInfo.InvariantCulture); break;
                    case "--data" when i + 1 < args.Length: data = args[++i]; break;
                    default:
                        if (app == null && !args[i].StartsWith("--")) { app = args[i]; break; }
                        Console.Error.WriteLine("usage: AndroidHost [--app <app.dll>] [--assets <dir>] [--quiet <ms>] [--data <dir>]");
                        return 2;
                }
            }
            app ??= Path.Combine(AppContext.BaseDirectory, DefaultApp);
            if (!File.Exists(app)) { Console.Error.WriteLine("app assembly not found: " + app + " (give --app <path>)"); return 2; }

            if (data == null)
            {
                var home = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
                data = Path.Combine(home.Length > 0 ? home : Path.GetTempPath(), "AndroidHost", Path.GetFileNameWithoutExtension(app));
            }

            using var host = new Host { Quiet = TimeSpan.FromMilliseconds(quiet), DataDir = Path.GetFullPath(data) };
            try { host.Start(app, assets); }
            catch (Exception e) { Report(e); }
            Print(host);
            bool echo = Console.IsInputRedirected;
            string line;
            while (!host.Closed && (line = Console.ReadLine()) != null)
            {
                line = line.Trim();
                if (line.Length == 0 || line.StartsWith("//")) continue;
                if (echo) Console.WriteLine("> " + line);
                var words = line.Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
                try
                {
                    switch (words[0])
                    {
                        case "quit": return 0;
                        case "show": break;
                        case "all": host.Pump(); Print(host, all: true); continue;
                        case "back": host.Back(); break;
                        case "wait": if (words.Length > 1) System.Threading.Thread.Sleep(int.Parse(words[1])); host.Pump(); break; // let the app run, then until idle
                        case "tap" when words.Length == 2: host.Tap(words[1]); break;
                        case "tap" when words.Length == 3:
                            var xy = words[2].Split(' ', StringSplitOptions.RemoveEmptyEntries);
                            host.Tap(words[1], float.Parse(xy[0], CultureInfo.InvariantCulture), float.Parse(xy[1], CultureInfo.InvariantCulture)); break;
                        case "drag" when words.Length == 3:
                            var p = Array.ConvertAll(words[2].Split(' ', StringSplitOptions.RemoveEmptyEntries), w => float.Parse(w, CultureInfo.InvariantCulture));
                            host.Drag(words[1], p[0], p[1], p[2], p[3]); break;
                        case "type" when words.Length >= 2: host.Type(words[1], words.Length > 2 ? Unquote(words[2]) : ""); break;
                        case "enter" when words.Length == 2: host.Enter(words[1]); break;
                        case "pick" when words.Length == 3: host.Pick(words[1], int.Parse(words[2])); break;
                        case "press" when words.Length == 2: host.Press(int.Parse(words[1])); break;
                        case "link" when words.Length == 3: host.Link(words[1], words[2]); break;
                        default: Console.WriteLine("? tap <id> [x y] | drag <id> x1 y1 x2 y2 | type <id> <text> | enter <id> | pick <id> <i> | press <which> | link <id> <url> | back | show | all | wait [ms] | quit"); continue;
                    }
                }
                catch (Exception e) { Report(e); }
                Print(host);
            }
            return 0;
        }

        static void Print(Host host, bool all = false)
        {
            try { Console.Write(host.Screen(all)); }
            catch (Exception e) { Report(e); }
        }

        static void Report(Exception e) =>
            Console.WriteLine("! " + (e is InputException || e is FormatException || e is IndexOutOfRangeException ? e.Message : e.ToString()));

        static string Unquote(string s) => s.Length >= 2 && s[0] == '"' && s[^1] == '"' ? s.Substring(1, s.Length - 2) : s;
    }
}
