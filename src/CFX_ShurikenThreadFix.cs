/*
 * On enable, turns off emission on this object's and its children's particle systems and waits one
 * frame. It then turns emission back on and restarts each system with its children.
 */
using UnityEngine;
using System.Collections;

public class CFX_ShurikenThreadFix : MonoBehaviour
{
    private ParticleSystem[] systems;

    private void OnEnable()
    {
        // The array is kept so the coroutine restarts the same systems it muted.
        systems = GetComponentsInChildren<ParticleSystem>();

        foreach (var ps in systems) ps.enableEmission = false;

        StartCoroutine("WaitFrame");
    }

    private IEnumerator WaitFrame()
    {
        yield return null;

        foreach (var ps in systems)
        {
            ps.enableEmission = true;
            ps.Play(true);
        }
    }
}
