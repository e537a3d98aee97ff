/*
 * Builds a demo scene and answers for both of its lists. BuildUIFromSchema loads a schema, then
 * adds a progress bar, a vertical and a horizontal list, and a parent element holding a 3D-styled
 * text element. For each list, the delegate methods give the item grid, the item size and each
 * item, chosen by the list's tag. CloseTapped adds 10 to the tagged progress bar, queues a
 * four-step move on the element passed in and a fade out and back on the element tagged 6011. When
 * the move sequence ends, AnimationEnded puts the moved element back at its original frame. Tags
 * link the pieces: 2010 for the bar, 107 and 108 for the lists, 6011 for the faded element.
 */
using System;
using System.Collections.Generic;
using Neuron;
using UnityEngine;

namespace Testing {

    /// <summary>
    /// Demo scene that builds a progress bar, two lists, a label with 3D text, and the move and
    /// fade animations.
    /// </summary>
    public class NeuronTest : CRenderScene, CListElementDelegate
    {
        public NeuronTest()
        {
			
		}

        /// <summary>
        /// The schema loaded by the base call is the fixed "main_ui/about", whatever name is passed
        /// in, and every element below is added on top of it.
        /// </summary>
        public override void BuildUIFromSchema(string inSchemaName)
        {
            // Progress Bar
            base.BuildUIFromSchema("main_ui/about");
            // Tag 2010 is how CloseTapped finds this bar again.
            CProgressElement progressBar = new GameObject("CProgressElement").AddComponent<CProgressElement>();
            progressBar.SetFrame(CGeometry.CRectMake(40, 40, 900, 12), false);
            progressBar.SetColor(CGeometry.CRectMake(1, 1, 1, 1));
            progressBar.SetTag(2010);
            progressBar.SetAnimatedFill(true);
            progressBar.SetAnimatedFillRate(2.0f);
            List<string> progressImage = new List<string>();
            progressImage.Add("assets/images/ui_graphics/common/storage_loader_fill_h.png");
            progressBar.SetGraphics(progressImage);
            AddChild(progressBar, false);

            // right side
            CListElement list1 = new GameObject("CListElement").AddComponent<CListElement>();
            // The direction and the delegate's item grid together set the layout; this list gets a
            // 10 by 2 grid from ListElementItemOrder.
            list1.ListDirection = LISTDIR.eLIST_VERTICAL;
            list1.SetFrame(CGeometry.CRectMake(102, 154, 90, 160), false);
            list1.SetColor(CGeometry.CRectMake(0.5f, 0.4f, 0, 1));
            list1.SetHorizontalPadding(5);
            list1.SetVerticalPadding(10);
            list1.SetZOrder(1);
            list1.SetSubElementsClipped(true);
            // With this scene as delegate, the list's count, size and items come from the three
            // ListElement methods below, which tell the lists apart by tag.
            list1.SetDelegate(this);
            list1.SetTag(107);
            AddChild(list1, false);

            // left side
            CListElement list2 = new GameObject("CListElement").AddComponent<CListElement>();
            list2.ListDirection = LISTDIR.eLIST_HORIZONTAL;
            list2.SetFrame(CGeometry.CRectMake(220, 80, 160, 80), false);
            list2.SetColor(CGeometry.CRectMake(1, 0.6f, 0, 0.9f));
            list2.SetHorizontalPadding(5);
            list2.SetDelegate(this);
            list2.SetTag(108);
            AddChild(list2, false);

            // CSTR test
            String name = "Jhon";
            float discount = 0.98f;
            int apples = 12;
            int percent = 25;

            // The specifiers are filled in argument order: %s takes name, the two %d take apples
            // and percent, %% is a literal percent sign and %0.3f takes discount.
            String formatStr = CUtilities.CStringWithFormat("Hello %s !, take %d apples with %d%% discount, only for %0.3f dollers",name,apples, percent, discount);
            DebugLog.Log(formatStr);

		    CRenderElement parElement = new GameObject("CRenderElement").AddComponent<CRenderElement>();
            parElement.SetFrame(CGeometry.CRectMake(250, 200, 300, 100), false);
            parElement.SetColor(CGeometry.CRectMake(1, 1, 1, 1));
            parElement.SetZOrder(-10);
            AddChild(parElement, false);



            CTextImageElement textImg = new GameObject("CTextImageElement").AddComponent<CTextImageElement>();
            // The origin is minus half the size, so the 200 by 60 text is centred on its parent's
            // origin.
            textImg.SetFrame(CGeometry.CRectMake(-100, -30, 200, 60), false);
            // Colour parts here are on a 0 to 255 scale, unlike the 0 to 1 values passed to
            // SetColor.
            textImg.SetFgColor(CGeometry.CRectMake(255, 221, 77, 255));
            textImg.SetText("Refrigerator");
            textImg.SetTextAlignment(TextAlignment.Center);
            textImg.SetZOrder(1);
            textImg.SetFontWithSize("Futura", 72, true);
            textImg.SetNumberOfLines(1);

            textImg.SetShouldDisplay3DText(true);
            textImg.SetDepthColor(CGeometry.CRectMake(170,119, 56, 50));
            textImg.SetShadowColor(CGeometry.CRectMake(45, 40, 44, 125));
            textImg.SetOutlineColor(CGeometry.CRectMake(0, 0, 0, 50));

            textImg.Set3DTextRadius(800);
            textImg.Set3DTextDepth(3);

            textImg.Set3DTextDeepShadowBlur(1);
            textImg.Set3DTextOutlineWidth(3);
            textImg.Set3DTextShadowBlur(1);

            textImg.SetDeepShadowOffset(CGeometry.CSizeMake(0, 5));
            textImg.SetShadowOffset(CGeometry.CSizeMake(0, 2));
            textImg.SetDepthMultiplier(CGeometry.CPointMake(0, 2));
            textImg.SetTextShift(CGeometry.CSizeMake(0, -10));

            // The text is a child of parElement, not of the scene, so it moves with the parent's
            // frame.
            parElement.AddChild(textImg, false);
            // Released after being added, so the parent keeps the remaining reference.
            textImg.Release();
            parElement.Release();
        }
	    
