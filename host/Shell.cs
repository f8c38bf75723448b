/*
 * Runs text commands against the scene that Player holds. The constructor resets Player, points
 * persistent data at the data folder, installs Scenes.Build and loads Logo, in that order. Execute
 * splits a line into at most four words and dispatches on the first word. Blank lines and lines
 * starting with # give "", and only show and unknown commands return text. Commands find objects
 * by name among the active scene objects, and find trackables by TrackableName. The static
 * constructor routes "__Internal" imports and gives Player its run loop.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using UnityEngine;

namespace Host
{
    /// <summary>The host's commands: wait, send, key, track, lose, scan, scanner, type, show, quit.</summary>
    public class Shell
    {
        /// <summary>
        /// True once quit has run or Player reports a quit request, and Program's loop stops on it.
        /// </summary>
        public bool Finished { get { return quit || Player.QuitRequested; } }
        bool quit;

        /// <summary>Whether wait runs frames in real time (the start: the game server answers in real time).</summary>
        readonly bool realTime;

        /// <summary>The native side of the purchase binding, [DllImport("__Internal")], is the App
        /// Store stand-in built beside the host; its run loop turns each frame.</summary>
        static Shell()
        {
            // Both this assembly and the one holding the IAP binding get the resolver. A static
            // constructor runs once, and a resolver can be set only once per assembly.
            foreach (Assembly assembly in new[] { typeof(TELREVIK.iOS.IAP.IAPXT).Assembly, typeof(Shell).Assembly })
                NativeLibrary.SetDllImportResolver(assembly, Internal);
            Player.RunLoop = UP_RunLoop;
        }
        /// <summary>Resolves "__Internal" to the App Store stand-in.</summary>
        public static IntPtr Internal(string name, Assembly from, DllImportSearchPath? path)
        {
            // Any other name returns IntPtr.Zero, which makes the runtime fall back to its default
            // search.
            return name == "__Internal" ? NativeLibrary.Load(Path.Combine(AppContext.BaseDirectory, "libappstore.so")) : IntPtr.Zero;
        }
        [DllImport("__Internal")]
        static extern void UP_RunLoop();

        public Shell(string dataFolder, bool realTime = false)
        {
            this.realTime = realTime;
            Directory.CreateDirectory(dataFolder);
            // Player is reset first, so a new Shell starts from a clean state. The data path is
            // set before Logo loads.
            Player.Reset();
            Application.persistentDataPath = dataFolder;
            Player.SceneBuilder = Scenes.Build;
            Player.LoadScene("Logo");
        }

        public string Execute(string line)
        {
            // There are at most four words. For example, "send Btn OnClick hello world" gives
            // words[3] = "hello world".
            string[] words = line.Trim().Split(new[] { ' ' }, 4, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0 || words[0].StartsWith("#")) return string.Empty;
            switch (words[0])
            {
                case "wait":
                    // The number of seconds is parsed with the invariant culture. In real time
                    // each frame sleeps FrameTime; otherwise the frames run back to back.
                    Player.Run(float.Parse(words[1], CultureInfo.InvariantCulture),
                        realTime ? () => Thread.Sleep(TimeSpan.FromSeconds(Player.FrameTime)) : (Action)null);
                    return string.Empty;
                case "send":
                    Find(words[1]).SendMessage(words[2], words.Length > 3 ? words[3] : null);
                    return string.Empty;
                case "key":
                    Input.Press(Enum.Parse<KeyCode>(words[1]));
                    // The key press is followed by exactly one frame.
                    Player.Frame();
                    return string.Empty;
                case "type":
                    Find(words[1]).GetComponent<UILabel>().text = Rest(line, 2);
                    return string.Empty;
                case "track":
                case "lose":
                    // Track and lose split the whole line, so the pose numbers come as separate
                    // words.
                    Track(words[0] == "track", line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries));
                    return string.Empty;
                case "scan":
                    EasyCodeScanner.Read(Rest(line, 1));
                    return string.Empty;
                case "scanner":
                    EasyCodeScanner.Press(words[1]);
                    return string.Empty;
                case "show":
                    return Show(words.Length > 1 ? Find(words[1]) : null);
                case "quit":
                    quit = true;
                    return string.Empty;
                default:
                    return "unknown command: " + words[0];
            }
        }

        /// <summary>The text after the first n words of the line, spaces kept ("" for none).</summary>
        static string Rest(string line, int n)
        {
            // Single spaces split the first n words, and the remainder keeps its spacing. "type
            // name Ann Lee" with n = 2 gives "Ann Lee".
            string[] parts = line.Trim().Split(new[] { ' ' }, n + 1);
            return parts.Length > n ? parts[n] : string.Empty;
        }

        /// <summary>The AR camera finds (at the pose X Y Z YAW, if given) or loses the named marker or image target.</summary>
        static void Track(bool found, string[] words)
        {
            // The first trackable whose name matches is used. If none matches, an
            // ArgumentException is thrown, and Program prints it.
            TrackableBehaviour target = ((TrackableBehaviour[])UnityEngine.Object.FindSceneObjectsOfType(typeof(TrackableBehaviour)))
                .FirstOrDefault(t => t.TrackableName == words[1]);
            if (target == null) throw new ArgumentException("no trackable named " + words[1]);
            // The pose is applied only on track with at least four numbers after the name. Only
            // yaw rotates, around Y.
            if (found && words.Length >= 6)
            {
                float[] pose = words.Skip(2).Take(4).Select(w => float.Parse(w, CultureInfo.InvariantCulture)).ToArray();
                target.transform.position = new Vector3(pose[0], pose[1], pose[2]);
                target.transform.rotation = Quaternion.Euler(0, pose[3], 0);
            }
            target.OnTrackerUpdate(found ? TrackableBehaviour.Status.TRACKED : TrackableBehaviour.Status.NOT_FOUND);
        }

        /// <summary>The active object of that name (NAME#N: the Nth, from 1).</summary>
        static GameObject Find(string name)
        {
            string[] parts = name.Split('#');
            // "Btn#2" gives index 1. An index out of range, including "#0", finds null and throws
            // an ArgumentException.
            int index = parts.Length > 1 ? int.Parse(parts[1]) - 1 : 0;
            GameObject found = Player.SceneObjects().Where(g => g.activeInHierarchy && g.name == parts[0]).ElementAtOrDefault(index);
            if (found == null) throw new ArgumentException("no active object named " + name);
            return found;
        }

        /// <summary>The scene's active objects, indented by depth, with their labels, sprites,
        /// sliders and checkboxes.</summary>
        static string Show(GameObject root)
        {
            var text = new StringBuilder("scene " + Player.SceneName + "\n");
            // With no root, every top-level scene object is shown. With a root, only its subtree
            // is shown.
            foreach (GameObject go in root != null ? new[] { root } : Player.SceneObjects().Where(g => g.transform.parent == null).ToArray())
                Show(go, 0, text);
            return text.ToString().TrimEnd();
        }
        static void Show(GameObject go, int depth, StringBuilder text)
        {
            // An inactive object is skipped together with its whole subtree.
            if (!go.activeInHierarchy) return;
            text.Append(new string(' ', depth * 2)).Append(go.name);
            // The filter keeps only the components that sit on go itself.
            foreach (Component c in go.GetComponentsInChildren<Component>().Where(c => c.gameObject == go))
            {
                if (c is UILabel l) text.Append(" label=\"").Append(l.text).Append('"');
                if (c is UISprite s && s.spriteName != null) text.Append(" sprite=").Append(s.spriteName);
                // At most two decimals are shown, so 0.333 prints as 0.33.
                if (c is UISlider sl) text.Append(" slider=").Append(sl.sliderValue.ToString("0.##", CultureInfo.InvariantCulture));
                if (c is UICheckbox cb) text.Append(cb.isChecked ? " [x]" : " [ ]");
            }
            text.Append('\n');
            foreach (Transform child in go.transform) Show(child.gameObject, depth + 1, text);
        }
    }
}
