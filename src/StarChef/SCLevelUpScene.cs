/*
 * Drives the level-up dialog. When the dialog is about to show, every element is hidden and a
 * chain of delayed steps starts: the heading, the background after 0.2 s, then the level-number
 * animation after another 0.2 s. That animation's end callback fills in the level, the chef rank
 * and a filtered, priority-sorted list of unlocked items, plus optional coin and cash bonus slots.
 * Each slot is revealed by a delayed call that fills the slot at mItemCount and advances it, and
 * the last one enables the full-screen OK control. Tapping that control runs HideDialog, which
 * credits coins, cash and goodies once, saves, and closes either at once or after a 2 s delay for
 * the collection animations.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Neuron;
using StarChef;
using System.Linq;

namespace StarChef
{
    /// <summary>
    /// Must share its GameObject with SCDialogScene, whose show, close and background-tap hooks
    /// Awake takes over; renderElement is fetched from the same object.
    /// </summary>
    [RequireComponent(typeof(SCDialogScene))]
    public class SCLevelUpScene: MonoBehaviour
    {
        /// <summary>
        /// Offset 0–2 from tag 4203 of the sparkle now shown; it is set to zero only in Awake, so a
        /// later show continues the cycle where it stopped.
        /// </summary>
        private uint mSparkleIndex;
        /// <summary>
        /// Index of the next reward slot to fill; ShowUnlockedItem, ShowCoin and ShowCash each use
        /// it and advance it, except on the last slot, which leaves it at mMaxItemCount - 1.
        /// </summary>
        private uint mItemCount;
        /// <summary>
        /// Total slots to reveal in this show (items plus coin and cash slots); its parity picks
        /// the row, odd using tags 1051–1055 and even using 1041–1044.
        /// </summary>
        private uint mMaxItemCount;
        /// <summary>
        /// Set by LevelAnimEnded when a coin or cash bonus slot fits under the item limit; each
        /// decides whether its reveal call is queued.
        /// </summary>
        private bool mShowCoin;
        private bool mShowCash;
        /// <summary>
        /// Entity ids unlocked at the current level after filtering; ShowUnlockedItem reads it by
        /// mItemCount, so it must be filtered and sorted before any reveal runs.
        /// </summary>
        List<uint> mUnlockedItems;

        internal CRenderElement renderElement;
        internal SCDialogScene dialogScene;

        /// <summary>
        /// Guards HideDialog so rewards are credited at most once; only Awake sets it to false.
        /// </summary>
        private bool mHandledClose;

        /// <summary>
        /// Show start runs DialogShowWillStart, while closing and background taps both go straight
        /// to CloseDialog, so a background tap reaches CloseDialog directly rather than through
        /// HideDialog. Outside taps are turned off, so only these routes close the dialog.
        /// </summary>
        void Awake()
        {
            renderElement = GetComponent<CRenderElement>();
            dialogScene = GetComponent<SCDialogScene>();
            dialogScene.m_DialogShowWillStart += DialogShowWillStart;
            dialogScene.m_CloseDialog = CloseDialog;
            mSparkleIndex = 0;
            mItemCount = 0;
            mMaxItemCount = 0;
            mShowCoin = false;
            mShowCash = false;
            mUnlockedItems = new System.Collections.Generic.List<uint>();
            mHandledClose = false;
            dialogScene.CanCloseDialogForOutsideTap = false;
            dialogScene.m_BGTapHandle = CloseDialog;
        }

        public void OnDestroy()
        {
            mUnlockedItems.Clear();
        }

        /// <summary>
        /// Runs before the dialog appears: touches on the main UI scene stay blocked until
        /// LevelAnimEnded re-enables them, then the dialog is reset and the reveal chain starts.
        /// </summary>
        public void DialogShowWillStart(object inObject)
        {
            SCUserInterfaceManager.Instance().GetUserInterfaceScene().mDontHandleTouch=true;
            SCAudioManager.SC_PLAY_SFX("crowd_01_cheers_applause_03");
            SetUpLevelUpScene();
            SCUserInterfaceManager.Instance().GetUserInterfaceScene().UpdateBottomBarControl();
        }

        /// <summary>
        /// Prepares the layout. It applies text styles, makes sure an OK control with tag 5199
        /// exists with its tap routed to HideDialog, and loads the unlocked-item schema into all
        /// nine reward slots. It only builds content; SetUpLevelUpScene sets what is visible.
        /// </summary>
        public void InitializeLevelUpScene()
        {
            renderElement.ClearGraphics();

            CTextImageElement levelElem = renderElement.ChildWithTag<CTextImageElement>(6200, true);
            SCTextConfigManager.Instance().ApplyConfigToTextElement(levelElem, "lvl_up_num");
            
            CTextImageElement rankTextElem = renderElement.ChildWithTag<CTextImageElement>(6201, true);
            SCTextConfigManager.Instance().ApplyConfigToTextElement(rankTextElem, "lvl_up_chef_rank");
                        
            CTextImageElement chefLevelElem = renderElement.ChildWithTag<CTextImageElement>(6202, true);
            SCTextConfigManager.Instance().ApplyConfigToTextElement(chefLevelElem, "lvl_up_chef_level");
            
            CTextImageElement congratsTextElem = renderElement.ChildWithTag<CTextImageElement>(6203, true);
            SCTextConfigManager.Instance().ApplyConfigToTextElement(congratsTextElem, "lvl_up_congrats");

            CTextImageElement unlockTextElem = renderElement.ChildWithTag<CTextImageElement>(6204, true);
            SCTextConfigManager.Instance().ApplyConfigToTextElement(unlockTextElem, "lvl_up_unlock");

            CTextImageElement fbLabelText = renderElement.ChildWithTag<CTextImageElement>(6205, true);
            SCTextConfigManager.Instance().ApplyConfigToTextElement(fbLabelText, "fb_lvl_up_hdr");
 


            // Tag 5199 is the OK control that ShowButtons toggles; it starts hidden and is shown
            // only once every reward is revealed.
            CControlElement controlElement = renderElement.ChildWithTag<CControlElement>(5199, true);
            if(null != controlElement)
            {
                controlElement.renderElement.SetIsVisible(false);
                controlElement.AddTarget(HideDialog, CTouchEventType.CTouchEnd);
            }
            else
            {
                // The schema has no control, so a transparent one is made covering the whole
                // screen, letting a tap anywhere dismiss the dialog once it is active.
                controlElement = new GameObject().AddComponent<CControlElement>();

                CSize screenSize = SCUserInterfaceManager.Instance().GetUIScreenSize();
                CRect thisFrame = renderElement.GetFrame();
                // Centres a screen-sized frame on the dialog in its local space: for example, a
                // 600x400 dialog on a 1000x800 screen gives origin (-200, -200), extending 200
                // past each edge.
                CRect controlFrame = CGeometry.CRectMake((thisFrame.size.width-screenSize.width)/2, (thisFrame.size.height-screenSize.height)/2,
                                                         screenSize.width, screenSize.height);
                controlElement.renderElement.SetFrame(controlFrame, false);
                controlElement.renderElement.SetColor(SCDefaults.SC_CLEAR_COLOR);
                controlElement.renderElement.SetTag(5199);
                // Z order 10 and inactive: it sits above the slots but ignores taps until
                // ShowButtons(true).
                controlElement.renderElement.SetZOrder(10);
                controlElement.SetIsActive(false);
                controlElement.AddTarget(HideDialog, CTouchEventType.CTouchEnd);
                renderElement.AddChild(controlElement.renderElement, false);
                controlElement.renderElement.Release();
            }

            // Five-slot row (tags 1051–1055) used when the slot total is odd; only this row gets
            // the dialog's touch handlers.
            for(int count=0; count<5; count++)
            {
                CRenderElement itemElement = renderElement.ChildWithTag(1051 + count);
                SCUserInterfaceScene userInterfaceScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();
                SCSchemaManager.Instance.LoadSceneSchemaForElement(itemElement, userInterfaceScene.renderScene, "main_ui/unlocked_item", true);
                itemElement.UpdateChildList(dialogScene.m_TouchBeginHandler, dialogScene.m_TouchEndHandler);
                itemElement.ClearGraphics();
                itemElement.SetColor(SCDefaults.SC_CLEAR_COLOR);
            }

            // Four-slot row (tags 1041–1044) used when the slot total is even.
            for(int count=0; count<4; count++)
            {
                CRenderElement itemElement = renderElement.ChildWithTag(1041 + count);
                SCUserInterfaceScene userInterfaceScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();
                SCSchemaManager.Instance.LoadSceneSchemaForElement(itemElement, userInterfaceScene.renderScene, "main_ui/unlocked_item", true);
                itemElement.ClearGraphics();
                itemElement.SetColor(SCDefaults.SC_CLEAR_COLOR);
            }

            // 4550 and 4551 hold the star glow and ribbon blast that SetUpLevelUpScene animates.
            renderElement.ChildWithTag(4550).ClearGraphics();
            renderElement.ChildWithTag(4551).ClearGraphics();
        }

        /// <summary>
        /// End callback of each sparkle animation. It hides the current sparkle and starts the
        /// animation on the next of three (tags 4203–4205), passing itself as the callback so the
        /// cycle repeats. For example, index 2 hides 4205, wraps to 0 and animates 4203. inObject
        /// is not used.
        /// </summary>
        public void UpdateSparklePosition(object inObject)
        {
            renderElement.ChildWithTag(4203 + mSparkleIndex).SetIsVisible(false);
            mSparkleIndex = (mSparkleIndex + 1) % 3;
            CRenderElement sparkleElement = renderElement.ChildWithTag(4203 + mSparkleIndex);
            CAnimatorHelper helper = SCSchemaManager.Instance.LoadAnimationForElement(sparkleElement,
                                                 renderElement.GetParentElement().gameObject.GetComponent<CRenderScene>(), "ui/sparkle_anim", string.Empty, "assets/images/ui_graphics/level_up", false, 1, UpdateSparklePosition);
            helper.AlwaysPlay = true;
        }

        /// <summary>
        /// End callback of the level-number animation; this is where the dialog content is built
        /// and touches on the main UI are re-enabled.
        /// </summary>
        public void LevelAnimEnded(object inObject)
        {
            if(null != inObject)
            {
                CRenderElement numberElement = (CRenderElement)inObject;
                Animator animation = numberElement.GetComponent<Animator>();
                animation.Stop();
            }
            SCUserInterfaceManager.Instance().GetUserInterfaceScene().mDontHandleTouch=false;
            CTextImageElement levelElem = renderElement.ChildWithTag<CTextImageElement>(6200, true);
            uint level = SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
            levelElem.SetText(level.ToString());
            levelElem.renderElement.SetIsVisible(true);
            
            // A non-empty chef level for this level shows the rank label and the chef level text;
            // otherwise only the congratulation text appears.
            if(SCGameLevelConfigManager.Instance().GetDetailsOfLevel(level).GetChefLevel().Length > 0)
            {
                renderElement.ChildWithTag(6201).SetIsVisible(true);
                CTextImageElement chefLevelElem = renderElement.ChildWithTag<CTextImageElement>(6202, true);
                chefLevelElem.SetText(SCGameLevelConfigManager.Instance().GetDetailsOfLevel(level).GetChefLevel());
                chefLevelElem.renderElement.SetIsVisible(true);
            }
            else
            {
                renderElement.ChildWithTag(6203).SetIsVisible(true);
            }

            //set up unlocked items list
            mUnlockedItems = SCGameLevelConfigManager.Instance().GetDetailsOfLevel(level).GetLevelUnlockedEntities();
            // Filters the unlocked list. removeList collects recycled-state recipes tied to the
            // Prawn entity and snowman decorations, and these are always removed. removeList1
            // collects harvestable-state recipes, removed only when the Christmas recipe is
            // disabled. Recycled recipes are checked only when Prawn exists, so without Prawn they
            // stay.
            SCGameEntity Prawn=SCGameEntityManager.Instance.GetGameEntity(SCDefaults.SC_PRAWN_ITEM_ID); // Prawn
            List<uint> removeList=new List<uint>(); 
            List<uint> removeList1=new List<uint>();  
            for(int j=0;j<mUnlockedItems.Count;j++)
            {
                SCGameEntity entity=SCGameEntityManager.Instance.GetGameEntity(mUnlockedItems[j]);
                if(entity.GetEntityType()==SCGameEntityTypes.eSCGameEntityTypeRecipe)
                {
                    if(Prawn!=null && entity.GetHarvestState()==(int)SCHarvestState.eSCHarvestStateRecycled)//If Prawn is in game then show its recipes other wise remove them from list
                    {
                        List<SCAssociatedItemInfo> PrawnAssociatedItems=Prawn.GetAssociatedItems();
                        // A sponge cake recipe counts as tied to Prawn when it is an associated
                        // item of any of Prawn's associated items, one level removed; flag ends
                        // both loops at the first match.
                        if(entity.GetEntitySubType() == SCDefaults.SC_SPONGECAKE_RECIPE_ENTITY_SUB_TYPE)//sponge cake
                        {
                            bool flag=false;
                            foreach (SCAssociatedItemInfo PrawnAssociatedItem in PrawnAssociatedItems)
                            {
                                SCGameEntity toastedBread=SCGameEntityManager.Instance.GetGameEntity((uint)(PrawnAssociatedItem.mItemID));
                                List<SCAssociatedItemInfo> TBassociatedItems = toastedBread.GetAssociatedItems();
                                foreach (SCAssociatedItemInfo TBAssociatedItem in TBassociatedItems)
                                {
                                    if(TBAssociatedItem.mItemID==(int)entity.GetEntityID())
                                    {
                                        removeList.Add(entity.GetEntityID());
                                        flag=true;
                                        break;
                                    }
                                }
                                if(flag)
                                    break;
                            }
                        }
                        else
                        {
                            // Other recycled recipes count only when listed directly among Prawn's
                            // associated items.
                            foreach (SCAssociatedItemInfo PrawnAssociatedItem in PrawnAssociatedItems)
                            {
                                if(PrawnAssociatedItem.mItemID==(int)entity.GetEntityID())
                                {
                                    removeList.Add(entity.GetEntityID());
                                    break;
                                }
                            }
                        }
                    }
                    else if(entity.GetHarvestState()==(int)SCHarvestState.eSCHarvestStateHarvestable)//Christmas recipe, since Pudding Recipe's HavestStatus is 3-Harvestable
                    {
                        removeList1.Add(entity.GetEntityID());
                    }
                }
                else if(entity.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeDecorative)
                {
                    // Any of the eleven snowman part subtypes is removed.
                    if(entity.GetEntitySubType()==(uint)SCDecorativeTypes.eSCDecorativeTypeSnowmanHat ||entity.GetEntitySubType()==(uint)SCDecorativeTypes.eSCDecorativeTypeSnowManScarf ||entity.GetEntitySubType()==(uint)SCDecorativeTypes.eSCDecorativeTypeSnowmanEyes || entity.GetEntitySubType()==(uint)SCDecorativeTypes.eSCDecorativeTypeSnowmanNose || entity.GetEntitySubType()==(uint)SCDecorativeTypes.eSCDecorativeTypeSnowmanMouth ||entity.GetEntitySubType()==(uint)SCDecorativeTypes.eSCDecorativeTypeSnowmanLeftGlove || entity.GetEntitySubType()==(uint)SCDecorativeTypes.eSCDecorativeTypeSnowmanRightGlove ||entity.GetEntitySubType()==(uint)SCDecorativeTypes.eSCDecorativeTypeSnowmanLeftBoot || entity.GetEntitySubType()==(uint)SCDecorativeTypes.eSCDecorativeTypeSnowmanRightBoot || entity.GetEntitySubType()==(uint)SCDecorativeTypes.eSCDecorativeTypeSnowmanArmLeft || entity.GetEntitySubType()==(uint)SCDecorativeTypes.eSCDecorativeTypeSnowmanArmRight)
                    {
                            removeList.Add(mUnlockedItems[j]);
                    }
                }
            }
            // List.Remove drops only the first occurrence, so an id listed twice keeps one copy
            // here; the RemoveAll below removes every occurrence of its ids.
            for(int j=0;j<removeList.Count;j++)
            {
                if(mUnlockedItems.Contains(removeList[j]))
                {
                    mUnlockedItems.Remove(removeList[j]);
                }
            }
            if(!SCGameVariablesConfigManager.Instance().IsChristmasRecipeEnabled())
            {
                for(int j=0;j<removeList1.Count;j++)
                {
                    if(mUnlockedItems.Contains(removeList1[j]))
                    {
                        mUnlockedItems.Remove(removeList1[j]);
                    }
                }
            }

            //remove tips and Christmas decorations from unlocked items
            mUnlockedItems.RemoveAll(x => x == SCDefaults.SC_TIP_RECIPE_ENTITY_ID || x == SCDefaults.SC_ORNAMENT_CHRISTMAS_ENTITY_ID ||
                                     x == SCDefaults.SC_ORNAMENT_CHRISTMAS_TREE_BAL1_ENTITY_ID || x == SCDefaults.SC_ORNAMENT_CHRISTMAS_TREE_BAL2_ENTITY_ID);

            // With five or more items, regular slots are capped at five and the bonus flags are
            // cleared first. The coin and cash checks below can still add slots while the total
            // stays within SC_LEVEL_UP_SCENE_MAX_ITEMS_ALLOWED.
            if(mUnlockedItems.Count>=5)//max 5 items shown
            {
                mMaxItemCount=5;
                mShowCoin = false;
                mShowCash=false;
            }
            else
            {
                mMaxItemCount = (uint)mUnlockedItems.Count;
            }
            // Coin is checked before cash, so when only one extra slot fits it goes to the coin.
            // For example, 3 items with both bonuses become 4 and then 5 slots if the limit allows
            // 5, but only 4 with the coin alone if it allows 4.
            if(ShouldShowCoin()&& mMaxItemCount+1 <= SCDefaults.SC_LEVEL_UP_SCENE_MAX_ITEMS_ALLOWED)
            {
                mShowCoin = true;
                mMaxItemCount = mMaxItemCount+1;   
            }
            
            if(ShouldShowCash()&&mMaxItemCount+1 <= SCDefaults.SC_LEVEL_UP_SCENE_MAX_ITEMS_ALLOWED)
            {
                mShowCash = true;
                mMaxItemCount = mMaxItemCount+1;
            }
            
            // Items are sorted before any reveal so slot order follows priority. One delayed
            // ShowUnlockedItem is queued per item, up to mMaxItemCount. If the delayed calls run
            // in the order queued, the coin and cash calls queued afterwards fill the slots after
            // the items.
            if(mUnlockedItems.Count>0)
            {
                mUnlockedItems.Sort(SCLevelUpSceneSort);

                renderElement.ChildWithTag(6204).SetIsVisible(true);
                for(int count=0; count<mUnlockedItems.Count && count < (int)mMaxItemCount; count++)
                {
                    renderElement.PerformSelectorAfterDelay(ShowUnlockedItem, 0.1f);                   
                }
            }

            if(mShowCoin)
            {
               renderElement.PerformSelectorAfterDelay(ShowCoin, 0.1f);
            }

            if(mShowCash)
            {
               renderElement.PerformSelectorAfterDelay(ShowCash, 0.1f);    
            }

            // Nothing to reveal, so the OK control is enabled at once instead of by the last
            // reveal.
            if(mUnlockedItems.Count<=0 && !mShowCoin && !mShowCash)
            {
                ShowButtons(true);
            }
        }


        /// <summary>
        /// Resets the dialog for a new show: hides every sparkle, heading part and slot, disables
        /// the OK control, sets the slot index to zero and starts the glow and blast animations,
        /// then begins the timed reveal chain.
        /// </summary>
        public void SetUpLevelUpScene()
        {
            SCTutorialManager.Instance().GetTutorialHandler().LevelUpShowDialogCallback();

            mUnlockedItems.Clear();
            for(int count = 0; count < 3; count++)
            {
                renderElement.ChildWithTag(4203 + count).SetIsVisible(false);
            }

            renderElement.ChildWithTag(4200).SetIsVisible(false);

            renderElement.ChildWithTag(6200).SetIsVisible(false);
            renderElement.ChildWithTag(6201).SetIsVisible(false);
            renderElement.ChildWithTag(6202).SetIsVisible(false);
            renderElement.ChildWithTag(6203).SetIsVisible(false);
            renderElement.ChildWithTag(6204).SetIsVisible(false);
            renderElement.ChildWithTag(4202).SetIsVisible(false);

            for(int count=0; count<5; count++)
            {
                renderElement.ChildWithTag(1051 + count).SetIsVisible(false);
            }
            
            for(int count=0; count<4; count++)
            {
                renderElement.ChildWithTag(1041 + count).SetIsVisible(false);
            }

            ShowButtons(false);
            
            mItemCount = 0;
            CRenderElement glowElement=renderElement.ChildWithTag(4550,false);
            CAnimatorHelper glowHelper = SCSchemaManager.Instance.LoadAnimationForElement(glowElement,
                            renderElement.GetParentElement().gameObject.GetComponent<CRenderScene>(), "ui/star_glow_anim", string.Empty, "assets/images/ui_graphics/level_up", true, 1, null);
            glowHelper.AlwaysPlay = true;
            CRenderElement blastElement=renderElement.ChildWithTag(4551,false);
            CAnimatorHelper blastHelper = SCSchemaManager.Instance.LoadAnimationForElement(blastElement,
                            renderElement.GetParentElement().gameObject.GetComponent<CRenderScene>(), "terrain/ribbon_blast_anim", string.Empty, string.Empty, false, 0, null);
            blastHelper.AlwaysPlay = true;

            // The chain continues: heading, then background after 0.2 s, then the number animation
            // after a further 0.2 s, then LevelAnimEnded when that animation finishes.
            ShowLevelUpHeading();
        }

        public void ShowLevelUpHeading()
        {
            renderElement.ChildWithTag(6205).SetIsVisible(true);           
            renderElement.PerformSelectorAfterDelay(ShowLevelUpBg, 0.2f);
        }

        public void ShowLevelUpBg()
        {
            renderElement.ChildWithTag(4200).SetIsVisible(true);
            renderElement.PerformSelectorAfterDelay(ShowLevelUpNumberAnimation, 0.2f);
        }

        public void ShowLevelUpNumberAnimation()
        {
            // Starts the sparkle loop; with mSparkleIndex at 0, the first sparkle animated is
            // 4204.
            UpdateSparklePosition(null);
            CRenderElement numberElement = renderElement.ChildWithTag(4202, false);
            CAnimatorHelper helper = SCSchemaManager.Instance.LoadAnimationForElement(numberElement, 
                                                renderElement.GetParentElement().gameObject.GetComponent<CRenderScene>(), "ui/level_display_anim", string.Empty, 
                                                "assets/images/ui_graphics/level_up", false, 1, LevelAnimEnded);
            helper.AlwaysPlay = true;
        }

        /// <summary>
        /// Sets visibility and touch activity together, so the OK control, whose tap runs
        /// HideDialog, is active only while it is shown.
        /// </summary>
        public void ShowButtons(bool inState)
        {
            CControlElement controlElement = renderElement.ChildWithTag<CControlElement>(5199, true);
            if(null != controlElement)
            {
                controlElement.renderElement.SetIsVisible(inState);
                controlElement.SetIsActive(inState);
                controlElement.renderElement.SetName("OK_BTN");
            }
        }

        /// <summary>
        /// Reveals the next unlocked item in the slot at mItemCount. For example, mMaxItemCount 3
        /// is odd, so three calls fill 1051, 1052 and 1053; the third finds mItemCount 2 equal to 3
        /// - 1 and enables the OK control instead of advancing.
        /// </summary>
        public void ShowUnlockedItem()
        {
            bool maxItemIsOdd = (mMaxItemCount%2) == 1 ? true : false;
            CRenderElement itemElement = null; 
            if(maxItemIsOdd)
            {
                itemElement = renderElement.ChildWithTag(1051 + mItemCount);
            }
            else
            {
                itemElement = renderElement.ChildWithTag(1041 + mItemCount);
            }
            itemElement.SetIsVisible(true);
            // Child 4208 holds the item image; its old children and graphics are cleared before
            // the entity fills it, since slots are reused across shows.
            CRenderElement unlockedItemElement = itemElement.ChildWithTag(4208);
            unlockedItemElement.RemoveAllChilds(false);
            unlockedItemElement.ClearGraphics();
            unlockedItemElement.SetColor(SCDefaults.SC_CLEAR_COLOR);
            SCGameEntityTypes entityType = SCGameEntity.GetGameEntityType(mUnlockedItems[(int)mItemCount]);
            SCGameObjectManager.Instance.FillItemForElement(unlockedItemElement, entityType, (int)mUnlockedItems[(int)mItemCount], true, true);

            // Item slots show the 4209 icon and hide the reward text 6031, the amount 8031 and the
            // drop shadow 4210, the reverse of the coin and cash slots.
            itemElement.ChildWithTag(4209).SetIsVisible(true);
            itemElement.ChildWithTag(6031).SetIsVisible(false);
            itemElement.ChildWithTag(8031).SetIsVisible(false); //Reward Amount Value
            itemElement.ChildWithTag(4210).SetIsVisible(false);	//Drop Shadow Element

            CRenderElement IconElem = itemElement.ChildWithTag(4209);
            if(IconElem != null)
            {
                IconElem.UseLocalizedTexture(true);
            }

            SCSchemaManager.Instance.LoadGuideAnimationForElement(itemElement.m_Container, "guide/pop_up_anim", false);
            CRenderElement.UpdateElement(itemElement);
            // On the last slot, the OK control is enabled and mItemCount stays on that slot;
            // otherwise the index moves to the next slot.
            if(mItemCount==mMaxItemCount-1)
            {
                ShowButtons(true);
            }
            else
            {
                mItemCount++;
            }
        }

        /// <summary>
        /// Fills the next slot with the coin icon and the bonus from GetCoinValue, which
        /// CreditCoins computes again when the dialog is closed.
        /// </summary>
        public void ShowCoin()
        {
            bool maxItemIsOdd = (mMaxItemCount%2) == 1 ? true : false;
            CRenderElement itemElement = null; 
            if(maxItemIsOdd)
            {
                itemElement = renderElement.ChildWithTag(1051 + mItemCount);
            }
            else
            {
                itemElement = renderElement.ChildWithTag(1041 + mItemCount);
            }
            itemElement.SetIsVisible(true);
            CRenderElement unlockedItemElement = itemElement.ChildWithTag(4208);
            unlockedItemElement.RemoveAllChilds(false);
            unlockedItemElement.ClearGraphics();
                        
            List<string> graphics = new List<string>(); 
            graphics.Add("assets/images/ui_graphics/gameplay_scene/coin_icon.png");
            unlockedItemElement.SetGraphics(graphics);

            CTextImageElement valueText = itemElement.ChildWithTag<CTextImageElement>(8031, true);
            SCTextConfigManager.Instance().ApplyConfigToTextElement(valueText, "lvl_up_bonus");
            uint coinCount = GetCoinValue();
            valueText.SetText(coinCount.ToString());
       
            itemElement.ChildWithTag(6031).SetIsVisible(true);
            itemElement.ChildWithTag(4209).SetIsVisible(false);	//Harvest Icon Element
            itemElement.ChildWithTag(4210).SetIsVisible(false);	//Drop Shadow Element
            
            SCSchemaManager.Instance.LoadGuideAnimationForElement(itemElement.m_Container, "guide/pop_up_anim", false);
            CRenderElement.UpdateElement(itemElement);
            if(mItemCount==mMaxItemCount-1)
            {
                ShowButtons(true);
            }
            else
            {
                mItemCount++;
            }
        }

        /// <summary>
        /// Works like ShowCoin but uses the cash icon and the level's cash value; it also makes the
        /// 8031 amount text visible itself.
        /// </summary>
        public void ShowCash()
        {
            bool maxItemIsOdd = (mMaxItemCount%2) == 1 ? true : false;
            CRenderElement itemElement = null; 
            if(maxItemIsOdd)
            {
                itemElement = renderElement.ChildWithTag(1051 + mItemCount);
            }
            else
            {
                itemElement = renderElement.ChildWithTag(1041 + mItemCount);
            }
            itemElement.SetIsVisible(true);
            CRenderElement unlockedItemElement = itemElement.ChildWithTag(4208);
            unlockedItemElement.RemoveAllChilds(false);
            unlockedItemElement.ClearGraphics();
                        
            List<string> graphics = new List<string>(); 
            graphics.Add("assets/images/ui_graphics/gameplay_scene/cash_icon.png");
            unlockedItemElement.SetGraphics(graphics);

            CTextImageElement valueText = itemElement.ChildWithTag<CTextImageElement>(8031, true);
            valueText.renderElement.SetIsVisible(true);
            SCTextConfigManager.Instance().ApplyConfigToTextElement(valueText, "lvl_up_bonus");
            uint levelValue = SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
            int cashCount = (int)SCGameLevelConfigManager.Instance().GetDetailsOfLevel(levelValue).GetCashVal();
            valueText.SetText(cashCount.ToString());
       
            itemElement.ChildWithTag(6031).SetIsVisible(true);
            itemElement.ChildWithTag(4209).SetIsVisible(false);	//Harvest Icon Element
            itemElement.ChildWithTag(4210).SetIsVisible(false);	//Drop Shadow Element
            
            SCSchemaManager.Instance.LoadGuideAnimationForElement(itemElement.m_Container, "guide/pop_up_anim", false);
            CRenderElement.UpdateElement(itemElement);
            if(mItemCount==mMaxItemCount-1)
            {
                ShowButtons(true);
            }
            else
            {
                mItemCount++;
            }
        }

        /// <summary>
        /// True when GetCoinValue is positive, so at level 7 a player already holding at least the
        /// bonus gets no coin slot.
        /// </summary>
        private bool ShouldShowCoin()
        {
            bool show = false;
            uint coinValue = GetCoinValue();
            if(coinValue > 0)
            {
                show=true;
            }

            return show;
        }

        /// <summary>
        /// Returns the coin bonus configured for the current level. At level 7 it gives only what
        /// is missing: a bonus of 500 with 200 coins held gives 300, and with 600 held gives 0. The
        /// branch keeps the unsigned subtraction from underflowing.
        /// </summary>
        private uint GetCoinValue()
        {
            uint levelValue = SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
            uint coinVal = SCGameLevelConfigManager.Instance().GetDetailsOfLevel(levelValue).GetCoinsVal();
            uint totalCoins = (uint)SCUserDetailsManager.Instance.GetCoinsCount();

            if(levelValue == 7) // Show a subtracted value if chef level goes into hyper
            {
                if(totalCoins < coinVal)
                {
                    coinVal -= totalCoins;
                }
                else
                {
                    coinVal = 0;
                }
            }

            return coinVal;
        }

        /// <summary>
        /// True when the level's cash value, cast to int, is positive.
        /// </summary>
        private bool ShouldShowCash()
        {
            bool show = false;
            uint levelValue = SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
            int cashVal = (int)SCGameLevelConfigManager.Instance().GetDetailsOfLevel(levelValue).GetCashVal();
            if(cashVal > 0)
            {
                show=true;
            }
            
            return show;
        }

        /// <summary>
        /// Credits the coin bonus at close time, recomputed from the coin total at that moment. It
        /// sends a currency event, plays the sound and animates coins from the frame of slot 1053,
        /// the middle of the five-slot row. The return value says whether anything was credited,
        /// which decides the close delay.
        /// </summary>
        private bool CreditCoins()
        {
            bool add = false;
            int coins = (int)GetCoinValue();
            
            if(coins > 0)
            {
                SCEventManager.Instance.SendCurrencyGivenEvent("coins", coins);
                CRenderElement aniStartElem = renderElement.ChildWithTag(1053);
                SCUserInterfaceScene mUserInterfaceScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();
                SCAudioManager.SC_PLAY_SFX("sfx_coins_gain");
                SCUserDetailsManager.Instance.AddToCoinsCount(coins, false);
                mUserInterfaceScene.ShowCoinsCollectingAnimation(aniStartElem.GetFrame(), coins);
                add = true;
            }

            return add;
        }

        /// <summary>
        /// Credits the level's cash value in the same way, without a sound; returns whether cash
        /// was given.
        /// </summary>
        private bool CreditCash()
        {
            bool add = false;
            uint levelValue = SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
            int cashVal = (int)SCGameLevelConfigManager.Instance().GetDetailsOfLevel(levelValue).GetCashVal();
            
            if(cashVal > 0)
            {
                SCEventManager.Instance.SendCurrencyGivenEvent("cash", cashVal);
                SCUserDetailsManager.Instance.AddToCashCount(cashVal, false);
                CRenderElement aniStartElem = renderElement.ChildWithTag(1053);
                SCUserInterfaceScene mUserInterfaceScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();
                mUserInterfaceScene.ShowCashCollectingAnimation(aniStartElem.GetFrame(), cashVal);
                add = true;
            }

            return add;
        }

        /// <summary>
        /// Tops goodies up to the maximum limit: a limit of 10 with 7 generated adds 3. At or above
        /// the limit nothing is added and it returns false.
        /// </summary>
        private bool CreditGoodies()
        {
            bool add=false;

            int ActiveGoodies = 0;
            ActiveGoodies = SCUserDetailsManager.Instance.GetGeneratedGoodiesCount();
            int MaxGoodies =0;
            MaxGoodies = SCUserDetailsManager.Instance.GetMaxLimitOfGoodies(true);

            int difference = MaxGoodies - ActiveGoodies;

            if(difference>0)
			{
                SCUserDetailsManager.Instance.AddToGoodiesCount(difference, false);

                SCUserInterfaceScene mUserInterfaceScene=SCUserInterfaceManager.Instance().GetUserInterfaceScene();
                mUserInterfaceScene.ShowGoodiesCollectionAnimation(difference);

				add=true;
			}

            return add;
        }
        
        /// <summary>
        /// Comparison for List.Sort that puts higher entity priority first: a lower priority on the
        /// first entity returns 1 to place it after the second. Equal priorities return 0, and
        /// List.Sort is unstable, so their relative order is not kept.
        /// </summary>
        private int SCLevelUpSceneSort(uint entityId1, uint entityId2)
        {
            int aRetVal=0;//To maintain the normal order
            SCGameEntity entity1=SCGameEntityManager.Instance.GetGameEntity(entityId1);
            SCGameEntity entity2=SCGameEntityManager.Instance.GetGameEntity(entityId2);
            int Index1=SCGameEntityManager.Instance.GetEntityPriority(entity1.GetEntityType(),(int)entity1.GetEntitySubType());
            int Index2=SCGameEntityManager.Instance.GetEntityPriority(entity2.GetEntityType(),(int)entity2.GetEntitySubType());
            if(Index1<Index2)
                aRetVal=1;//To swap the order
            else if(Index1>Index2)
                aRetVal=-1;
            return aRetVal;
        }

        /// <summary>
        /// Tap handler of the OK control. The first call credits the rewards; if any was given, it
        /// saves user state and closes after 2 s so the collection animations can play, otherwise
        /// it closes at once. Every call, including repeats, sets the tapped flag.
        /// </summary>
        public void HideDialog(object inObject)
        {
            if(!mHandledClose)
            {
                // All three credits are stored in separate variables before the check, so each
                // runs; putting the calls inside the || condition would skip later credits once
                // one succeeded.
                bool coinsAdded = CreditCoins();
                bool cashAdded = CreditCash();
                bool goodiesAdded = CreditGoodies();
                mHandledClose = true;
                if(cashAdded || coinsAdded || goodiesAdded)
                {
                    renderElement.PerformSelectorAfterDelay(CloseDialog, 2.0f);
                    SCUserStateManager.Instance.SaveUserStateForPlayer(false,false);
                }
                else
                {
                    CloseDialog();
                }
            }

            SCUserDetailsManager.Instance.SetHasTappedLevelUpDialog(true);
        }

        /// <summary>
        /// Closes the dialog, refreshes the tile map for the new level and notifies the tutorial.
        /// The FB like dialog shows only if it was never shown, the current level equals the
        /// configured one and Facebook is enabled.
        /// </summary>
        public void CloseDialog()
        {           
            dialogScene.CloseDialog();
            //calling this function here so that the tutorial code (which checks if the level up dialog has been closed) in this function does not get called twice. Also to update the tile map scene
            GetTileMapScene().UpdateGameSceneOnEnteringNewLevel();
            SCTutorialManager.Instance().GetTutorialHandler().LevelUpCloseTappedCallback();
            uint level = SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
            if(SCUserDetailsManager.Instance.GetFBLikeDialogShowCount() == 0 && SCGameVariablesConfigManager.Instance().GetFbLikeLeve() == level && 
               SCGameStateManager.Instance.IsFacebookEnabled())
            {
                SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowFBLikeDialog();
            }
        }

        /// <summary>
        /// Walks from the current scene to SCMainScene to its tile map scene; each component must
        /// be present or the chained call throws.
        /// </summary>
        public SCTileMapScene GetTileMapScene()
        {
            return CSceneManager.Instance().CurrentScene().gameObject.GetComponent<SCMainScene>().GetTileMapScene().gameObject.GetComponent<SCTileMapScene>();
        }

        /// <summary>
        /// No button tags are handled; every tag falls through to the empty default.
        /// </summary>
        public void HandleButtonAction(int inButtonTag)
        {
            switch(inButtonTag)
            {
                default:
                {
                    break;
                }
            }
        }
    }
}
