// The example: builds the level (Level.Build) and does the engine's part. It reads one command a
// line, runs one frame after it and prints the screen. See the README for the commands.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

bool quit = false;
Application.quitting += () => quit = true;
Level.Build(args.Contains("tutorial"));
Engine.Step();
Print();

string line;
while (!quit && (line = Console.ReadLine()) != null)
{
    string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    if (words.Length == 0) continue;
    try
    {
        switch (words[0])
        {
            case "click" when words.Length == 2:
                Find(words[1]).SendMessage("OnMouseDown");
                Engine.Step();
                break;
            case "send" when words.Length == 3 || words.Length == 4:
                Find(words[1]).SendMessage(words[2], words.Length == 4 ? Value(words[3]) : null);
                if (!quit) Engine.Step();
                break;
            case "wait" when words.Length == 2:
                Engine.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
                break;
            default:
                throw new ArgumentException("unknown command: " + line.Trim());
        }
    }
    catch (Exception e)
    {
        Console.WriteLine("error: " + e.Message);
        continue;
    }
    if (!quit) Print();
}

static GameObject Find(string name) => GameObject.Find(name) ?? throw new ArgumentException("no object named " + name);

static object Value(string word) => bool.TryParse(word, out bool flag) ? flag : int.Parse(word, CultureInfo.InvariantCulture);

// What the screen shows: the texts and sliders not hidden by their CanvasGroup, the sprites that are
// on, the units, the clips playing and the level asked for.
static void Print()
{
    Console.WriteLine($"-- {Time.time.ToString("0.0", CultureInfo.InvariantCulture)} s --");
    foreach (Text text in Object.FindObjectsOfType<Text>().Where(Shown)) Console.WriteLine($"{text.gameObject.name}: {text.text}");
    foreach (Slider slider in Object.FindObjectsOfType<Slider>().Where(Shown)) Console.WriteLine($"{slider.gameObject.name}: {slider.value}");
    Console.WriteLine("Lit: " + string.Join(" ", Object.FindObjectsOfType<SpriteRenderer>().Where(sprite => sprite.enabled).Select(sprite => sprite.gameObject.name)));
    foreach (PositionManager unit in Object.FindObjectsOfType<PositionManager>()) Console.WriteLine($"{unit.gameObject.name} at {unit.transform.position}");
    foreach (AudioSource source in Object.FindObjectsOfType<AudioSource>())
        Console.WriteLine($"{source.gameObject.name} plays: {(source.isPlaying ? source.clip.name : "nothing")}");
    if (Application.loadedLevel >= 0) Console.WriteLine("Level asked for: " + Application.loadedLevel);
}

static bool Shown(Component component) => component.GetComponent<CanvasGroup>()?.alpha != 0;
