/*
 * Shows a character prefab with on-screen debug controls: OnGUI stores each button, toggle and
 * text field result in a field, and Update reads those fields and runs the matching action. Most
 * actions end in ChangeBaseModel, which replaces the instance in go with a prefab chosen by
 * WeaponNumber from BaseModels or SimBaseModels. It then reapplies the visibility toggles,
 * animation, outline width and face material. isMale, WeaponNumber, faceNo, animationName and the
 * toggle flags are shared between these steps, so each rebuild uses the current settings. Start
 * must run first, because the actions assume go exists.
 */
using UnityEngine;
using System.Collections.Generic;
using DRAROTEC;

namespace viewer
{
    public class TestHunterView : MonoBehaviour
    {
        private UnityEngine.Transform[] bones;
        private Transform parent;
        private GameObject go;

        /// <summary>
        /// Full base prefabs, indexed by WeaponNumber and used while the base toggle is on;
        /// SimBaseModels is the default set indexed the same way, so both need entries for indexes
        /// 0 to 4.
        /// </summary>
        [SerializeField]
        private GameObject[] BaseModels;
        [SerializeField]
        private GameObject[] SimBaseModels;

        [SerializeField]
        private string helmet;

        [SerializeField]
        private string armor;

        [SerializeField]
        private string gauntlet;

        [SerializeField]
        private string weapon;

        [SerializeField]
        private string allSet;

        private bool allSetChangeButton = false;
        private bool isMale = false;

        private string animationName = "";

        private int WeaponNumber;
        private bool DaggerButton = false;
        private bool BowButton = false;
        private bool HammerButton = false;
        private bool LanceButton = false;
        private bool SwordButton = false;
        private bool RenewButton = false;
        private bool GenderButton = false;
        private bool BlackButton = false;
        private bool changeBaseButton = false;

        private bool NextMotionBtn = false;
        private bool PrevMotionBtn = false;
        private bool IdleMotionBtn = false;

        /// <summary>
        /// Selected slot in the grid: 0 helmet, 1 armor, 2 gauntlet, matching selCaptions; Black
        /// leaves the selected slot's text untouched.
        /// </summary>
        int selGridInt = 0;
        private string[] selCaptions = new string[] { "Helmet", "Armor", "Gauntlet" };

        /// <summary>
        /// While on, Update hides the weapon every frame and IdleMotion picks the equip idle clip.
        /// </summary>
        bool checkBlack = false;

        /// <summary>
        /// Clip names read from the current instance's Animation component; animCnt indexes this
        /// list, and both are reset on every rebuild.
        /// </summary>
        List<string> anim_list = new List<string>();

        private int animCnt = 0;

        private float outlinesizeNum;
        private string outlineSize;
        private bool changeOutlineSize = false;

        private bool nextFace = false;
        private bool prevFace = false;

        private int faceNo;

        private bool OnlyWeaponButton;
        private bool checkWeapon = false;

        private bool UISwitch = true;

        private float speedNum;
        private string speedNumStr;
        private bool changeMotionSpeed = false;

