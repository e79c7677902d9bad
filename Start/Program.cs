// The start: does Unity's part and no more. Unity loads the first scene, whose GameObject holds
// Launch, and runs frames; here Main makes that GameObject, runs frames through the engine
// stand-in, prints the open windows' active widgets as text, and takes typed commands:
//   <path>            touches the widget at that path (UICamera.Click)
//   <path> = <text>   types the text into the input at that path (its UIInput value)
//   an empty line     lets the game run on
//   quit              ends
using System;
using System.Text;
using System.Threading;
using UnityEngine;

static class Program
{
    const float Frame = 1f / 30f;

    static void Main()
    {
        GameObject first = new GameObject("Launch");
        first.AddComponent<CoDelegator>();
        first.AddComponent<WWWDownloadUtilty>();
        first.AddComponent<Launch>();
        Console.WriteLine("Type a widget's path to touch it, <path> = <text> to type into an input, an empty line to wait, quit to end.");
        string shown = null;
        while (Run(1f))
        {
            string screen = Show();
            if (screen != shown) Console.Write(shown = screen);
            Console.Write("> ");
            string line = Console.ReadLine();
            if (line == null || line.Trim() == "quit") return;
            int eq = line.IndexOf('=');
            if (eq > 0)
            {
                GameObject go = GameObject.Find(line.Substring(0, eq).Trim());
                UIInput input = go == null ? null : go.GetComponent<UIInput>();
                if (input == null) Console.WriteLine("no input there");
                else input.value = line.Substring(eq + 1).Trim();
            }
            else if (line.Trim().Length > 0 && !UICamera.Click(line.Trim()))
                Console.WriteLine("nothing to touch there");
        }
    }

    // Frames for the given seconds, in real time, so that what the network brings arrives.
    static bool Run(float seconds)
    {
        for (float t = 0f; t < seconds; t += Frame)
        {
            if (!Engine.Step(Frame)) return false;
            Thread.Sleep((int)(Frame * 1000));
        }
        return true;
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
            else if (label != null) text.AppendLine("  " + at + " \"" + label.text + "\"");
            else if (sprite != null && !string.IsNullOrEmpty(sprite.spriteName)) text.AppendLine("  " + at + " (" + sprite.spriteName + ")");
            else if (child.GetComponent<UIButton>() != null || child.GetComponent<UIEventTrigger>() != null) text.AppendLine("  " + at);
            Widgets(child, at, text);
        }
    }
}
