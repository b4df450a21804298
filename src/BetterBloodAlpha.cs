/*
 * Adds extra blood splats once a gun has fired. A Harmony postfix on Gun.OnFire sets a static
 * flag. Once that flag is set, a postfix on DecalController.OnEnable stores the enabled decal's
 * object in a static field. On the next frame, OnUpdate clones it four times around the original
 * and then clears the field, so each captured decal is copied once.
 */
using HarmonyLib;
using MelonLoader;
using UnityEngine;


namespace BetterBloodAlpha
{
    public class BetterBloodAlpha : MelonMod
    {

        /// <summary>
        /// Holds the last decal enabled after a gun fired, and is consumed and reset to null by
        /// OnUpdate. If several decals enable within one frame, only the last one is copied.
        /// </summary>
        public static GameObject getdecal;


        /// <summary>
        /// Nothing in this code sets the flag back to false, so every decal enabled after the first
        /// shot gets captured.
        /// </summary>
        public static bool firstgunfired = false;
        public static bool canrunagain = true;
        public static GameObject secondblood;

        public override void OnUpdate()
        {
            if (getdecal != null)
            {
                GameObject spawnplace1 = new GameObject("BloodSpawnPlace");
                GameObject spawnplace2 = new GameObject("BloodSpawnPlace2");
                GameObject spawnplace3 = new GameObject("BloodSpawnPlace3");
                GameObject spawnplace4 = new GameObject("BloodSpawnPlace4");
                // The float overload of Range returns values between 1 and 1.5, so a decal at x =
                // 10 gives a copy at about x = 11 to 11.5.
                spawnplace1.transform.position = new Vector3( getdecal.transform.position.x + UnityEngine.Random.Range(1, 1.5f), getdecal.transform.position.y, getdecal.transform.position.z);
                spawnplace2.transform.position = new Vector3( getdecal.transform.position.x + UnityEngine.Random.Range(-1, -1.5f), getdecal.transform.position.y, getdecal.transform.position.z);
                spawnplace3.transform.position = new Vector3( getdecal.transform.position.x , getdecal.transform.position.y, getdecal.transform.position.z + UnityEngine.Random.Range(1, 1.5f));
                spawnplace4.transform.position = new Vector3( getdecal.transform.position.x , getdecal.transform.position.y, getdecal.transform.position.z + UnityEngine.Random.Range(-1, -1.5f));
                // The clones copy the captured decal, including any scale or rotation it had when
                // it was captured.
                GameObject secondblood = UnityEngine.Object.Instantiate(getdecal);
                GameObject thirdblood = UnityEngine.Object.Instantiate(getdecal);
                GameObject fourthblood = UnityEngine.Object.Instantiate(getdecal);
                GameObject fifthblood = UnityEngine.Object.Instantiate(getdecal);
                secondblood.GetComponent<DecalController>().enabled = false;
                secondblood.transform.position = spawnplace1.transform.position;
                thirdblood.GetComponent<DecalController>().enabled = false;
                thirdblood.transform.position = spawnplace1.transform.position;
                fourthblood.GetComponent<DecalController>().enabled = false;
                fourthblood.transform.position = spawnplace1.transform.position;
                fifthblood.GetComponent<DecalController>().enabled = false;
                fifthblood.transform.position = spawnplace1.transform.position;
                // These assignments set the final layout, one copy per side: +x, -x, +z and -z.
                // The y value stays the same as the original's.
                secondblood.transform.position = spawnplace1.transform.position;
                thirdblood.transform.position = spawnplace2.transform.position;
                fourthblood.transform.position = spawnplace3.transform.position;
                fifthblood.transform.position = spawnplace4.transform.position;
                // The helper objects only carried positions and are destroyed right after their
                // positions are copied.
                UnityEngine.Object.Destroy(spawnplace1);
                UnityEngine.Object.Destroy(spawnplace2);
                UnityEngine.Object.Destroy(spawnplace3);
                UnityEngine.Object.Destroy(spawnplace4);
                // Both arguments are ints, so this calls the int overload, whose maximum is
                // exclusive. Each copy is therefore scaled by exactly 1 or 2 on every axis.
                float scalex1 = UnityEngine.Random.Range(1, 3);
                float scalex2 = UnityEngine.Random.Range(1, 3);
                float scalex3 = UnityEngine.Random.Range(1, 3);
                float scalex4 = UnityEngine.Random.Range(1, 3);
                secondblood.transform.localScale = new Vector3(scalex1, scalex1, scalex1);
                thirdblood.transform.localScale = new Vector3(scalex2, scalex2, scalex2);
                fourthblood.transform.localScale = new Vector3(scalex3, scalex3, scalex3);
                fifthblood.transform.localScale = new Vector3(scalex4, scalex4, scalex4);
                canrunagain = false;
                getdecal = null;
            }
        }
    }

    [HarmonyPatch(typeof(StressLevelZero.Props.Weapons.Gun))]
        [HarmonyPatch("OnFire")]
        class GunOnFirePatch : MonoBehaviour
        {

            static void Postfix(ch.sycoforge.Decal.EasyDecal __instance)
            {
                // The postfix runs after every OnFire call and only sets the flag.
                BetterBloodAlpha.firstgunfired = true;
            }
        }
    [HarmonyPatch(typeof(DecalController))]
    [HarmonyPatch("OnEnable")]
    class DecalControllerOnEnablePatch : MonoBehaviour
    {

        static void Postfix(DecalController __instance)
        {

            // Decals enabled before any gun has fired are ignored.
            if (BetterBloodAlpha.firstgunfired)
            {
                BetterBloodAlpha.getdecal = __instance.gameObject;
            }
        }
    }
}
