/*
 * When enabled, checks the attached particle system every half second and, once it and its
 * children have no live particles, either deactivates or destroys the game object, depending on
 * OnlyDeactivate.
 */
using System.Collections;
using UnityEngine;
using Random = UnityEngine.Random;

[RequireComponent(typeof(ParticleSystem))]
public class CFX_AutoDestructShuriken : MonoBehaviour
{
	public bool OnlyDeactivate;

    IEnumerator CheckIfAlive ()
	{
		var ps = GetComponent<ParticleSystem>();
		while(true && ps != null)
		{
            if (!ps.IsAlive(true))
			{
				if (OnlyDeactivate)
				{
					gameObject.SetActive(false);
				}
				else
					GameObject.Destroy(gameObject);
				break;
			}
			yield return new WaitForSeconds(0.5f);
		}
	}

	void OnEnable ()
	{
		// Unity stops an object's coroutines when the object is deactivated, so starting the check
		// here runs it again each time the object is re-enabled.
		StartCoroutine("CheckIfAlive");
	}
}
