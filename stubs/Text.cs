// Stand-in for the engine's UI text (UnityEngine.UI.Text): prints each new text it is given.
using System;

namespace UnityEngine.UI
{
    public class Text : Component
    {
        string shown;

        public string text
        {
            get { return shown; }
            set
            {
                if (value == shown)
                {
                    return;
                }
                shown = value;
                Console.WriteLine(gameObject.name + ": " + value);
            }
        }
    }
}
