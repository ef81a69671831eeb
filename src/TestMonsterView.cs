/*
 * Runs an in-game test viewer for monster model animations. OnGUI draws buttons and text fields
 * and stores each button's result in a bool field; Update reads those fields, performs the
 * matching action, then advances whichever motion sequence is active. Two phase-driven state
 * machines share the phase field: PlaySequentialMotion steps an attack through its _b, optional
 * _b_lp loop, _c, optional _c_lp loop and _d clips, while PlayTriMotion steps a condition through
 * _a, a repeating _b_lp and _c. The isAttack flag chooses which machine runs, phase 10 matches
 * neither, and once CurrentState stops animating Update falls back to a looping idle cross-fade.
 * ChangeMotion and ChangeMotionCrossFade_test set CurrentState, which IsAnimating reads to decide
 * when a step has finished.
 */
using System;
using Rpg.Battle.Data;
using UnityEngine;
using System.Collections.Generic;
using Simulation;
using System.Diagnostics;

public class TestMonsterView : MonoBehaviour
{
    Transform[] bones;
    OrderAttackData orderAttack;
    SimJsonMonsterOptionData option;
    EffectTrigger effectTrigger;
    /// <summary>
    /// Shared step counter for both sequences: 0 to 5 are attack steps and 0 to 3 are condition
    /// steps. Values 6 and 10 match no case in either switch, so both return false and Update drops
    /// to the idle fallback.
    /// </summary>
    int phase;
    /// <summary>
    /// Counts completed plays of the current _b_lp or _c_lp loop clip; it is reset to 0 whenever a
    /// loop begins.
    /// </summary>
    int loopCount;
    /// <summary>
    /// Base clip name for PlayTriMotion, set by the Stun, Struggle, Down and Sleep buttons. It is
    /// null until one is pressed, so the start-up pass builds names such as "_a".
    /// </summary>
    string nowCondition;
    /// <summary>
    /// When non-empty, this is prepended to every name passed to ChangeMotion and
    /// ChangeMotionCrossFade_test before the state lookup.
    /// </summary>
    string anim_prefix;
    SimJsonMonsterActionParamData actionParam;
    /// <summary>
    /// Index of the selected monster. ChooseMonByNum sets it from a position in
    /// MonsterData.Instance.profiles, and Jump and the model buttons change it directly.
    /// </summary>
    int selectMonsterBaseDataNumber;
    GameObject go;
    Animation anim;
    /// <summary>
    /// Button flags hold what GUILayout.Button or GUI.Button returned in OnGUI; Update reads them
    /// and runs the matching action.
    /// </summary>
    bool NextMotionBtn, PrevMotionBtn;
    bool B_NextMotionBtn, B_PrevMotionBtn;
    bool NextModel, PrevModel;
    bool StunMotionBtn, StruggleMotionBtn	;
    bool DownMotionBtn, SleepMotionBtn;
    bool DamageMotionBtn, AngryMotionBtn,DeadMotionBtn;
    bool StopConditionBtn;
    /// <summary>
    /// Selects the sequence Update drives: true runs PlaySequentialMotion, false runs
    /// PlayTriMotion.
    /// </summary>
    bool isAttack = false;
    /// <summary>
    /// While true, PlayTriMotion keeps replaying the _b_lp clip; StopCondition clears it.
    /// </summary>
    bool isLoop;
    string selectId;
    bool JumpButton;
    float outlinesizeNum;
    /// <summary>
    /// Text of the outline-width field; it is parsed into outlinesizeNum only when
    /// changeOutlineSize is pressed.
    /// </summary>
    string outlineSize;
    bool changeOutlineSize;
    string monId;
    bool monIdChangeBtn;
    bool UIswitch;
    /// <summary>
    /// Position in mList of the last action chosen by Next or Prev; -1 means the next Next call
    /// reads entry 0.
    /// </summary>
    int selectActionCnt = -1;
    /// <summary>
    /// IDs from 1 to 99 for which orderAttack returned action data, in ascending order; filled by
    /// CheckListMotions.
    /// </summary>
    List<int> mList = new List<int>();
    /// <summary>
    /// State names of the model's Animation component, stepped through by the BaseNext and BasePrev
    /// buttons.
    /// </summary>
    List<string> anim_list = new List<string>();
    int animCnt;
    float speedNum;
    /// <summary>
    /// Text of the motion-speed field; it is parsed into speedNum only when changeSpeed is pressed.
    /// </summary>
    string speedStr;
    bool changeSpeed;
    string animationName;
	
