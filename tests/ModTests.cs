/*
 * Checks in one xUnit test that, once the mod is loaded and patched and a Gun has fired, the next
 * decal gains four disabled copies around it on the following frame, while the frames before and
 * after add none.
 */
using System;
using System.Linq;
using System.Reflection;
using HarmonyLib;
using MelonLoader;
using StressLevelZero.Props.Weapons;
using UnityEngine;
using Xunit;

public class ModTests
{
    static GameObject Decal(Vector3 at)
    {
        GameObject decal = new GameObject("Blood");
        decal.transform.position = at;
        decal.AddComponent<DecalController>();
        return decal;
    }

    [Fact]
    public void AfterTheFirstShotEachNewDecalIsCopiedFourTimesAroundItselfOnTheNextFrame()
    {
        // Loaded as the loader does it: the mod from the type that MelonInfo names, then its patches.
        Assembly assembly = typeof(BetterBloodAlpha.BuildInfo).Assembly;
        MelonMod mod = (MelonMod)Activator.CreateInstance(assembly.GetCustomAttribute<MelonInfoAttribute>().Type);
        new Harmony("tests").PatchAll(assembly);

        Decal(new Vector3(0, 0, 0));
        mod.OnUpdate();
        Assert.Single(UnityEngine.Object.FindObjectsOfType<DecalController>());

        new GameObject("Gun").AddComponent<Gun>().OnFire();
        Vector3 at = new Vector3(5, 2, -3);
        GameObject source = Decal(at);
        mod.OnUpdate();
        // The scene lists objects in creation order, so skipping the first decal and the source
        // leaves just the copies.
        DecalController[] copies = UnityEngine.Object.FindObjectsOfType<DecalController>().Skip(2).ToArray();
        // Each copy is offset along x or z alone, in the order +x, -x, +z, -z.
        Assert.Equal(new[] { (1, 0), (-1, 0), (0, 1), (0, -1) }, copies.Select(c => (Math.Sign(c.transform.position.x - at.x), Math.Sign(c.transform.position.z - at.z))));
        foreach (DecalController copy in copies)
        {
            Vector3 position = copy.transform.position;
            Vector3 scale = copy.transform.localScale;
            // With one axis offset this sum is the distance, so a copy at x 6.2 is 1.2 away.
            Assert.InRange(Math.Abs(position.x - at.x) + Math.Abs(position.z - at.z), 1, 1.5f);
            Assert.Equal(at.y, position.y);
            Assert.Contains(scale.x, new[] { 1f, 2f });
            Assert.Equal(new Vector3(scale.x, scale.x, scale.x), scale);
            Assert.False(copy.enabled);
        }
        Assert.Equal(at, source.transform.position);
        Assert.Equal(new Vector3(1, 1, 1), source.transform.localScale);
        Assert.True(source.GetComponent<DecalController>().enabled);
        // No object named BloodSpawnPlace may outlive the frame.
        Assert.DoesNotContain(UnityEngine.Object.FindObjectsOfType<GameObject>(), o => o.name.StartsWith("BloodSpawnPlace"));

        mod.OnUpdate();
        // Two decals plus four copies: a frame with no new decal copies nothing, not even the
        // copies.
        Assert.Equal(6, UnityEngine.Object.FindObjectsOfType<DecalController>().Length);
    }
}
