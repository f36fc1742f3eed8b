/*
 * Turns an effect object on and restarts each particle system on its direct children, or turns the
 * object off.
 */
using UnityEngine;


public class VFXController : MonoBehaviour
{
    public GameObject VFX;

    public void StartVFX()
    {
        VFX.SetActive(true);

        for (int i = 0; i < VFX.transform.childCount; i++)
        {
            // Only direct children are searched, not the VFX root itself or deeper descendants.
            if (VFX.transform.GetChild(i).GetComponent<ParticleSystem>() != null)
            {
                VFX.transform.GetChild(i).GetComponent<ParticleSystem>().Play();
            }
        }
    }

    public void EndVFX()
    {
        VFX.SetActive(false);
    }
}