	/// <summary>
	/// True while a state set through ChangeMotion or the cross-fade helper is enabled and its time
	/// is still below its clip length. The sequences advance a step only once this turns false.
	/// </summary>
	private bool IsAnimating
	{
        get { return CurrentState != null && CurrentState.enabled && CurrentState.time < CurrentState.length; }
	}

    public AnimationState CurrentState { get; protected set; }

    void Start()
    {
        // Initial monster index 43; selectId gets the same number so the Jump field starts in step
        // with it.
        selectMonsterBaseDataNumber = 43;
        outlineSize = "0.02";
        speedStr = "1.0";
        selectId = selectMonsterBaseDataNumber.ToString();
        monId = "068";
        UIswitch = true;
    }

	void Update()
	{
        // Button actions run before the sequence step in the same Update, so a motion started by a
        // button is the one the sequences then check.
        if (JumpButton)
        {
            Jump();
        }
        if (changeOutlineSize) updateOutLine();
        if (changeSpeed) updateMotionSpeed();

        if (monIdChangeBtn)
        {
            ChooseMonByNum();
        }

        if (NextMotionBtn) Next();
        if (PrevMotionBtn) Prev();
        if (B_NextMotionBtn) B_Next();
        if (B_PrevMotionBtn) B_Prev();
        if (NextModel) ChangeNextModel();
        if (PrevModel) ChangePrevModel();
        if (StunMotionBtn) Stun();
        if (StruggleMotionBtn) Struggle();
        if (DownMotionBtn) Down();
        if (SleepMotionBtn) Sleep();
        if (DamageMotionBtn) Damage();
        if (AngryMotionBtn) Angry();
        if (DeadMotionBtn) Dead();
        if (StopConditionBtn) StopCondition();

        if (isAttack)
        {
            // While the attack sequence still has steps pending, skip the idle fallback.
            if (PlaySequentialMotion()) { return; }
        }
        else
        {
            // A true result leaves Update to the IsAnimating check. False means the condition
            // sequence has finished, so control moves to phase 10 with isAttack set, where neither
            // sequence acts.
            if (PlayTriMotion(nowCondition, isLoop))
            {
            }
            else { isAttack = true; phase = 10; }
        }

        // Reached when no sequence holds control. Once the current state has finished, this
        // cross-fades into a looping idle over 0.15 s at normal speed.
        if (IsAnimating) { return; }
        ChangeMotionCrossFade_test("idle", 1.0f, 0.15f, WrapMode.Loop);

	}

    /// <summary>
    /// With Conditional, calls to this method are compiled only when UNITY_EDITOR is defined;
    /// elsewhere the call sites are dropped.
    /// </summary>
    [Conditional("UNITY_EDITOR")]
    void ChangeModel()
    {
        updateOutLine();
        // Reset to -1 so the first Next after a model change reads mList entry 0.
        selectActionCnt = -1;
        CheckListMotions();
        GetAnimationList();
    }

    void ChooseMonByNum()
    {
        // Destroys the current model object at once rather than at the end of the frame.
        DestroyImmediate(go);
        // Picks the first profile whose model text contains monId anywhere; for "068", any model
        // string containing those three characters matches. With no match the index stays as it
        // was. An empty monId matches the first profile, because IndexOf of an empty string
        // returns 0.
        for (int i = 0; i < MonsterData.Instance.profiles.Length; i++)
        {
            string monInfo = MonsterData.Instance.profiles[i].option.model.ToString();
            if (monInfo.IndexOf(monId) >= 0)
            {
                selectMonsterBaseDataNumber = i;
                break;
            }
            continue;
        }
    }

    void updateOutLine()
    {
        // float.Parse throws on text that is not a number and uses the current culture's decimal
        // separator.
        outlinesizeNum = float.Parse(outlineSize);
        // The true argument includes inactive children. Reading Renderer.material gives each
        // renderer its own material instance, so the width changes per object rather than on the
        // shared asset.
        Renderer [] renderers = go.GetComponentsInChildren<Renderer>(true);
        foreach (Renderer one in renderers)
        {
            one.material.SetFloat("_OutlineWidth", outlinesizeNum);
        }

    }