	    public void CloseTapped(CRenderElement inEle)
	    {
	        DebugLog.Log("Close Tapped");
	        CRenderScene scene = CSceneManager.Instance().CurrentScene();

		    CProgressElement progressBarT = (CProgressElement)scene.ChildWithTag(2010, false);
		    if (progressBarT != null )
		    {
			    // Each call adds 10 to the current value; nothing here caps it.
			    progressBarT.SetValue(progressBarT.GetValue() + 10);
		    }
	        // No null check: the scene must hold an element tagged 6011.
	        CRenderElement parEle = scene.ChildWithTag(6011, false);
	        CRect frm = parEle.GetFrame();
	        // The move targets come from the 6011 element's frame, but the sequence is added to
	        // inEle, so inEle moves to points worked out from the other element. For a frame of
	        // (250, 200, 300, 100), moveOut goes to (550, 300) and moveIn to (250, 200).
	        CAnimationSequence animSeq = new CAnimationSequence();
	       

            // create and configure individual animations
	        CMoveAnimation moveOut = new CMoveAnimation();
	        // The four moves go out to the right and down, then back in; the end callback restores
	        // the original frame.
	        moveOut.Init(3.0f, CGeometry.CPointMake(frm.origin.x + frm.size.width, frm.origin.y + frm.size.height));
	        CEaseCubicIn moveOutEase = new CEaseCubicIn();
	        moveOut.SetEase(moveOutEase);


	        CMoveAnimation stayOut = new CMoveAnimation();
	       // stayOut and moveIn get no ease of their own; only moveOut and stayIn are given eases.
	       stayOut.Init(2, CGeometry.CPointMake(frm.origin.x, frm.origin.y+frm.size.height));

	       	CMoveAnimation moveIn = new CMoveAnimation();
			moveIn.Init(3.0f, CGeometry.CPointMake(frm.origin.x, frm.origin.y));

           CMoveAnimation stayIn = new CMoveAnimation();
           stayIn.Init(2.0f, CGeometry.CPointMake(frm.origin.x + frm.size.width, frm.origin.y));

           CEaseBounceIn appearBounce = new CEaseBounceIn();
            stayIn.SetEase(appearBounce);

            // setup a sequence
	        List<CAnimation> sequence = new List<CAnimation>();
	        sequence.Add(moveOut);
	        sequence.Add(stayOut);
	        sequence.Add(moveIn);
	        sequence.Add(stayIn);
	        animSeq.AddAnimations(sequence);
	        // Only the move sequence has the end callback; the colour sequence below ends with no
	        // callback.
	        animSeq.SetAnimationDidEndSelector(AnimationEnded);
	        inEle.AddAnimation(animSeq);


            // animate a colour change
            CAnimationSequence colourAnimSeq = new CAnimationSequence();
            List<CAnimation> colourAnim = new List<CAnimation>();

            CFadeAnimation toDark = new CFadeAnimation();
            // The fade goes to 0.1 over 2 seconds and then back to 1 over 2 seconds, so the
            // element ends fully visible.
            toDark.Init(2.0f, 0.1f);
            CFadeAnimation toLight = new CFadeAnimation();
            toLight.Init(2.0f, 1);
            colourAnim.Add(toDark);
            colourAnim.Add(toLight);
            colourAnimSeq.AddAnimations(colourAnim);
            parEle.AddAnimation(colourAnimSeq);
	    }

