/*
 * Lets the user edit a restaurant name through the device touch keyboard. setTextStyle sizes an
 * invisible button from the screen size and opens the keyboard on the current name. After the
 * keyboard reports done, OnGUI trims the text, stores it and passes it to onDoneWithKeyboard.
 * Pressing the invisible button reopens the keyboard. setTextStyle must run before OnGUI, which
 * reads the keyboard field on every call.
 */
using System;
using UnityEngine;
using System.Xml.Serialization;

using Neuron;
using System.Globalization;

namespace StarChef
{
	public class CUITextField : MonoBehaviour
	{
		protected GUIStyle mEditFieldStyle;	
		private int mTextFieldWidth;
		private int mTextFieldHeight;
		private float mTopCoord;
		private TouchScreenKeyboard keyboard;
		private bool mKeyboardDoneHandled;

		/// <summary>
		/// Counted in text elements through StringInfo, so a character built from several chars
		/// counts once.
		/// </summary>
		readonly int MAX_NAME_LENGTH = 13;
		public string mRestaurantName = string.Empty;

		public Action<string> onDoneWithKeyboard;
		public CUITextField()
		{
		}
		
		public void SetRestaurantName(string restaurantName)
		{
			this.mRestaurantName = restaurantName;
		}

		public string GetRestaurantName()
		{
			return mRestaurantName;
		}

		private void Awake()
		{
			InitTextStyle();
		}

		private void  InitTextStyle()
		{
			mEditFieldStyle = new GUIStyle();
			mEditFieldStyle.alignment = TextAnchor.MiddleCenter;
		}


		public void setTextStyle(string fontName, int fontSize, Color32 color)
		{
			// Rebuilding the style drops any earlier settings before the new colour and size are
			// applied.
			this.InitTextStyle ();
			this.mEditFieldStyle.normal.textColor = color;

			//determine width and height of button
			if (SCUtilities.IsDeviceIPad())
			{
				mTextFieldWidth = (((Screen.width / 5) * 3));
				mTextFieldHeight = fontSize * 2;
				// The font size averages a width-scaled size and a height-scaled size, using
				// integer division. At 2048x1536 with fontSize 20 this gives (70 + 52) / 2 = 61.
				mEditFieldStyle.fontSize = (Mathf.FloorToInt((Screen.width*fontSize/580)) + Mathf.FloorToInt((Screen.height*fontSize/580))) / 2;
				mTopCoord = (Screen.height / 2) - (mTextFieldHeight/1.3f);
			}
			else
			{
				mTextFieldWidth = (((Screen.width / 5) * 3));
				mTextFieldHeight = (int)(fontSize * 5.5);
				// Phones divide by 330 instead of 580 and use a taller button.
				mEditFieldStyle.fontSize = (Mathf.FloorToInt((Screen.width*fontSize/330)) + Mathf.FloorToInt((Screen.height*fontSize/330))) / 2;
				mTopCoord = (Screen.height / 2) - (mTextFieldHeight/1.4f);
			}
			
			this.mEditFieldStyle.font = SCFontManager.getFontByName (fontName);
			mKeyboardDoneHandled = false;
			// The guard is reset before opening, so this keyboard session's done state is handled
			// once.
			keyboard = TouchScreenKeyboard.Open(mRestaurantName, TouchScreenKeyboardType.Default, false, false, false, false, mRestaurantName);
		}

		public void closeKeyBoard()
		{
			if (keyboard.active)
			{
				keyboard.active = false;
			}
		}

		private void OnGUI()
		{
			// Runs once per opened keyboard after it is done, so the callback fires a single
			// time.
			if (keyboard.done && !mKeyboardDoneHandled)
			{
				mKeyboardDoneHandled = true;
				string textFixedLength = string.Empty;
				StringInfo restaurantNameStringInfo = new StringInfo();
				restaurantNameStringInfo.String = keyboard.text;

				// A name of 15 text elements keeps its first 13; a name of 13 or fewer is kept
				// whole.
				if (restaurantNameStringInfo.LengthInTextElements > MAX_NAME_LENGTH)
				{
					textFixedLength = restaurantNameStringInfo.SubstringByTextElements(0, MAX_NAME_LENGTH);
				}
				else
				{
					textFixedLength = keyboard.text;
				}

				this.mRestaurantName = textFixedLength;
				if (onDoneWithKeyboard != null)
				{
					onDoneWithKeyboard(mRestaurantName);
				}
			}
			
			// The button is centred horizontally. On a 1000-pixel-wide screen it is 600 wide,
			// starting at x 200. An empty label with GUIStyle.none draws nothing and leaves only
			// the click area.
			if (GUI.Button(new Rect((Screen.width / 2) - (mTextFieldWidth / 2), 
			                        mTopCoord, 
			                        mTextFieldWidth, 
			                        mTextFieldHeight), 
			               string.Empty, 
			               GUIStyle.none))
			{
				// Reopens on the current name and resets the guard, so the next done state fires
				// the callback again.
				mKeyboardDoneHandled = false;
				keyboard = TouchScreenKeyboard.Open(mRestaurantName, TouchScreenKeyboardType.Default, false, false, false, false, mRestaurantName);
				Debug.Log("Clicked the button with an image");
			}
		}
	}
}