    void updateMotionSpeed()
    {
        // Parsed before the null check, so unparsable text throws even when no model is loaded.
        speedNum = float.Parse(speedStr);
        if (go == null)
        {
            return;
        }
        Animation anim = go.GetComponent<Animation>();
        // Applies the speed to every state. ChangeMotion later overwrites the speed of any state
        // it plays, while the cross-fade helper leaves the speed as it is.
        foreach (AnimationState state in anim)
        {
            state.speed = speedNum;
        }
    }

    void OnGUI()
    {
        float width = Screen.width;
        float height = Screen.height;
        if (UIswitch)
        {
            // Right-hand column: a 100-pixel-wide area against the right screen edge holding the
            // motion and model buttons.
            GUILayout.BeginArea(new Rect(width - 100.0f, 0.0f, 100, 1000));

            NextMotionBtn = GUILayout.Button("Next", GUILayout.Height(50));
            PrevMotionBtn = GUILayout.Button("Prev", GUILayout.Height(50));

            B_NextMotionBtn = GUILayout.Button("BaseNext", GUILayout.Height(50));
            B_PrevMotionBtn = GUILayout.Button("BasePrev", GUILayout.Height(50));

            GUILayout.Space(30);
            NextModel = GUILayout.Button("NextModel", GUILayout.Height(50));
            PrevModel = GUILayout.Button("PrevModel", GUILayout.Height(50));

            GUILayout.Space(30);
            StunMotionBtn = GUILayout.Button("Stun", GUILayout.Height(30));
            StruggleMotionBtn = GUILayout.Button("Struggle", GUILayout.Height(30));
            DownMotionBtn = GUILayout.Button("Down", GUILayout.Height(30));
            SleepMotionBtn = GUILayout.Button("Sleep", GUILayout.Height(30));
            DamageMotionBtn = GUILayout.Button("Damage", GUILayout.Height(30));
            AngryMotionBtn = GUILayout.Button("Angry", GUILayout.Height(30));
            DeadMotionBtn = GUILayout.Button("Dead", GUILayout.Height(30));

            GUILayout.Space(30);
            StopConditionBtn = GUILayout.Button("StopCondition", GUILayout.Height(30));



            GUILayout.EndArea();

            GUI.Label(new Rect(10, 100, 50, 20), "selectNo");
            // Text fields cap input at 25 characters; their contents are parsed only when the
            // paired button is pressed.
            selectId = GUI.TextField(new Rect(60, 100, 100, 20), selectId, 25);
            JumpButton = GUI.Button(new Rect(10, 120, 150, 30), "Jump");

            GUI.Label(new Rect(10, 170, 50, 20), "MonID03");
            monId = GUI.TextField(new Rect(60, 170, 100, 20), monId, 25);
            monIdChangeBtn = GUI.Button(new Rect(10, 190, 150, 30), "changeModelByMonID");

            GUI.Label(new Rect(10, 240, 50, 20), "OutLineWidth");
            outlineSize = GUI.TextField(new Rect(60, 240, 100, 20), outlineSize, 25);
            changeOutlineSize = GUI.Button(new Rect(10, 260, 150, 30), "changeOutlineSize");

            GUI.Label(new Rect(10, 310, 50, 20), "MSpeed");
            speedStr = GUI.TextField(new Rect(60, 310, 100, 20), speedStr, 25);
            changeSpeed = GUI.Button(new Rect(10, 330, 150, 30), "changeMotionSpeed");

            GUI.Label(new Rect(10, 15, 350, 20), "Model：" + option.model);
            GUI.Label(new Rect(10, 30, 350, 20), "MonsterID：" + option.monsterId);

            if (actionParam != null)
            {
                GUI.Label(new Rect(10, 45, 200, 20), "ActionType：" + actionParam.name);
            }
            GUI.Label(new Rect(10, 60, 200, 20), "SelectNumber：" + selectMonsterBaseDataNumber);
            GUI.Label(new Rect(10, 75, 500, 20), "BaseAnimName：" + animationName);
        }


        // Drawn outside the UIswitch block so the panel can be shown again after being hidden.
        UIswitch = GUI.Toggle(new Rect(10.0f, height - 30, 100.0f, 20.0f), UIswitch, "UI表示" );
    }

