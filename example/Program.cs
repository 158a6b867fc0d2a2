// The start: does Unity's part. It loads scene 0, then turns each typed line into a button click or
// into what the rest of the game does, runs one frame and prints one status line.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// Drives the game from standard input. It registers the scenes, loads scene 0 and prints a status
// line after one 0.1-second frame. After that, each line's first word picks an action and its
// optional second word is the argument. Any word matching no case is sent as a message to the
// script object. Every command is followed by one more frame and a status line.
Scenes.Register();
SceneManager.LoadScene(0);
PlayerLoop.RunFrame(0.1f);
Status();
string line;
while ((line = Console.ReadLine()) != null)
{
    string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    if (words.Length == 0)
        continue;
    string arg = words.Length > 1 ? words[1] : null;
    GameManager game = Scenes.Script.GetComponent<GameManager>();
    switch (words[0])
    {
        // For example, "wait 2.5" runs 25 frames and prints a status line after frames 10 and 20,
        // then the shared frame after the switch prints one more.
        case "wait":
            // A status line for each whole second of frames.
            for (int i = 1; i <= Math.Round(double.Parse(arg) * 10); i++)
            {
                PlayerLoop.RunFrame(0.1f);
                if (i % 10 == 0)
                    Status();
            }
            break;
        case "kill":
            game.score += int.Parse(arg);
            break;
        case "enter":
            Scenes.Zone.SendMessage("OnTriggerEnter", Scenes.Player);
            break;
        case "exit":
            Scenes.Zone.SendMessage("OnTriggerExit", Scenes.Player);
            break;
        case "door":
            // Uses the current level as a 1-based index, so level 1 destroys doors[0].
            UnityEngine.Object.Destroy(game.doors[Mainmainu.currentLevel - 1]);
            break;
        case "open":
            // A button that the scene wires to a panel's SetActive(true), such as Guide1.
            UnityEngine.Object.FindObjectOfType<Canvas>().transform.FindChild(arg).gameObject.SetActive(true);
            break;
        default:
            // A numeric argument is sent as an int; otherwise the raw word is sent, or null when
            // none was typed.
            Scenes.Script.SendMessage(words[0], int.TryParse(arg, out int n) ? n : arg);
            break;
    }
    PlayerLoop.RunFrame(0.1f);
    Status();
}

// The menu and game parts appear only when those components sit on the script object.
static void Status()
{
    Transform canvas = UnityEngine.Object.FindObjectOfType<Canvas>().transform;
    List<string> parts = new List<string> { "scene " + Application.loadedLevel, "timeScale " + Time.timeScale };
    parts.Add("open " + string.Join(",", Enumerable.Range(0, canvas.childCount).Select(canvas.GetChild).Where(t => t.gameObject.activeSelf).Select(t => t.name)));
    parts.AddRange(UnityEngine.Object.FindObjectsOfType<Text>().Select(t => t.name + "=" + t.text));
    parts.AddRange(UnityEngine.Object.FindObjectsOfType<Image>().Select(i => i.name + "=" + i.sprite?.name));
    Mainmainu menu = Scenes.Script.GetComponent<Mainmainu>();
    if (menu)
    {
        // Only the first ten level buttons are checked.
        parts.Add("levels " + string.Join(",", Enumerable.Range(0, 10).Where(i => menu.LevelsButton[i].interactable)));
        parts.Add("music muted " + Scenes.Script.GetComponent<AudioSource>().mute);
    }
    GameManager game = Scenes.Script.GetComponent<GameManager>();
    if (game)
    {
        // Reports doors[5] as the marker, giving whether it is active and its position.
        parts.Add($"marker {game.doors[5].activeSelf} {game.doors[5].transform.position}");
        parts.Add("zone " + Scenes.Zone.activeSelf);
        parts.Add("offset " + Scenes.Water.GetTextureOffset("_MainTex"));
    }
    Console.WriteLine("> " + string.Join(" | ", parts));
}
