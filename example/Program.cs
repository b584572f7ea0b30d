// Does the engine's part: sets the screen, registers the scenes, loads Start and plays typed commands.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

Commands.Begin();
for (string line; (line = Console.ReadLine()) != null;) Commands.Run(line);

public static class Commands
{
    const float Frame = 1 / 60f;

    public static void Begin()
    {
        Screen.width = 270;
        Screen.height = 450;
        Time.timeScale = 1;
        Engine.Scenes["Start"] = Scenes.Start;
        Engine.Scenes["MainGame"] = Scenes.MainGame;
        SceneManager.LoadScene("Start");
        Engine.Step(Frame);
    }

    public static void Run(string line)
    {
        var w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0 || w[0].StartsWith("#")) return;
        try
        {
            if (w[0] == "wait" && w.Length == 2)
            {
                for (int i = (int)Math.Round(Number(w[1]) * 60); i > 0; i--) Engine.Step(Frame);
                return;
            }
            if (w[0] == "click" && (w.Length == 2 || w.Length == 4))
            {
                if (w.Length == 4) Input.mousePosition = new Vector3(Number(w[2]), Number(w[3]), 0);
                var button = GameObject.Find(w[1])?.GetComponent<Button>();
                if (button == null) Console.WriteLine($"No button {w[1]} is shown");
                else if (!button.interactable) Console.WriteLine($"{w[1]} is not interactable");
                else button.onClick.Invoke();
                Engine.Step(Frame);
                return;
            }
            if (w[0] == "choose" && w.Length == 3)
            {
                var dropdown = GameObject.Find(w[1])?.GetComponent<Dropdown>();
                if (dropdown == null) Console.WriteLine($"No dropdown {w[1]} is shown");
                else dropdown.value = (int)Number(w[2]);
                Engine.Step(Frame);
                return;
            }
            if (w[0] == "show" && w.Length <= 2)
            {
                foreach (var g in w.Length == 2 ? new[] { GameObject.Find(w[1]) }.Where(g => g != null) : Engine.Roots) Show(g.transform, 0);
                return;
            }
        }
        catch (FormatException) { }
        Console.WriteLine("Commands: wait SECONDS | click NAME [X Y] | choose NAME INDEX | show [NAME] | # comment");
    }

    static float Number(string s) => float.Parse(s, CultureInfo.InvariantCulture);

    static void Show(Transform t, int depth)
    {
        var g = t.gameObject;
        if (!g.activeInHierarchy) return;
        var line = $"{new string(' ', 2 * depth)}{g.name} {t.position}";
        if (g.GetComponent<Text>() is Text text) line += $" text \"{text.text}\"";
        if (g.GetComponent<Slider>() is Slider slider) line += $" slider {slider.value:0.#}/{slider.maxValue:0.#}";
        if (g.GetComponent<Button>() is Button button) line += button.interactable ? " button" : " button (off)";
        if (g.GetComponent<Dropdown>() is Dropdown d) line += $" dropdown [{string.Join(", ", d.options.Select(o => o.text))}] = {d.options.ElementAtOrDefault(d.value)?.text}";
        Console.WriteLine(line);
        for (int i = 0; i < t.childCount; i++) Show(t.GetChild(i), depth + 1);
    }
}
