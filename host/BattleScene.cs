// A scenario's battle scene, as its scene file would hold it: the GameManager with its spawn positions,
// and the ground on the Grass, Sand and Water layers (the player's footsteps read the layer it touches).
using UnityEngine;

namespace Com.Teltara.MagicaeMundi.Host
{
    public static class BattleScene
    {
        // On a ring of radius 2.5 on the grass, so any two differ by 2.9 or 4.8 units: a bot starts within
        // the range where it runs at its target (between its melee reach of 2 and 6), or on the same spot.
        static readonly Vector3[] Spawns = { new Vector3(0, 0, 2.5f), new Vector3(2.38f, 0, 0.77f), new Vector3(1.47f, 0, -2.02f), new Vector3(-1.47f, 0, -2.02f), new Vector3(-2.38f, 0, 0.77f) };

        public static void Build(Scenario s)
        {
            GameObject root = new GameObject("GameManager");
            GameManager manager = root.AddComponent<GameManager>();
            Transform[] spawns = new Transform[Spawns.Length];
            for (int i = 0; i < spawns.Length; i++)
            {
                spawns[i] = Host.Build.Child(root, "SpawnPositions/Spawn" + (i + 1)).transform;
                spawns[i].position = Spawns[i];
            }
            Host.Build.Set(manager, "spawnPositions", spawns);
            Host.Build.Set(manager, "postProcessing", Assets.BattleProfile);

            // Strips 20 wide and 60 deep, side by side along x; their tops are at y = 0.05 so that a
            // character standing at y = 0 touches the one below it.
            GameObject ground = new GameObject("Ground");
            Ground(ground, "Water", Assets.WaterLayer, -20);
            Ground(ground, "Grass", Assets.GrassLayer, 0);
            Ground(ground, "Sand", Assets.SandLayer, 20);
        }

        static void Ground(GameObject parent, string name, int layer, float x)
        {
            GameObject go = Host.Build.Child(parent, name);
            go.layer = layer;
            go.transform.position = new Vector3(x, -0.45f, 0);
            go.AddComponent<BoxCollider>().size = new Vector3(20, 1, 60);
        }
    }
}
