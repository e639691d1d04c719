// The example host: it does the engine's part for the game's scripts on the stand-in engine in
// stubs/. It loads the title, then reads standard input a line at a time: a button's name
// presses it, "x y z" moves the player, "Name x y z" moves that object, an empty line waits.
// Each line runs half a second of frames and prints what changed.
using System;
using UnityEngine;

static class Program
{
    static GameObject level;
    static Transform followCamera, collisionCamera;

    // An object at (x, 0, z) with a component T, whose level field, where it has one, is set.
    static T Add<T>(string name, float x, float z) where T : Component
    {
        GameObject g = new GameObject(name);
        g.transform.position = new Vector3(x, 0, z);
        T c = g.AddComponent<T>();
        typeof(T).GetField("level")?.SetValue(c, level);
        return c;
    }

    static void Main()
    {
        Add<TitleScreen>("Title", 0, 0);
        GUIText prompt = Add<GUIText>("Prompt", 0, 0);
        prompt.gameObject.AddComponent<FlashLabel>();

        string line;
        while ((line = Console.ReadLine()) != null)
        {
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length >= 3)
            {
                string name = words.Length == 4 ? words[0] : "Player";
                GameObject g = Host.objects.Find(o => o.name == name);
                if (g)
                    g.transform.position = new Vector3(float.Parse(words[^3]), float.Parse(words[^2]), float.Parse(words[^1]));
            }
            for (int i = 0; i < 25; i++)
            {
                Host.Frame(0.02f, i == 0 && words.Length == 1 ? words : new string[0]);
                if (Application.loadedLevel == 1 && level == null)
                    LoadLevel();
            }
            Console.WriteLine(level == null ? "prompt: " + prompt.text
                                            : "cameras: " + followCamera.position + " " + collisionCamera.position);
        }
    }

    // Level 1, laid out as the README lists it.
    static void LoadLevel()
    {
        Host.objects.Clear();
        Console.WriteLine("level 1 loaded");
        level = new GameObject("Level");
        level.AddComponent<Scene>();
        GameObject player = Add<Collider>("Player", 0, 0).gameObject;
        player.tag = "Player";

        string[] avatars = { "cross", "square", "arrow", "pyramid", "sphere", "compound", "torus" };
        for (int i = 0; i < avatars.Length; i++)
            Add<AvatarSelect>("Avatar" + i, 5 * i, 10).which = avatars[i];
        for (int a = 1; a <= 3; a++)
            for (int b = 1; b <= 3; b++)
            {
                PadButton pad = Add<PadButton>("Pad" + a + b, 3 * b, 20 + 3 * a);
                pad.a = a;
                pad.b = b;
                pad.targetButton = Add<Renderer>("Button" + a + b, 3 * b, 40).gameObject;
            }
        Add<PadToucher>("Toucher", -10, 20);
        for (int i = 0; i < 3; i++)
            Add<CollectSquare>("Square" + i, -10, 3 * i);
        Add<StartPoint>("Start", -20, 0);
        Add<Dispell>("Dispell", -20, 5);
        Add<EndPoint>("End", -20, 10);
        Add<PyramidLoc>("Pyramid", 40, 0);
        Add<SphereLoc>("Sphere", 40, 5);
        Add<CompoundLoc>("Compound", 40, 10);
        Add<Collider>("Box", 40, 20).gameObject.tag = "CompoundBase";
        for (int i = 1; i <= 3; i++)
            Add<TorusPoint>("Torus" + i, 50, 5 * i).num = i;
        Add<TorusLeave>("TorusLeave", 50, 0);

        Rotate spinner = Add<Rotate>("Spinner", 0, -10);
        spinner.rotateAbout = new Vector3(0, 1, 0);
        spinner.rotateAmount = 30;
        CameraFollow follow = Add<CameraFollow>("FollowCamera", 0, -2);
        follow.targeti = player.transform;
        followCamera = follow.transform;
        CameraCollision collision = Add<CameraCollision>("CollisionCamera", 0, 4);
        collision.target = player.transform;
        collisionCamera = collision.transform;
        Add<Collider>("Wall", 0, 2).gameObject.layer = 8;
    }
}
