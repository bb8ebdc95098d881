using UnityEngine;

/// <summary>
/// Forest level 2, the roller: the green-line rule of Lvl2ManageForestAgain, whose greenLineOn PlayUI raises.
/// </summary>
public class Level2RollerWork : Lvl2ManageForestAgain
{
}
