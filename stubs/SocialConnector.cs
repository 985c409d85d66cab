// Stand-in for the share SDK (SocialConnector): the share sheet is not shown; the share is
// written to the engine log.
using UnityEngine;

namespace SocialConnector
{
    public class SocialConnector
    {
        public static void Share(string text, string url) { Engine.Print("share: " + text + " " + url); }
    }
}
