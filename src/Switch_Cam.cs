/*
 * Plays a fixed intro camera sequence each time this object is enabled: Cams[0] for 2 s, then
 * Cams[1] and Cams[2] for 1.5 s each, then cameraMain. Cams needs at least three entries.
 */
using UnityEngine;
using System.Collections;

public class Switch_Cam : MonoBehaviour
{
	public GameObject[] Cams;
	public GameObject cameraMain;
    void OnEnable()
    {
        // Started by name, so StopCoroutine("CamPos") can stop it. Disabling the object halts it,
        // and re-enabling restarts it from Cams[0].
        StartCoroutine("CamPos");
    }

    IEnumerator CamPos()
    {
        Cams[0].SetActive(true);
        yield return new WaitForSeconds(2.0f);
        Cams[0].SetActive(false);
        Cams[1].SetActive(true);

        yield return new WaitForSeconds(1.5f);
        Cams[1].SetActive(false);
        Cams[2].SetActive(true);
        yield return new WaitForSeconds(1.5f);
        Cams[2].SetActive(false);

        cameraMain.SetActive(true);




    }
}