        void Start()
        {
            // Sword is the initial weapon, so SimBaseModels must have at least five entries.
            WeaponNumber = 4;
            go = SimBaseModels[WeaponNumber].InstantiateAsChild(transform);
            bones = go.GetComponentsInChildren<Transform>();
            parent = this.transform;

            isMale = true;

            // The clip list is read before IdleMotion so the motion buttons have clips to step
            // through, and outlineSize is filled before updateOutLine because that method parses
            // it.
            GetAnimationList();
            IdleMotion();
            PlayAnimation();

            outlineSize = "0.001";
            updateOutLine();

            allSet = "0100000";

            // The face number starts at 1, the value SwapFace also falls back to when a material
            // is missing.
            faceNo = 1;

            SwapFace();

            UISwitch = true;

            speedNumStr = "1.0";
        }
        void Update()
        {
            // Flags are processed in this fixed order, so when several are set, later actions work
            // on the model left by earlier ones; checkBlack and checkWeapon are toggles, so their
            // hiding is reapplied every frame they stay on.
            if (DaggerButton)
            {
                Dagger();
            }
            if (BowButton)
            {
                Bow();
            }
            if (LanceButton)
            {
                Lance();
            }
            if (SwordButton)
            {
                Sword();
            }
            if (HammerButton)
            {
                Hammer();
            }
            if (GenderButton)
            {
                Gender();
            }
            if (RenewButton)
            {
                Renew();
            }
            if (BlackButton)
            {
                Black();
            }
            if (checkBlack)
            {
                nowBlack();
            }
            if (allSetChangeButton)
            {
                AllRenew();
            }
            if (changeOutlineSize)
            {
                updateOutLine();
            }
            if (changeMotionSpeed)
            {
                updateMotionSpeed();
            }
            if (nextFace)
            {
                NextFace();
            }
            if (prevFace)
            {
                PrevFace();
            }
            if (NextMotionBtn)
            {
                NextMotion();
            }
            if (PrevMotionBtn)
            {
                PrevMotion();
            }
            if (IdleMotionBtn)
            {
                IdleMotion();
            }
            if (checkWeapon)
            {
                nowWeaponOnly();
            }
            if (OnlyWeaponButton)
            {
                OnlyWeapon();
            }
        }
        void OnGUI()
        {
            var width = Screen.width;
            var height = Screen.height;

            if (UISwitch)
            {
                // A 100-pixel column at the right edge holds the weapon, gender, face and
                // weapon-only buttons; the other controls sit at fixed positions on the left.
                GUILayout.BeginArea(new Rect(width - 100, 0, 100, 500));
                DaggerButton = GUILayout.Button("Dagger", GUILayout.Height(30));
                BowButton = GUILayout.Button("Bow", GUILayout.Height(30));
                LanceButton = GUILayout.Button("Lance", GUILayout.Height(30));
                SwordButton = GUILayout.Button("Sword", GUILayout.Height(30));
                HammerButton = GUILayout.Button("Hammer", GUILayout.Height(30));
                GenderButton = GUILayout.Button("Gender", GUILayout.Height(70));
                BlackButton = GUILayout.Button("BlackMan", GUILayout.Height(50));
                nextFace = GUILayout.Button("NextFace", GUILayout.Height(20));
                prevFace = GUILayout.Button("PrevFace", GUILayout.Height(20));
                OnlyWeaponButton = GUILayout.Button("OnlyWeapon", GUILayout.Height(30));

                GUILayout.EndArea();
                GUI.Label(new Rect(10, 20, 50, 20), "helmet");
                // Text fields are capped at 25 characters.
                helmet = GUI.TextField(new Rect(60, 20, 100, 20), helmet, 25);

                GUI.Label(new Rect(10, 40, 50, 20), "gauntlet");
                gauntlet = GUI.TextField(new Rect(60, 40, 100, 20), gauntlet, 25);

                GUI.Label(new Rect(10, 60, 50, 20), "armor");
                armor = GUI.TextField(new Rect(60, 60, 100, 20), armor, 25);

                GUI.Label(new Rect(10, 80, 50, 20), "weapon");
                weapon = GUI.TextField(new Rect(60, 80, 100, 20), weapon, 25);

                RenewButton = GUI.Button(new Rect(10, 130, 150, 30), "Renew");

                GUI.Label(new Rect(10, 180, 50, 20), "All Set");
                allSet = GUI.TextField(new Rect(60, 180, 100, 20), allSet, 25);

                allSetChangeButton = GUI.Button(new Rect(10, 200, 150, 30), "AllSetRenew");

                GUI.Label(new Rect(10, 240, 50, 20), "OutLineWidth");
                // These strings are parsed only when the matching change button is pressed, so
                // typing alone changes nothing.
                outlineSize = GUI.TextField(new Rect(60, 240, 100, 20), outlineSize, 25);

                changeOutlineSize = GUI.Button(new Rect(10, 260, 150, 30), "changeOutlineSize");

                GUI.Label(new Rect(10, 300, 50, 20), "MSpeed");
                speedNumStr = GUI.TextField(new Rect(60, 300, 100, 20), speedNumStr, 25);

                changeMotionSpeed = GUI.Button(new Rect(10, 320, 150, 30), "changeMotionSpeed");

                selGridInt = GUILayout.SelectionGrid(selGridInt, selCaptions, 3, "Toggle");

                checkBlack = GUI.Toggle(new Rect(10, 380, 100, 20), checkBlack, "黒子表示");

                // The base toggle takes effect only on the next rebuild, when ChangeBaseModel and
                // IdleMotion read it.
                changeBaseButton = GUI.Toggle(new Rect(10, 400, 100, 20), changeBaseButton, "ベース切り替え");

                checkWeapon = GUI.Toggle(new Rect(10, 420, 100, 20), checkWeapon, "武器のみ表示");

                GUI.Label(new Rect(10, 465, 350, 30), "Animation : " + animationName);
                NextMotionBtn = GUI.Button(new Rect(10, 500, 150, 30), "NextMotion");
                PrevMotionBtn = GUI.Button(new Rect(10, 540, 150, 30), "PrevMotion");
                IdleMotionBtn = GUI.Button(new Rect(10, 580, 150, 30), "IdleMotion");
            }

            // Drawn outside the UISwitch block so the panel can be shown again after hiding it.
            UISwitch = GUI.Toggle(new Rect(10, height - 30, 100, 20), UISwitch, "UI表示");
        }

