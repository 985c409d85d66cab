using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Collects a layout's objects by name so controllers can look them up.
/// </summary>
public static class ObjectController {
    public static Dictionary<string, GameObject> ObjectGO = new Dictionary<string, GameObject>();

    /// <summary>
    /// Adds every descendant of _root, active or not, under its name.
    /// </summary>
    public static void GetAllGameObject(GameObject _root) {
        for (int i = 0; i < _root.transform.childCount; i++) {
            GameObject child = _root.transform.GetChild(i).gameObject;
            ObjectGO[child.name] = child;
            GetAllGameObject(child);
        }
    }

    /// <summary>
    /// Hands the filled dictionary over to the caller, which keeps its reference, and starts an
    /// empty one for the next scan. No object is hidden: stage-only objects start inactive in
    /// their layout.
    /// </summary>
    public static void HideDictionary() {
        ObjectGO = new Dictionary<string, GameObject>();
    }
}
