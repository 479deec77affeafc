using System;

/// <summary>
/// Thrown by Coroutine&lt;T&gt;.Value once the routine was cancelled.
/// </summary>
public class CoroutineCancelledException : Exception
{
}