        string GetWeaponName()
        {
            // The index order here must match the prefab arrays, since the returned name prefixes
            // clip names looked up on the prefab at the same index; any other index falls back to
            // dagger.
            string WeaponName = "dagger";
            switch (WeaponNumber)
            {
                case 0:
                    WeaponName = "bow";
                    break;
                case 1:
                    WeaponName = "dagger";
                    break;
                case 2:
                    WeaponName = "hammer";
                    break;
                case 3:
                    WeaponName = "lance";
                    break;
                case 4:
                    WeaponName = "sword";
                    break;
                default:
                    break;
            }
            return WeaponName;
        }

        void ChangeBaseModel(int id = 0)
        {
            // Removes the old instance at once rather than at the end of the frame.
            DestroyImmediate(go);
            // The base toggle chooses the full prefab set, otherwise the SimBaseModels set, both
            // at the current WeaponNumber.
            if (changeBaseButton)
            {
                go = BaseModels[WeaponNumber].InstantiateAsChild(transform);
            }
            else
            {
                go = SimBaseModels[WeaponNumber].InstantiateAsChild(transform);
            }
            bones = go.GetComponentsInChildren<Transform>();
            // Visibility, clip list and motion are reapplied in this order: OnlyWeapon plays the
            // equip idle clip and hides everything but the weapon, otherwise IdleMotion picks a
            // clip from the toggles.
            if (checkBlack)
            {
                nowBlack();
            }
            GetAnimationList();
            if (checkWeapon)
            {
                OnlyWeapon();
            }
            else
            {
                IdleMotion();
            }
            // The new instance starts with the prefab's own materials, so outline width and face
            // material are applied again.
            updateOutLine();
            SwapFace();
        }

        void GetAnimationList()
        {
            var anim_list_tmp = new List<string>();
            // Enumerating the legacy Animation component yields one AnimationState per clip.
            foreach (AnimationState state in go.animation)
            {
                anim_list_tmp.Add(state.name);
            }

            anim_list = anim_list_tmp;
            // animCnt returns to the first clip, but animationName keeps the clip that was playing
            // until the next motion call.
            animCnt = 0;
        }

        void PlayAnimation()
        {
            if (go == null)
            {
                return;
            }

            var animation = go.GetComponent<Animation>();
            animation.Play(animationName);
        }

        [System.Diagnostics.Conditional("UNITY_EDITOR")]
        public void GetPartsModel(int id)
        {
        }


        /// <summary>
        /// The {0:d3} placeholder is filled with faceNo; one path is for males and one for females.
        /// </summary>
        const string MALE_MATERIAL = "Assets/DLC/FaceMaterials/tex_ht_0000000_m03_{0:d3}.mat";
        const string FEMALE_MATERIAL = "Assets/DLC/FaceMaterials/tex_ht_0000000_f13_{0:d3}.mat";

