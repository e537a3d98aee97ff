using System.Collections.Generic;
using System.Text;
using System.Text.Json;

namespace Neuron
{
	/// <summary>
	/// A frame-by-frame animation read from .sanim data (UTF-8 JSON):
	/// {"frameRate": 12, "frames": [{"x": 0, "y": 0, "sx": 1, "sy": 1, "rot": 0, "alpha": 1,
	/// "image": "a.png"}, ...], "labels": {"begin": 0, "loop": 4, "stop": 8}}.
	/// Each frame places the receiver relative to its frame at the start (x, y offsets), and sets
	/// its scale, rotation, alpha and, when given, its image; every key is optional. Labels name
	/// frame indices: StartNamedAniamtion plays from "begin" and then loops from "loop" to
	/// "stop"; EndNamedAniamtion plays from "stop" to the last frame and ends.
	/// </summary>
	public class CSegmentedAnimation : CAnimation
	{
		public class Frame
		{
			public float x;
			public float y;
			public float scaleX = 1;
			public float scaleY = 1;
			public float rotation;
			public float alpha = 1;
			public string image;
		}

		protected List<Frame> mFrames = new List<Frame>();
		protected Dictionary<string, int> mLabels = new Dictionary<string, int>();
		protected uint mFrameRate = 12;
		protected bool mIsUIAnimation;
		protected bool mIsTutorialAnimation;
		protected bool mIsGuide;
		protected bool mLoop;
		protected int mLoopStartIndex;
		protected int mLoopEndIndex = -1;
		protected int mRangeStart;
		protected int mRangeEnd = -1;
		protected int mCurrentFrame;
		protected float mFrameTime;
		protected CPoint mBaseOrigin;
		protected bool mHasBaseOrigin;

		/// <summary>
		/// Reads the .sanim data; returns false (and keeps no frames) when it cannot be read.
		/// </summary>
		public bool Init(byte[] inData, bool isUIAnimation, bool isTutorialAnimation)
		{
			mIsUIAnimation = isUIAnimation;
			mIsTutorialAnimation = isTutorialAnimation;
			mFrames.Clear();
			mLabels.Clear();
			try
			{
				using (JsonDocument doc = JsonDocument.Parse(Encoding.UTF8.GetString(inData)))
				{
					JsonElement root = doc.RootElement;
					JsonElement value;
					if (root.TryGetProperty("frameRate", out value))
					{
						mFrameRate = (uint)value.GetDouble();
					}
					if (root.TryGetProperty("frames", out value))
					{
						foreach (JsonElement item in value.EnumerateArray())
						{
							Frame frame = new Frame();
							frame.x = Number(item, "x", 0);
							frame.y = Number(item, "y", 0);
							frame.scaleX = Number(item, "sx", 1);
							frame.scaleY = Number(item, "sy", 1);
							frame.rotation = Number(item, "rot", 0);
							frame.alpha = Number(item, "alpha", 1);
							JsonElement image;
							if (item.TryGetProperty("image", out image))
							{
								frame.image = image.GetString();
							}
							mFrames.Add(frame);
						}
					}
					if (root.TryGetProperty("labels", out value))
					{
						foreach (JsonProperty label in value.EnumerateObject())
						{
							mLabels[label.Name] = label.Value.GetInt32();
						}
					}
				}
			}
			catch (System.Exception e)
			{
				DebugLog.Log("CSegmentedAnimation: unreadable data: " + e.Message);
				mFrames.Clear();
				return false;
			}
			mDuration = mFrameRate > 0 ? (float)mFrames.Count / mFrameRate : 0;
			return true;
		}

		private static float Number(JsonElement inItem, string inKey, float inDefault)
		{
			JsonElement value;
			return inItem.TryGetProperty(inKey, out value) ? (float)value.GetDouble() : inDefault;
		}

		public CSegmentedAnimation Clone()
		{
			CSegmentedAnimation clone = (CSegmentedAnimation)MemberwiseClone();
			clone.mReceiver = null;
			clone.mIsStarted = false;
			clone.mIsFinished = false;
			clone.mCurrentFrame = 0;
			clone.mFrameTime = 0;
			clone.mHasBaseOrigin = false;
			return clone;
		}

		public uint GetFrameCount()
		{
			return (uint)mFrames.Count;
		}

		public uint GetFrameRate()
		{
			return mFrameRate;
		}

		public void SetFrameRate(uint inRate)
		{
			mFrameRate = inRate;
		}

