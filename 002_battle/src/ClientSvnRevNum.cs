/*
 * Reads the build revision number from a bundled text resource, or returns -1 when that resource
 * cannot be loaded.
 */
using UnityEngine;

public static class ClientSvnRevNum
{
    public const string SvnRevFileName = "SVNREV.txt";
    public static int GetSVNRevNumFileName()
    {
        TextAsset revfiletext = Resources.Load<TextAsset> (System.IO.Path.GetFileNameWithoutExtension (SvnRevFileName));
        int revBuildNumber = -1;
        if (revfiletext != null) {
            var revText = revfiletext.text;
            // A failed parse leaves 0 here, not -1.
            int.TryParse (revText, out revBuildNumber);
        }
        return revBuildNumber;
    }
}