        /// <summary>
        /// 顔のマテリアルを切り替えます。
        /// </summary>
        void SwapFace()
        {
            // Only instances with a direct child named eye are changed, since Transform.Find with
            // a plain name searches direct children.
            var eye = go.transform.Find("eye");
            if (eye != null)
            {
                var material = SysResourceLoader.LoadAsync(isMale ? MALE_MATERIAL.FormatString(faceNo) : FEMALE_MATERIAL.FormatString(faceNo)).asset as Material;
                // A number for which no material is loaded resets faceNo to 1 and loads that one,
                // so stepping past either end of the faces returns to the first.
                if (material == null)
                {
                    faceNo = 1;
                    material = SysResourceLoader.LoadAsync(isMale ? MALE_MATERIAL.FormatString(faceNo) : FEMALE_MATERIAL.FormatString(faceNo)).asset as Material;
                }

                // Inactive renderers are included through the true argument, so hidden parts also
                // get the new face.
                foreach (var render in eye.GetComponentsInChildren<SkinnedMeshRenderer>(true))
                {
                    render.material = material;
                    render.materials[0] = material;
                }
            }
        }

        /// <summary>
        /// 口のマテリアルを切り替えます。
        /// </summary>
        void SwapMouth()
        {
            // Uses the same lookup as SwapFace for the mouth child, with the same material paths
            // and the same reset of faceNo to 1.
            var mouth = go.transform.Find("mouth");
            if (mouth != null)
            {
                var material = SysResourceLoader.LoadAsync(isMale ? MALE_MATERIAL.FormatString(faceNo) : FEMALE_MATERIAL.FormatString(faceNo)).asset as Material;
                if (material == null)
                {
                    faceNo = 1;
                    material = SysResourceLoader.LoadAsync(isMale ? MALE_MATERIAL.FormatString(faceNo) : FEMALE_MATERIAL.FormatString(faceNo)).asset as Material;
                }

                foreach (var render in mouth.GetComponentsInChildren<SkinnedMeshRenderer>(true))
                {
                    render.material = material;
                    render.materials[0] = material;
                }
            }
        }

        static void SwapSkin(UnityEngine.Transform[] bones, GameObject prefab, Transform parent)
        {

            if (prefab != null)
            {
                GameObject skin = Instantiate(prefab) as GameObject;

                foreach (var render in skin.GetComponentsInChildren<SkinnedMeshRenderer>())
                {
                    render.transform.parent = parent;
                    BindSkin(bones, render, true);
                }

                Destroy(skin);
            }
        }

        static void BindSkin(UnityEngine.Transform[] bindBones, SkinnedMeshRenderer skin, bool swap = false)
        {
            var skinTrans = skin.transform;
            var skinBones = skin.bones;
            var newSkinBones = new Transform[skinBones.Length];

            for (int i = 0; i < bindBones.Length; i++)
            {
                var bindBone = bindBones[i];
                int boneIndex = System.Array.FindIndex(skinBones, bone =>
                {
                    if (swap && bindBone.name.Equals(skin.name))
                    {
                        skinTrans.parent = bindBone.transform.parent;
                        skinTrans.localPosition = Vector3.zero;
                        bindBone.gameObject.SetActive(false);
                        return false;
                    }
                    else
                    {
                        return bone.name.Equals(bindBone.name);
                    }
                });
                if (boneIndex >= 0)
                {
                    newSkinBones[boneIndex] = bindBone;
                }
            }

            skin.bones = newSkinBones;
        }

        private void updateOutLine()
        {
            // float.Parse throws on text that is not a number; the value goes to every renderer
            // including inactive ones, and reading render.material gives each renderer its own
            // material instance.
            outlinesizeNum = float.Parse(outlineSize);

            UnityEngine.Renderer[] renderArray = go.GetComponentsInChildren<Renderer>(true);
            foreach (Renderer render in renderArray)
            {
                render.material.SetFloat("_OutlineWidth", outlinesizeNum);
            }
        }

        private void updateMotionSpeed()
        {
            // The speed is set on every clip state of the current instance only, so a rebuild
            // returns to the prefab's speeds.
            speedNum = float.Parse(speedNumStr);

            var a = go.GetComponent<Animation>();
            foreach (AnimationState animstate in a)
            {
                animstate.speed = speedNum;
            }
        }

        /// <summary>
        /// 次のモーション
        /// </summary>
        void NextMotion()
        {
            // Clamps at the last clip instead of wrapping: with 5 clips and animCnt 4, the
            // increment gives 5, which is set back to 4.
            if ((++animCnt) >= anim_list.Count)
            {
                animCnt = anim_list.Count - 1;
            }
            animationName = anim_list[animCnt];

            PlayAnimation();
        }