    /// <summary>
    /// Steps the attack as a phase machine and returns true while a step is still pending; each
    /// step waits for the current clip to finish. The _b and _c clips play at speed times
    /// timeScale, while the loop clips and _d play at speed alone.
    /// </summary>
    bool PlaySequentialMotion()
    {
        switch (phase)
        {
            case 0:
                // 攻撃モーション再生
                if (!IsAnimating)
                {
                    if (actionParam != null)
                    {
                        ChangeMotion(actionParam.name + "_b", actionParam.speed * actionParam.timeScale, WrapMode.ClampForever);
                    }
                    phase = 1;
                }
                return true;
            case 1:
                // 攻撃中
                if (!IsAnimating)
                {
                    // With loopCount 3, _b_lp plays once here and phase 2 replays it while the
                    // running count is 1 and 2, so it plays three times in all before _c.
                    if (actionParam.loopCount > 0)
                    {
                        // ループモーション再生
                        if (actionParam != null)
                        {
                            ChangeMotion(actionParam.name + "_b_lp", actionParam.speed, WrapMode.ClampForever);
                        }
                        loopCount = 0;
                        phase = 2;
                    }
                    else
                    {
                        // 攻撃MISSモーション再生
                        if (actionParam != null)
                        {
                            ChangeMotion(actionParam.name + "_c", actionParam.speed * actionParam.timeScale, WrapMode.ClampForever);
                        }
                        phase = 3;
                    }
                }
                return true;
            case 2:
                // ループ中
                if (!IsAnimating)
                {
                    loopCount++;
                    // If the loop clip was not found, CurrentState is null, so the sequence moves
                    // straight to _c instead of replaying.
                    if (CurrentState != null && loopCount < actionParam.loopCount)
                    {
                        ChangeMotion(actionParam.name + "_b_lp", actionParam.speed, WrapMode.ClampForever);
                    }
                    else
                    {
                        // 攻撃MISSモーション再生
                        ChangeMotion(actionParam.name + "_c", actionParam.speed  * actionParam.timeScale, WrapMode.ClampForever);
                        phase = 3;
                    }
                }
                return true;
            case 3:
                // 攻撃MISS中
                if (!IsAnimating)
                {
                    // Same pattern as phases 1 and 2, but using loopCountC for the _c_lp loop
                    // before the closing _d clip.
                    if (actionParam.loopCountC > 0)
                    {
                        // ループモーション再生
                        ChangeMotion(actionParam.name + "_c_lp", actionParam.speed, WrapMode.ClampForever);
                        loopCount = 0;
                        phase = 4;
                    }
                    else
                    {
                        // 攻撃モーション終了
                        ChangeMotion(actionParam.name + "_d", actionParam.speed, WrapMode.ClampForever);
                        phase = 5;
                    }
                }
                return true;
            case 4:
                // ループ中
                if (!IsAnimating)
                {
                    loopCount++;
                    if (CurrentState != null && loopCount < actionParam.loopCountC)
                    {
                        ChangeMotion(actionParam.name + "_c_lp", actionParam.speed, WrapMode.ClampForever);
                    }
                    else
                    {
                        // 攻撃モーション終了
                        ChangeMotion(actionParam.name + "_d", actionParam.speed, WrapMode.ClampForever);
                        phase = 5;
                    }
                }
                return true;
            case 5:
                // 攻撃モーション終了中
                if (IsAnimating) { return true; }
                // Phase 6 matches no case, so later calls return false until Next or Prev resets
                // phase to 0.
                phase = 6;
                break;
        }

        return false;
    }

    /// <summary>
    /// Plays a condition as _a (cross-faded over 0.3 s), then _b_lp, repeating _b_lp while isLoop
    /// is true, then _c once it turns false. Returns false only after _c finishes or when phase
    /// matches no case.
    /// </summary>
    bool PlayTriMotion(string baseName, bool isLoop)
    {
        switch (phase)
        {
            case 0:
                //小punch再生
                ChangeMotionCrossFade_test(baseName + "_a", 1.0f, 0.3f, WrapMode.ClampForever);
                phase = 1;
                return true;

            case 1:
                //大puchのテスト
                if (IsAnimating) { return true; }
                {
                    ChangeMotion(baseName + "_b_lp", 1.0f, WrapMode.ClampForever);
                    phase = 2;
                }
                return true;

            case 2:
                //大punch_中

                if (IsAnimating) { return true; }
                {
                    // Update passes the isLoop field here, so StopCondition takes effect at the
                    // end of the current loop pass; phase stays 2 while looping.
                    if (isLoop)
                    {
                        ChangeMotion(baseName + "_b_lp", 1.0f, WrapMode.ClampForever);
                        return true;
                    }
                    else
                    {
                        ChangeMotion(baseName + "_c", 1.0f, WrapMode.ClampForever);
                        phase = 3;
                    }
                }
                return true;


            //大punch_終わり
            case 3:
                // 攻撃終わって終了
                if (IsAnimating) { return true; }

                break;
        }
        return false;
    }

