using UnityEngine;

/// <summary>
/// City level 1: the green-line rule of Lvl2ManageForestAgain, whose greenLineOn PlayUI raises.
/// </summary>
public class Level1City : Lvl2ManageForestAgain
{
}