        /// <summary>
        /// 前のモーション
        /// </summary>
        void PrevMotion()
        {
            // Clamps at the first clip, so repeated presses at index 0 keep replaying clip 0.
            if ((--animCnt) < 0)
            {
                animCnt = 0;
            }
            animationName = anim_list[animCnt];

            PlayAnimation();
        }

        void IdleMotion()
        {
            string WeaponName = GetWeaponName();

            // The clip is chosen by priority. The black toggle wins with the equip idle; otherwise
            // the simplified base uses the looping sim idle, e.g. sword and male give
            // "sword_idle_sim_M_B_lp". The full base uses weapon name plus "_idle", with no
            // gender.
            if (checkBlack)
            {
                animationName = WeaponName + "_idle_equip_" + (isMale ? "M" : "F");
            }
            else if (!changeBaseButton)
            {
                animationName = WeaponName + "_idle_sim_" + (isMale ? "M" : "F") + "_B_lp";
            }
            else
            {
                animationName = WeaponName + "_idle";
            }

            PlayAnimation();

        }

        void Gender()
        {
            // Gender affects clip names and the face material, not which prefab is chosen, so the
            // rebuild reapplies both.
            isMale = !isMale;
            ChangeBaseModel();
        }

        void Dagger()
        {
            // Each weapon button sets the index shared by GetWeaponName and the prefab arrays,
            // then rebuilds.
            WeaponNumber = 1;
            ChangeBaseModel();
        }
        void Bow()
        {
            WeaponNumber = 0;
            ChangeBaseModel();
        }
        void Hammer()
        {
            WeaponNumber = 2;
            ChangeBaseModel();
        }
        void Lance()
        {
            WeaponNumber = 3;
            ChangeBaseModel();
        }
        void Sword()
        {
            WeaponNumber = 4;
            ChangeBaseModel();
        }

        void Black()
        {
            string WeaponName = GetWeaponName();
            animationName = WeaponName + "_idle_equip_" + (isMale ? "M" : "F");
            PlayAnimation();

            // Every slot except the one picked in the grid has its text set to "9990000"; the
            // weapon child is hidden as in nowBlack.
            if (selGridInt != 0)
            {
                helmet = "9990000";
            }

            if (selGridInt != 1)
            {
                armor = "9990000";
            }

            if (selGridInt != 2)
            {
                gauntlet = "9990000";
            }

            foreach (Transform objt in go.transform)
            {
                if (objt.gameObject.name == "weapon")
                {
                    objt.gameObject.SetActive(false);
                    break;
                }
            }
        }
        void nowBlack()
        {
            // Only the first direct child named weapon is hidden; deeper descendants are not
            // searched.
            foreach (Transform objt in go.transform)
            {
                if (objt.gameObject.name == "weapon")
                {
                    objt.gameObject.SetActive(false);
                    break;
                }
            }
        }

        void OnlyWeapon()
        {
            string WeaponName = GetWeaponName();

            animationName = WeaponName + "_idle_equip_" + (isMale ? "M" : "F");
            PlayAnimation();

            // Hides every direct child except those named weapon; unchecking the toggle does not
            // show them again, only a rebuild does.
            foreach (Transform objt in go.transform)
            {
                if (objt.gameObject.name != "weapon")
                {
                    objt.gameObject.SetActive(false);
                }
            }
        }

        void nowWeaponOnly()
        {
            // Per-frame version of OnlyWeapon's hiding, without changing the clip.
            foreach (Transform objt in go.transform)
            {
                if (objt.gameObject.name != "weapon")
                {
                    objt.gameObject.SetActive(false);
                }
            }
        }

        /// <summary>
        /// Rebuilds from the current settings; AllRenew rebuilds the same way.
        /// </summary>
        void Renew()
        {
            ChangeBaseModel();
        }
        void AllRenew()
        {
            ChangeBaseModel(1);
        }

        void NextFace()
        {
            // There is no range check here; SwapFace resets faceNo to 1 when no material is found
            // for the new number.
            faceNo++;
            SwapFace();
            SwapMouth();
        }

        void PrevFace()
        {
            // Going down can reach 0 or below; the reset in SwapFace then returns to face 1.
            faceNo--;
            SwapFace();
            SwapMouth();
        }
    }
}
