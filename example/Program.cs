/*
 * Runs the game's scripts as a console program: it builds one scene, then reads commands from
 * standard input until input ends or a script asks to quit. Scene.Build creates every object with
 * its tag and components through the static Engine. Scene.Command turns each line into key states,
 * contacts or waited time, runs frames and prints a status line. Build must come first, since each
 * status line looks up the timer, the score texts and the sliders by name.
 */
using System.Globalization;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

Scene.Build();
string line;
// Engine.quit is checked before each read, so no line is read after a frame in which a script
// called Application.Quit; end of input also stops the loop.
while (!Engine.quit && (line = Console.ReadLine()) != null)
{
    Scene.Command(line);
}

// The start: plays the part of the Unity scene and player. It builds the scene's objects with the game's
// scripts and runs a frame for each command typed, with the keys and contacts that the command gives.
public static class Scene
{
    public static void Build()
    {
        // NewScene also resets keys, contacts, time and the quit flag, so Build can be called
        // again for a fresh scene.
        Engine.NewScene();
        Score("Huissier", "Huissier : 0", 0);
        // 4255 is the sum of the five furniture values added below (800 + 355 + 600 + 500 + 2000).
        Score("Proprietaire", "Propriétaire : 4255", 4255);
        GameObject timer = new GameObject("timer");
        timer.AddComponent<Text>();
        timer.AddComponent<Timer>();
        GameObject bar = new GameObject("score");
        // The Scoring_bar gets the Slider on its own object, the one the status line prints as
        // score.
        bar.AddComponent<Scoring_bar>().mainSlider = bar.AddComponent<Slider>();
        new GameObject("coffee").AddComponent<Slider>();

        // perso_player walks with Z, Q, S, D and perso_demenageur with the arrow keys; each also
        // gets its own pick-up components.
        GameObject player = Player("perso_player", KeyCode.Z, KeyCode.Q, KeyCode.S, KeyCode.D);
        player.AddComponent<PickUpItemPlayer>();
        player.AddComponent<PickUpHandPly>();
        GameObject mover = Player("perso_demenageur", KeyCode.UpArrow, KeyCode.LeftArrow, KeyCode.DownArrow, KeyCode.RightArrow);
        mover.AddComponent<PickUpItemLiv>();
        mover.AddComponent<PickUpHandLiv>();

        foreach (string room in new[] { "Camion", "Salon", "Chambre", "Bureau", "Garage" })
        {
            new GameObject(room) { tag = room };
        }
        foreach (var (name, value) in new[] { ("canap", 800), ("tv", 355), ("lit", 600), ("ordi", 500), ("voiture", 2000) })
        {
            GameObject piece = new GameObject(name) { tag = "Item" };
            piece.AddComponent<Rigidbody>();
            piece.AddComponent<CheckMap>().value = value;
        }

        new GameObject("cafe") { tag = "Cafe" };
        new GameObject("key") { tag = "Key" };
        new GameObject("doorTrigger").AddComponent<DoorTrigger>();
        new GameObject("door").AddComponent<Door>();
        GameObject porte = new GameObject("porte");
        porte.AddComponent<OpenDoor>();
        porte.AddComponent<PlayerDoor>();
        new GameObject("poignee") { tag = "Door" };
    }

    static void Score(string name, string text, int score)
    {
        GameObject o = new GameObject(name);
        o.AddComponent<Text>().text = text;
        o.AddComponent<Scoring>().score = score;
    }

    static GameObject Player(string name, KeyCode up, KeyCode left, KeyCode down, KeyCode right)
    {
        GameObject o = new GameObject(name) { tag = "Player" };
        PlayerMove move = o.AddComponent<PlayerMove>();
        move.up = up;
        move.left = left;
        move.down = down;
        move.right = right;
        o.AddComponent<Energie>();
        o.AddComponent<CloseDoor>();
        return o;
    }

    public static void Command(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        string verb = words.Length > 0 ? words[0] : "", arg = words.Length > 1 ? words[1] : "";
        // a and b are null when no object has that name, which sends touch, part and show to the
        // default case.
        GameObject a = GameObject.Find(arg), b = GameObject.Find(words.Length > 2 ? words[2] : "");
        // TryParse is case-sensitive and also accepts plain numbers, so IsDefined turns away a
        // number that names no key, such as 99; z fails too.
        bool isKey = Enum.TryParse(arg, out KeyCode key) && Enum.IsDefined(key);
        switch (verb)
        {
            case "press" when isKey:
                // press only marks the key as just pressed: the frame below sees GetKeyDown true
                // and GetKey false, then the engine clears it.
                Engine.down.Add(key);
                break;
            case "hold" when isKey:
                Engine.held.Add(key);
                Engine.down.Add(key);
                break;
            case "release" when isKey:
                Engine.held.Remove(key);
                Engine.up.Add(key);
                break;
            case "touch" when a != null && b != null:
                Engine.Touch(a, b);
                break;
            case "part" when a != null && b != null:
                Engine.Part(a, b);
                break;
            case "wait" when float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds):
                // The loop runs one frame short because the frame below adds one: wait 1 gives 50
                // frames, while wait 0.02 or wait 0 gives just that one.
                for (int n = (int)MathF.Round(seconds / Engine.FrameTime); n > 1 && !Engine.quit; n--)
                {
                    Engine.Frame();
                }
                break;
            case "show" when a != null:
                Show(a);
                break;
            default:
                // An unknown verb, or one whose argument fails its check, ends here with no frame
                // and no status line.
                Console.WriteLine("unknown command or object: " + line);
                return;
        }
        // show only reads, so it runs no frame; every other verb runs one more frame after its
        // effect.
        if (verb != "show" && !Engine.quit)
        {
            Engine.Frame();
        }
        Console.WriteLine(FormattableString.Invariant(
            $"{Label("timer")} | {Label("Huissier")} | {Label("Proprietaire")} | score {Bar("score"):0.000} | coffee {Bar("coffee"):0.000}"));
    }

    static string Label(string name) => GameObject.Find(name).GetComponent<Text>().text;

    static float Bar(string name) => GameObject.Find(name).GetComponent<Slider>().value;

    static void Show(GameObject o)
    {
        Transform t = o.transform;
        Console.WriteLine($"{o.name} ({o.tag}): position {t.position}, rotation {t.eulerAngles}, parent {t.parent?.name ?? "none"}");
        foreach (Component c in o.Components.Where(c => !(c is Transform)))
        {
            // DeclaredOnly lists just the fields of the component's own class, leaving out
            // inherited ones such as gameObject and name; a null field prints as none.
            FieldInfo[] fields = c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
            Console.WriteLine("  " + c.GetType().Name + string.Concat(fields.Select(f => $" {f.Name}={f.GetValue(c) ?? "none"}")));
        }
    }
}
