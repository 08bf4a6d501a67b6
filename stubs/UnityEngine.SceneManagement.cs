// Stand-in for Unity's scene loading, not Unity; scenes, where the host registers each scene's
// builder, is not Unity's either.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement;

public struct Scene {
    public string name;
}

public static class SceneManager {
    public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
    private static Scene active;
    private static string pending;

    public static Scene GetActiveScene() {
        return active;
    }

    // Built at the next frame, in place of the old scene.
    public static void LoadScene(string sceneName) {
        pending = sceneName;
    }

    internal static void LoadPending() {
        if (pending != null) {
            GameObject.all.Clear();
            active.name = pending;
            pending = null;
            scenes[active.name]();
        }
    }
}
