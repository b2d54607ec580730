/*
 * Static checks on the name of Unity's active scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneHelper
{
    public static bool IsInPrepareScene()
    {
        return SceneManager.GetActiveScene().name.Equals("PrepareGroup");
    }

    public static bool IsInMainScene()
    {
        return SceneManager.GetActiveScene().name.Equals("MainCitynew");
    }

    public static bool IsInStartAndLogin()
    {
        Scene scene= SceneManager.GetActiveScene();

        return scene.name.Equals("Start") || SceneManager.GetActiveScene().name.Equals("Login");
    }

    public static bool IsInBattleScene()
    {
        string curSceneName = SceneManager.GetActiveScene().name;
        // Any scene whose name is not in AllKnownNames counts as a battle scene, so an unlisted
        // name returns true.
        for (int i = 0; i < InterLayer.SceneType.AllKnownNames.Length; i++)
        {
            if (curSceneName.Equals(InterLayer.SceneType.AllKnownNames[i]))
            {
                return false;
            }
        }
        return true;
    }
}
