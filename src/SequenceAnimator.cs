/*
 * Fires the "doAnimation" trigger on each child Animator in turn, waiting waitBetween seconds
 * after each one and waitEnd after the full pass, then repeats forever.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SequenceAnimator : MonoBehaviour
{

    public float waitBetween;
    public float waitEnd;

    List<Animator> animators;

    // Use this for initialization
    void Start()
    {
        // The list also holds an Animator on this object itself, if it has one.
        animators = new List<Animator>(GetComponentsInChildren<Animator>());
        StartCoroutine(doAnimation());
    }

    IEnumerator doAnimation()
    {
        while (true)
        {
            foreach (Animator a in animators)
            {
                a.SetTrigger("doAnimation");
                yield return new WaitForSeconds(waitBetween);
            }

            yield return new WaitForSeconds(waitEnd);
        }
    }
}
