/*
 * Shared static UI colours; the fields are writable, so assigning one changes it for every later
 * reader.
 */
using UnityEngine;

public class MyColor
{
    public static Color Gray = new Color(0.5f, 0.5f, 0.5f);

    public static Color Red = new Color(0.9f, 0.0f, 0.07f);

    public static Color Oringe = new Color(0.95f, 0.6f, 0.0f);

    public static Color Green = new Color32(28,197,0,255);

    public static Color Gold = new Color(0.61f, 0.96f, 0.64f);

    public static Color Oringe_Red = new Color(0.88f, 0.42f, 0.22f);
}
