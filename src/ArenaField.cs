/*
 * Builds the arena battle field, whose field id is 9, once its 3D object can be found in the
 * scene, and then runs the field's opening camera sequence and tap and placement effects.
 * BattleFieldBuild hands ObjectChecker a callback that reparents the object, registers the
 * particle parent and its "opening" particle system in the base-class dictionaries, and sets
 * IsLoadDone only when the shader setup reports back. RunFieldOpening plays that "opening" entry,
 * so it has to run after loading has finished. The gimmick and shake coroutines only yield once.
 */
using System.Collections;
using UnityEngine;

public class ArenaField : BackGroundBase
{
    #region フィールドID
    /// <summary>フィールドID<summary>
    public override int FieldId { get { return 9; } }
    #endregion

    /// <summary>
    /// Loading is asynchronous. Callers must wait for IsLoadDone, which the nested shader callback
    /// sets last, before they rely on Field, m_FieldModel or SetShaderGlobalColorBG.
    /// </summary>
    protected override void BattleFieldBuild()
    {
        BattleCoroutine.GetInstance().StartCoroutine(// 読み込み待ち
        ObjectChecker(0.5f,
        m_Str3DFieldPath,
        () =>
        {
            // GameObject.Find returns null when no active object has this path, and the next line
            // would then throw, so the callback depends on ObjectChecker having seen the object
            // first.
            Field = GameObject.Find(m_Str3DFieldPath);
            Field.transform.parent = GameMgr.GetIns().m_GameManagerObj.transform;

            m_GimicAudioList = Field.GetComponent<AudioList>().GimicAudioList;

            // FindChild looks only at direct children by exact name. If the model hierarchy is
            // renamed, it returns null and the following .gameObject or GetComponent call throws.
            m_FieldModel = Field.transform.FindChild("md_bf_arna_root").gameObject;
            // Dictionary.Add throws on a key that already exists, so this callback can register
            // the particle entries only once per instance.
            m_FieldParticles = m_FieldModel.transform.FindChild("Particles09").gameObject;

            // フィールドのオブジェクトと親パーティクルの追加
            m_FieldObjDictionary.Add(m_FieldParticles.name, m_FieldParticles);

            // フィールドのパーティクル追加（子要素のパーティクル）
            m_FieldParticleSystemDictionary.Add("opening", m_FieldParticles.transform.FindChild("opening").GetComponent<ParticleSystem>());

            // Copying the keys into a list lets the loop index into them. fieldObjList ends up
            // holding every object registered in m_FieldObjDictionary, including any the base
            // class added before this point.
            var keyList = new System.Collections.Generic.List<string>(m_FieldObjDictionary.Keys);
            var fieldObjList = new System.Collections.Generic.List<GameObject>();
            // フィールドの要素をListにまとめる
            for(var i = 0; i < m_FieldObjDictionary.Count; i++) {
                fieldObjList.Add(m_FieldObjDictionary[keyList[i]]);
            }

            // IsLoadDone is set inside this completion callback rather than after the call, so the
            // field reports itself ready only after the particle shaders have been applied.
            GameMgr.GetIns().GetEffectMgrIns().SetUIParticleShader(
                fieldObjList,
                () =>
                {
                    SetShaderGlobalColorBG = Field.transform.FindChild("SetMaterialColorBGManager").GetComponent<SetShaderGlobalColorBG>();
                    IsLoadDone = true;
                }, // 読み込み完了
                true);
        }));
    }

    public override void StartFieldSetEffect(Vector3 pos)
    {
        GameMgr.GetIns().GetEffectMgrIns().Start(EffectMgr.EffectType.CMN_FIELD_SET_9, pos, null);
    }

    public override void StartFieldTapEffect(int areaId, Vector3 pos)
    {
        // The base handler runs first, and then the effect specific to this field is started at
        // the same position.
        base.StartFieldTapEffect(areaId, pos);
        GameMgr.GetIns().GetEffectMgrIns().Start(EffectMgr.EffectType.CMN_FIELD_TAP_9_1, pos, null);
    }

