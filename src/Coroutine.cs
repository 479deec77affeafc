/*
 * Runs a Unity coroutine and captures a typed result or an exception. InternalRoutine steps the
 * inner enumerator and passes its yields on to Unity. It stops at the first yielded value of type
 * T and keeps that value. Exceptions and cancellation are stored and later rethrown by Value.
 */
using UnityEngine;
using System.Collections;
using System;

public class Coroutine<T>
{
    bool isCancelled;
    T returnVal;
    Exception e;
    public UnityEngine.Coroutine coroutine;

    public Coroutine() {}

    /// <summary>
    /// Returns default(T) if read before the routine has yielded a T.
    /// </summary>
    public T Value
    {
        get {
            if (e != null) {
                throw e;
            } else {
                return returnVal;
            }
        }
    }

    public void Cancel()
    {
        isCancelled = true;
    }

    public IEnumerator InternalRoutine(IEnumerator coroutine)
    {
        while (true)
        {
            if (this.isCancelled) {
                this.e = new CoroutineCancelledException();
                yield break;
            }

            try {
                if (!coroutine.MoveNext())
                    break;
            } catch (Exception e) {
                this.e = e;
                break;
            }

            var yielded = coroutine.Current;
            // If T is object, any non-null yield ends the routine.
            if ((yielded != null) && (yielded is T))
            {
                returnVal = (T)yielded;
                yield break;
            }

            yield return coroutine.Current;
        }
    }
}
