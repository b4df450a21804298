// Plays the loader's and the game's part: loads the mod, plays one frame per argument, then lists the decals.
using System;
using System.Reflection;
using HarmonyLib;
using MelonLoader;
using UnityEngine;

Assembly assembly = typeof(BetterBloodAlpha.BuildInfo).Assembly;
MelonInfoAttribute info = assembly.GetCustomAttribute<MelonInfoAttribute>();
Console.WriteLine($"{info.Name} {info.Version} by {info.Author}");
// Only the constructor runs on the mod, built from the type MelonInfo names, before its patches
// are applied.
MelonMod mod = (MelonMod)Activator.CreateInstance(info.Type);
new Harmony(info.Name).PatchAll(assembly);

foreach (string arg in args)
{
    if (arg == "fire")
    {
        // The shot goes through the patched OnFire, since its own body is empty.
        new GameObject("Gun").AddComponent<StressLevelZero.Props.Weapons.Gun>().OnFire();
    }
    else
    {
        // Other arguments are read as x,y,z, such as 5,2,-3, and need at least three numbers.
        float[] xyz = Array.ConvertAll(arg.Split(','), float.Parse);
        GameObject decal = new GameObject("Blood");
        decal.transform.position = new Vector3(xyz[0], xyz[1], xyz[2]);
        decal.AddComponent<DecalController>();
    }
    // Each argument is one frame, whose update follows its event.
    mod.OnUpdate();
}

foreach (DecalController decal in UnityEngine.Object.FindObjectsOfType<DecalController>())
{
    Console.WriteLine($"{decal.gameObject.name} at {decal.transform.position}, scale {decal.transform.localScale}, {(decal.enabled ? "on" : "off")}");
}
