/*
 * Plays the opening animation of a dialog whose root is the animation receiver. If a child with
 * the character tag exists, it is pushed half its width toward the screen side it sits on, then
 * moved back to its original origin while fading in. Otherwise the child with the dialog
 * background tag gets a fade animation. Either animation reports its start and end to an
 * SCDialogScene on the receiver's game object. The remaining sub-elements, except the character,
 * tag 101909 and the extra tags, are scaled up from 0.65 around the background's center.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using Neuron;

namespace StarChef
{
    public class SCCharacterDialogAnimator : SCAnimator
    {

        protected int                       mCharacterTag;
        protected int                       mDialogBGTag;
        /// <summary>
        /// Tags of sub-elements Start leaves unscaled; SetOtherTags stores the caller's list
        /// reference, so later changes to that list are seen here.
        /// </summary>
        protected List<int>                 mOtherElementTags;


        public SCCharacterDialogAnimator() : base()
        {
            mCharacterTag = 0;
            mDialogBGTag = 0;
            mOtherElementTags = new List<int>();
        }

        public void SetCharacterTag( int inCharTag )
        {
            mCharacterTag = inCharTag;
        }

        public int GetCharacterTag()
        {
            return mCharacterTag;
        }

        public void SetDialogBGTag( int inDlgBGTag )
        {
            mDialogBGTag = inDlgBGTag;
        }

        public int GetDialogBGTag()
        {
            return mDialogBGTag;
        }

        public void SetOtherTags( List<int> inTags )
        {
            mOtherElementTags = inTags;
        }

        public override void Start()
        {
            CRenderElement receiver = GetAnimationReceiver();
            if(receiver != null)
            {
                CRenderElement character = receiver.ChildWithTag( mCharacterTag );
                if(character != null)
                {
                    CSize uiScreenSize = SCUserInterfaceManager.Instance().GetUIScreenSize();
                    CRect charThoughtFrame = character.GetFrame();
                    // Example: a 200-wide character centered at x 300 on a 1024-wide screen is
                    // left of center, so it is shifted 100 left and slides 100 right back to its
                    // original origin.
                    float halfWidth = character.GetFrame().size.width * 0.5f;
                    if ((charThoughtFrame.origin.x + charThoughtFrame.size.width/2.0f) <= (uiScreenSize.width/2.0f))
                    {
                        halfWidth = -halfWidth;
                    }
                    charThoughtFrame.origin.x += halfWidth;
                    character.SetFrame( charThoughtFrame );
                    // Lasts 0.4 s on iPad and 0.3 s otherwise, starting after a 0.2 s delay; its
                    // start and end handlers notify the dialog scene.
                    CMoveAnimation aniObjMove = new CMoveAnimation().Init( SCUtilities.IsDeviceIPad() ? 0.4f : 0.3f, character.GetOriginalFrame().origin );
                    aniObjMove.SetEase( new CEaseQuadOut() );
                    aniObjMove.SetDelay( 0.2f );
                    aniObjMove.SetHandlerTarget( this );
                    aniObjMove.SetAnimationWillStartSelector( new AniamtionHandler( this.AnimationWillStart ) );
                    aniObjMove.SetAnimationDidEndSelector( new AniamtionHandler( this.AnimationDidEnd ) );
                    character.AddAnimation( aniObjMove );
                    character.SetAlpha( 0.0f );
                    SCUtilities.Fade( character, 0.1f, 0.2f, 1.0f );
                }
                else
                {
                    // Without a character, the background fade carries the same start and end
                    // handlers, so the dialog scene is notified on both paths.
                    CRenderElement dialogBGElement = receiver.ChildWithTag( mDialogBGTag );
                    CFadeAnimation aniFade = new CFadeAnimation().Init( SCUtilities.IsDeviceIPad() ? 0.4f : 0.3f, dialogBGElement.GetAlpha() );
                    aniFade.SetEase( new CEaseQuadOut() );
                    aniFade.SetDelay( 0.2f );
                    aniFade.SetHandlerTarget( this );
                    aniFade.SetAnimationWillStartSelector( new AniamtionHandler( this.AnimationWillStart ) );
                    aniFade.SetAnimationDidEndSelector( new AniamtionHandler( this.AnimationDidEnd ) );
                    dialogBGElement.AddAnimation( aniFade );
                }

                // Scaling runs whichever of the two paths above was taken.
                List<CRenderElement> elementsToScale = receiver.GetSubElements();
                for(int i = 0; i < elementsToScale.Count; i++)
                {
                    CRenderElement element = elementsToScale[i];
                    if(element.GetTag() != mCharacterTag && element.GetTag() != 101909 && mOtherElementTags.IndexOf( element.GetTag() ) == -1 && !mOtherElementTags.Contains( element.GetTag() ))
                    {
                        Scale( element );
                    }
                }
            }
        }

        public void Scale( CRenderElement inElement )
        {
            if(inElement != null)
            {
                CRenderElement receiver = GetAnimationReceiver();
                CRenderElement dlgBgEl = receiver.ChildWithTag( mDialogBGTag );
                if(dlgBgEl != null)
                {
                    CPoint scaleFrom = CGeometry.CPointMake( 0.65f, 0.65f );
                    CScaleAnimation aniScale = null;

                    // The anchor is the background's center measured from the element's own
                    // origin, so every element grows from the same point. Example: a background at
                    // (100,50) of size 400x300 has its center at (300,200), so an element at
                    // (150,80) gets anchor (150,120).
                    CRect contentFrame = dlgBgEl.GetFrame();
                    float centerPointX = contentFrame.origin.x + contentFrame.size.width * 0.5f;
                    float centerPointY = contentFrame.origin.y + contentFrame.size.height * 0.5f;

                    CPoint anchorPoint;
                    anchorPoint.x = centerPointX - inElement.GetFrame().origin.x;
                    anchorPoint.y = centerPointY - inElement.GetFrame().origin.y;
                    inElement.SetAnchorPoint( anchorPoint );
                    inElement.SetScaleValue( CGeometry.CPointMake( scaleFrom.x, scaleFrom.y ) );

                    // 0.56 s with 0.65 as the first value and 1/0.65 ≈ 1.54 as the second, the
                    // factor that brings 0.65 back to 1.
                    aniScale = new CScaleAnimation().Init( 0.56f, scaleFrom, CGeometry.CPointMake( 1f / scaleFrom.x, 1f / scaleFrom.y ) );
                    aniScale.SetEase( new CEaseCubicOut() );
                    aniScale.SetAnimationDidEndSelector( new AniamtionHandler( this.ScaleAnimationDidEnd ) );
                    inElement.AddAnimation( aniScale );
                }
            }
        }

        /// <summary>
        /// The character's slide (or the background's fade) starts: the dialog shows.
        /// </summary>
        public void AnimationWillStart( CAnimation inObject )
        {
            SCDialogScene dialogScene = GetAnimationReceiver().gameObject.GetComponent<SCDialogScene>();
            if (dialogScene != null)
            {
                dialogScene.DialogShowWillStart( inObject );
            }
        }

        /// <summary>
        /// The character's slide (or the background's fade) ended: the dialog is shown.
        /// </summary>
        public void AnimationDidEnd( CAnimation inObject )
        {
            SCDialogScene dialogScene = GetAnimationReceiver().gameObject.GetComponent<SCDialogScene>();
            if (dialogScene != null)
            {
                dialogScene.DialogShowComplete( inObject );
            }
        }

        /// <summary>
        /// Runs once for each scaled element and undoes the anchor Scale set, using the receiver of
        /// the finished animation rather than the dialog receiver.
        /// </summary>
        public void ScaleAnimationDidEnd( CAnimation inObject )
        {
            if(inObject != null)
            {
                CRenderElement receiver = inObject.GetAnimationReceiver();
                receiver.SetAnchorPoint( CGeometry.CPointMake( -1, -1 ) );
            }
        }
    };
};
