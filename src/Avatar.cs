/*
 * Builds a character from a role prefab picked by roleSex and roleSize, gives it animation clips,
 * then dresses it by copying armor meshes, bones and textures onto the role's own renderers. The
 * arrays armorSize, armorId and armorTexture line up index for index with armorNameDefine, and
 * aniId with aniNameDefine, so reordering one shifts the meaning of the others. CreateRole drives
 * the flow: it replaces roleObj, may call AddAni, notifies roleCreateOk, then calls UpdateArmor.
 * Armor source models are instantiated once, parked under a shared ArmorRoot and found again by
 * name.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
//
//这是avatar脚本
//
public class Avatar : MonoBehaviour
{
    //提供消息
    //角色物体
    public GameObject roleObj;
    //装备附件
    public GameObject armorRoot;
    //武器拖尾类型设置
    public WeaponTrailType weaponTrailType;
    //CreateModel的消息
    public GameEvent.AvatarRoleObjOk roleCreateOk;
    //是不是CreateModel完毕
    public bool roleObjOk = false;
    //性别
    public string roleSex = "m";
    //体型
    public int roleSize = 2;
    //是否添加动作
    public bool toAddAni = true;
    //装备部位
    public string[] armorNameDefine = new string[] { "body", "head", "face", "clothes", "weapons" };
    //全局设置
    public string[] aniNameDefine = new string[] { "idle", "idle_att", "run", "attack1", "attack2", "damage", "die", "win", "lose", "contend", "parry", "ready" };
    //装备体型
    public int[] armorSize = new int[] { 2, 2, 2, 2, 2 };
    //装备编号
    public int[] armorId = new int[] { 1, 1, 1, 1, 2 };
    //装备贴图
    public int[] armorTexture = new int[] { 4, 1, 1, 1, 1 };
    //动作编号
    public int[] aniId = new int[] { 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1 };
    //描边宽度
    public float borderLineSize = 0.0005f;
    //面板名
    public string panelName = string.Empty;
    //路径
    public string path_role = "Prefabs/role/";
    /// <summary>
    /// Each folder is joined directly to a built name, so it must end with '/'; for example the
    /// weapons slot loads FBX/armor/weapons/weapons-m-2-2.
    /// </summary>
    public string path_armor = "FBX/armor/";
    /// <summary>
    /// Clip names are appended directly, as in Animation/role/ani-m-2-attack1-1.
    /// </summary>
    public string path_animation = "Animation/role/";
    /// <summary>
    /// Texture names are appended directly, as in Textures/armor/body-m-2-1-4.
    /// </summary>
    public string path_texture = "Textures/armor/";
    //lua模块名
    public string ModuleName = "avatar_lua";

    //初始化
    void Awake()
    {
        // GameObject.Find looks for an active object named ArmorRoot anywhere in the scene, so
        // every Avatar shares one parking place for armor source models; only the first Avatar to
        // wake creates it, at the world origin because it has no parent.
        armorRoot = GameObject.Find("ArmorRoot");
        if (armorRoot == null)
        {
            armorRoot = new GameObject("ArmorRoot");
            armorRoot.transform.localPosition = Vector3.zero;
        }
    }

    // Use this for initialization
    void Start()
    {
        //
        if (Util.LuaToTakeOver(ModuleName + ".Start", gameObject))
        {
            // A true result from the Lua hook means the script handled Start itself, so the role
            // is not built here; the same pattern guards most methods below.
            return;
        }
        //角色模型创建
        CreateRole();
    }

    //设置装备体型
    public void SetArmorSize(string aName, int aSize)
    {
        // Every slot whose name matches is written, and an unknown name changes nothing;
        // SetArmorSize("head", 3) sets armorSize[1], because head is index 1 of armorNameDefine.
        for (int i = 0; i < armorNameDefine.Length; i++)
        {
            if (aName == armorNameDefine[i])
            {
                armorSize[i] = aSize;
            }
        }
    }

    //获取装备体型
    public int GetArmorSize(string aName)
    {
        // Returns the value of the first matching slot, or 1 when the name is not a slot.
        for (int i = 0; i < armorNameDefine.Length; i++)
        {
            if (aName == armorNameDefine[i])
            {
                return armorSize[i];
            }
        }
        return 1;
    }

    //设置装备编号
    public void SetArmorId(string aName, int aId)
    {
        // The id becomes the last dash-separated part of the slot's asset name in
        // AsyncUpdateArmor, and only takes effect once UpdateArmor runs again.
        for (int i = 0; i < armorNameDefine.Length; i++)
        {
            if (aName == armorNameDefine[i])
            {
                armorId[i] = aId;
            }
        }
    }

    //获取装备编号
    public int GetArmorId(string aName)
    {
        // Falls back to 1 for an unknown slot name, the same default as the other getters.
        for (int i = 0; i < armorNameDefine.Length; i++)
        {
            if (aName == armorNameDefine[i])
            {
                return armorId[i];
            }
        }
        return 1;
    }

    //设置装备贴图
    public void SetArmorTexture(string aName, int aId)
    {
        // The texture number is appended after the armor name to form the texture path, so body
        // with armorTexture[0] = 4 ends in -4.
        for (int i = 0; i < armorNameDefine.Length; i++)
        {
            if (aName == armorNameDefine[i])
            {
                armorTexture[i] = aId;
            }
        }
    }

    //获取装备贴图
    public int GetArmorTexture(string aName)
    {
        // Unknown slot names yield 1.
        for (int i = 0; i < armorNameDefine.Length; i++)
        {
            if (aName == armorNameDefine[i])
            {
                return armorTexture[i];
            }
        }
        return 1;
    }

    //设置动作编号
    public void SetAni(string aAniName, int aId)
    {
        // The new id is read only when AddAni builds clip paths, and AddAni keeps clips that are
        // already registered, so ClearAni must run before AddAni for a changed id to show.
        for (int i = 0; i < aniNameDefine.Length; i++)
        {
            if (aAniName == aniNameDefine[i])
            {
                aniId[i] = aId;
            }
        }
    }

    //获取动作编号
    public int GetAni(string aAniName)
    {
        // Returns the first matching clip id, or 1 for an unknown name.
        for (int i = 0; i < aniNameDefine.Length; i++)
        {
            if (aAniName == aniNameDefine[i])
            {
                return aniId[i];
            }
        }
        return 1;
    }

    //角色模型创建
    public void CreateRole()
    {
        //
        if (Util.LuaToTakeOver(ModuleName + ".CreateRole", gameObject))
        {
            return;
        }
        //先清掉以前的
        if (roleObj)
        {
            // DestroyImmediate removes the old model at once rather than at frame end, so it does
            // not linger beside the replacement built below.
            DestroyImmediate(roleObj);
            roleObj = null;
        }
        //创建
        string sep = "-";
        // With roleSex "m" and roleSize 2 this gives role-m-2, loaded from
        // Prefabs/role/role-m-2/role-m-2; a failed load leaves roleObj null.
        string roleName = "role" + sep + roleSex + sep + roleSize;
        MDebug.Log("role fbx name:" + roleName);
        GameObject prefab = (GameObject)ResourcesLoader.Instance.Load(path_role + roleName + "/" + roleName, PublicDataManager.Instance.extension_prefab, panelName);
        if (prefab)
        {
            roleObj = GameObject.Instantiate(prefab) as GameObject;
            // The role is reset to this object's origin, unit scale and no rotation, so it follows
            // the Avatar transform exactly.
            roleObj.transform.parent = transform;
            roleObj.transform.localPosition = new Vector3(0, 0, 0);
            roleObj.transform.localScale = new Vector3(1, 1, 1);
            roleObj.transform.localRotation = Quaternion.identity;
            Util.SetLayer(roleObj, gameObject.layer);
            //
            if (toAddAni)
            {
                // Clips are added before idle is played, since playing by name needs the clip
                // registered on the role's Animation.
                AddAni();
                PublicAnimationPlayer.PlayAnimation(roleObj.transform, "idle", 1, 1f);
            }
            //队列事件1
            if (!roleObjOk && roleCreateOk != null)
            {
                roleObjOk = true;
                roleCreateOk(roleObj);
            }
        }
        //再生成武器
        UpdateArmor();
    }

    //添加动作
    public void AddAni()
    {
        //
        if (Util.LuaToTakeOver(ModuleName + ".AddAni", gameObject))
        {
            return;
        }
        //截断符
        string sep = "-";
        //动作
        Animation rA = roleObj.GetComponent<Animation>();
        //
        for (int i = 0; i < aniNameDefine.Length; i++)
        {
            // Example: sex m, size 2, slot attack1 with id 1 gives
            // Animation/role/ani-m-2-attack1-1. A clip that fails to load is skipped silently;
            // roleObj must exist and carry an Animation component.
            string aniPath = path_animation + "ani" + sep + roleSex + sep + roleSize + sep + aniNameDefine[i] + sep + aniId[i];
            AnimationClip anim = ResourcesLoader.Instance.LoadAnimation(aniPath, PublicDataManager.Instance.extension_anim, panelName);
            if (anim)
            {
                // An existing clip of the same name is kept, so calling AddAni again does not pick
                // up changed aniId values.
                if (rA.GetClip(aniNameDefine[i]) == null)
                {
                    rA.AddClip(anim, aniNameDefine[i]);
                }
                // idle_att becomes the Animation's default clip.
                if (aniNameDefine[i] == "idle_att")
                {
                    rA.clip = anim;
                }
            }
        }
        //进场
        AnimationClip flyin = ResourcesLoader.Instance.LoadAnimation(path_animation + "flyin", PublicDataManager.Instance.extension_anim, panelName);
        //出场
        AnimationClip flyout = ResourcesLoader.Instance.LoadAnimation(path_animation + "flyout", PublicDataManager.Instance.extension_anim, panelName);
        //跑
        AnimationClip run = ResourcesLoader.Instance.LoadAnimation(path_animation + "run", PublicDataManager.Instance.extension_anim, panelName);
        // flyin, flyout and run load from fixed paths with no sex or size; since run is also in
        // aniNameDefine, this shared run clip is added only when the sex- and size-specific one
        // did not load.
        if (flyin && rA.GetClip("flyin") == null)
        {
            rA.AddClip(flyin, "flyin");
        }
        if (flyout && rA.GetClip("flyout") == null)
        {
            rA.AddClip(flyout, "flyout");
        }
        if (run && rA.GetClip("run") == null)
        {
            rA.AddClip(run, "run");
        }
        //打坐
        string dazuoPath = path_animation + "ani" + sep + roleSex + sep + roleSize + sep + "dazuo" + sep + 1;
        // dazuo always uses id 1, as in Animation/role/ani-m-2-dazuo-1, and has no entry in aniId.
        AnimationClip dazuo = ResourcesLoader.Instance.LoadAnimation(dazuoPath, PublicDataManager.Instance.extension_anim, panelName);
        if (dazuo && rA.GetClip("dazuo") == null)
        {
            rA.AddClip(dazuo, "dazuo");
        }
    }

    //清除动作
    public void ClearAni()
    {
        //
        if (Util.LuaToTakeOver(ModuleName + ".ClearAni", gameObject))
        {
            return;
        }

        int i;
        //删除所有动作
        Animation rA = roleObj.GetComponent<Animation>();
        //
        for (i = 0; i < aniNameDefine.Length; i++)
        {
            // Clips are removed by their defined names whatever ids they were loaded with, which
            // is what lets AddAni load fresh ones afterwards.
            if (rA.GetClip(aniNameDefine[i]) != null)
            {
                rA.RemoveClip(aniNameDefine[i]);
            }
            // Clearing the default clip drops the idle_att clip that AddAni set.
            rA.clip = null;
        }
        //
        if (rA.GetClip("flyin") != null)
        {
            // The four extra clips AddAni may add are removed by name as well.
            rA.RemoveClip("flyin");
        }
        //
        if (rA.GetClip("flyout") != null)
        {
            rA.RemoveClip("flyout");
        }
        //
        if (rA.GetClip("run") != null)
        {
            rA.RemoveClip("run");
        }
        //打坐
        if (rA.GetClip("dazuo") != null)
        {
            rA.RemoveClip("dazuo");
        }
        //
        Resources.UnloadUnusedAssets();
    }

    //
    public void UpdateArmor()
    {
        //
        if (Util.LuaToTakeOver(ModuleName + ".UpdateArmor", gameObject))
        {
            // Otherwise the work runs through StartCoroutine; AsyncUpdateArmor does everything
            // before its only yield, so it completes during this call rather than over later
            // frames.
            return;
        }
        //
        StartCoroutine(AsyncUpdateArmor());
    }
    //
    IEnumerator AsyncUpdateArmor()
    {
        //
        if (roleObj)
        {
            //截断符
            string sep = "-";
            //
            List<string> armorStr = new List<string>();
            // armorStr[j] is the asset base name for slot j, built from roleSex and roleSize:
            // weapons with size 2 and armorId 2 gives weapons-m-2-2.
            for (int i = 0; i < armorNameDefine.Length; i++)
            {
                string str = armorNameDefine[i] + sep + roleSex + sep + roleSize.ToString() + sep + armorId[i].ToString();
                armorStr.Add(str);
            }
            // Without arguments GetComponentsInChildren returns only renderers on active objects,
            // so inactive parts are not touched.
            SkinnedMeshRenderer[] skinMeshList = roleObj.GetComponentsInChildren<SkinnedMeshRenderer>();
            for (int i = 0; i < skinMeshList.Length; i++)
            {
                if (skinMeshList[i] == null)
                {
                    continue;
                }
                //
                string meshName = skinMeshList[i].name;
                // The first dash-separated part of the part's object name picks the slot, so a
                // part named clothes-something matches slot clothes; role prefabs must name their
                // parts this way.
                string[] words = meshName.Split('-');
                // Re-enabled first, so a part hidden after an earlier failed load shows again once
                // its asset loads.
                skinMeshList[i].renderer.enabled = true;
                //身体，有可能为非法
                if (words[0] == "body")
                {
                    //这里换下贴图
                    string texturePath_body = path_texture + armorStr[0] + sep + armorTexture[0];
                    //
                    Material mat = skinMeshList[i].renderer.material;
                    // For body only the texture and material settings change and the mesh stays;
                    // armorStr[0] body-m-2-1 with armorTexture[0] = 4 loads
                    // Textures/armor/body-m-2-1-4, colored with roleMainColor[0] as in CopyModel.
                    mat.mainTexture = ResourcesLoader.Instance.LoadTexture(texturePath_body, PublicDataManager.Instance.extension_jpg, panelName);
                    mat.shader = Shader.Find(PublicDataManager.Instance.roleShaderName);
                    mat.SetColor("_Color", PublicDataManager.Instance.roleMainColor[0]);
                    mat.SetColor("_OutlineColor", PublicDataManager.Instance.roleOutlineColor);
                    if (mat.HasProperty("_Outline"))
                    {
                        mat.SetFloat("_Outline", borderLineSize);
                    }
                    // The continue keeps skinned body parts out of the slot loop below, so their
                    // mesh is never swapped.
                    continue;
                }
                //
                for (int j = 0; j < armorNameDefine.Length; j++)
                {
                    string cmpName = armorNameDefine[j];
                    //
                    if (words[0] == cmpName)
                    {
                        //
                        string findStr = "/" + armorRoot.name + "/" + armorStr[j] + "(Clone)";
                        MDebug.Log(findStr);
                        //
                        GameObject meshObj = GameObject.Find(findStr);
                        //
                        if (meshObj)
                        {
                            SkinnedMeshRenderer[] smesh = meshObj.GetComponentsInChildren<SkinnedMeshRenderer>();
                            // Only the first skinned renderer of the source model is copied.
                            CopyModel(smesh[0], skinMeshList[i], armorStr[j], armorTexture[j]);
                        }
                        else//加载
                        {
                            GameObject prefabObj = (GameObject)ResourcesLoader.Instance.Load(path_armor + cmpName + "/" + armorStr[j], PublicDataManager.Instance.extension_fbx, panelName);
                            //
							if (prefabObj)
                            {
                                GameObject gObj = GameObject.Instantiate(prefabObj) as GameObject;
                                //移到视野外面
                                gObj.transform.position = new Vector3(0, -20001, 0);
                                //
                                SkinnedMeshRenderer[] smesh = gObj.GetComponentsInChildren<SkinnedMeshRenderer>();
                                CopyModel(smesh[0], skinMeshList[i], armorStr[j], armorTexture[j]);
                                //父请放后面，否则对象的孩子顺序会乱
                                Util.AddChild(armorRoot,gObj);
                            }
                            else
                            {
                                // With no asset for this slot and id the part stays hidden until a
                                // later update loads one.
                                skinMeshList[i].renderer.enabled = false;
                            }
                        }
                    }
                }
            }
            //以下是如果为static模式，支持最好不要mesh合并，此为单模式
            MeshFilter[] meshFilter = roleObj.GetComponentsInChildren<MeshFilter>();
            //
            for (int i = 0; i < meshFilter.Length; i++)
            {
                // Static parts go through the same matching with MeshFilter; unlike the skinned
                // pass, body is not special-cased here, so a static body part has its mesh swapped
                // too.
                if (meshFilter[i] == null)
                {
                    continue;
                }
                //
                string meshName = meshFilter[i].name;
                string[] words = meshName.Split('-');
                meshFilter[i].renderer.enabled = true;
                for (int j = 0; j < armorNameDefine.Length; j++)
                {
                    string cmpName = armorNameDefine[j];
                    //
                    if (words[0] == cmpName)
                    {
                        //
                        string findStr = "/" + armorRoot.name + "/" + armorStr[j] + "(Clone)";
                        MDebug.Log(findStr);
                        //
                        GameObject meshObj = GameObject.Find(findStr);
                        //
                        if (meshObj)
                        {
                            MeshFilter[] smesh = meshObj.GetComponentsInChildren<MeshFilter>();
                            CopyModel(smesh[0], meshFilter[i], armorStr[j], armorTexture[j]);
                        }
                        else//加载
                        {
                            //装备1-1，多个的话装备部位需要分开
                            GameObject prefabObj = (GameObject)ResourcesLoader.Instance.Load(path_armor + cmpName + "/" + armorStr[j], PublicDataManager.Instance.extension_fbx, panelName);
                            if (prefabObj)
                            {
                                GameObject gObj = GameObject.Instantiate(prefabObj) as GameObject;
                                //移到视野外面
                                gObj.transform.position = new Vector3(0, -20001, 0);
                                //
                                MeshFilter[] smesh = gObj.GetComponentsInChildren<MeshFilter>();
                                CopyModel(smesh[0], meshFilter[i], armorStr[j], armorTexture[j]);
                                //父请放后面，否则对象的孩子顺序会乱
                                Util.AddChild(armorRoot,gObj);
                            }
                            else
                            {
                                meshFilter[i].renderer.enabled = false;
                            }
                        }
                    }
                }
            }
        }
        //强制退出
        yield return 0;

    }
    //
    void CopyModel(SkinnedMeshRenderer aSrc, SkinnedMeshRenderer aTarget, string aArmorName, int aTextureId)
    {
        //
        if (Util.LuaToTakeOver(ModuleName + ".UpdateArmor", gameObject, aSrc, aTarget, aArmorName, aTextureId))
        {
            return;
        }

        //截断符
        string sep = "-";
        //
        Material mat = aTarget.renderer.material;
        // renderer.material gives the target its own material instance, so the shader, colors and
        // texture set here affect only this renderer.
        mat.shader = Shader.Find(PublicDataManager.Instance.roleShaderName);
        //
        string[] words = aArmorName.Split('-');
        // The slot prefix picks the color index in armorNameDefine order: body 0, head 1, face 2,
        // clothes 3, weapons 4; any other prefix keeps the current color.
        switch (words[0])
        {
            case "body":
                mat.SetColor("_Color", PublicDataManager.Instance.roleMainColor[0]);
                break;
            case "head":
                mat.SetColor("_Color", PublicDataManager.Instance.roleMainColor[1]);
                break;
            case "face":
                mat.SetColor("_Color", PublicDataManager.Instance.roleMainColor[2]);
                break;
            case "clothes":
                mat.SetColor("_Color", PublicDataManager.Instance.roleMainColor[3]);
                break;
            case "weapons":
                mat.SetColor("_Color", PublicDataManager.Instance.roleMainColor[4]);
                break;
        }
        mat.SetColor("_OutlineColor", PublicDataManager.Instance.roleOutlineColor);
        // The outline width is written only when the shader declares _Outline.
        if (mat.HasProperty("_Outline"))
        {
            mat.SetFloat("_Outline", borderLineSize);
        }
        //
        string texturePath = path_texture + aArmorName + sep + aTextureId;
        //
        mat.mainTexture = ResourcesLoader.Instance.LoadTexture(texturePath, PublicDataManager.Instance.extension_jpg, panelName);
        // The target takes the source mesh asset, so its bone array must be rebuilt to match that
        // mesh's bone indices.
        aTarget.sharedMesh = aSrc.sharedMesh;
        //这里要单独处理一下骨头缓存
        List<Transform> bones = new List<Transform>();
        // For each source bone in order the same-named bone of the target's current skeleton is
        // picked, so entry k of the new array serves bone k of the new mesh; a source bone with no
        // match is left out. After an earlier swap the target holds only the bones that mesh used,
        // so names must exist in that reduced set.
        foreach (Transform srcbone in aSrc.bones)
        {
            foreach (Transform tabone in aTarget.bones)
            {
                if (tabone.name == srcbone.name)
                {
                    bones.Add(tabone);
                    break;
                }
            }
        }
        //更换骨头
        aTarget.bones = null;
        aTarget.bones = bones.ToArray();
    }
    //
    void CopyModel(MeshFilter aSrc, MeshFilter aTarget, string aArmorName, int aTextureId)
    {
        //
        if (Util.LuaToTakeOver(ModuleName + ".UpdateArmor", gameObject, aSrc, aTarget, aArmorName, aTextureId))
        {
            return;
        }

        //截断符
        string sep = "-";
        //
        Material mat = aTarget.renderer.material;
        // Same material setup as the skinned overload, on a per-renderer material instance.
        mat.shader = Shader.Find(PublicDataManager.Instance.roleShaderName);
        //
        string[] words = aArmorName.Split('-');
        switch (words[0])
        {
            case "body":
                mat.SetColor("_Color", PublicDataManager.Instance.roleMainColor[0]);
                break;
            case "head":
                mat.SetColor("_Color", PublicDataManager.Instance.roleMainColor[1]);
                break;
            case "face":
                mat.SetColor("_Color", PublicDataManager.Instance.roleMainColor[2]);
                break;
            case "clothes":
                mat.SetColor("_Color", PublicDataManager.Instance.roleMainColor[3]);
                break;
            case "weapons":
                mat.SetColor("_Color", PublicDataManager.Instance.roleMainColor[4]);
                break;
        }
        mat.SetColor("_OutlineColor", PublicDataManager.Instance.roleOutlineColor);
        if (mat.HasProperty("_Outline"))
        {
            mat.SetFloat("_Outline", borderLineSize);
        }
        //
        string texturePath = path_texture + aArmorName + sep + aTextureId;
        //
        mat.mainTexture = ResourcesLoader.Instance.LoadTexture(texturePath, PublicDataManager.Instance.extension_jpg, panelName);
        // Static meshes need no bone remapping, so only the mesh is replaced.
        aTarget.mesh = aSrc.mesh;
    }

    //获取角色物体
    public void GetRoleObj(GameEvent.AvatarRoleObjOk aRoleObjOk)
    {
        //
        if (Util.LuaToTakeOver(ModuleName + ".GetRoleObj", gameObject))
        {
            return;
        }
        // The new listener replaces any earlier one.
        roleCreateOk = aRoleObjOk;
        // If the role already exists the listener fires at once; otherwise CreateRole fires it
        // after the first build, and setting roleObjOk here keeps CreateRole from firing it a
        // second time.
        if (roleObj != null && roleCreateOk != null)
        {
            roleObjOk = true;
            roleCreateOk(roleObj);
        }
    }

    //销毁
    public void OnDestroy()
    {
        //
        if (Util.LuaToTakeOver(ModuleName + ".OnDestroy", gameObject))
        {
            return;
        }
        // Only references are dropped; roleObj goes with this object's children, while the armor
        // copies parked under ArmorRoot stay in the scene.
        armorNameDefine = null;
        aniNameDefine = null;
        armorSize = null;
        armorId = null;
        armorTexture = null;
        aniId = null;
        roleCreateOk = null;
        roleObj = null;
        armorRoot = null;
    }
}
