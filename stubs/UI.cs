// Stand-in for UnityEngine.UI: Text, Slider and Button.
using System;

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Slider : Behaviour
    {
        public float value;
    }

    // What the button's OnClick calls; a tap reaches it only while it is active in the hierarchy.
    public class Button : Behaviour
    {
        public Action onClick;
    }
}
