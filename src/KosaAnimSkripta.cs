/*
 * Loops a hair sprite animation for the current character. The sprite folder is picked from
 * ButtonManager.redBrojLika on the first enable and can be swapped through ChangeHair, which
 * restarts the coroutine. The coroutine cycles frames 0, 1, 2, 1 in bursts of random length and
 * speed.
 */
using System.Collections;
using UnityEngine;


public class KosaAnimSkripta : MonoBehaviour
{
    /// <summary>
    /// Once set, the path is kept across disable and enable, so a later OnEnable keeps the last
    /// hair chosen instead of the default.
    /// </summary>
    private string pathToHair = string.Empty;

    void Start()
    {
        
    }
    void Update()
    {
        
    }

    void OnEnable()
    {
        // Indices 0 to 3 map to the four character folders; any other value leaves the path empty.
        if (pathToHair == string.Empty)
        {
            if (ButtonManager.redBrojLika == 0)
            {
                pathToHair = "Odeca/Dinah/Kosa/1";
            }
            else if (ButtonManager.redBrojLika == 1)
            {
                pathToHair = "Odeca/Aria/Kosa/1";
            }
            else if (ButtonManager.redBrojLika == 2)
            {
                pathToHair = "Odeca/Philip/Kosa/1";
            }
            else if (ButtonManager.redBrojLika == 3)
            {
                pathToHair = "Odeca/Character4/Kosa/1";
            }
        }

        // Restarts the animation on each enable.
        ChangeHair(pathToHair); 
    }

    public void ChangeHair(string path)
    {
        pathToHair = path;

        // Stopping by name first keeps only one HairAnimation running after repeated calls.
        StopCoroutine("HairAnimation");
        StartCoroutine("HairAnimation");
    }

    IEnumerator HairAnimation()
    {
        // Sprites are loaded once per restart from the Resources folder at pathToHair; the folder
        // needs at least three sprites, since indices 0 to 2 are used.
        Sprite[] hair = Resources.LoadAll<Sprite>(pathToHair);

        while (gameObject.activeSelf)
        {
            // Random.Range with ints excludes the upper bound, so random is 1 to 9. Even values
            // give fast 0.15 second frames and odd values give slow 0.25 second frames, and the
            // four-frame cycle repeats random times. For example, 4 gives four fast cycles of
            // about 0.6 seconds each.
            int random = Random.Range(1, 10);
            if (random % 2 == 0)
            {
                while (random > 0)
                {
                    gameObject.GetComponent<SpriteRenderer>().sprite = hair[0];
                    yield return new WaitForSeconds(0.15f);
                    // Each frame waits the set time and then to the end of a frame, so a frame
                    // lasts a little longer than the nominal delay.
                    yield return new WaitForEndOfFrame();
                    gameObject.GetComponent<SpriteRenderer>().sprite = hair[1];
                    yield return new WaitForSeconds(0.15f);
                    yield return new WaitForEndOfFrame();
                    gameObject.GetComponent<SpriteRenderer>().sprite = hair[2];
                    yield return new WaitForSeconds(0.15f);
                    yield return new WaitForEndOfFrame();
                    gameObject.GetComponent<SpriteRenderer>().sprite = hair[1];
                    yield return new WaitForSeconds(0.15f);
                    yield return new WaitForEndOfFrame();
                    random--;
                }
            }
            else
            {
                while (random > 0)
                {
                    gameObject.GetComponent<SpriteRenderer>().sprite = hair[0];
                    yield return new WaitForSeconds(0.25f);
                    yield return new WaitForEndOfFrame();
                    gameObject.GetComponent<SpriteRenderer>().sprite = hair[1];
                    yield return new WaitForSeconds(0.25f);
                    yield return new WaitForEndOfFrame();
                    gameObject.GetComponent<SpriteRenderer>().sprite = hair[2];
                    yield return new WaitForSeconds(0.25f);
                    yield return new WaitForEndOfFrame();
                    gameObject.GetComponent<SpriteRenderer>().sprite = hair[1];
                    yield return new WaitForSeconds(0.25f);
                    yield return new WaitForEndOfFrame();
                    random--;
                }
            }
        }
    }
}
