using UnityEngine;

namespace ZombieDriveGame.Types
{
    /// <summary>
    /// An object that ZDGGameController can spawn, how often it is picked, and the extra gap that
    /// follows it.
    /// </summary>
    [System.Serializable]
    public class Spawn
    {
        public Transform spawnObject;
        public int spawnChance;
        public float spawnGap;
    }
}