	    public void AnimationEnded(CAnimation inAnim)
	    {
	        CRenderElement animated = inAnim.GetAnimationReceiver();
	        // If the animation has no receiver, the frame is left as it is.
	        if (animated != null)
	        {
	            animated.SetFrame(animated.GetOriginalFrame(), false);
	        }
	        

	    }

		// delegate now for setting listview
		public CPoint ListElementItemOrder(CListElement inListElement)
		{
			// Item counts per list: 10 by 2 for tag 107 and 2 by 30 for the other list.
			CPoint point = CGeometry.CPointMake(0, 0);
			if(inListElement.GetTag() == 107)
			{
				// The grid is 10 by 2; ListElementItemAtIndex gives these items the labels
				// inX*2+inY.
				point = CGeometry.CPointMake(10, 2);
			}
			else
			{
				point = CGeometry.CPointMake(2, 30);
			}
			return point;
		}
		
		public CRenderElement ListElementItemAtIndex(CListElement inListElement, int inX, int inY)
		{
			CRenderElement returnEle;
			if(inListElement.GetTag() == 107)
			{
               // The shown number and the tag are both inX*2+inY; inX 3 and inY 1 give " 7 " and
               // tag 7.
               returnEle = new GameObject("CTextImageElement").AddComponent<CTextImageElement>();
                ((CTextImageElement)returnEle).SetText(string.Format(" {0} ",(inX*2+inY)));
                ((CTextImageElement)returnEle).SetFgColor(CGeometry.CRectMake(255, 255, 0, 255));
                ((CTextImageElement)returnEle).SetFontWithSize("Helvetica", 16,false);
                ((CTextImageElement)returnEle).SetFrame(CGeometry.CRectMake(0, 0, 30, 20), false);
                ((CTextImageElement)returnEle).SetTag(inX*2+inY);
			}
			else
			{
				// The item is the control component's render element; later calls on it reach the
				// control again through GetComponent.
				returnEle = new GameObject("CControlElement").AddComponent<CControlElement>().renderElement;
                returnEle.SetFrame(CGeometry.CRectMake(0, 0, 30, 20), false);
				List<string> list = new List<string>();
				// Images cycle through 1 to 5; (inX 1, inY 2) gives (4+1)%5+1 = 1.
				list.Add(string.Format("Images/Misc/Num/blue_{0}.png",(inY*2+inX)%5+1));
				 returnEle.SetGraphics(list);

                returnEle.GetComponent<CControlElement>().SetIsActive(true);
                // This list uses inY*2+inX, the reverse of the other list's formula, so inX 1 and
                // inY 2 give tag 5 here.
                returnEle.SetTag(inY * 2 + inX);


			}

			return returnEle;

		}
		
		/// <summary>
		/// Both lists report 30 by 20, the same as the frames set on the items in
		/// ListElementItemAtIndex.
		/// </summary>
		public CSize ListElementItemSize(CListElement inListElement)
		{
			if(inListElement.GetTag() == 107)
			{
				return CGeometry.CSizeMake(30, 20);
			}
			else
			{
				return CGeometry.CSizeMake(30, 20);
			}
		}
    }
}
