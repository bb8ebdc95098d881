using UnityEngine;

/// <summary>
/// Forest level 1: the green-line rule of Lvl2ManageForestAgain, whose greenLineOn PlayUI raises.
/// </summary>
public class GeberatePoint : Lvl2ManageForestAgain
{
}
