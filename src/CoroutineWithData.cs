/*
 * Runs an enumerator as a coroutine on the given owner while recording each value it yields in
 * result.
 */
using UnityEngine;
using System.Collections;
public class CoroutineWithData {
    public UnityEngine.Coroutine coroutine { get; private set; }
    public object result;
    private IEnumerator target;
    public CoroutineWithData(MonoBehaviour owner, IEnumerator target)
    {
        this.target = target;
        this.coroutine = owner.StartCoroutine(Run());
    }

    private IEnumerator Run()
    {
        while (target.MoveNext())
        {
            // Stored before yielding, so result holds the final yielded value once coroutine
            // completes.
            result = target.Current;
            yield return result;
        }
    }
}
