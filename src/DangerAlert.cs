/*
 * Hides the warning light at start, then shows it at refObject's position when an object named
 * "front wheel" or "rear wheel" collides.
 */
using UnityEngine;

public class DangerAlert : MonoBehaviour
{
    public  Transform refObject;
    public  Transform dangerLight;
    void Start()
    {
        dangerLight.gameObject.SetActive(false);
    }
    void OnCollisionEnter(Collision cols)
    {
        if (cols.gameObject.name == "front wheel" || cols.gameObject.name == "rear wheel")
        {
            dangerLight.gameObject.SetActive(true);
            dangerLight.gameObject.transform.position = refObject.position;
        }
    }
}
