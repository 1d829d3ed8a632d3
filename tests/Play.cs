// Starts the game as the example does. The tests run one at a time: the engine's scene is static.
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Play
{
    public static void Menu()
    {
        Random.InitState(3);
        Time.timeScale = 1;
        Engine.quit = false;
        Engine.BuildLevel = Scenes.Build;
        Engine.Load(0);
        Host.Run(1);
    }

    public static void Game()
    {
        Menu();
        Host.Tap("Menu", "NewGame");
        Host.Run(3);
    }

    public static T Get<T>(string name) => Engine.Find(name).GetComponent<T>();
    public static InventoryController Bag => Get<InventoryController>("Inventory");
    public static PlayerController Player => PlayerController.Inst;
    public static string[] Names(int count) => Bag.Item.GetRange(0, count).ConvertAll(i => i.itemName).ToArray();
    public static UIController Ui => Get<UIController>("mainCanvas");

    /// <summary>A beast of that type from the spawner's prefabs, put at x, z.</summary>
    public static BeastController Beast(int type, float x, float z)
    {
        GameObject prefab = Get<SpawnController>("Spawner").beastPrefab[type];
        BeastController beast = Object.Instantiate(prefab, new Vector3(x, 0, z), Quaternion.identity).GetComponent<BeastController>();
        Host.Run(1);
        return beast;
    }
}
