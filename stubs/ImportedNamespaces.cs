// Stand-in: the namespaces that the game's scripts import but take nothing from (Unity Ads, Unity's
// SceneManagement, the GUIAnimator asset and an editor extension). They hold nothing here. A namespace
// with no types does not reach another assembly, so src/Game.csproj compiles this file itself.
namespace UnityEngine.Advertisements { }
namespace UnityEngine.SceneManagement { }
namespace GUIAnimator { }
namespace com.LuminosityInteractive.EditorExtensions.ExecuteOnInspector { }
