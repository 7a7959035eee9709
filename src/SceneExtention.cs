/*
 * Extension methods that load, add, unload and test scenes by name, with enum values converted
 * through ToString.
 */
using UnityEngine.SceneManagement;
using UnityEngine;

public static class SceneExtention
{
    public static AsyncOperation Load(this Scenes scene, bool loadAsync=false,bool whitLoading=false)
    { 
        // Enum member names must match the scene names in the build.
        return scene.ToString().Load(loadAsync,whitLoading);
    }
    public static AsyncOperation Load(this string scene, bool loadAsync = false, bool whitLoading = false)
    {
        if (loadAsync)
        {
            AsyncOperation asyncOperation= SceneManager.LoadSceneAsync(scene, LoadSceneMode.Single);
            // The loading screen is shown only on the async path, and it is given the operation to
            // track.
            if (whitLoading)
            {
                Loading.Instance.Show(LoadingType.Loading, asyncOperation);
            }
            return asyncOperation;
        }
        else
        {
            SceneManager.LoadScene(scene);
        }

        // The synchronous path returns null, so callers must not use the result in that case.
        return null;
    }

    public static void Add(this Scenes scene)
    {
        SceneManager.LoadScene(scene.ToString(), LoadSceneMode.Additive);
    }
    public static void Remove(this Scenes scene)
    {
        SceneManager.UnloadSceneAsync(scene.ToString());
    }
    public static bool IsActive(this Scenes scenes)
    {
        return SceneManager.GetActiveScene().name == scenes.ToString();
    }
}
