// Stand-in for the game's types that the mod patches: their bodies stay empty.
using System.Runtime.CompilerServices;
using UnityEngine;

namespace StressLevelZero.Props.Weapons
{
    public class Gun : MonoBehaviour
    {
        // Not inlined, so that the mod's patch runs wherever the host's part fires.
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void OnFire()
        {
        }
    }
}

namespace ch.sycoforge.Decal
{
    public class EasyDecal : MonoBehaviour
    {
    }
}

public class DecalController : MonoBehaviour
{
    void OnEnable()
    {
    }
}