    /// <summary>
    /// Looks up the state by its prefixed name and restarts it from time 0 with the given wrap mode
    /// and speed before playing it. If no state has that name, CurrentState becomes null and
    /// nothing plays, so IsAnimating is false and a sequence moves on at its next step.
    /// </summary>
    void ChangeMotion(string animName, float speed, WrapMode wrapMode = WrapMode.ClampForever)
    {
        if (anim != null)
        {
            string animationPlayName = string.IsNullOrEmpty(anim_prefix) ? animName : anim_prefix + animName;
            this.CurrentState = GetAnimationState(animationPlayName);

            if (this.CurrentState != null)
            {
                this.CurrentState.time = 0;
                this.CurrentState.wrapMode = wrapMode;
                this.CurrentState.speed = speed;

                // Animation.Play without a mode stops the other states on the same layer.
                anim.Play(animationPlayName);
            }
        }
        if (effectTrigger != null)
        {
        }
    }

    void CreateEffect()
    {
    }


    /// <summary>
    /// Like ChangeMotion, but blends into the state over fadeTime seconds and does not set its
    /// speed, so the state keeps whatever speed it already had.
    /// </summary>
    void ChangeMotionCrossFade_test(string animName, float speed, float fadeTime = 0.3f, WrapMode wrapMode = WrapMode.ClampForever)
    {
        if (anim != null)
        {
            string animationPlayName = string.IsNullOrEmpty(anim_prefix) ? animName : anim_prefix + animName;
            this.CurrentState = GetAnimationState(animationPlayName);

            if (this.CurrentState != null)
            {
                this.CurrentState.time = 0;
                this.CurrentState.wrapMode = wrapMode;

                anim.CrossFade(animationPlayName, fadeTime);
            }
        }
    }
    /// <summary>
    /// Linear search over the states of anim for an exact, case-sensitive name match; returns null
    /// when none matches.
    /// </summary>
    protected AnimationState GetAnimationState(string stateName)
    {
        List<AnimationState> tmpA = new List<AnimationState>();
        foreach (AnimationState a in anim)
        {
            tmpA.Add(a);
            if (a.name.Equals(stateName))
            {
                return a;
            }
        }
        return null;
    }




    /// <summary>
    /// Instantiates the prefab, moves each of its skinned meshes under parent and rebinds them to
    /// bones, then destroys the clone. The meshes survive because they were reparented out of the
    /// clone first.
    /// </summary>
    static void SwapSkin(Transform[] bones, GameObject prefab, Transform parent)
    {
	
		if (prefab != null)
		{
			var clone = GameObject.Instantiate(prefab) as GameObject;
            foreach (var skin in clone.GetComponentsInChildren<SkinnedMeshRenderer>())
            {
                skin.transform.parent = parent;
				BindSkin(bones, skin, true);
            }
            GameObject.Destroy(clone);
		}
    }
    /// <summary>
    /// Builds a new bone array the same length as the skin's own, placing each bind bone at the
    /// index of the skin bone with the same name. Skin bones with no same-named bind bone end up
    /// null, and bind bones with no match are ignored.
    /// </summary>
    static void BindSkin(Transform[] bindBones, SkinnedMeshRenderer skin, bool swap = false)
    {
        Transform skinTrans = skin.transform;
        Transform[] defBones = skin.bones;
        Transform[] bones = new Transform[defBones.Length];
        for (int i = 0; i < bindBones.Length; ++i)
        {
            Transform bindBone = bindBones[i];
            // When swapping and a bind bone has the same name as the skin, the predicate moves the
            // skin under that bone's parent at local zero, hides the bone and never matches it.
            // The predicate runs once per skin bone, so this repeats for each one, and it does not
            // run at all if the skin has no bones.
            int boneIndex = System.Array.FindIndex(defBones, (Transform bone) =>
                {
					if (swap && bindBone.name.Equals(skin.name))
					{
                        skinTrans.parent = bindBone.transform.parent;
                        skinTrans.localPosition = Vector3.zero;
                        bindBone.gameObject.SetActive(false);
						return false;
					}
                    return bone.name.Equals(bindBone.name);
                });
            if (boneIndex >= 0)
            {
                bones[boneIndex] = bindBone;
            }
        }
        skin.bones = bones;
    }

