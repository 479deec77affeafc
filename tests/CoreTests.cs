/*
 * Xunit tests run on the stub engine's simulated frames, covering the Coroutine<int> wrapper, the
 * TorviVia reflection, transform and vector helpers, and EventRouter. Coroutines start on a new
 * GameObject's behaviour, and time moves only through Engine.Wait and Engine.Step.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using TorviVia.NaturalLanguage;
using TorviVia.Unity;
using UnityEngine;
using Xunit;

public class CoroutineTests : GameTest {
	class Runner : MonoBehaviour {
	}

	bool ranPastFirst;

	IEnumerator Yields() {
		yield return null;
		yield return new WaitForSeconds(1f);
		yield return 7;
		ranPastFirst = true;
		yield return 8;
	}

	IEnumerator Forever() {
		while (true) yield return null;
	}

	IEnumerator Throws() {
		yield return null;
		throw new InvalidOperationException("broken");
	}

	static Coroutine<int> Start(IEnumerator routine) {
		var c = new Coroutine<int>();
		c.coroutine = new GameObject("runner").AddComponent<Runner>().StartCoroutine(c.InternalRoutine(routine));
		return c;
	}

	[Fact]
	public void ValueIsTheFirstTYieldedAndLaterStepsNeverRun() {
		var c = Start(Yields());
		// By 0.5 s Yields has passed only null and its one-second wait, so no int has been yielded
		// yet.
		Engine.Wait(0.5f);
		Assert.Equal(0, c.Value);
		Engine.Wait(1f);
		Assert.Equal(7, c.Value);
		// Reaching 1.5 s gets past the wait to 7, and the test expects the routine never to resume
		// after it.
		Assert.False(ranPastFirst);
	}

	[Fact]
	public void CancelAndFailureAreThrownByValue() {
		var cancelled = Start(Forever());
		var failed = Start(Throws());
		cancelled.Cancel();
		// In this frame Throws resumes past its null and throws.
		Engine.Step();
		Assert.Throws<CoroutineCancelledException>(() => cancelled.Value);
		Assert.Equal("broken", Assert.Throws<InvalidOperationException>(() => failed.Value).Message);
	}
}

public class TorviViaTests : GameTest {
	[Fact]
	public void SubclassesLeaveOutTheTypeAndAbstractOnes() {
		Assert.Contains(typeof(PlayerStats), typeof(MonoBehaviour).Subclasses());
		Assert.DoesNotContain(typeof(MonoBehaviour), typeof(MonoBehaviour).Subclasses());
		Assert.DoesNotContain(typeof(GameTest), typeof(object).Subclasses());
		Assert.Contains(typeof(MonoBehaviour), typeof(MonoBehaviour).TypeAndSubclasses());
		Assert.Contains(typeof(Npc), typeof(MonoBehaviour).TypeAndSubclasses());
	}

	[Fact]
	public void FlipsNegateOneAxisAndTwiceRestore() {
		var g = new GameObject("flipped");
		g.transform.localScale = new Vector3(1f, 2f, 3f);
		g.FlipHorizontal();
		// Exact struct equality works because negating a float is exact.
		Assert.Equal(new Vector3(-1f, 2f, 3f), g.transform.localScale);
		g.FlipHorizontal();
		g.FlipVertical();
		Assert.Equal(new Vector3(1f, -2f, 3f), g.transform.localScale);
	}

	[Fact]
	public void SwizzlesDropOneComponent() {
		var v = new Vector3(1f, 2f, 3f);
		Assert.Equal(new Vector2(1f, 2f), v.XY());
		Assert.Equal(new Vector2(1f, 3f), v.XZ());
		Assert.Equal(new Vector2(2f, 3f), v.YZ());
	}
}

public class EventRouterTests : GameTest {
	[Fact]
	public void PublishReachesTheEventsSubscribersAndClearDropsThem() {
		var got = new List<Events>();
		EventRouter.Subscribe(Events.FoodModeOn, got.Add);
		// The same handler added twice is expected to be called twice.
		EventRouter.Subscribe(Events.FoodModeOn, got.Add);
		// Its mark, none, never appearing shows Publish reaches only the matching event.
		EventRouter.Subscribe(Events.FoodModeOff, e => got.Add(Events.none));
		EventRouter.Publish(Events.FoodModeOn);
		Assert.Equal(new[] { Events.FoodModeOn, Events.FoodModeOn }, got);
		EventRouter.Clear();
		EventRouter.Publish(Events.FoodModeOn);
		EventRouter.Publish(Events.FoodModeOff);
		// After Clear neither event adds anything, so the count stays 2.
		Assert.Equal(2, got.Count);
	}
}
