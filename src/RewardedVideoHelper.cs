/*
 * Shows ConsoliAds rewarded videos and, when rewardUser is called, raises one static event chosen
 * by the reason saved at request time. watchVideoWithPurpose saves the reason in a static field
 * and advances a static index that cycles through ConsoliAds.Instance.sceneList. rewardUser reads
 * that saved reason, so it has to run after the request it belongs to. Other code subscribes to
 * the static events, and an event with no handlers is skipped.
 */
using UnityEngine;
public class RewardedVideoHelper : MonoBehaviour
{
        /// <summary>
        /// Numbering starts at 1, so the members are 1 to 8; callers pass them as plain ints.
        /// </summary>
        public enum RewardedVideoForReason
        {
               rewardCoins =1,
               rewardExtraTime,
               rewardHealth,
               ExtraGernades,
               ClearLevel,
               ReplayCurrentLevel,
               RespawnPlayer,
               DoublePlayerHealth
        }
        
        public delegate void RewardCoinsEvent();
        public delegate void RewardExtraTime();

        public delegate void RewardHealth();

        public delegate void ExtraGernades();

        public delegate void ClearLevel();

        public delegate void ReplayCurrentLevel();

        public delegate void RespawnPlayer();

        public delegate void DoublePlayerHealth();



         /// <summary>
         /// Static, so handlers stay attached across instances until they are removed.
         /// </summary>
         public static event RewardCoinsEvent onRewardCoinsEvent;
         public static event RewardExtraTime onRewardExtraTime;
         public static event RewardHealth onRewardHealth;
         public static event ExtraGernades onExtraGernades;
         public static event ClearLevel onClearLevel;
         public static event ReplayCurrentLevel onReplayCurrentLevel;
         public static event RespawnPlayer onRespawnPlayer;
         public static event DoublePlayerHealth onDoublePlayerHealth;

         /// <summary>
         /// Shared by every instance; if several requests come before a reward, the last one's
         /// reason is used.
         /// </summary>
         public static int reason=(int)RewardedVideoForReason.rewardCoins;
         /// <summary>
         /// ConsoliAds index for the next rewarded video; starts at 0.
         /// </summary>
         static int rewardedVideoAd;

            


        /// <summary>
        /// Example: with a sceneList of length 3, calls in a row use indices 0, 1, 2, then 0 again.
        /// The index moves on even when no ad was available, so the next call tries a different
        /// index.
        /// </summary>
        public void watchVideoWithPurpose(int ReasonForWatchVideoByIndex)
        {
                  reason=ReasonForWatchVideoByIndex;
                  Debug.Log("rewarded video ad count "+rewardedVideoAd);
                  if (ConsoliAds.Instance.IsRewardedVideoAvailable(rewardedVideoAd))
                  {
                          ConsoliAds.Instance.ShowRewardedVideo(rewardedVideoAd);
                  }
                  else
                  {  
                          Debug.Log("no ad avaible ");
                  }

                  rewardedVideoAd++;
                  if(rewardedVideoAd>= ConsoliAds.Instance.sceneList.Length)
                           rewardedVideoAd=0;
              
        }
    public  void rewardUser()
     {

               // A reason outside 1 to 8 reaches the default branch and raises nothing.
               switch (reason)
               {
                     case (int)RewardedVideoForReason.rewardCoins :
                     Debug.Log("Reward coins to user ");
                     // Each null check skips the call when no handler is attached, because raising
                     // an empty event would throw.
                     if(onRewardCoinsEvent!=null)
                              onRewardCoinsEvent();
                     break;
                     case (int)RewardedVideoForReason.rewardExtraTime :
                     Debug.Log("Reward extra time  to user ");
                     if(onRewardExtraTime!=null)
                              onRewardExtraTime();
                     break;
                     case (int)RewardedVideoForReason.rewardHealth :
                     Debug.Log("Reward extra health to user ");
                     if(onRewardHealth!=null)
                              onRewardHealth();
                     break;
                     case (int)RewardedVideoForReason.ExtraGernades :
                     Debug.Log("Reward extra gernades to user ");
                     if(onExtraGernades!=null)
                              onExtraGernades();
                     break;
                     case (int)RewardedVideoForReason.ClearLevel :
                     Debug.Log("skip current level and unlock next level ");
                     if(onClearLevel!=null)
                              onClearLevel();
                     break;
                     case (int)RewardedVideoForReason.ReplayCurrentLevel :
                     Debug.Log("replay this level ");
                     if(onReplayCurrentLevel!=null)
                              onReplayCurrentLevel();
                     break;
                     case (int)RewardedVideoForReason.RespawnPlayer :
                     Debug.Log("respawn player to last check point ");
                     if(onRespawnPlayer!=null)
                              onRespawnPlayer();
                     break;
                     case (int)RewardedVideoForReason.DoublePlayerHealth :
                     Debug.Log("doubled the player health ");
                     if(onDoublePlayerHealth!=null)
                              onDoublePlayerHealth();
                     break;
                     
                     
                     default:
                     Debug.Log("Please select the number within range ");
                     break;
               }
       }
}