    void Jump()
    {
        DestroyImmediate(go);
        // int.Parse throws on non-numeric text, and the result is used without a range check.
        selectMonsterBaseDataNumber = int.Parse(selectId);
    }

    void ChangeNextModel()
    {
        DestroyImmediate(go);
        // The index moves by one with no wrap or bound.
        selectMonsterBaseDataNumber++;
    }

    void ChangePrevModel()
    {
        DestroyImmediate(go);
        selectMonsterBaseDataNumber--;
    }

    void Stun()
    {
        // Restarts the condition sequence with looping on. The first PlayTriMotion step runs here,
        // and isAttack is cleared so Update continues the sequence.
        phase = 0; isLoop = true; nowCondition = "stun"; PlayTriMotion(nowCondition, isLoop); isAttack = false;
    }

    void Struggle()
    {
        phase = 0; isLoop = true; nowCondition = "struggle"; PlayTriMotion(nowCondition, isLoop); isAttack = false;
    }

    void Down()
    {
        phase = 0; isLoop = true; nowCondition = "down"; PlayTriMotion(nowCondition, isLoop); isAttack = false;
    }

    void Sleep()
    {
        phase = 0; isLoop = true; nowCondition = "sleep"; PlayTriMotion(nowCondition, isLoop); isAttack = false;
    }

    void Damage()
    {
        // Phase 10 matches neither sequence, so after the clip ends Update returns to idle.
        ChangeMotion("damage", 1.0f, WrapMode.ClampForever); phase = 10;
    }

    void Angry()
    {
        ChangeMotionCrossFade_test("angry", 1.0f, 0.3f, WrapMode.Loop); phase = 10;
    }

    void Dead()
    {
        ChangeMotionCrossFade_test("dead", 1.0f, 0.3f, WrapMode.ClampForever); phase = 10;
    }

    void StopCondition()
    {
        // Only clears the flag; the running _b_lp pass finishes before _c plays.
        isLoop = false;
    }

    void Next()
    {
        // Advance first, then read, then wrap. With three entries, successive calls read indexes
        // 0, 1 and 2, and the third call resets the counter to -1 so the fourth reads 0 again.
        // mList must not be empty.
        selectActionCnt++;
        phase = 0;
        actionParam = orderAttack.GetActionParam(mList[selectActionCnt]);
        if (selectActionCnt >= (mList.Count - 1))
        {
            selectActionCnt = -1;
        }
        PlaySequentialMotion();
        isAttack = true;
    }

    void Prev()
    {
        selectActionCnt--;
        phase = 0;
        // Clamped at 0 with no wrap; after Next has wrapped to -1, Prev reads entry 0, not the
        // last one.
        if (selectActionCnt < 0)
        {
            selectActionCnt = 0;
        }
        actionParam = orderAttack.GetActionParam(mList[selectActionCnt]);
        PlaySequentialMotion();
        isAttack = true;
    }

    void PlayAnimation()
    {
        if (go == null)
        {
            return;
        }
        // Plays the name directly, without the prefix and without touching CurrentState, so
        // IsAnimating still follows the last state set by ChangeMotion or the cross-fade helper.
        Animation anim = go.GetComponent<Animation>();
        anim.Play(animationName);
    }

    void B_Next()
    {
        // Clamped at the last entry rather than wrapping; anim_list must not be empty, or the
        // index becomes -1.
        if (++animCnt >= anim_list.Count)
        {
            animCnt = anim_list.Count - 1;
        }
        animationName = anim_list[animCnt];
        PlayAnimation();
    }

    void B_Prev()
    {
        if (--animCnt < 0)
        {
            animCnt = 0;
        }
        animationName = anim_list[animCnt];
        PlayAnimation();
    }

    void CheckListMotions()
    {
        mList.Clear();
        // Only IDs 1 to 99 are probed. The local actionParam shadows the field, so the selected
        // action is left untouched.
        for (int i = 1; i < 100; i++)
        {
            SimJsonMonsterActionParamData actionParam = orderAttack.GetActionParam(i);
            if (actionParam != null)
            {
                mList.Add(i);
            }
            continue;
        }
    }

    void GetAnimationList()
    {
        List<string> animationStateList = new List<string>();
        // Replaces the list with the model's current state names and restarts the
        // BaseNext/BasePrev position at the first name.
        foreach (AnimationState state in go.animation)
        {
            animationStateList.Add(state.name);
        }
        anim_list = animationStateList;
        animCnt = 0;
    }

}
