/*
 * Serializable pair of a goal item image and an info panel, assigned in the Unity Inspector.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace StarChef
{
    [Serializable]
    public struct RevChefChallengeComingSoonSceneTag
    {
        public Image mGoalItemImage;
        public StorageItemInfoPanel mInfoPanel;
    }
}
