/*
 * Fills in and plays out a goal-achieved dialog that sits on the same object as an SCDialogScene.
 * Awake caches the sibling components and subscribes DialogShowComplete to the scene's
 * show-complete event. A caller then runs SetupScene, which stores the goal image, sets the
 * background graphic, starts the star glow and writes the localized description, star rating and
 * header texts. When the show transition ends, DialogShowComplete lays a screen-sized touch
 * overlay over the dialog and starts the ribbon blast. A touch ending on that overlay runs
 * ShowSceneFade, which passes the stored goal image to the user interface scene, hides the overlay
 * and ribbon, and fades the dialog out; CloseDialog runs when that fade ends.
 */
using System;
using System.Collections.Generic;
using Neuron;
using UnityEngine;

namespace StarChef{
    // purpose : goal achieved dialog handler
    [RequireComponent(typeof(SCDialogScene))] 
    public class SCGoalAchievedDialog : MonoBehaviour
    {
        // internal members
        string  mGoalImage;

        // neurons
        internal CRenderElement  renderElement;
        /// <summary>
        /// Sibling dialog scene, required by the RequireComponent attribute on the class; it
        /// supplies the show-complete event and performs the final close.
        /// </summary>
        internal SCDialogScene   dialogScene;
        
        // called on component addition
        void  Awake()
        {
            // init internals
            renderElement = GetComponent<CRenderElement>();
            dialogScene   = GetComponent<SCDialogScene>();
            
            //Subscribe to dialog complete handler
            dialogScene.m_DialogShowComplete += DialogShowComplete;
            
            // Until SetupScene stores a goal image, ShowSceneFade would pass this initial value on
            // to the goal achievement animation.
            mGoalImage = string.Empty;
        }

