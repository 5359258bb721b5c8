/*
 * Serializable record of the current scene: the menu or one of three acts.
 */
using UnityEngine;
[System.Serializable]
class SaveData{
    public enum Scene{menu,act_1,act_2,act_3}
    public Scene scene;
}
