// Stand-in for the AutoFade plugin: the fade is drawing, so the level loads at once.
using UnityEngine;

public class AutoFade
{
    public static void LoadLevel(string name, float fadeOutTime, float fadeInTime, Color color) => Application.LoadLevel(name);
}
