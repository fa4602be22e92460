/*
 * Defines three short string constants named SearchPlayers, Map and Type.
 */
using System;

public class RoomProperty
{
    public const string SearchPlayers = "SP";
    public const string Map = "C0";
    public const string Type = "TY";
}
