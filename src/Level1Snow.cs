using UnityEngine;

/// <summary>
/// Snow level 1: the green-line rule of Lvl2ManageForestAgain, whose greenLineOn PlayUI raises.
/// </summary>
public class Level1Snow : Lvl2ManageForestAgain
{
}
