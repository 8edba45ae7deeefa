using System;
using System.Globalization;
using System.Linq;

using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Does the engine's part: registers the scene builder, loads the Systems scene and runs frames of
/// 1/30 s, reading one command a line from standard input (see README.md).
/// </summary>
public static class Program
{
    public const float FRAME_TIME = 1.0f / 30.0f;

    public static int Main(string[] args)
    {
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            if (args[i] == "--screen")
            {
                string[] size = args[i + 1].Split('x');
                Screen.SetResolution(int.Parse(size[0]), int.Parse(size[1]), true);
            }
            else if (args[i] == "--device")
            {
                SystemInfo.deviceModel = args[i + 1];
            }
        }

        Start();

        string line;
        while ((line = Console.ReadLine()) != null)
        {
            try
            {
                Execute(line);
            }
            catch (Exception e)
            {
                Console.WriteLine("Error: " + e.Message);
            }
        }

        Application.Quit();
        return 0;
    }

    public static void Start()
    {
        SceneManager.SetSceneBuilder(Scenes.Build);
        SceneManager.LoadScene(SRScenes.Systems.name);
        // The scene loads at the end of the first frame and starts on the second.
        EngineLoop.RunFrame(FRAME_TIME);
        EngineLoop.RunFrame(FRAME_TIME);
    }

    /// <summary>
    /// Runs one command; those that act on an object run one frame after, as a touch would land.
    /// </summary>
    public static void Execute(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
        {
            return;
        }

        switch (words[0])
        {
            case "wait":
                Wait(float.Parse(words[1], CultureInfo.InvariantCulture));
                return;
            case "show":
                Console.WriteLine("Fade panel alpha: " + GameObject.Find("UI/FadePanel").GetComponent<Image>().color.a.ToString("F2"));
                Print(GameObject.Find("UI").transform, 0);
                return;
            case "key":
                KeyCode key = Enum.Parse<KeyCode>(words[1]);
                Input.PressKey(key);
                EngineLoop.RunFrame(FRAME_TIME);
                Input.ReleaseKey(key);
                EngineLoop.RunFrame(FRAME_TIME);
                return;
        }

        GameObject target = GameObject.Find(words[1]);
        if (target == null)
        {
            Console.WriteLine("No active object at " + words[1]);
            return;
        }

        switch (words[0])
        {
            case "click":
                Button button = target.GetComponent<Button>();
                if (button.isActiveAndEnabled)
                {
                    button.onClick.Invoke();
                }
                break;
            case "down":
                target.GetComponent<InteractiveElementButton>().OnDown();
                break;
            case "up":
                target.GetComponent<InteractiveElementButton>().OnUp();
                break;
            case "slide":
                target.GetComponent<Slider>().value = float.Parse(words[2], CultureInfo.InvariantCulture);
                break;
            case "toggle":
                target.GetComponent<Toggle>().isOn = !target.GetComponent<Toggle>().isOn;
                break;
            case "send":
                target.SendMessage(words[2], words.Length > 3 ? words[3] : null);
                break;
            default:
                Console.WriteLine("Unknown command: " + words[0]);
                return;
        }
        EngineLoop.RunFrame(FRAME_TIME);
    }

    public static void Wait(float seconds)
    {
        for (int frame = 0; frame < Math.Round(seconds / FRAME_TIME); frame++)
        {
            EngineLoop.RunFrame(FRAME_TIME);
        }
    }

    static void Print(Transform transform, int depth)
    {
        string line = new string(' ', depth * 2) + transform.name;
        CanvasGroup group = transform.GetComponent<CanvasGroup>();
        if (group != null)
        {
            line += " alpha=" + group.alpha.ToString("F2");
        }
        Text text = transform.GetComponent<Text>();
        if (text != null)
        {
            line += " \"" + text.text + "\" alpha=" + text.color.a.ToString("F2");
        }
        Slider slider = transform.GetComponent<Slider>();
        if (slider != null)
        {
            line += " value=" + slider.value.ToString("F1");
        }
        Toggle toggle = transform.GetComponent<Toggle>();
        if (toggle != null)
        {
            line += " on=" + toggle.isOn;
        }
        Console.WriteLine(line);

        foreach (Transform child in Enumerable.Range(0, transform.childCount).Select(transform.GetChild))
        {
            if (child.gameObject.activeSelf)
            {
                Print(child, depth + 1);
            }
        }
    }
}
