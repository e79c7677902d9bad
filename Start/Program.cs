// The start: does Unity's part and no more. Unity loads the first scene, whose GameObject holds
// Launch, and runs frames; here Main makes that GameObject, runs frames through the engine
// stand-in in real time, prints the open windows' active widgets as text whenever they change,
// and takes typed commands, a line each:
//   <path>            touches the widget at that path (UICamera.Click)
//   <path> = <text>   types the text into the input at that path (its UIInput value)
//   back              releases the device's back key (Engine.KeyUp(KeyCode.Escape))
//   quit              ends
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using UnityEngine;

static class Program
{
    const float Frame = 1f / 30f;
    // The colour marks NGUI draws text with: [rrggbb] ... [-].
    static readonly Regex Colourless = new Regex(@"\[([0-9a-fA-F]{6}|-)\]");

    static void Main()
    {
        GameObject first = new GameObject("Launch");
        first.AddComponent<CoDelegator>();
        first.AddComponent<WWWDownloadUtilty>();
        first.AddComponent<Launch>();
        Console.WriteLine("Type a widget's path to touch it, <path> = <text> to type into an input, back for the back key, quit to end.");

        Queue<string> typed = new Queue<string>();
        Thread reader = new Thread(() =>
        {
            string line;
            while ((line = Console.ReadLine()) != null) lock (typed) typed.Enqueue(line);
            lock (typed) typed.Enqueue("quit");
        });
        reader.IsBackground = true;
        reader.Start();

        string shown = null;
        while (Engine.Step(Frame))
        {
            Thread.Sleep((int)(Frame * 1000));
            string line = null;
            lock (typed) if (typed.Count > 0) line = typed.Dequeue().Trim();
            if (line == "quit") return;
            if (line == "back") Engine.KeyUp(KeyCode.Escape);
            else if (line != null) Do(line);
            string screen = Show();
            if (screen != shown) Console.Write((shown = screen) + "----\n");
        }
    }

    static void Do(string line)
    {
        int eq = line.IndexOf('=');
        if (eq > 0)
        {
            GameObject go = Find(line.Substring(0, eq).Trim());
            UIInput input = go == null ? null : go.GetComponent<UIInput>();
            if (input == null) Console.WriteLine("no input there");
            else input.value = line.Substring(eq + 1).Trim();
        }
        else if (line.Length > 0 && !UICamera.Click(Find(line)))
            Console.WriteLine("nothing to touch there");
    }

    // The widget at a path as printed: each step takes an active child of that name, since a list's
    // items may keep the name of their inactive template.
    static GameObject Find(string path)
    {
        string[] names = path.Split('/');
        GameObject root = GameObject.Find(names[0]);
        Transform at = root == null ? null : root.transform;
        for (int i = 1; at != null && i < names.Length; i++)
        {
            Transform next = null;
            foreach (Transform child in at)
                if (child.name == names[i] && child.gameObject.activeSelf) { next = child; break; }
            at = next;
        }
        return at == null ? GameObject.Find(path) : at.gameObject;
    }

    // Each open window under the UI root, with its active widgets.
    static string Show()
    {
        StringBuilder text = new StringBuilder();
        GameObject root = GameObject.Find("UI Root");
        if (root != null)
            foreach (Transform window in root.transform)
                if (window.gameObject.activeSelf && window.GetComponent<BaseWindowInfo>() != null)
                {
                    text.AppendLine("[" + window.name + "]");
                    Widgets(window, "UI Root/" + window.name, text);
                }
        return text.ToString();
    }

    static void Widgets(Transform node, string path, StringBuilder text)
    {
        foreach (Transform child in node)
        {
            if (!child.gameObject.activeSelf) continue;
            string at = path + "/" + child.name;
            UIInput input = child.GetComponent<UIInput>();
            UILabel label = child.GetComponent<UILabel>();
            UISprite sprite = child.GetComponent<UISprite>();
            if (input != null) text.AppendLine("  " + at + " = " + input.value);
            else if (label != null) text.AppendLine("  " + at + " \"" + Colourless.Replace(label.text, "") + "\"");
            else if (sprite != null && sprite.enabled && !string.IsNullOrEmpty(sprite.spriteName)) text.AppendLine("  " + at + " (" + sprite.spriteName + ")");
            else if (child.GetComponent<UIButton>() != null || child.GetComponent<UIToggle>() != null || child.GetComponent<UIEventTrigger>() != null) text.AppendLine("  " + at);
            Widgets(child, at, text);
        }
    }
}