        /// <summary>
        /// Should run before the overlay can be touched, since it stores the image that
        /// ShowSceneFade forwards. inType must not be null, because both this method and
        /// GetDescriptionKeyForGoalType call Contains on it. inUtilityName is read only when inType
        /// contains utility_type, and then must be non-null because its Length is read.
        /// </summary>
        public void SetupScene (string inGoalImage,string inType, int inCount, string inUtilityName)
        {
            // Read again only in ShowSceneFade, which hands it to the user interface scene's goal
            // achievement animation.
            mGoalImage = inGoalImage;
            
            var renderElementBackgroundX = renderElement.ChildWithTag(9206);
            // Clearing first leaves the goal image as the element's only graphic once SetGraphics
            // runs below.
            renderElementBackgroundX.ClearGraphics();

            // A one-entry list holding just the goal image, the form SetGraphics takes.
            var x = new List<string>();
            x.Add(inGoalImage);
            renderElementBackgroundX.SetGraphics(x);
            renderElementBackgroundX.UseLocalizedTexture(true);
            
            //Get star animation element
            var renderElementStarAnimation = renderElement.ChildWithTag(9205, false);
            
            // The render scene is taken from the parent element's game object, not this one; every
            // animation load in this class passes a scene found this way.
            var scene = renderElement.GetParentElement().gameObject.GetComponent<CRenderScene>();

            /*
             * Start Star Animation
             */
            SCSchemaManager.Instance.LoadAnimationForElement(renderElementStarAnimation, scene, 
                                                             "ui/star_glow_anim", 
                                                             string.Empty, 
                                                             "assets/images/ui_graphics/level_up", 
                                                             true,
                                                             1,
                                                             null);
            
            
            // Description label: its pattern comes from a key chosen by goal type, and it is then
            // filled with one argument chosen by the branch below.
            CTextImageElement elementGoalAchievedText = CRenderElement_Ext.ChildWithTag<CTextImageElement>(renderElement, 11204, true);
            SCTextConfigManager.Instance().ApplyConfigToTextElement(elementGoalAchievedText, "goal_achieved_desc");
            // The localized string serves as the format pattern for CStringWithFormat in each
            // branch below.
            var formattedTextLabelDescription = CLocalizationManager.Instance().GetLocalizedStringForKey(GetDescriptionKeyForGoalType(inType));
            string finalString;
            // Uses Contains, in line with the utility branch of GetDescriptionKeyForGoalType, so
            // any type string containing utility_type takes this path, not only an exact match.
            if (inType.Contains("utility_type"))
            {
                // With a utility name, the argument is that name localized; with an empty name, it
                // falls back to the count converted to a string.
                if (inUtilityName.Length > 0)
                {
                    finalString = CUtilities.CStringWithFormat(formattedTextLabelDescription, 
                                                               CLocalizationManager.Instance().GetLocalizedStringForKey(inUtilityName));
                }
                else
                {
                    //shouldn't happen but just in case satisfying goal meant for particular utility (eg : large fridge)
                    finalString = CUtilities.CStringWithFormat(formattedTextLabelDescription, inCount.ToString());
                }
            }
            else
            {
                // All other types pass the int count itself; with a count of 3, the pattern's
                // argument is filled with 3.
                finalString = CUtilities.CStringWithFormat(formattedTextLabelDescription, inCount);
            }
            
            elementGoalAchievedText.SetText(finalString);
            
            // The star-up label shows the current star rating as plain text; for chefstore_type it
            // is filled here and hidden again at the end of this method.
            CTextImageElement elementStarUpDescription = CRenderElement_Ext.ChildWithTag<CTextImageElement>(renderElement, 11209, true);
            SCTextConfigManager.Instance().ApplyConfigToTextElement(elementStarUpDescription, "star_up_desc");
            elementStarUpDescription.SetText(SCUserDetailsManager.Instance.GetStarRating().ToString());
            
            CTextImageElement goalAchievedHeaderElement = CRenderElement_Ext.ChildWithTag<CTextImageElement>(renderElement, 11211, true);
            SCTextConfigManager.Instance().ApplyConfigToTextElement(goalAchievedHeaderElement, "goal_achieved_hdr");
            // On iPad, the header keeps its font name but its size is reduced by 38 from its
            // configured size. This is the only element in this method checked for null before
            // use.
            if (SCUtilities.IsDeviceIPad() && goalAchievedHeaderElement != null)
            {
                goalAchievedHeaderElement.SetFontWithSize(goalAchievedHeaderElement.GetFontName(),
                                                          goalAchievedHeaderElement.GetFontSize() - 38u,
                                                          true);
            }
            
            // Exact match only, in line with the chefstore branch of GetDescriptionKeyForGoalType.
            if (inType == "chefstore_type")
            {
                //Switch chef hat graphics
                CRenderElement renderElementChefHat = renderElement.ChildWithTag(9209);
                // The chef hat element switches to graphics index 1, and the star text filled in
                // above is hidden, because the text is set before this check.
                renderElementChefHat.SetCurrentGraphicsIndex(1);
                
                //Hide star rating text
                elementStarUpDescription.renderElement.SetIsVisible(false);
            }
        }

        // called by : background animation
        public void  GuideAnimationComplete()
        {
            // Loads the ribbon blast on the element with tag 9204, using the parent's render scene
            // and an empty key and bundle. DialogShowComplete and MoveAnimationComplete make this
            // same load.
            var renderElementRibbonBlast = renderElement.ChildWithTag(9204, false);
            var animator = SCSchemaManager.Instance.LoadAnimationForElement(renderElementRibbonBlast,
                                                                            renderElement.GetParentElement().gameObject.GetComponent<CRenderScene>(),
                                                                            "terrain/ribbon_blast_anim",
                                                                            string.Empty, //KEY
                                                                            string.Empty, //BUNDLE
                                                                            false,
                                                                            0,
                                                                            null);
            // AlwaysPlay is set on the animator returned by the load.
            animator.AlwaysPlay = true;
        }
        
        // called by : move animation
        public void  MoveAnimationComplete()
        {
            // Same load as GuideAnimationComplete, so either completion callback plays the same
            // ribbon blast again.
            var renderElementRibbonBlast = renderElement.ChildWithTag(9204, false);
            var animator = SCSchemaManager.Instance.LoadAnimationForElement(renderElementRibbonBlast,
                                                                            renderElement.GetParentElement().gameObject.GetComponent<CRenderScene>(),
                                                                            "terrain/ribbon_blast_anim", 
                                                                            string.Empty, //KEY
                                                                            string.Empty, //BUNDLE
                                                                            false,
                                                                            0,
                                                                            null);
            animator.AlwaysPlay = true;
        }
        
