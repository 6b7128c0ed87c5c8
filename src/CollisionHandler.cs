/*
 * Resolves punch contacts between the two boxers when trigger colliders touch. On each trigger
 * entry it reads the base-layer animator state of both the player and the AI through their
 * singletons. An AI hand meeting the player head during an AI attack is either absorbed by a held
 * block or damages the player according to the AI's punch type. A player hand meeting the AI head
 * during a player attack damages the AI according to the player's punch. Each landed hit spawns a
 * blood splash, plays sounds, updates HUD text and reward tallies, and either subtracts health or
 * calls a knockout when health is already 5 or less.
 */
using UnityEngine;

public class CollisionHandler : MonoBehaviour
{

    /// <summary>
    /// Snapshots of animator layer 0, refreshed at the start of every trigger entry; only their
    /// Attacking tag is tested.
    /// </summary>
    AnimatorStateInfo Anim_Info_Player;
    AnimatorStateInfo Anim_Info_AI;

    /// <summary>
    /// Static, so one tally is shared by every CollisionHandler. It is incremented once for each
    /// player hit that damages without knocking out, and reset to 1 in OnEnable.
    /// </summary>
    public static int PlayerHitVal = 1;
    /// <summary>
    /// Static tally of AI hits on the player, counted and reset the same way as PlayerHitVal.
    /// </summary>
    public static int AIHitval = 1;
    /// <summary>
    /// Per-instance count of AI hits absorbed by the block. Trace from 0 with BlockPressed held:
    /// hit one gives 1, hit two gives 2, hit three sees 2, resets to 0, clears BlockPressed, then
    /// counts up to 1. So one press absorbs three hits, and the counter carries 1 into the next
    /// press.
    /// </summary>
    int blockcount = 0;


    /// <summary>
    /// Because the tallies are static, enabling any one handler resets them for all handlers.
    /// </summary>
    private void OnEnable()
    {
        PlayerHitVal = 1;
        AIHitval = 1;
    }

