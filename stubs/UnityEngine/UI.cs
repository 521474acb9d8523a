// Stand-in for the Unity engine: the UI components the game's scripts use.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
    }
}

namespace UnityEngine.EventSystems { }