    //================================================================================
    // フィールドのオープニング
    //================================================================================
    protected override IEnumerator RunFieldOpening()
    {
        // This START value and the END value set at the last step bracket the whole opening, so
        // the debug timer measures it from start to finish.
        Cute.Toolbox.DebugManager.DebugPage.m_BattleOPTimeType = Cute.DebugPage.CalcChangeTimeType.START;   // ■戦闘モーションの締め時間設定　開始

        // The effect name comes from m_Str3DFieldNo. For example, the value "x" gives
        // "se_field_x_appear_1" and "se_field_x" as the second argument.
        GameMgr.GetIns().GetSoundMgrIns().PlaySeByStr(string.Format("se_field_{0}_appear_1", m_Str3DFieldNo), "se_field_" + m_Str3DFieldNo);
        m_FieldParticleSystemDictionary["opening"].Play();


        //------------
        // 初期位置
        //------------
        m_BattleCamera.m_Camera.transform.localPosition = new Vector3(2700f, -880f, 300f);
        // The starting pose matches the first point of the Bezier path below, so the camera does
        // not jump when the tween begins.
        m_BattleCamera.m_Camera.transform.localRotation = Quaternion.Euler(new Vector3(-19f, -90f, 90f));

        //------------
        // カメラ移動
        //------------
        Vector3[] path = MotionUtils.GetBezierCubic(
            new Vector3(2700f, -880f, 300f),     // 開始座標        
            new Vector3(1700f, -550f, -220f),    // 制御点１
            new Vector3(700f, -200f, 20f), // 制御点２
            new Vector3(-240f, -190f, -70f), // 終了座標
            10);

        // The move follows the path for 2 s. The rotation below starts after a 1 s delay and lasts
        // 1 s, so both tweens end at 2 s, which matches the wait that follows.
        iTween.MoveTo(m_BattleCamera.m_Camera.gameObject, iTween.Hash(new object[]
        {
            "path",         path,
            "movetopath",   false,
            "time",         2f,
            "islocal",      true,
            "easetype",     iTween.EaseType.easeInOutQuad,
        }));

        iTween.RotateTo(m_BattleCamera.m_Camera.gameObject, iTween.Hash(new object[]
        {
            "rotation",     new Vector3(-37f, -117f, 107f),
            "time",         1f,
            "delay",         1f,
            "islocal",      true,
            "easetype",     iTween.EaseType.easeInOutQuad,
        }));

        yield return new WaitForSeconds(2f);

        // After the flyby, the camera returns over 2 s to the battle camera's own position and
        // rotation, with expo easing on both tweens.
        GameMgr.GetIns().GetSoundMgrIns().PlaySe(Se.TYPE.SYS_CAMERA_ZOOM_OUT);
        iTween.MoveTo(m_BattleCamera.m_Camera.gameObject, iTween.Hash(new object[]
        {
            "position", m_BattleCamera.BattleCameraPos,
            "time",     2f,
            "islocal",  true,
            "easetype", iTween.EaseType.easeInOutExpo,
        }));

        iTween.RotateTo(m_BattleCamera.m_Camera.gameObject, iTween.Hash(new object[]
        {
            "rotation", m_BattleCamera.BattleCameraRot,
            "time",     2f,
            "islocal",  true,
            "easetype", iTween.EaseType.easeInOutExpo,
        }));

        // This waits about one frame, not the 2 s of the return tweens, so END is recorded while
        // the camera is still moving.
        yield return new WaitForSeconds(0f);

        Cute.Toolbox.DebugManager.DebugPage.m_BattleOPTimeType = Cute.DebugPage.CalcChangeTimeType.END;   // ■戦闘モーションの締め時間設定　終了
    }

    //================================================================================
    // フィールドギミック
    //================================================================================
    protected override IEnumerator RunFieldGimic(GameObject obj)
    {
        // Only objects tagged "FieldGimic1" are handled. Every other tag falls straight through to
        // the final yield.
        switch (obj.tag)
        {
            case "FieldGimic1":
                {
                    // The indexer throws KeyNotFoundException if the count dictionary has no entry
                    // for this tag. Counts 0 and 1 currently run no actions.
                    var cnt = m_GimicCntDictionary[obj.tag];

                    switch (cnt)
                    {
                        case 0:
                            break;

                        case 1:
                            break;
                    }
                }
                break;
        }

        yield return new WaitForSeconds(0f);
    }

    //================================================================================
    // フィールド振動
    //================================================================================
    protected override IEnumerator RunFieldShake()
    {
        // Shaking this field does nothing beyond a single yield.
        yield return new WaitForSeconds(0f);
    }
}
