// The start: does the engine's part. It builds the scenes and assets in code, loads the first scene,
// runs frames of 1/60 s and turns typed commands into clicks, keys and calls; `show` prints the screen.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace Com.Teltara.MagicaeMundi.Host
{
    /// <summary>
    /// Parses the flags, builds the assets and scenes, loads scene 0, then reads commands one per
    /// line from a script file or the console until the input ends or a quit.
    /// </summary>
    public static class Program
    {
        /// <summary>--steam: the Steam build, which signs in with a Steam ticket.</summary>
        public static bool Steam;

        /// <summary>--mobile: the mobile build.</summary>
        public static bool Mobile;

        /// <summary>
        /// Set by the quit command or by Engine.OnQuit; the loop checks it before reading each
        /// line.
        /// </summary>
        static bool quit;

        /// <summary>The RPCs that this client sent to other players since the last `remote rpcs`.</summary>
        static readonly List<string> sentRpcs = new List<string>();

        public static int Main(string[] args)
        {
            // With the invariant culture, numbers print and parse with '.' on any machine, as
            // Float also expects.
            CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
            CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
            Steam = args.Contains("--steam");
            Mobile = args.Contains("--mobile");
            // The first argument not starting with "--" is the script path; without one, commands
            // come from the console.
            string script = args.FirstOrDefault(a => !a.StartsWith("--"));
            string seed = args.FirstOrDefault(a => a.StartsWith("--seed="));
            if (seed != null)
            {
                // "--seed=" is 7 characters, so "--seed=42" seeds with 42. A non-number throws
                // here, outside the loop's try.
                UnityEngine.Random.InitState(int.Parse(seed.Substring(7)));
            }
            TextReader input = script != null ? new StreamReader(script) : Console.In;

            Engine.OnQuit = () => quit = true;
            // Each sent RPC is logged as receiver, object path, method and parameters. Players
            // show as their trimmed nickname; other values are converted with the invariant
            // culture.
            PhotonServer.RpcSent += (receiver, view, method, parameters) => sentRpcs.Add(receiver.NickName + " " + Show.PathOf(view.gameObject) + " " + method
                + string.Concat(parameters.Select(p => " " + (p is PhotonPlayer player ? player.NickName.TrimEnd() : Convert.ToString(p, CultureInfo.InvariantCulture)))));
            // Assets must exist first, because the Launcher build reads the scenarios, previews,
            // bots and spells.
            Assets.Create();
            // Launcher is added first, so it is the scene loaded as 0 below; each scenario then
            // adds a scene named after it.
            SceneManager.AddScene("Launcher", LauncherScene.Build);
            foreach (Scenario scenario in Assets.Scenarios)
            {
                Scenario s = scenario;
                SceneManager.AddScene(s.name, () => BattleScene.Build(s));
            }
            SceneManager.LoadNow(0);
            // One frame runs so the loaded scene's scripts have started before the first command.
            Engine.Step();

            string line;
            while (!quit && (line = input.ReadLine()) != null)
            {
                line = line.Trim();
                // Blank lines and lines starting with # are skipped without being echoed.
                if (line.Length == 0 || line.StartsWith("#"))
                {
                    continue;
                }
                Console.WriteLine("> " + line);
                try
                {
                    Run(line);
                }
                catch (Exception e)
                {
                    // A failing command only prints its message, and the next line is still read.
                    Console.WriteLine("error: " + e.Message);
                }
            }
            return 0;
        }

        static void Run(string line)
        {
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            // rest is everything after the first word with its inner spaces kept; for "click A/B
            // C", rest is "A/B C".
            string rest = words.Length > 1 ? line.Substring(line.IndexOf(' ') + 1).Trim() : "";
            switch (words[0])
            {
                case "click":
                    // Clicking an inactive object is refused, just as a hidden button cannot be
                    // clicked.
                    if (!Need(rest).activeInHierarchy)
                    {
                        throw new ArgumentException(rest + " is not active");
                    }
                    Get<Button>(rest).onClick.Invoke();
                    Engine.Step();
                    break;
                case "type":
                    // The text is what follows the path; for "type PlayerNameInput Magus One" the
                    // field gets "Magus One".
                    Get<InputField>(words[1]).text = rest.Substring(words[1].Length).Trim();
                    Engine.Step();
                    break;
                case "set":
                    GameObject target = Need(words[1]);
                    // A Slider takes a float; anything else must be a Toggle, and the value must
                    // be true or false.
                    if (target.GetComponent<Slider>() != null)
                    {
                        target.GetComponent<Slider>().value = float.Parse(words[2], CultureInfo.InvariantCulture);
                    }
                    else
                    {
                        Get<Toggle>(words[1]).isOn = bool.Parse(words[2]);
                    }
                    Engine.Step();
                    break;
                case "press":
                    Input.SetButton(words[1], true);
                    // The key stays down for the given seconds, or for one frame when no time is
                    // given; two frames then run with it up.
                    Engine.Run(words.Length > 2 ? Float(words[2]) : Engine.FrameTime);
                    Input.SetButton(words[1], false);
                    Engine.Step();
                    Engine.Step();
                    break;
                case "hold":
                    // As press, but the key stays down until `release`, so `show` sees what shows while it is held.
                    Input.SetButton(words[1], true);
                    Engine.Step();
                    break;
                case "release":
                    Input.SetButton(words[1], false);
                    Engine.Step();
                    break;
                case "axis":
                    // The axis name may contain spaces; only the last word is the value.
                    Input.SetAxis(rest.Substring(0, rest.LastIndexOf(' ')), Float(words[words.Length - 1]));
                    Engine.Step();
                    break;
                case "mouse":
                    Input.mousePosition = new Vector3(Float(words[1]), Float(words[2]), 0);
                    Engine.Step();
                    break;
                case "send":
                    // The words after the method are joined into one argument; with none, Send
                    // gets null.
                    Send(Need(words[1]), words[2], words.Length > 3 ? string.Join(" ", words.Skip(3)) : null);
                    Engine.Step();
                    break;
                case "wait":
                    // wait runs the given seconds and takes no extra step.
                    Engine.Run(Float(words[1]));
                    break;
                case "show":
                    Show.Print(words.Length > 1 ? rest : null);
                    break;
                case "remote":
                    Remote(words, rest);
                    Engine.Step();
                    break;
                case "quit":
                    quit = true;
                    break;
                default:
                    Console.WriteLine("error: unknown command " + words[0]);
                    break;
            }
        }

        /// <summary>
        /// Acts as other players through PhotonServer; each subcommand prints "refused" when the
        /// server turns it down.
        /// </summary>
        static void Remote(string[] words, string rest)
        {
            switch (words[1])
            {
                case "room":
                    // Format: remote room followed by four words, then an optional scenario that
                    // defaults to the first. Any word but "open" means closed, and any but "solo"
                    // means not solo.
                    string scenario = words.Length > 6 ? string.Join(" ", words.Skip(6)) : Assets.Scenarios[0].name;
                    Refused(words, PhotonServer.RemoteCreateRoom("Master", words[2], int.Parse(words[3]), words[4] == "open", words[5] == "solo", scenario));
                    break;
                case "join":
                    // "join " is 5 characters and "leave " and "close " are 6, so the rest after
                    // them is the name.
                    Refused(words, PhotonServer.RemoteJoin(rest.Substring(5).Trim()));
                    break;
                case "leave":
                    Refused(words, PhotonServer.RemoteLeave(rest.Substring(6).Trim()));
                    break;
                case "close":
                    Refused(words, PhotonServer.RemoteClose(rest.Substring(6).Trim()));
                    break;
                case "rooms":
                    // What another client's lobby lists: the visible rooms.
                    foreach (RoomInfo r in PhotonServer.RemoteRoomList())
                    {
                        Console.WriteLine("remote rooms: " + r.Name + " " + r.PlayerCount + " / " + r.MaxPlayers + (r.IsOpen ? " open" : " closed"));
                    }
                    break;
                case "spawn":
                    // Three coordinates in words 4 to 6 set the position; otherwise the object
                    // spawns at (0, 0, 5).
                    Vector3 at = words.Length > 6 ? new Vector3(Float(words[4]), Float(words[5]), Float(words[6])) : new Vector3(0, 0, 5);
                    PhotonServer.RemoteInstantiate(words[2], words[3], at);
                    break;
                case "rpc":
                    // NAME's client sends the RPC to this client, as its own code would.
                    Refused(words, PhotonServer.RemoteRpc(words[2], Need(words[3]), words[4], words.Skip(5).ToArray()));
                    break;
                case "rpcs":
                    // The log is printed and then cleared, so each call shows only the RPCs sent
                    // since the last one.
                    sentRpcs.ForEach(sent => Console.WriteLine("remote rpcs: " + sent));
                    sentRpcs.Clear();
                    break;
                default:
                    Console.WriteLine("error: unknown remote command " + words[1]);
                    break;
            }
        }

        /// <summary>Says so when the server refused what the other player tried (a taken name; a closed
        /// or full room, or none; no such player).</summary>
        static void Refused(string[] words, bool done)
        {
            if (!done)
            {
                Console.WriteLine("remote " + words[1] + ": refused");
            }
        }

        /// <summary>SendMessage, as an animation event or a pointer event would; a method that takes one
        /// argument gets ARG converted to its type, or null (the pointer's event data) without one.</summary>
        static void Send(GameObject go, string method, string arg)
        {
            // Every Behaviour on the object is tried with the method.
            foreach (Behaviour b in go.GetComponents<Behaviour>())
            {
                if (arg != null)
                {
                    Engine.Invoke(b, method, arg);
                }
                else if (!Engine.Invoke(b, method))
                {
                    Engine.Invoke(b, method, new object[] { null });
                }
            }
        }

        static float Float(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

        static GameObject Need(string path)
        {
            // A missing object throws, and Main's catch prints the message.
            GameObject go = Engine.Find(path);
            if (go == null)
            {
                throw new ArgumentException("no object at " + path);
            }
            return go;
        }

        static T Get<T>(string path) where T : Component
        {
            T c = Need(path).GetComponent<T>();
            if (c == null)
            {
                throw new ArgumentException("no " + typeof(T).Name + " at " + path);
            }
            return c;
        }
    }
}
