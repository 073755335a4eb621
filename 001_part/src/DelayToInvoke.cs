using System;
using System.Collections;
using UnityEngine;

public class DelayToInvoke
{
    /// <summary>
    /// A coroutine that runs the action once the delay has passed: StartCoroutine(DelayToInvokeDo(action, 0.3f)).
    /// </summary>
    public static IEnumerator DelayToInvokeDo(Action action, float delaySeconds)
    {
        yield return new WaitForSeconds(delaySeconds);
        action();
    }
}