    /// <summary>
    /// Unity calls this when another collider enters this object's trigger. Each tag test accepts
    /// both orders, so the same logic works whether this script sits on a hand or on a head. The AI
    /// and player sections are separate ifs, so one entry can run both when both animators are in
    /// Attacking states.
    /// </summary>
    void OnTriggerEnter(Collider coll)
    {

        // Needs BoxerControls.Instance and AIBoxer.Instance to exist before any contact happens.
        Anim_Info_Player = BoxerControls.Instance.BoxerAnimController.GetCurrentAnimatorStateInfo(0);

        Anim_Info_AI = AIBoxer.Instance.AI_AnimController.GetCurrentAnimatorStateInfo(0);

        // The AI side only counts while the AI animator is in a state tagged Attacking, so a hand
        // resting against the head does no damage.
        if (Anim_Info_AI.IsTag("Attacking"))
        {
            if ((gameObject.tag == "AI_Hand" && coll.gameObject.tag == "Player_Head" )||
               (gameObject.tag == "Player_Head" && coll.gameObject.tag == "AI_Hand"))
            {
              


                // A held block absorbs the hit completely: no health loss, blood, sound or reward
                // update. Only the flinch animation plays.
                if (UI_Handler.Instance.BlockPressed)
                {

                    // Checked before the increment, so the third absorbed hit still counts as
                    // blocked even as it releases the block.
                    if (blockcount >= 2)
                    {
                        blockcount = 0;
                        UI_Handler.Instance.BlockPressed = false;
                    }

                    // The flinch is triggered only while the round is live, so a blocked contact
                    // during a pause, KO or round break does not animate.
                    if (GameManager.Instance.Game_State == GameManager.GameStates.Is_Playing)
                    {
                        BoxerControls.Instance.BoxerAnimController.SetTrigger("Hurt_Cross");
                    }

                    blockcount++;

                }


                else if (AIBoxer.Instance.AI_AnimController.GetInteger("AI_State") == 1)
                {

                    // The AI's punch type comes from its AI_State animator integer. State 1 plays
                    // Hurt_Cross on the player and deals AI_PunchPower minus 2. Values other than
                    // 1 to 4, such as the 0 set at round start, resolve nothing.
                    GameObject blood = Instantiate (GameManager.Instance.Blood_Splash,
                        coll.transform.position, Quaternion.identity) as GameObject;

                    // The KO test comes before any subtraction, so a hit on health 5 or less
                    // knocks out without dealing damage. Health 6 hit by power 10 drops to -4, and
                    // the next landed hit calls CallKO.
                    if (BoxerControls.Instance.Player_Health <= 5)
                    {
                        BoxerControls.Instance.CallKO();
                    }

                    else
                    {
                        BoxerControls.Instance.BoxerAnimController.SetTrigger("Hurt_Cross");
                        // With AI_PunchPower 10 the player loses 8.
                        BoxerControls.Instance.Player_Health -= (AIBoxer.Instance.AI_PunchPower - 2);
                        // A static value, set to 0.4 by every damaging AI hit.
                        BleedBehavior.BloodAmount = 0.4f;

                        HUDRoundAnimation.Instance.AIHitTextAnimation();

                        RewardManager.staticScript.HitsTaken();
                        AIHitval += 1;
                    }


                    // Both sounds play on the KO path as well as the damage path.
                    Audio_Manager.Instance.Punch_Land();
                    Audio_Manager.Instance.HurtSoundPlayer();
                }

                else if (AIBoxer.Instance.AI_AnimController.GetInteger("AI_State") == 2)
                {
                    // State 2 is the uppercut: Hurt_Uppercut at full AI_PunchPower.
                    GameObject blood = Instantiate (GameManager.Instance.Blood_Splash,
                        coll.transform.position, Quaternion.identity) as GameObject;


                    if (BoxerControls.Instance.Player_Health <= 5)
                    {
                        BoxerControls.Instance.CallKO();
                    }

                    else
                    {
                        BoxerControls.Instance.BoxerAnimController.SetTrigger("Hurt_Uppercut");
                        BoxerControls.Instance.Player_Health -= AIBoxer.Instance.AI_PunchPower;
                        BleedBehavior.BloodAmount = 0.4f;
                        HUDRoundAnimation.Instance.AIHitTextAnimation();
                        RewardManager.staticScript.HitsTaken();
                        AIHitval += 1;
                    }


                    Audio_Manager.Instance.Punch_Land();
                    Audio_Manager.Instance.HurtSoundPlayer();
                }

                else if (AIBoxer.Instance.AI_AnimController.GetInteger("AI_State") == 3)
                {
                    // State 3 is the hook: Hurt_Hook at full AI_PunchPower.
                    GameObject blood = Instantiate (GameManager.Instance.Blood_Splash,
                      coll.transform.position, Quaternion.identity) as GameObject;


                    if (BoxerControls.Instance.Player_Health <= 5)
                    {
                        BoxerControls.Instance.CallKO();
                    }

                    else
                    {
                        BoxerControls.Instance.BoxerAnimController.SetTrigger("Hurt_Hook");
                        BoxerControls.Instance.Player_Health -= AIBoxer.Instance.AI_PunchPower;
                        BleedBehavior.BloodAmount = 0.4f;
                        HUDRoundAnimation.Instance.AIHitTextAnimation();
                        RewardManager.staticScript.HitsTaken();
                        AIHitval += 1;
                    }


                    Audio_Manager.Instance.Punch_Land();
                    Audio_Manager.Instance.HurtSoundPlayer();
                }

                else if (AIBoxer.Instance.AI_AnimController.GetInteger("AI_State") == 4)
                {
                    // State 4 is the jab: Hurt_Jab at AI_PunchPower minus 2, the same reduction as
                    // the cross.
                    GameObject blood = Instantiate (GameManager.Instance.Blood_Splash,
                                                         coll.transform.position, Quaternion.identity) as GameObject;


                    if (BoxerControls.Instance.Player_Health <= 5)
                    {
                        BoxerControls.Instance.CallKO();
                    }

                    else
                    {

                        BoxerControls.Instance.BoxerAnimController.SetTrigger("Hurt_Jab");
                        BoxerControls.Instance.Player_Health -= AIBoxer.Instance.AI_PunchPower - 2;
                        BleedBehavior.BloodAmount = 0.4f;
                        HUDRoundAnimation.Instance.AIHitTextAnimation();
                        RewardManager.staticScript.HitsTaken();
                        AIHitval += 1;
                    }
                    Audio_Manager.Instance.Punch_Land();
                    Audio_Manager.Instance.HurtSoundPlayer();
                }




            }

            // Runs after any trigger entry made during an AI attack, even when the tags did not
            // match. Health on a 0 to 100 scale maps to a fill of 0 to 1, so 72 gives 0.72. The
            // float literal keeps the result fractional.
            UI_Handler.Instance.Player_HealthBar.fillAmount = BoxerControls.Instance.Player_Health / 100f;

        }


        // The player side mirrors the AI side, but it has no block branch and uses the player's
        // action state instead of an animator integer.
        if (Anim_Info_Player.IsTag("Attacking"))
        {
            if ((gameObject.tag == "Player_Hand" && coll.gameObject.tag == "AI_Head") ||
                (gameObject.tag == "AI_Head" && coll.gameObject.tag == "Player_Hand"))
            {
        
                // Jab and cross deal Player_PunchPower minus 2. Hooks, uppercuts and overheads
                // deal full power. Any other Player_State lands nothing, even while the player
                // animator is Attacking.
                if (BoxerControls.Instance.Player_State == BoxerControls.PlayerAction.Jab)
                {
                    GameObject blood = Instantiate (GameManager.Instance.Blood_Splash,
                                                         coll.transform.position, Quaternion.identity) as GameObject;


                    if (AIBoxer.Instance.AI_Health <= 5)
                    {
                        AIBoxer.Instance.CallKO();
                    }

                    else
                    {
                        AIBoxer.Instance.AI_AnimController.SetTrigger("Hurt_Jab");
                        AIBoxer.Instance.AI_Health -= BoxerControls.Instance.Player_PunchPower - 2;
                        HUDRoundAnimation.Instance.PlayerHitTextAnimation();
                        RewardManager.staticScript.HitsGiven();
                        // The cash reward is keyed by punch category, and HitsGiven adds to the
                        // landed-punch count.
                        RewardManager.staticScript.CashRewardOnSuccessPunch(ePunch_STATE.JAB);
                        PlayerHitVal += 1;
                    }

                    Audio_Manager.Instance.Punch_Land();
                    Audio_Manager.Instance.HurtSoundAI();
                }

                else if (BoxerControls.Instance.Player_State == BoxerControls.PlayerAction.Cross)
                {
                    GameObject blood = Instantiate (GameManager.Instance.Blood_Splash,
                                                         coll.transform.position, Quaternion.identity) as GameObject;

                    if (AIBoxer.Instance.AI_Health <= 5)
                    {
                        AIBoxer.Instance.CallKO();
                    }

                    else
                    {
                        AIBoxer.Instance.AI_AnimController.SetTrigger("Hurt_Cross");
                        AIBoxer.Instance.AI_Health -= BoxerControls.Instance.Player_PunchPower - 2;
                        HUDRoundAnimation.Instance.PlayerHitTextAnimation();
                        RewardManager.staticScript.HitsGiven();
                        // The cross is rewarded under the JAB category.
                        RewardManager.staticScript.CashRewardOnSuccessPunch(ePunch_STATE.JAB);
                        PlayerHitVal += 1;
                    }


                    Audio_Manager.Instance.Punch_Land();
                    Audio_Manager.Instance.HurtSoundAI();
                }

                else if (BoxerControls.Instance.Player_State == BoxerControls.PlayerAction.Hook)
                {
                    GameObject blood = Instantiate (GameManager.Instance.Blood_Splash,
                                                        coll.transform.position, Quaternion.identity) as GameObject;


                    if (AIBoxer.Instance.AI_Health <= 5)
                    {
                        AIBoxer.Instance.CallKO();
                    }

                    else
                    {

                        AIBoxer.Instance.AI_AnimController.SetTrigger("Hurt_Hook");
                        // Full power: with Player_PunchPower 10, a hook takes 10 from AI_Health,
                        // where a jab would take 8.
                        AIBoxer.Instance.AI_Health -= BoxerControls.Instance.Player_PunchPower;
                        HUDRoundAnimation.Instance.PlayerHitTextAnimation();
                        RewardManager.staticScript.HitsGiven();
                        RewardManager.staticScript.CashRewardOnSuccessPunch(ePunch_STATE.HOOK);
                        PlayerHitVal += 1;
                    }


                    Audio_Manager.Instance.Punch_Land();
                    Audio_Manager.Instance.HurtSoundAI();

                }
                else if (BoxerControls.Instance.Player_State == BoxerControls.PlayerAction.Left_Hook)
                {

                    GameObject blood = Instantiate (GameManager.Instance.Blood_Splash,
                                                        coll.transform.position, Quaternion.identity) as GameObject;

                    if (AIBoxer.Instance.AI_Health <= 5)
                    {
                        AIBoxer.Instance.CallKO();
                    }

                    else
                    {

                        // The left hook has its own hurt animation but shares the HOOK reward
                        // category.
                        AIBoxer.Instance.AI_AnimController.SetTrigger("Hurt_hook_Left");
                        AIBoxer.Instance.AI_Health -= BoxerControls.Instance.Player_PunchPower;
                        HUDRoundAnimation.Instance.PlayerHitTextAnimation();
                        RewardManager.staticScript.HitsGiven();
                         RewardManager.staticScript.CashRewardOnSuccessPunch(ePunch_STATE.HOOK);
                        PlayerHitVal += 1;
                    }


                    Audio_Manager.Instance.Punch_Land();
                    Audio_Manager.Instance.HurtSoundAI();
                }

                else if (BoxerControls.Instance.Player_State == BoxerControls.PlayerAction.Uppercut ||
                         BoxerControls.Instance.Player_State == BoxerControls.PlayerAction.Uppercut_Left)
                {
                    // Left and right uppercuts share one branch, one animation and the UPPERCUT
                    // reward.
                    GameObject blood = Instantiate (GameManager.Instance.Blood_Splash,
                       coll.transform.position, Quaternion.identity) as GameObject;

                    if (AIBoxer.Instance.AI_Health <= 5)
                    {
                        AIBoxer.Instance.CallKO();
                    }

                    else
                    {

                        AIBoxer.Instance.AI_AnimController.SetTrigger("Hurt_Uppercut");
                        AIBoxer.Instance.AI_Health -= BoxerControls.Instance.Player_PunchPower;
                        HUDRoundAnimation.Instance.PlayerHitTextAnimation();
                        RewardManager.staticScript.HitsGiven();
                        RewardManager.staticScript.CashRewardOnSuccessPunch(ePunch_STATE.UPPERCUT);
                        PlayerHitVal += 1;
                    }
                    Audio_Manager.Instance.Punch_Land();
                    Audio_Manager.Instance.HurtSoundAI();

                }
                else if (BoxerControls.Instance.Player_State == BoxerControls.PlayerAction.Overhead ||
                         BoxerControls.Instance.Player_State == BoxerControls.PlayerAction.Overhead_Left)
                {
                    // Left and right overheads share one branch. The AI's hurt trigger here is
                    // named Hurt_Overhand.
                    GameObject blood = Instantiate (GameManager.Instance.Blood_Splash,
                       coll.transform.position, Quaternion.identity) as GameObject;

                    if (AIBoxer.Instance.AI_Health <= 5)
                    {
                        AIBoxer.Instance.CallKO();
                    }

                    else
                    { 
                        AIBoxer.Instance.AI_AnimController.SetTrigger("Hurt_Overhand");
                        AIBoxer.Instance.AI_Health -= BoxerControls.Instance.Player_PunchPower;
                        HUDRoundAnimation.Instance.PlayerHitTextAnimation();
                        RewardManager.staticScript.HitsGiven();
                        RewardManager.staticScript.CashRewardOnSuccessPunch(ePunch_STATE.OVERHEAD) ;
                        PlayerHitVal += 1;
                    }


                    Audio_Manager.Instance.Punch_Land();
                    Audio_Manager.Instance.HurtSoundAI();

                }

            }

            // Like the player bar, this is redrawn after any trigger entry made during a player
            // attack.
            UI_Handler.Instance.AI_HealthBar.fillAmount = AIBoxer.Instance.AI_Health / 100f;
        }
    }

}