        // called when dialog open transition complete
        public void  DialogShowComplete( System.Object inObject)
        {
            /*
             * Ribbon blast animation
             */
            var renderElementRibbonBlast = renderElement.ChildWithTag(9204, false);
           
            /*
             * Next Action- Show Scene fade and respond to touch
             */
            var clonedControlElement =  SCUnityAnimationController.Instance().GetClonedControlElement(false);
            // The overlay is sized to the whole UI screen, not to the dialog.
            var size = SCUserInterfaceManager.Instance().GetUIScreenSize();
            var frame = renderElement.GetFrame();
            // Centres the screen-sized rectangle on this element's frame size. For example, a 600
            // by 400 frame and a 1024 by 768 screen give an origin of (-212, -184), so the overlay
            // reaches that far beyond the frame on the left and top.
            clonedControlElement.renderElement.SetFrame(CGeometry.CRectMake((frame.size. width  - size.width ) /2, 
                                                                            (frame.size.height - size.height) /2, 
                                                                             size. width, 
                                                                             size. height), 
                                                                             false);
            
            // The four components 0, 0, 0 and 0.1 are passed through CRectMake as the overlay
            // colour.
            clonedControlElement.renderElement.SetColor(CGeometry.CRectMake(0.0F, 0.0F, 0.0F, 0.1F));
            // Takes the ribbon blast element's z order, read before the ribbon animation is loaded
            // below.
            clonedControlElement.renderElement.SetZOrder(renderElementRibbonBlast.GetZorder());
            // ShowSceneFade looks this overlay up again by tag 60421, so the two values must stay
            // the same.
            clonedControlElement.renderElement.SetTag(60421);
            clonedControlElement.renderElement.SetIsVisible(true);
            clonedControlElement.SetIsActive(true);
            // A touch ending on the overlay calls ShowSceneFade; within this class, that is the
            // step that leads from the shown dialog to its close.
            clonedControlElement.AddTarget(new CControlElement.TouchHandler(ShowSceneFade), CTouchEventType.CTouchEnd);
            
            // Attached as a child of this dialog element, which is where ShowSceneFade's
            // ChildWithTag lookup searches for it.
            renderElement.AddChild(clonedControlElement.renderElement, false);
            clonedControlElement.renderElement.Release();
            
            // The ribbon blast starts only after the overlay is in place, using the same arguments
            // as the two animation-complete callbacks.
            var animator = SCSchemaManager.Instance.LoadAnimationForElement(renderElementRibbonBlast, 
                                                                            renderElement.GetParentElement().gameObject.GetComponent<CRenderScene>(),
                                                                            "terrain/ribbon_blast_anim",
                                                                            string.Empty, //KEY
                                                                            string.Empty, //BUNDLE
                                                                            false,
                                                                            0,
                                                                            null); 
            // As in the other ribbon blast loads, AlwaysPlay is set on the returned animator.
            animator.AlwaysPlay = true;
        }

        // called on scene fade touch event
        public void  ShowSceneFade( System.Object inObject)
        {
            //Activate goal achievment animation on UserInterfaceScene
            SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowGoalAchievementAnimation(mGoalImage);
            
            //Hide the fade control element
            var controlElementFade = CRenderElement_Ext.ChildWithTag<CControlElement>(renderElement, 60421, true);
            // The overlay found by tag 60421 is made invisible and inactive, but stays attached to
            // this element.
            controlElementFade.renderElement.SetIsVisible(false);
            controlElementFade.SetIsActive(false);
            
            //Hide ribbon blast animation
            renderElement.ChildWithTag(9204, false).SetIsVisible(false);
            
            // Fade Scene
            var fadeAnimation = new CFadeAnimation();
            // Fades from 1 to 0 with this object as the handler target. CloseDialog is set as the
            // end selector, so the dialog closes only after the fade has finished.
            fadeAnimation.Init(1, 0);
            fadeAnimation.SetHandlerTarget(this);
            fadeAnimation.SetAnimationDidEndSelector(CloseDialog);
            renderElement.AddAnimation(fadeAnimation);
        }

        // called by : scene fade animation - close dialog
        public void  CloseDialog(System.Object inObject)
        {
            // The close is handed to the sibling dialog scene; this runs as the fade animation's
            // end selector from ShowSceneFade.
            dialogScene.CloseDialog();
        }
        