		public void SetLoop(bool inLoop)
		{
			mLoop = inLoop;
		}

		public void SetLoopStartIndex(int inIndex)
		{
			mLoopStartIndex = inIndex;
		}

		public void SetLoopEndIndex(int inIndex)
		{
			mLoopEndIndex = inIndex;
		}

		public void SetIsGuide(bool inIsGuide)
		{
			mIsGuide = inIsGuide;
		}

		/// <summary>
		/// Plays from the frame labelled inStart to the frame labelled inEnd (an unknown label
		/// means the first or the last frame), looping over that range when inLoop is set.
		/// </summary>
		public void PlayAnimation(string inStart, string inEnd, bool inLoop = false)
		{
			mRangeStart = Label(inStart, 0);
			mRangeEnd = Label(inEnd, mFrames.Count - 1);
			if (mRangeEnd < mRangeStart)
			{
				mRangeEnd = mFrames.Count - 1;
			}
			mLoop = inLoop;
			mLoopStartIndex = mRangeStart;
			mLoopEndIndex = mRangeEnd;
			Restart(mRangeStart);
		}

		public void StartNamedAniamtion()
		{
			mRangeStart = Label("begin", 0);
			mRangeEnd = Label("stop", mFrames.Count - 1);
			mLoop = true;
			mLoopStartIndex = Label("loop", mRangeStart);
			mLoopEndIndex = mRangeEnd;
			Restart(mRangeStart);
		}

		public void EndNamedAniamtion()
		{
			mRangeStart = Label("stop", 0);
			mRangeEnd = mFrames.Count - 1;
			mLoop = false;
			Restart(mRangeStart);
		}

		private int Label(string inName, int inDefault)
		{
			int index;
			return inName != null && mLabels.TryGetValue(inName, out index) ? index : inDefault;
		}

		private void Restart(int inFrame)
		{
			mCurrentFrame = inFrame;
			mFrameTime = 0;
			mIsFinished = false;
			if (mIsStarted)
			{
				ApplyFrame();
			}
		}

		/// <summary>
		/// Steps one frame forward and shows it.
		/// </summary>
		public void UpdateToNextFrame()
		{
			StepFrame();
			ApplyFrame();
		}

		public override bool UpdateAnimation(float inDelta)
		{
			if (mIsFinished || mFrames.Count == 0)
			{
				mIsFinished = true;
				return true;
			}
			if (!PassDelay(ref inDelta))
			{
				return false;
			}
			float frameLength = mFrameRate > 0 ? 1.0f / mFrameRate : 0;
			mFrameTime += inDelta;
			while (!mIsFinished && mFrameTime >= frameLength)
			{
				mFrameTime -= frameLength;
				StepFrame();
				if (frameLength <= 0)
				{
					break;
				}
			}
			ApplyFrame();
			return mIsFinished;
		}

		private void StepFrame()
		{
			int last = mRangeEnd >= 0 ? mRangeEnd : mFrames.Count - 1;
			int loopEnd = mLoopEndIndex >= 0 ? mLoopEndIndex : last;
			if (mLoop && mCurrentFrame >= loopEnd)
			{
				mCurrentFrame = mLoopStartIndex;
			}
			else if (mCurrentFrame >= last)
			{
				mIsFinished = true;
			}
			else
			{
				mCurrentFrame++;
			}
		}

		protected override void Begin()
		{
			ApplyFrame();
		}

		private void ApplyFrame()
		{
			if (mReceiver == null || mCurrentFrame < 0 || mCurrentFrame >= mFrames.Count)
			{
				return;
			}
			Frame frame = mFrames[mCurrentFrame];
			CRect rect = mReceiver.GetFrame();
			// The frames' offsets count from where the receiver stood when its first frame showed.
			if (!mHasBaseOrigin)
			{
				mBaseOrigin = rect.origin;
				mHasBaseOrigin = true;
			}
			rect.origin = CGeometry.CPointMake(mBaseOrigin.x + frame.x, mBaseOrigin.y + frame.y);
			mReceiver.SetFrame(rect, false);
			mReceiver.SetScaleValue(CGeometry.CPointMake(frame.scaleX, frame.scaleY));
			mReceiver.SetRotationAngle(frame.rotation);
			mReceiver.SetAlpha(frame.alpha);
			if (!string.IsNullOrEmpty(frame.image))
			{
				mReceiver.SetGraphics(new List<string> { frame.image });
			}
		}
	}
}
