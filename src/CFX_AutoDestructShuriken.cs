/*
 * Once enabled, checks the attached particle system every half second. When neither it nor its
 * child systems have live particles left, it deactivates or destroys the object, depending on
 * OnlyDeactivate.
 */
using UnityEngine;
using System.Collections;

[RequireComponent(typeof(ParticleSystem))]
public class CFX_AutoDestructShuriken : MonoBehaviour
{
    public bool OnlyDeactivate;

	// Use this for initialization
	void OnEnable()
    {
        // The coroutine is started on each enable, so an object that was only deactivated starts
        // polling again when it is reused.
        StartCoroutine("CheckIfAlive");
	}
	
    IEnumerator CheckIfAlive ()
    {
        while(true)
        {
            yield return new WaitForSeconds(0.5f);
            // IsAlive(true) includes child systems, so nested effects must finish too.
            if(!particleSystem.IsAlive(true))
            {
                if(OnlyDeactivate)
                {
                    gameObject.SetActive(false);
                }
                else
                    GameObject.Destroy(gameObject);
                break;
            }
        }
    }
}
