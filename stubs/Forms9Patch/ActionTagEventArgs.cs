// Stand-in for ActionTagEventArgs of the Forms9Patch package: the link of a tapped HTML tag.
using System;

namespace Forms9Patch
{
    public class ActionTagEventArgs : EventArgs
    {
        public ActionTagEventArgs(string href)
        {
            Href = href;
        }

        public string Href { get; }
    }
}