        //Map goal types to static texts
        public string GetDescriptionKeyForGoalType(string inType)
        {
            // Any type not matched by a branch below is returned as this initial string.Empty.
            string goalDescTextKey = string.Empty;
            // The rating is cast to int for the switches, but within each type every case and the
            // default assign the same key. For example, table_type gives SC_STAR_GOAL_TABLE_PLACE
            // at a rating of 1, 5 or 0.
            int star = (int)SCUserDetailsManager.Instance.GetStarRating();
            
            // Every type except the utility type is matched by exact equality. For example,
            // kitchen_utility_type fails the kitchen_type check and reaches the Contains branch,
            // which gives SC_STAR_GOAL_UTILITY_CONSTRUCT.
            if (inType == "table_type")
            {
                switch (star)
                {
                    case 1:     goalDescTextKey = "SC_STAR_GOAL_TABLE_PLACE";
                                break;
                    case 2:     goalDescTextKey = "SC_STAR_GOAL_TABLE_PLACE";
                                break;
                    case 3:     goalDescTextKey = "SC_STAR_GOAL_TABLE_PLACE";
                                break;
                    case 4:     goalDescTextKey = "SC_STAR_GOAL_TABLE_PLACE";
                                break;
                    case 5:     goalDescTextKey = "SC_STAR_GOAL_TABLE_PLACE";
                                break;
                    default:    goalDescTextKey = "SC_STAR_GOAL_TABLE_PLACE";
                                break;
                }
            }
            else if (inType == "restaurant_type")
            {
                switch (star)
                {
                    case 1: goalDescTextKey = "SC_STAR_GOAL_REST_DECOR_PLACE_VAL";
                            break;
                    case 2: goalDescTextKey = "SC_STAR_GOAL_REST_DECOR_PLACE_VAL";
                            break;
                    case 3: goalDescTextKey = "SC_STAR_GOAL_REST_DECOR_PLACE_VAL";
                            break;
                    case 4: goalDescTextKey = "SC_STAR_GOAL_REST_DECOR_PLACE_VAL";
                            break;
                    case 5: goalDescTextKey = "SC_STAR_GOAL_REST_DECOR_PLACE_VAL";
                            break;
                    default:goalDescTextKey = "SC_STAR_GOAL_REST_DECOR_PLACE_VAL";
                            break;
                }
            }
            else if (inType == "kitchen_type")
            {
                switch (star) {
                    
                    case 1: goalDescTextKey = "SC_STAR_GOAL_KITCHEN_DECOR_PLACE_VAL";
                            break;
                    case 2: goalDescTextKey = "SC_STAR_GOAL_KITCHEN_DECOR_PLACE_VAL";
                            break;
                    case 3: goalDescTextKey = "SC_STAR_GOAL_KITCHEN_DECOR_PLACE_VAL";
                            break;
                    case 4: goalDescTextKey = "SC_STAR_GOAL_KITCHEN_DECOR_PLACE_VAL";
                            break;
                    case 5: goalDescTextKey = "SC_STAR_GOAL_KITCHEN_DECOR_PLACE_VAL";
                            break;
                    default:goalDescTextKey = "SC_STAR_GOAL_KITCHEN_DECOR_PLACE_VAL";
                            break;
                }
            }
            else if (inType == "farm_type")
            {
                switch (star) {
                    
                    case 1: goalDescTextKey = "SC_STAR_GOAL_FARM_DECOR_PLACE_VAL";
                            break;
                    case 2: goalDescTextKey = "SC_STAR_GOAL_FARM_DECOR_PLACE_VAL";
                            break;
                    case 3: goalDescTextKey = "SC_STAR_GOAL_FARM_DECOR_PLACE_VAL";
                            break;
                    case 4: goalDescTextKey = "SC_STAR_GOAL_FARM_DECOR_PLACE_VAL";
                            break;
                    case 5: goalDescTextKey = "SC_STAR_GOAL_FARM_DECOR_PLACE_VAL";
                            break;
                    default:goalDescTextKey = "SC_STAR_GOAL_FARM_DECOR_PLACE_VAL";
                            break;
                }
            }
            else if (inType == "garden_type")
            {
                switch (star)
                {
                    case 1: goalDescTextKey = "SC_STAR_GOAL_GARDEN_DECOR_PLACE_VAL";
                            break;
                    case 2: goalDescTextKey = "SC_STAR_GOAL_GARDEN_DECOR_PLACE_VAL";
                            break;
                    case 3: goalDescTextKey = "SC_STAR_GOAL_GARDEN_DECOR_PLACE_VAL";
                            break;
                    case 4: goalDescTextKey = "SC_STAR_GOAL_GARDEN_DECOR_PLACE_VAL";
                            break;
                    case 5: goalDescTextKey = "SC_STAR_GOAL_GARDEN_DECOR_PLACE_VAL";
                            break;
                    default:goalDescTextKey = "SC_STAR_GOAL_GARDEN_DECOR_PLACE_VAL";
                            break;
                }
            }
            else if (inType == "staff_type")
            {
                switch (star)
                {
                    case 1: goalDescTextKey = "SC_STAR_GOAL_STAFF_HIRE";
                            break;
                    case 2: goalDescTextKey = "SC_STAR_GOAL_STAFF_HIRE";
                            break;
                    case 3: goalDescTextKey = "SC_STAR_GOAL_STAFF_HIRE";
                            break;
                    case 4: goalDescTextKey = "SC_STAR_GOAL_STAFF_HIRE";
                            break;
                    case 5: goalDescTextKey = "SC_STAR_GOAL_STAFF_HIRE";
                            break;
                    default:goalDescTextKey = "SC_STAR_GOAL_STAFF_HIRE";
                            break;
                }
                
            }
            else if (inType == "plot_type")
            {
                switch (star) {
                    
                    case 1: goalDescTextKey = "SC_STAR_GOAL_PLOT_CONSTRUCT";
                            break;
                    case 2: goalDescTextKey = "SC_STAR_GOAL_PLOT_CONSTRUCT";
                            break;
                    case 3: goalDescTextKey = "SC_STAR_GOAL_PLOT_CONSTRUCT";
                            break;
                    case 4: goalDescTextKey = "SC_STAR_GOAL_PLOT_CONSTRUCT";
                            break;
                    case 5: goalDescTextKey = "SC_STAR_GOAL_PLOT_CONSTRUCT";
                            break;
                    default:goalDescTextKey = "SC_STAR_GOAL_PLOT_CONSTRUCT";
                            break;
                }
            }
            else if (inType.Contains("utility_type"))
            {
                // Reached by any type containing utility_type that matched none of the exact
                // checks above; a null inType throws at that Contains call.
                switch (star) {
                    
                    case 1: goalDescTextKey = "SC_STAR_GOAL_UTILITY_CONSTRUCT";
                            break;
                    case 2: goalDescTextKey = "SC_STAR_GOAL_UTILITY_CONSTRUCT";
                            break;
                    case 3: goalDescTextKey = "SC_STAR_GOAL_UTILITY_CONSTRUCT";
                            break;
                    case 4: goalDescTextKey = "SC_STAR_GOAL_UTILITY_CONSTRUCT";
                            break;
                    case 5: goalDescTextKey = "SC_STAR_GOAL_UTILITY_CONSTRUCT";
                            break;
                    default:goalDescTextKey = "SC_STAR_GOAL_UTILITY_CONSTRUCT";
                            break;
                }
            }
            else if (inType == "friend_type")
            {
                switch (star) {
                    
                    case 1: goalDescTextKey = "SC_STAR_GOAL_FRIEND_ADD";
                            break;
                    case 2: goalDescTextKey = "SC_STAR_GOAL_FRIEND_ADD";
                            break;
                    case 3: goalDescTextKey = "SC_STAR_GOAL_FRIEND_ADD";
                            break;
                    case 4: goalDescTextKey = "SC_STAR_GOAL_FRIEND_ADD";
                            break;
                    case 5: goalDescTextKey = "SC_STAR_GOAL_FRIEND_ADD";
                            break;
                    default:goalDescTextKey = "SC_STAR_GOAL_FRIEND_ADD";
                            break;
                }
            }
            else if (inType == "appliance_type")
            {
                // Appliance and chefstore types do not switch on the star rating; each assigns its
                // key directly.
                goalDescTextKey = "SC_STAR_GOAL_APPLIANCE_ADDITION";
            }
            else if (inType == "chefstore_type")
            {
                goalDescTextKey = "SC_STAR_GOAL_CHEF_STORE";
            }
            
            return goalDescTextKey;
        }
    }
}
