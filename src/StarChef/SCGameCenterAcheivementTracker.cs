using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.SocialPlatforms.GameCenter;
using System.Collections.Generic;

namespace StarChef
{
    /// <summary>
    /// Keeps achievement progress in the user details and reports it to Social, the platform's
    /// achievement service.
    /// </summary>
    internal class SCGameCenterAcheivementTracker
    {
        private static readonly SCGameCenterAcheivementTracker instance = new SCGameCenterAcheivementTracker();

        /// <summary>
        /// Platform IDs known to be complete, so they are not reported again.
        /// </summary>
        List<string> mCompletedAcheivementIds;

        private SCGameCenterAcheivementTracker()
        {
            mCompletedAcheivementIds = new List<string>();
        }

        public static SCGameCenterAcheivementTracker Instance
        {
            get
            {
                return instance;
            }
        }

        ~SCGameCenterAcheivementTracker()
        {
        }

        /// <summary>
        /// Adds inCount to the stored progress; zero or negative counts are ignored.
        /// </summary>
        public void PostAchievementWithIdentifier(string inId, long inCount)
        {

            if (inCount > 0)
            {
                // Check if we already have 
                SCUserAchievementInfo lUserAchievementInfo = SCUserDetailsManager.Instance.GetUserAchievementInfoWithId(inId);
                SCAchievementInfo lAchievementInfo = SCGameCenterConfig.Instance.GetAchievementInfoWithId(inId);

                if (lUserAchievementInfo != null && lAchievementInfo != null)
                {
                    bool lIsCompleted = lUserAchievementInfo.IsCompleted();
                    if (!lIsCompleted)
                    {
                        // The sum is cast to int, so a count past the int range wraps around.
                        lUserAchievementInfo.SetValue((int)(lUserAchievementInfo.GetValue() + inCount));
                        if (lUserAchievementInfo.IsCompleted())
                        {
                            SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowGameCenterAchievementUI(inId);

                            // Outside the main scene the level number comes from the user level
                            // instead of the current level.
                            int lLevelNumber = (int)SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
                            if (SCUserSceneManager.Instance().GetCurrentUserScene() != SCUserSceneTag.eSCUserSceneSelf)
                                lLevelNumber = (int)SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();

                            SCEventManager.Instance.SendAchievementCompleteEvent(lAchievementInfo.GetId(), lLevelNumber);
                        }
                    }

                    // Reported even when already completed; ShouldSubmitAchievement filters out
                    // repeats.
                    UpdateAchievement(inId);

                }
            }
        }

        public void PostAllAchievements()
        {
            if ((SCGameCenterConfig.Instance.IsGameCenterEnabledInOurServer() == true && Social.localUser.authenticated == true))
            {
                List<SCUserAchievementInfo> lUserAchievementInfos = SCUserDetailsManager.Instance.GetUserAchievementInfos();

                foreach (SCUserAchievementInfo lUserAchievementInfo in lUserAchievementInfos)
                {
                    UpdateAchievement(lUserAchievementInfo.GetId());
                }
            }
        }

        public void UpdateAchievement(string inId)
        {
            if (SCGameCenterConfig.Instance.IsGameCenterEnabledInOurServer() == true && Social.localUser.authenticated == true)
            {
                // Check if we already have 
                SCUserAchievementInfo lUserAchievementInfo = SCUserDetailsManager.Instance.GetUserAchievementInfoWithId(inId);
                SCAchievementInfo lAchievementInfo = SCGameCenterConfig.Instance.GetAchievementInfoWithId(inId);

                if (lUserAchievementInfo != null && lAchievementInfo != null)
                {
                    // Progress is capped at the maximum. Example: value 7 with max 5 gives 100%,
                    // and value 2 with max 5 gives 40%. A max of zero or a completed achievement
                    // reports 100%.
                    int lCompletedCount = lUserAchievementInfo.GetValue() < lAchievementInfo.GetMaxCount() ? lUserAchievementInfo.GetValue() : lAchievementInfo.GetMaxCount();
                    double lPercent = 100.0;
                    if (lAchievementInfo.GetMaxCount() > 0 && !lUserAchievementInfo.IsCompleted())
                    {
                        lPercent = lCompletedCount * 100.0 / lAchievementInfo.GetMaxCount();
                        if (lPercent > 100.0)
                            lPercent = 100.0;
                    }

                    if (ShouldSubmitAchievement(inId, lPercent))
                    {
                        SubmitAchievement(inId, lPercent);
                    }
                }
            }
        }

        /// <summary>
        /// Returns false when the mapped ID is cached as complete. LoadAchievements fills the cache
        /// asynchronously, so the check after it may only help later calls.
        /// </summary>
        public bool ShouldSubmitAchievement(string inId, double inPercent)
        {
            bool lSubmit = false;

            if (Social.Active.localUser.authenticated == true)
            {
                string lIdForSubmission = inId;
                lIdForSubmission = SCAchievementIDFetcher.Instance.GetGameCenterAchievementID(inId);
                lSubmit = true;
                if (mCompletedAcheivementIds.Contains(lIdForSubmission))
                {
                    lSubmit = false;
                }
                else
                {
                    // Load all Player achievements
                    Social.LoadAchievements(delegate(IAchievement[] allAchievements)
                    {
                        if (allAchievements != null && allAchievements.Length > 0)
                        {
                            foreach ( IAchievement lachievement in allAchievements )
                            {
                                if (lachievement != null)
                                {
                                    // Any loaded achievement that is completed is cached by its
                                    // own ID.
                                    if (lachievement.completed == true)
                                    {
                                        if (mCompletedAcheivementIds != null && !mCompletedAcheivementIds.Contains(lachievement.id))
                                        {
                                            mCompletedAcheivementIds.Add(lachievement.id);
                                        }
                                    }
                                }
                            }
                        }
                    });

                    if (mCompletedAcheivementIds.Contains(lIdForSubmission))
                    {
                        lSubmit = false;
                    }
                }



            }

            return lSubmit;
        }

        /// <summary>
        /// The game ID is mapped to the platform ID before reporting; the result of the report is
        /// ignored.
        /// </summary>
        public void SubmitAchievement(string inId, double inPercent)
        {
            if (Social.Active.localUser.authenticated == true)
            {
                string lIdForSubmission = inId;
                lIdForSubmission = SCAchievementIDFetcher.Instance.GetGameCenterAchievementID(inId);
                Social.ReportProgress(lIdForSubmission, inPercent, delegate(bool status)
                {
                });
            }
        }

        public void CheckForCompletedAchievements()
        {
            // Throws if either achievement has no user record, since IsCompleted is called on the
            // lookup result directly.
            if (SCUserDetailsManager.Instance.GetUserAchievementInfoWithId(SCGameCenterHeader.kGCStarBorn).IsCompleted() == false)
            {

                if (SCUserDetailsManager.Instance.GetStarRating() >= 1)
                {
                    PostAchievementWithIdentifier(SCGameCenterHeader.kGCStarBorn, 1);
                }
            }
            if (SCUserDetailsManager.Instance.GetUserAchievementInfoWithId(SCGameCenterHeader.kGCChefInitiate).IsCompleted() == false)
            {
                // Reaching the login level or completing tutorial step 93 both count for this
                // achievement.
                if (SCUserDetailsManager.Instance.GetCurrentUserLevelNumber() >= SCDefaults.SC_GAME_CENTER_LOGIN_LEVEL || SCTutorialManager.Instance().IsTutorialStepCompleted(93u))
                {
                    PostAchievementWithIdentifier(SCGameCenterHeader.kGCChefInitiate, 1);
                }
            }


        }
    }
}
