/*
 * Plays a branching story by switching GameObjects on and off on a timer. ButtonPress receives a
 * choice key, cancels the previous timeline with StopAllCoroutines, and starts a batch of HandleGO
 * and HandleArray coroutines. Every delay in a batch counts from that one call, so each case reads
 * as a timeline in seconds. A branch ends in one of two ways: it reveals the next choice buttons
 * through TurnOnSelection, or it schedules RestartScene with Invoke. RestartScene hides every
 * scene array, shows mainPrisonScene[9] with the main choices again and asks the ad manager for an
 * ad. The only state is the inspector-assigned arrays and the coroutines running on this
 * component.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameManager : MonoBehaviour
{

    /// <summary>
    /// Hidden 0.35 s after either language choice; nothing in this class shows it again.
    /// </summary>
    public GameObject languages;
    /// <summary>
    /// Indexes 0 to 9 are used, so at least ten elements are needed; index 9 is the frame left on
    /// screen whenever the main choices are offered.
    /// </summary>
    public GameObject[] mainPrisonScene;
    /// <summary>
    /// Main choice buttons, revealed one by one after the intro and after each RestartScene.
    /// </summary>
    public GameObject[] selections;
    public GameObject[] starvation;
    /// <summary>
    /// Indexes 0 to 10 are used by the guard, flowers and grenade branches.
    /// </summary>
    public GameObject[] guardScene;
    public GameObject[] guardSelect;
    /// <summary>
    /// The highest index used is 13, so at least fourteen elements; index 5 is the closing frame
    /// shared by punch, stab and wrestle.
    /// </summary>
    public GameObject[] gangScene;
    public GameObject[] gangscenebuttons;
    public GameObject[] gangbaldbt;
    public GameObject[] gangmohawkbt;
    public GameObject[] turtleScene;
    /// <summary>
    /// Index 0 holds the power choice, 1 to 4 are the brain branch and 5 to 6 the muscles branch.
    /// </summary>
    public GameObject[] powersSccene;
    public GameObject[] powerBtns;
    /// <summary>
    /// Indexes 0 to 8 are used; 3 is the closing frame shared by left and straight.
    /// </summary>
    public GameObject[] frameScene;
    public GameObject[] frameSelect;
    /// <summary>
    /// Indexes 0 to 4 are used; 3 is the closing frame shared by selguard and ball.
    /// </summary>
    public GameObject[] moonScene;
    public GameObject[] moonSelect;

    /// <summary>
    /// Public, but Awake overwrites any value set in the inspector.
    /// </summary>
    public Admanager adman;

    /// <summary>
    /// Looks the manager up by the object name Admanager; if no such object exists, Find returns
    /// null and the GetComponent call throws.
    /// </summary>
    private void Awake()
    {
        adman = GameObject.Find("Admanager").GetComponent<Admanager>();
    }
    /// <summary>
    /// Keys are matched exactly and case-sensitively; a key with no case does nothing, not even
    /// stopping running coroutines. WaitForSeconds runs on scaled time, so a changed Time.timeScale
    /// stretches or shrinks every timeline.
    /// </summary>
    public void ButtonPress(string name)
    {
        switch (name)
        {
            // Intro timeline: the language panel goes off at 0.35 s, then frames 1, 2, 3, 4 with
            // 5, 6, 7 with 8, and finally 9 at 24.5 s; the buttons follow, the first at 25.25 s
            // and each next one 0.25 s later.
            case "eng":
                StartCoroutine(HandleGO(languages, 0.35f, false));
                StartCoroutine(HandleGO(mainPrisonScene[0], 1.5f, false));
                StartCoroutine(HandleGO(mainPrisonScene[1], 1.5f, true));
                StartCoroutine(HandleGO(mainPrisonScene[2], 7f, true));
                // The whole array is hidden and element 3 is shown at the same 10.5 s mark, so
                // element 3 stays visible only if the hide runs first; the same pairing recurs at
                // 13.5, 20.5 and 24.5 s, so keep each hide line before its show line.
                StartCoroutine(HandleArray(mainPrisonScene, 10.5f, false));
                StartCoroutine(HandleGO(mainPrisonScene[3], 10.5f, true));
                StartCoroutine(HandleArray(mainPrisonScene, 13.5f, false));
                StartCoroutine(HandleGO(mainPrisonScene[4], 13.5f, true));
                // Element 5 is an overlay on 4 for 3 s (13.5 to 16.5 s), while 4 stays until the
                // hide-all at 20.5 s.
                StartCoroutine(HandleGO(mainPrisonScene[5], 13.5f, true));
                StartCoroutine(HandleGO(mainPrisonScene[5], 16.5f, false));
                StartCoroutine(HandleGO(mainPrisonScene[6], 16.5f, true));
                StartCoroutine(HandleArray(mainPrisonScene, 20.5f, false));
                StartCoroutine(HandleGO(mainPrisonScene[7], 20.5f, true));
                // Element 8 joins 7 one second later, and both stay until the hide-all at 24.5 s.
                StartCoroutine(HandleGO(mainPrisonScene[8], 21.5f, true));
                StartCoroutine(HandleArray(mainPrisonScene, 24.5f, false));
                StartCoroutine(HandleGO(mainPrisonScene[9], 24.5f, true));
                StartCoroutine(TurnOnSelection(selections, 25f));
                break;
            // Same timeline as eng, but the sprites are swapped first; Translator.instance must
            // already be set by a Translator's Awake, or this line throws.
            case "rus":
                Translator.instance.Russian();
                StartCoroutine(HandleGO(languages, 0.35f, false));
                StartCoroutine(HandleGO(mainPrisonScene[0], 1.5f, false));
                StartCoroutine(HandleGO(mainPrisonScene[1], 1.5f, true));
                StartCoroutine(HandleGO(mainPrisonScene[2], 7f, true));
                StartCoroutine(HandleArray(mainPrisonScene, 10.5f, false));
                StartCoroutine(HandleGO(mainPrisonScene[3], 10.5f, true));
                StartCoroutine(HandleArray(mainPrisonScene, 13.5f, false));
                StartCoroutine(HandleGO(mainPrisonScene[4], 13.5f, true));
                StartCoroutine(HandleGO(mainPrisonScene[5], 13.5f, true));
                StartCoroutine(HandleGO(mainPrisonScene[5], 16.5f, false));
                StartCoroutine(HandleGO(mainPrisonScene[6], 16.5f, true));
                StartCoroutine(HandleArray(mainPrisonScene, 20.5f, false));
                StartCoroutine(HandleGO(mainPrisonScene[7], 20.5f, true));
                StartCoroutine(HandleGO(mainPrisonScene[8], 21.5f, true));
                StartCoroutine(HandleArray(mainPrisonScene, 24.5f, false));
                StartCoroutine(HandleGO(mainPrisonScene[9], 24.5f, true));
                StartCoroutine(TurnOnSelection(selections, 25f));
                break;
            case "frame":
                // Cancels the pending steps of the intro or an earlier branch so they cannot
                // toggle objects during this one; RestartScene calls scheduled with Invoke are not
                // coroutines and are not cancelled here.
                StopAllCoroutines();
                StartCoroutine(HandleArray(mainPrisonScene, 0.1f, false));
                StartCoroutine(HandleArray(selections, 0.1f, false));
                StartCoroutine(HandleGO(frameScene[0], 0.1f, true));
                // Frame 0 plays for about 10 s, then frame 1 is shown, and the three direction
                // buttons appear from 10.75 s.
                StartCoroutine(HandleGO(frameScene[0], 10f, false));
                StartCoroutine(HandleGO(frameScene[1], 10f, true));
                StartCoroutine(TurnOnSelection(frameSelect, 10.5f));
                break;
            // Frame 2 plays for about 5 s, then the closing frame 3 stays up for 3 s until
            // RestartScene runs at 8 s.
            case "left":
                StopAllCoroutines();
                StartCoroutine(HandleGO(frameScene[1], 0.1f,false));
                StartCoroutine(HandleArray(frameSelect, 0.1f, false));
                StartCoroutine(HandleGO(frameScene[2], 0.1f, true));
                StartCoroutine(HandleGO(frameScene[2], 5f, false));
                StartCoroutine(HandleGO(frameScene[3], 5f, true));
                // Invoke finds RestartScene by its name string, so renaming the method makes each
                // of these calls fail at run time without a compile error.
                Invoke("RestartScene", 8f);
                break;
            // Frames 6, 7 and 8 in sequence: 6 for 2.4 s, 7 for 5.5 s and 8 for 3.5 s before the
            // restart at 11.5 s.
            case "right":
                StopAllCoroutines();
                StartCoroutine(HandleGO(frameScene[1], 0.1f, false));
                StartCoroutine(HandleArray(frameSelect, 0.1f, false));
                StartCoroutine(HandleGO(frameScene[6], 0.1f, true));
                StartCoroutine(HandleGO(frameScene[6], 2.5f, false));
                StartCoroutine(HandleGO(frameScene[7], 2.5f, true));
                StartCoroutine(HandleGO(frameScene[7], 8f, false));
                StartCoroutine(HandleGO(frameScene[8], 8f, true));
                Invoke("RestartScene", 11.5f);
                break;
            // Frames 4 and 5, then closing frame 3 (shared with left), held 3 s before the restart
            // at 9 s.
            case "straight":
                StopAllCoroutines();
                StartCoroutine(HandleGO(frameScene[1], 0.1f, false));
                StartCoroutine(HandleArray(frameSelect, 0.1f, false));
                StartCoroutine(HandleGO(frameScene[4], 0.1f, true));
                StartCoroutine(HandleGO(frameScene[4], 2.1f, false));
                StartCoroutine(HandleGO(frameScene[5], 2.1f, true));
                StartCoroutine(HandleGO(frameScene[5], 6f, false));
                StartCoroutine(HandleGO(frameScene[3], 6f, true));
                Invoke("RestartScene", 9f);
                break;
            // Only cancels pending coroutines and schedules nothing, so whatever is active at that
            // moment stays as it is.
            case "games":
                StopAllCoroutines();
                break;
            // Frame 0 shows from 0.1 s and frame 1 is added over it at 4 s; both are replaced by
            // frame 2 at 6 s, and the bald and mohawk buttons follow from 6.75 s.
            case "gang":
                StopAllCoroutines();
                StartCoroutine(HandleArray(mainPrisonScene, 0.1f, false));
                StartCoroutine(HandleArray(selections, 0.1f, false));
                StartCoroutine(HandleGO(gangScene[0], 0.1f, true));
                StartCoroutine(HandleGO(gangScene[1], 4f, true));
                StartCoroutine(HandleGO(gangScene[0], 6f, false));
                StartCoroutine(HandleGO(gangScene[1], 6f, false));
                StartCoroutine(HandleGO(gangScene[2], 6f, true));
                StartCoroutine(TurnOnSelection(gangscenebuttons, 6.5f));
                break;
            // Frame 0 stays until flowers or grenade hides it; its options appear from 3.25 s.
            case "guard":
                StopAllCoroutines();
                StartCoroutine(HandleArray(mainPrisonScene, 0.1f, false));
                StartCoroutine(HandleArray(selections, 0.1f, false));
                StartCoroutine(HandleGO(guardScene[0], 0.1f, true));
                StartCoroutine(TurnOnSelection(guardSelect, 3f));
                break;
            case "moon":
                StopAllCoroutines();
                StartCoroutine(HandleArray(mainPrisonScene, 0.1f, false));
                StartCoroutine(HandleArray(selections, 0.1f, false));
                StartCoroutine(HandleGO(moonScene[0], 0.1f, true));
                StartCoroutine(TurnOnSelection(moonSelect, 3.5f));
                break;
            // The whole moonScene array is hidden and element 1 is shown at the same 0.1 s mark,
            // so the hide must run first; frames 1, 2 and 3 then stay 6.9, 6 and 4 s.
            case "selguard":
                StopAllCoroutines();
                StartCoroutine(HandleArray(moonSelect, 0.1f, false));
                StartCoroutine(HandleArray(moonScene, 0.1f, false));
                StartCoroutine(HandleGO(moonScene[1], 0.1f, true));
                StartCoroutine(HandleGO(moonScene[1], 7f, false));
                StartCoroutine(HandleGO(moonScene[2], 7f, true));
                StartCoroutine(HandleGO(moonScene[2], 13f, false));
                StartCoroutine(HandleGO(moonScene[3], 13f, true));
                Invoke("RestartScene", 17f);
                break;
            // Frame 4 plays for 3.9 s, then moonScene[3], the selguard ending, stays 3 s until the
            // restart at 7 s.
            case "ball":
                StopAllCoroutines();
                StartCoroutine(HandleArray(moonSelect, 0.1f, false));
                StartCoroutine(HandleArray(moonScene, 0.1f, false));
                StartCoroutine(HandleGO(moonScene[4], 0.1f, true));
                StartCoroutine(HandleGO(moonScene[4], 4f, false));
                StartCoroutine(HandleGO(moonScene[3], 4f, true));
                Invoke("RestartScene", 7f);
                break;
            case "power":
                StopAllCoroutines();
                StartCoroutine(HandleArray(mainPrisonScene, 0.1f, false));
                StartCoroutine(HandleArray(selections, 0.1f, false));
                StartCoroutine(HandleGO(powersSccene[0], 0.1f, true));
                StartCoroutine(TurnOnSelection(powerBtns, 1f));
                break;
            // The buttons hide at 0.1 s, but frame 0 stays until 1 s; frames 1 to 4 follow at 1,
            // 4, 7 and 12 s, and frame 4 is held 3 s before the restart at 15 s.
            case "brain":
                StopAllCoroutines();
                StartCoroutine(HandleArray(powerBtns, 0.1f, false));
                StartCoroutine(HandleGO(powersSccene[0], 1f, false));
                StartCoroutine(HandleGO(powersSccene[1], 1f, true));
                StartCoroutine(HandleGO(powersSccene[1], 4f, false));
                StartCoroutine(HandleGO(powersSccene[2], 4f, true));
                StartCoroutine(HandleGO(powersSccene[2], 7f, false));
                StartCoroutine(HandleGO(powersSccene[3], 7f, true));
                StartCoroutine(HandleGO(powersSccene[3], 12f, false));
                StartCoroutine(HandleGO(powersSccene[4], 12f, true));
                Invoke("RestartScene", 15f);
                break;
            // Same pattern as brain, with frame 5 (1 to 5 s) and frame 6 (5 to 8 s).
            case "muscles":
                StopAllCoroutines();
                StartCoroutine(HandleArray(powerBtns, 0.1f, false));
                StartCoroutine(HandleGO(powersSccene[0], 1f, false));
                StartCoroutine(HandleGO(powersSccene[5], 1f, true));
                StartCoroutine(HandleGO(powersSccene[5], 5f, false));
                StartCoroutine(HandleGO(powersSccene[6], 5f, true));
                Invoke("RestartScene", 8f);
                break;
            // Six frames are chained so that each hide and the next show share a time (0.1, 5, 10,
            // 13, 16 and 20 s); frame 5 is held until the restart at 23 s.
            case "starve":
                StopAllCoroutines();
                StartCoroutine(HandleArray(mainPrisonScene, 0.1f, false));
                StartCoroutine(HandleArray(selections, 0.1f, false));
                StartCoroutine(HandleGO(starvation[0], 0.1f, true));
                StartCoroutine(HandleGO(starvation[0], 5f, false));
                StartCoroutine(HandleGO(starvation[1], 5f, true));
                StartCoroutine(HandleGO(starvation[1], 10f, false));
                StartCoroutine(HandleGO(starvation[2], 10f, true));
                StartCoroutine(HandleGO(starvation[2], 13f, false));
                StartCoroutine(HandleGO(starvation[3], 13f, true));
                StartCoroutine(HandleGO(starvation[3], 16f, false));
                StartCoroutine(HandleGO(starvation[4], 16f, true));
                StartCoroutine(HandleGO(starvation[4], 20f, false));
                StartCoroutine(HandleGO(starvation[5], 20f, true));
                Invoke("RestartScene", 23f);
                break;
            // Frame 0 runs for about 45 s, then frame 1 is held 3 s until the restart at 48 s.
            case "turtle":
                StopAllCoroutines();
                StartCoroutine(HandleArray(mainPrisonScene, 0.1f, false));
                StartCoroutine(HandleArray(selections, 0.1f, false));
                StartCoroutine(HandleGO(turtleScene[0], 0.1f, true));
                StartCoroutine(HandleGO(turtleScene[0], 45f, false));
                StartCoroutine(HandleGO(turtleScene[1], 45f, true));
                Invoke("RestartScene", 48f);
                break;

            // Frame 5 plays for 2.9 s, then frames 6, 7 and 8 stack at 3, 4 and 5 s. At 7 s the
            // array is hidden and frame 9 is shown, with the hide running first. Frame 10 runs
            // from 11 s until the restart at 14 s.
            case "flowers":
                StopAllCoroutines();
                StartCoroutine(HandleArray(guardSelect, 0.1f, false));
                StartCoroutine(HandleGO(guardScene[0], 0.1f, false));
                StartCoroutine(HandleGO(guardScene[5], 0.1f, true));
                StartCoroutine(HandleGO(guardScene[5], 3f, false));
                StartCoroutine(HandleGO(guardScene[6], 3f, true));
                StartCoroutine(HandleGO(guardScene[7], 4f, true));
                StartCoroutine(HandleGO(guardScene[8], 5f, true));
                StartCoroutine(HandleArray(guardScene, 7f, false));
                StartCoroutine(HandleGO(guardScene[9], 7f, true));
                StartCoroutine(HandleGO(guardScene[9], 11f, false));
                StartCoroutine(HandleGO(guardScene[10], 11f, true));
                Invoke("RestartScene", 14f);
                break;
            // Frame 1 stays from 0.1 s until the hide-all at 8 s, with 3 added at 2 s and 2 at 5
            // s. Frame 3 goes off at 5.65 s, 0.05 s before frame 2 at 5.7 s, and frame 4 is then
            // held 3 s.
            case "grenade":
                StopAllCoroutines();
                StartCoroutine(HandleArray(guardSelect, 0.1f, false));
                StartCoroutine(HandleGO(guardScene[0], 0.1f, false));
                StartCoroutine(HandleGO(guardScene[1], 0.1f, true));
                StartCoroutine(HandleGO(guardScene[3], 2f, true));
                StartCoroutine(HandleGO(guardScene[2], 5f, true));
                StartCoroutine(HandleGO(guardScene[2], 5.7f, false));
                StartCoroutine(HandleGO(guardScene[3], 5.65f, false));
                StartCoroutine(HandleArray(guardScene, 8f, false));
                StartCoroutine(HandleGO(guardScene[4], 8f, true));
                Invoke("RestartScene", 11f);
                break;
            // Hides the gang frames and the bald/mohawk buttons, shows frame 3 and reveals the
            // bald options from 1.25 s.
            case "bald":
                StopAllCoroutines();
                StartCoroutine(HandleArray(gangScene, 0.1f, false));
                StartCoroutine(HandleArray(gangscenebuttons, 0.1f, false));
                StartCoroutine(HandleGO(gangScene[3], 0.1f, true));
                StartCoroutine(TurnOnSelection(gangbaldbt, 1f));
                break;
            // Same as bald, with frame 11 and the mohawk options.
            case "mohawk":
                StopAllCoroutines();
                StartCoroutine(HandleArray(gangScene, 0.1f, false));
                StartCoroutine(HandleArray(gangscenebuttons, 0.1f, false));
                StartCoroutine(HandleGO(gangScene[11], 0.1f, true));
                StartCoroutine(TurnOnSelection(gangmohawkbt, 1f));
                break;
            // Frame 4 plays for 7.9 s, then closing frame 5 for 3 s.
            case "punch":
                StopAllCoroutines();
                StartCoroutine(HandleGO(gangScene[3], 0.1f, false));
                StartCoroutine(HandleArray(gangbaldbt, 0.1f, false));
                StartCoroutine(HandleGO(gangScene[4], 0.1f, true));
                StartCoroutine(HandleGO(gangScene[4], 8f, false));
                StartCoroutine(HandleGO(gangScene[5], 8f, true));
                Invoke("RestartScene", 11f);
                break;
            // Frame 6 stays under short overlays: 7 (2.5 to 3.5 s), 8 (4 to 5 s) and 9 (from 5.5
            // s). All of them hide at 7.5 s, when frame 10 is shown and held 3 s.
            case "spit":
                StopAllCoroutines();
                StartCoroutine(HandleGO(gangScene[3], 0.1f, false));
                StartCoroutine(HandleArray(gangbaldbt, 0.1f, false));
                StartCoroutine(HandleGO(gangScene[6], 0.1f, true));
                StartCoroutine(HandleGO(gangScene[7], 2.5f, true));
                StartCoroutine(HandleGO(gangScene[7], 3.5f, false));
                StartCoroutine(HandleGO(gangScene[8], 4f, true));
                StartCoroutine(HandleGO(gangScene[8], 5f, false));
                StartCoroutine(HandleGO(gangScene[9], 5.5f, true));
                StartCoroutine(HandleArray(gangScene, 7.5f, false));
                StartCoroutine(HandleGO(gangScene[10], 7.5f, true));
                Invoke("RestartScene", 10.5f);
                break;
            // Frame 12 plays for 5.9 s, then closing frame 5 for 3 s.
            case "stab":
                StopAllCoroutines();
                StartCoroutine(HandleGO(gangScene[11], 0.1f, false));
                StartCoroutine(HandleArray(gangmohawkbt, 0.1f, false));
                StartCoroutine(HandleGO(gangScene[12], 0.1f, true));
                StartCoroutine(HandleGO(gangScene[12], 6f, false));
                StartCoroutine(HandleGO(gangScene[5], 6f, true));
                Invoke("RestartScene", 9f);
                break;
            // Frame 13 plays for 4.4 s, then closing frame 5 for 3 s.
            case "wrestle":
                StopAllCoroutines();
                StartCoroutine(HandleGO(gangScene[11], 0.1f, false));
                StartCoroutine(HandleArray(gangmohawkbt, 0.1f, false));
                StartCoroutine(HandleGO(gangScene[13], 0.1f, true));
                StartCoroutine(HandleGO(gangScene[13], 4.5f, false));
                StartCoroutine(HandleGO(gangScene[5], 4.5f, true));
                Invoke("RestartScene", 7.5f);
                break;

        }
    }

    private void RestartScene()
    {
        // Hides every scene array but not languages or the button arrays, which the branches
        // already hide when they start.
        StartCoroutine(HandleArray(mainPrisonScene, 0.05f, false));
        StartCoroutine(HandleArray(starvation, 0.05f, false));
        StartCoroutine(HandleArray(guardScene, 0.05f, false));
        StartCoroutine(HandleArray(gangScene, 0.05f, false));
        StartCoroutine(HandleArray(powersSccene, 0.05f, false));
        StartCoroutine(HandleArray(frameScene, 0.05f, false));
        StartCoroutine(HandleArray(moonScene, 0.05f, false));
        StartCoroutine(HandleArray(turtleScene, 0.05f, false));
        // Has the same delay as the hide-alls above but is started after them, so
        // mainPrisonScene[9] stays on only if they run first.
        StartCoroutine(HandleGO(mainPrisonScene[9], 0.05f, true));
        // Main choices return from 0.75 s, one every 0.25 s.
        StartCoroutine(TurnOnSelection(selections, 0.5f));
        // Called right away, before any of the coroutines above has run.
        adman.ShowAd();
    }

    /// <summary>
    /// Waits for delay, then 0.25 s more before each button; with a delay of 1, the buttons appear
    /// at 1.25, 1.5, 1.75 s and so on.
    /// </summary>
    private IEnumerator TurnOnSelection(GameObject[] buttons, float delay)
    {
        yield return new WaitForSeconds(delay);
        foreach (GameObject go in buttons)
        {
            yield return new WaitForSeconds(0.25f);
            go.SetActive(true);
        }
    }

    /// <summary>
    /// Sets every element of arr to active after delay; an empty array does nothing.
    /// </summary>
    private IEnumerator HandleArray(GameObject[] arr, float delay, bool active)
    {
        yield return new WaitForSeconds(delay);
        foreach (GameObject a in arr)
        {
            a.SetActive(active);
        }
    }

    /// <summary>
    /// Performs one delayed SetActive on a single object.
    /// </summary>
    private IEnumerator HandleGO(GameObject gameObj, float delay, bool active)
    {
        yield return new WaitForSeconds(delay);
        gameObj.SetActive(active);
    }
}
