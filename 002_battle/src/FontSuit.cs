/*
 * Font direction enum and an internal struct pairing a direction with a description string.
 */
using UnityEngine;

public enum FontDirection
{
    Horizotal,
    Vertical
};

internal struct FontDirectionInfo
{
    public FontDirection direction;
    public string desc;
};
