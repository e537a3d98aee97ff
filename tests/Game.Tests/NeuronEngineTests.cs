/*
 * Drives the Neuron render engine through the simulated player loop and checks five things: scene
 * start-up, tap dispatch to a control, list layout, counter clean-up and two kinds of animation.
 * Every test begins with ResetEngine, which resets PlayerLoop and drops the animation and time
 * manager singletons. StartNeuronTest builds the start-up objects on that reset and runs frames
 * until the current scene can be read. Tests move time forward in two ways: whole frames through
 * PlayerLoop.RunFrames, or a chosen step in seconds through CAnimationManager.PerformAnimations.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;
using Neuron;
using Testing;
using UnityEngine;
using UnityEngine.LowLevel;
using Xunit;

namespace Game.Tests
{
	/// <summary>
	/// xUnit runs the tests of one collection one at a time. These tests share engine singletons
	/// and PlayerLoop state, so running them side by side would let one test's reset clear
	/// another's scene.
	/// </summary>
	[Collection("Game")]
	public class NeuronEngineTests
	{
		/// <summary>
		/// A fresh scene: no objects, no animations, no timers.
		/// </summary>
		private static void ResetEngine()
		{
			PlayerLoop.Reset(Path.Combine(Path.GetTempPath(), "neuron-tests"));
			CAnimationManager.Instance().DeleteInstance();
			CTimeManager.Instance().DeleteInstance();
		}

		/// <summary>
		/// What the player does for Neuron's start: a main camera and a GameObject with SceneLoader.
		/// </summary>
		private static CRenderScene StartNeuronTest()
		{
			ResetEngine();
			GameObject camera = new GameObject("Main Camera");
			camera.tag = "MainCamera";
			camera.AddComponent<Camera>();
			new GameObject("SceneLoader").AddComponent<SceneLoader>();
			// The two frames let SceneLoader's start-up run before CurrentScene is read.
			PlayerLoop.RunFrames(2);
			return CSceneManager.Instance().CurrentScene();
		}

		/// <summary>
		/// Searches depth-first in child order and returns the first text element whose text equals
		/// inText. It returns null when nothing matches, including for an element with no
		/// sub-elements.
		/// </summary>
		private static CTextImageElement FindText(CRenderElement inElement, string inText)
		{
			foreach (CRenderElement child in inElement.GetSubElements())
			{
				// A child that is a text element with some other text is still searched through
				// its own children before the next sibling.
				CTextImageElement found = child is CTextImageElement text && text.GetText() == inText ? text : FindText(child, inText);
				if (found != null)
				{
					return found;
				}
			}
			return null;
		}

		[Fact]
		public void SceneLoaderBringsUpNeuronTestWithItsElements()
		{
			CRenderScene scene = StartNeuronTest();

			Assert.Empty(PlayerLoop.Errors);
			Assert.IsType<NeuronTest>(scene);
			Assert.NotNull(GameObject.FindWithTag("MainCamera").GetComponent<Canvas>());
			Assert.IsType<CProgressElement>(scene.ChildWithTag(2010, false));

			CListElement list107 = Assert.IsType<CListElement>(scene.ChildWithTag(107, false));
			Assert.Equal(20, list107.GetSubElements().Count);
			Assert.Equal(" 19 ", Assert.IsType<CTextImageElement>(list107.GetObjectAtIndex(9, 1)).GetText());
			CListElement list108 = Assert.IsType<CListElement>(scene.ChildWithTag(108, false));
			Assert.Equal(60, list108.GetSubElements().Count);
			// The test pins the tag of the item at index (1, 29) among the 60 sub-elements.
			Assert.Equal(59, list108.GetObjectAtIndex(1, 29).GetTag());

			Assert.NotNull(FindText(scene.renderElement, "Refrigerator"));
			Assert.NotNull(scene.ChildWithTag(6011));
			Assert.NotNull(scene.ChildWithTag(6012).GetComponent<CControlElement>());
		}

		[Fact]
		public void TapOnCloseControlRunsCloseTapped()
		{
			CRenderScene scene = StartNeuronTest();
			CProgressElement bar = (CProgressElement)scene.ChildWithTag(2010, false);
			CRenderElement close = scene.ChildWithTag(6012);
			CRenderElement panel = scene.ChildWithTag(6011);
			CRect closeFrame = close.GetFrame();

			// A tap beside the control reaches nothing.
			PlayerLoop.Tap(500 * Screen.width / 1024f, Screen.height - 700 * Screen.height / 768f);
			PlayerLoop.RunFrames(2);
			// Checks that the stray tap changed nothing: the bar stays at 0 and the close control
			// starts no animation.
			Assert.Equal(0, bar.GetValue());
			Assert.Empty(close.Animations());

			PlayerLoop.Tap(940 * Screen.width / 1024f, Screen.height - 120 * Screen.height / 768f);
			PlayerLoop.RunFrames(2);
			Assert.Empty(PlayerLoop.Errors);
			// The tap on the control sets the bar to 10 and starts one animation each on the
			// control and on the panel.
			Assert.Equal(10, bar.GetValue());
			Assert.Single(close.Animations());
			Assert.Single(panel.Animations());

			// The bar fills to its value; the move sequence (10 s) ends by restoring the frame.
			PlayerLoop.RunFrames(11 * 30);
			Assert.Equal(10, bar.GetShownValue());
			Assert.Empty(close.Animations());
			// The frame captured before any tap is compared with the frame after the sequence
			// ends.
			Assert.True(CGeometry.CRectEqualToRect(closeFrame, close.GetFrame()));
		}

		/// <summary>
		/// Describes a grid of order (3, 2) with every item 30 by 20. Each call to
		/// ListElementItemAtIndex makes a new GameObject for the item.
		/// </summary>
		private class GridDelegate : CListElementDelegate
		{
			public CPoint ListElementItemOrder(CListElement inListElement)
			{
				return CGeometry.CPointMake(3, 2);
			}

			public CSize ListElementItemSize(CListElement inListElement)
			{
				return CGeometry.CSizeMake(30, 20);
			}

			public CRenderElement ListElementItemAtIndex(CListElement inListElement, int inX, int inY)
			{
				return new GameObject("item").AddComponent<CRenderElement>();
			}
		}

		[Fact]
		public void ListLaysOutItemsWithPaddingAndBorders()
		{
			ResetEngine();
			CListElement list = new GameObject("list").AddComponent<CListElement>();
			list.SetFrame(CGeometry.CRectMake(0, 0, 200, 200), false);
			list.SetHorizontalPadding(5);
			list.SetVerticalPadding(10);
			list.SetHorizontalBorderPadding(3);
			list.SetVerticalBorderPadding(4);
			list.SetDelegate(new GridDelegate());
			// One frame runs so the list can ask its delegate for items and lay them out.
			PlayerLoop.RunFrames(1);

			// Item (x, y): border + y * (width + horizontal padding), border + x * (height + vertical padding).
			Assert.True(CGeometry.CPointEqualToPoint(CGeometry.CPointMake(3, 4), list.GetObjectAtIndex(0, 0).GetFrame().origin));
			// Item (0, 1) has x = 3 + 1 * (30 + 5) = 38 and y = 4 + 0 = 4.
			Assert.True(CGeometry.CPointEqualToPoint(CGeometry.CPointMake(38, 4), list.GetObjectAtIndex(0, 1).GetFrame().origin));
			// Item (2, 1) has x = 38 and y = 4 + 2 * (20 + 10) = 64.
			Assert.True(CGeometry.CPointEqualToPoint(CGeometry.CPointMake(38, 64), list.GetObjectAtIndex(2, 1).GetFrame().origin));
			// An index of 3 is past the three positions given by the order's x, so no item comes
			// back.
			Assert.Null(list.GetObjectAtIndex(3, 0));
		}

		[Fact]
		public void ACounterSetUpOnAScreenLeavesTheTimeManagerWhenTheScreenCloses()
		{
			ResetEngine();
			CRenderElement screen = new GameObject("screen").AddComponent<CRenderElement>();
			CCounterElement counter = new GameObject("counter").AddComponent<CCounterElement>();
			screen.AddChild(counter.GetComponent<CRenderElement>(), false);
			counter.SetUp();
			// The private delegate list is read once by reflection. The check after the screen is
			// destroyed reads this same list object, so it passes only if the counter's entry is
			// removed from that list.
			List<UpdateDelegate> updates = (List<UpdateDelegate>)GameLoop.GetField(CTimeManager.Instance(), "mUpdateDelegates");
			Assert.Contains(updates, u => ReferenceEquals(u.Target, counter));

			// The parent screen is destroyed, not the counter. One frame runs before the check.
			Object.Destroy(screen.gameObject);
			PlayerLoop.RunFrames(1);
			Assert.Empty(PlayerLoop.Errors);
			Assert.DoesNotContain(updates, u => ReferenceEquals(u.Target, counter));
		}

		[Fact]
		public void MoveAnimationReachesItsEndAndCallsItsEndSelectorOnce()
		{
			ResetEngine();
			CRenderElement element = new GameObject("moved").AddComponent<CRenderElement>();
			element.SetFrame(CGeometry.CRectMake(10, 20, 50, 50), false);
			int ended = 0;
			CMoveAnimation move = new CMoveAnimation().Init(1, CGeometry.CPointMake(110, -30));
			move.SetAnimationDidEndSelector(a => ended++);
			element.AddAnimation(move);

			// After 0.6 s of the one-second move, the element has not yet reached the target and
			// the end selector has not run.
			CAnimationManager.Instance().PerformAnimations(0.6f, true);
			Assert.Equal(0, ended);
			Assert.False(CGeometry.CPointEqualToPoint(CGeometry.CPointMake(110, -30), element.GetFrame().origin));

			// The total of 1.2 s passes the duration: the element sits exactly on the target, the
			// selector has run once and the animation is gone from the element.
			CAnimationManager.Instance().PerformAnimations(0.6f, true);
			Assert.Equal(1, ended);
			Assert.True(CGeometry.CPointEqualToPoint(CGeometry.CPointMake(110, -30), element.GetFrame().origin));
			Assert.Empty(element.Animations());

			// A further step must not call the end selector a second time.
			CAnimationManager.Instance().PerformAnimations(0.6f, true);
			Assert.Equal(1, ended);
		}

		[Fact]
		public void SegmentedAnimationPlaysTheFramesOfItsData()
		{
			ResetEngine();
			CSegmentedAnimation broken = new CSegmentedAnimation();
			// Cut-off JSON makes Init return false and leaves zero frames.
			Assert.False(broken.Init(Encoding.UTF8.GetBytes("{\"frames\": [{\"x\": "), false, false));
			Assert.Equal(0u, broken.GetFrameCount());

			// A frameRate of 4 gives 0.25 s a frame. Frame offsets apply to the starting origin
			// (100, 200) and do not add up: frame 2 gives (110, 204), not (115, 202).
			string data = "{\"frameRate\": 4, \"frames\": [{}, {\"x\": 5, \"y\": -2, \"alpha\": 0.5}, {\"x\": 10, \"y\": 4, \"sx\": 2, \"sy\": 3}]}";
			CSegmentedAnimation anim = new CSegmentedAnimation();
			Assert.True(anim.Init(Encoding.UTF8.GetBytes(data), false, false));
			Assert.Equal(3u, anim.GetFrameCount());
			CRenderElement element = new GameObject("animated").AddComponent<CRenderElement>();
			element.SetFrame(CGeometry.CRectMake(100, 200, 40, 40), false);
			int ended = 0;
			anim.SetAnimationDidEndSelector(a => ended++);
			element.AddAnimation(anim);

			CAnimationManager.Instance().PerformAnimations(0.25f, true);
			Assert.True(CGeometry.CPointEqualToPoint(CGeometry.CPointMake(105, 198), element.GetFrame().origin));
			// The first step shows frame 1: origin (105, 198) and alpha 0.5.
			Assert.Equal(0.5f, element.GetAlpha());

			CAnimationManager.Instance().PerformAnimations(0.25f, true);
			Assert.True(CGeometry.CPointEqualToPoint(CGeometry.CPointMake(110, 204), element.GetFrame().origin));
			Assert.True(CGeometry.CPointEqualToPoint(CGeometry.CPointMake(2, 3), element.GetScaleValue()));
			Assert.Equal(0, ended);

			// The third step ends the animation once and leaves the last frame's origin in place.
			CAnimationManager.Instance().PerformAnimations(0.25f, true);
			Assert.Equal(1, ended);
			Assert.True(CGeometry.CPointEqualToPoint(CGeometry.CPointMake(110, 204), element.GetFrame().origin));
		}
	}
}
