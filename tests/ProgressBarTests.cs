/*
 * Checks the radial progress bar: how its fill and percentage text trail the clamped value at
 * ProgressSpeed, when OnComplete fires, and ProgressValue's arithmetic. xUnit makes a new instance
 * per test, so each test gets a fresh scene with one bar. That bar's non-public fields are set by
 * reflection before the first frame.
 */
using System.Reflection;
using ProgressBar;
using ProgressBar.Utils;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine stand-in keeps one loaded scene and one clock, so the tests take turns.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class ProgressBarTests {

	ProgressRadialBehaviour bar;
	Image fill;
	Text text;
	/// <summary>
	/// Counts OnComplete calls through the listener added in the constructor.
	/// </summary>
	int completed;

	public ProgressBarTests () {
		Engine.AddScene ("Bar", () => { });
		UnityEngine.SceneManagement.SceneManager.LoadScene ("Bar");
		bar = new GameObject ("Bar").AddComponent<ProgressRadialBehaviour> ();
		// At 0.5 the fill moves half the bar per second, so 0.4 s moves it 0.2.
		bar.ProgressSpeed = 0.5f;
		bar.TriggerOnComplete = true;
		fill = bar.GetComponent<Image> ();
		text = new GameObject ("Text").AddComponent<Text> ();
		// What the scene's inspector sets: the attached text and an OnComplete listener.
		typeof (ProgressRadialBehaviour).GetField ("m_AttachedText", BindingFlags.Instance | BindingFlags.NonPublic).SetValue (bar, text);
		((OnCompleteEvent)typeof (ProgressRadialBehaviour).GetField ("OnCompleteMethods", BindingFlags.Instance | BindingFlags.NonPublic).GetValue (bar)).AddListener (() => completed++);
		// One frame runs the bar's Start before any test changes it.
		Run (0.02f);
	}

	void Run (float seconds) {
		// Steps whole 0.02 s frames and rounds the count, so 0.4 s gives 20 frames.
		for (int i = 0; i < Mathf.RoundToInt (seconds / 0.02f); i++)
			Engine.Frame (0.02f);
	}

	[Fact]
	public void FillMovesTowardTheValueAtProgressSpeedAndCompletesOnce () {
		Assert.Equal (0, fill.fillAmount);
		bar.IncrementValue (60);
		Assert.Equal (60, bar.Value);
		Run (0.4f);
		Assert.Equal (0.2f, fill.fillAmount, 3);
		Assert.Equal ("20 %", text.text);
		// One more second would take the fill to 0.7, but it stops at the value's 0.6.
		Run (1);
		Assert.Equal (0.6f, fill.fillAmount, 3);
		Assert.Equal (0, completed);
		// 60 plus 80 is clamped to 100.
		bar.IncrementValue (80);
		Assert.Equal (100, bar.Value);
		Run (1);
		Assert.Equal (1, fill.fillAmount);
		Assert.Equal ("100 %", text.text);
		// OnComplete fires once on reaching the full fill, not again on later frames.
		Run (1);
		Assert.Equal (1, completed);
		// A value set before the bar's Start is kept, and the fill still starts from empty.
		ProgressRadialBehaviour early = new GameObject ("Early").AddComponent<ProgressRadialBehaviour> ();
		early.ProgressSpeed = 1;
		early.Value = 40;
		// Speed 1 for 0.2 s gives 0.2, and the next second stops at 0.4.
		Run (0.2f);
		Assert.Equal (0.2f, early.GetComponent<Image> ().fillAmount, 3);
		Run (1);
		Assert.Equal (0.4f, early.GetComponent<Image> ().fillAmount, 3);
	}

	[Fact]
	public void DecrementAndSetKeepTheValueWithinZeroAndOneHundred () {
		bar.Value = 150;
		Assert.Equal (100, bar.Value);
		bar.DecrementValue (130);
		Assert.Equal (0, bar.Value);
		bar.SetFillerSizeAsPercentage (50);
		// The fill reaches 0.5 in 1 s of these 2. After the decrement it falls at the same 0.5 per
		// second, so 0.2 s later it reads 0.4.
		Run (2);
		bar.DecrementValue (20);
		Run (0.2f);
		Assert.Equal (0.4f, fill.fillAmount, 3);
		Assert.Equal ("40 %", text.text);
		// A negative percentage empties the bar, and lowering the value never counts as
		// completion.
		bar.SetFillerSizeAsPercentage (-10);
		Run (2);
		Assert.Equal (0, fill.fillAmount);
		Assert.Equal (0, completed);
	}

	[Fact]
	public void ProgressValueGivesNormalizedAndPercentAsInt () {
		ProgressValue value = new ProgressValue (30, 120);
		Assert.Equal (0.25f, value.Normalized);
		Assert.Equal (25, value.PercentAsInt);
		value.Set (119);
		// 119 / 120 is about 99.2 percent, and PercentAsInt gives 99.
		Assert.Equal (99, value.PercentAsInt);
	}
}
