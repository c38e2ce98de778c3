/*
 * Greys out my-page buttons for the features that the server lists as under maintenance, and
 * overlays a maintenance panel on most of them. The constructor loads the panel prefab only when a
 * UIBase is given, and it keeps the gift and mission buttons. SetMaintenanceDisplay is a coroutine
 * that first undoes any earlier display, waits for my-page data, maps each maintenance code to a
 * button, greys that button and records it. ClearMaintenanceView destroys the recorded panels and
 * un-greys the recorded buttons; the finalizer posts it to the context captured at construction.
 * SetMaintenanceDisplayPractice separately greys practice difficulty buttons for the selected
 * class.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Threading;

namespace Wizard
{
    public class MaintenanceView
    {
        /// <summary>
        /// This is the prefab template that SetMaintenanceDisplay clones under each affected
        /// button. It stays null when no UIBase was passed in.
        /// </summary>
        private GameObject MaintenancePlate;                // メンテナンス表示のオブジェクト
        private UIBase UIBaseIns;                                   // ゲームマイページのスクリプトインスタンス  
        private UIButton GiftButton;                                    // マイページのプレゼントボタンのオブジェクト
        private UIButton MissionButton;                             // マイページのミッションボタンのオブジェクト

        /// <summary>
        /// Holds the panels this instance created. ClearMaintenanceView destroys them and empties
        /// the list.
        /// </summary>
        private List<NguiObjs> m_MaintenanceObjList = new List<NguiObjs>();                 // メンテナンスのオブジェクトを格納する変数
        /// <summary>
        /// Holds the buttons this instance greyed, so that ClearMaintenanceView can restore them.
        /// Practice difficulty buttons are never added here.
        /// </summary>
        private List<UIButton> m_MypageBtnObjList = new List<UIButton>();                       // 使用不可にしたマイページボタンを格納する変数
        /// <summary>
        /// This class ID is read only by SetMaintenanceDisplayPractice, which uses it to look up
        /// the clan.
        /// </summary>
        private int SelectedPlayerID;   // 選択しているプレイヤーのクラスID
        /// <summary>
        /// The context is captured when the field is initialised, so the finalizer's post reaches
        /// whichever thread created the instance.
        /// </summary>
        private SynchronizationContext m_MainThread = SynchronizationContext.Current;   // 生成したメインスレッド
        /**
         * @fn  MaintenanceView()
         * @brief   コンストラクタ
         * @param   uiBase UIのスクリプトインスタンス
         * @param   giftBtn ギフトボタンのオブジェクト.
         * @param   missionBtn  ミッションボタンのオブジェクト.
         */
        public MaintenanceView(UIBase uiBase = null, UIButton giftBtn = null, UIButton missionBtn = null, int classID = 0)
        {
            SelectedPlayerID = classID;
            // Without a uiBase, UIBaseIns stays null, and any code whose case calls
            // UIBaseIns.GetButtonList() throws NullReferenceException. Only the gift and mission
            // codes work without it.
            if(uiBase != null)
            {
                // メンテナンス表示をプレファブから読み込み
                GameMgr.GetIns().GetPrefabMgrIns().Load("Prefab/UI/Menu/MaintenancePanel");
                MaintenancePlate = GameMgr.GetIns().GetPrefabMgrIns().Get("Prefab/UI/Menu/MaintenancePanel");
                UIBaseIns = uiBase;
            }

            // A null gift or mission button leaves the field null, and the matching maintenance
            // code then greys nothing.
            if(giftBtn != null)
            {
                GiftButton = giftBtn;
            }

            if(missionBtn != null)
            {
                MissionButton = missionBtn;
            }
        }

        /**
        * @fn  ~MaintenanceView()
        * @brief   デストラクタ
        **/
        ~MaintenanceView()
        {
            // インスタンス消すときにオブジェクトも削除
            // The finalizer runs off the main thread, so the engine calls are handed to the main thread.
            m_MainThread.Post(state => ClearMaintenanceView(), null);
        }

        /**
        * @fn void ClearMaintenanceView()
        * @brief   メンテナンス表示をしているオブジェクトを破棄するメソッド
        **/
        private void ClearMaintenanceView()
        {
            // Unity's overloaded null check also skips panels that were already destroyed
            // elsewhere, such as when their parent button was destroyed.
            for(int i = 0; i < m_MaintenanceObjList.Count; i++)
            {
                if(m_MaintenanceObjList[i] != null)
                {
                    Object.Destroy(m_MaintenanceObjList[i].gameObject);
                }
            }
            for(int i = 0; i < m_MypageBtnObjList.Count; i++)
            {
                // 使用不可にした機能をもとに戻す
                if (m_MypageBtnObjList[i] != null)
                {
                    // Passing false reverses the grey-out applied in SetMaintenanceDisplay.
                    UIManager.SetObjectToGrey(m_MypageBtnObjList[i].gameObject, false);
                }
            }
            // Emptying both lists stops a second clear, such as the one the finalizer posts, from
            // touching objects it has already handled.
            m_MaintenanceObjList.Clear();
            m_MypageBtnObjList.Clear();
        }

        /**
         * @fn IEnumerator SetMaintenanceDisplay()
         * @brief   メンテナンス表示命令の表示
         **/
        public IEnumerator SetMaintenanceDisplay()
        {
            // Clearing first keeps repeated calls from stacking panels on the same button, and it
            // un-greys buttons whose maintenance has ended.
            ClearMaintenanceView();
            // 通信が終わらないと処理を終了させない
            while (Data.MyPage.data == null) { yield return null; }
            // With an empty code list, the coroutine stops here, so the earlier clear leaves every
            // button usable.
            if(Data.MyPage.data.maintenance_code_list.Count == 0) { yield break; }
            for (int i = 0; i < Data.MyPage.data.maintenance_code_list.Count; i++)
            {
                NguiObjs MaintenancePlateObj = null;        // メンテナンス表示用のオブジェクト
                UIButton MypageBtnObj = null;                         // 使用不可にするマイページボタンのオブジェクト

                // The gift and mission codes set this flag to false, so those buttons are only
                // greyed with no panel added. Every other mapped code also gets a panel.
                bool isCreatePanel = true;

                // メンテナンスコードごとに機能を使用不可
                switch (Data.MyPage.data.maintenance_code_list[i])
                {
                    // Codes with an empty case leave MypageBtnObj null, so nothing is greyed or
                    // recorded for them.
                    case NetworkDefine.MAINTENANCE_TYPE.PROFILE_MAINTENANCE: // プロフィール周り

                        break;

                    case NetworkDefine.MAINTENANCE_TYPE.MYPAGE_MAINTENANCE: // マイページ周り

                        break;

                    case NetworkDefine.MAINTENANCE_TYPE.GIFT_MAINTENANCE: // 贈り物周り
                        isCreatePanel = false;
                        MypageBtnObj = GiftButton;
                        break;

                    case NetworkDefine.MAINTENANCE_TYPE.SIGNUP_MAINTENANCE: // 新規登録周り

                        break;

                    case NetworkDefine.MAINTENANCE_TYPE.PAYMENT_MAINTENANCE_iOS: // iOSの課金周り
                        // The first index picks a button group and the second picks a button
                        // within it. Group 5 holds card packs at 0, sleeves at 1 and payment at 2.
                        // The iOS and Android payment codes map to the same button, so when both
                        // arrive that button gets two panels and is recorded twice.
                        MypageBtnObj = UIBaseIns.GetButtonList() != null ? UIBaseIns.GetButtonList()[5].buttons[2] : null;
                        break;

                    case NetworkDefine.MAINTENANCE_TYPE.PAYMENT_MAINTENANCE_ANDROID: // android課金周り
                        MypageBtnObj = UIBaseIns.GetButtonList() != null ? UIBaseIns.GetButtonList()[5].buttons[2] : null;
                        break;

                    case NetworkDefine.MAINTENANCE_TYPE.CARDPACK_MAINTENANCE: // カードパック周り
                        MypageBtnObj = UIBaseIns.GetButtonList() != null ? UIBaseIns.GetButtonList()[5].buttons[0] : null;
                        break;

                    case NetworkDefine.MAINTENANCE_TYPE.SLEEVE_MAINTENANCE: // スリーブ周り
                        MypageBtnObj = UIBaseIns.GetButtonList() != null ? UIBaseIns.GetButtonList()[5].buttons[1] : null;
                        break;

                    case NetworkDefine.MAINTENANCE_TYPE.ACHIEVEMENT_MAINTENANCE: // 統計情報周り

                        break;

                    case NetworkDefine.MAINTENANCE_TYPE.MISSION_MAINTENANCE: // ミッション周り
                        isCreatePanel = false;
                        MypageBtnObj = MissionButton;
                        break;

                    case NetworkDefine.MAINTENANCE_TYPE.BP_POINT_MAINTENANCE: // ブロンズポイント周り

                        break;

                    case NetworkDefine.MAINTENANCE_TYPE.FREEBATTLE_MAINTENANCE: // フリー対戦周り
                        // Group 2 holds free battle, rank battle and room battle at indices 0, 1
                        // and 2. Group 1 holds story at 0 and practice at 1. Group 3 holds the
                        // arena at 0, and group 4 holds deck editing at 0 and card editing at 1.
                        MypageBtnObj = UIBaseIns.GetButtonList() != null ? UIBaseIns.GetButtonList()[2].buttons[0] : null;
                        break;

                    case NetworkDefine.MAINTENANCE_TYPE.RANKBATTLE_MAINTENANCE: // ランク対戦周り
                        MypageBtnObj = UIBaseIns.GetButtonList() != null ? UIBaseIns.GetButtonList()[2].buttons[1] : null;
                        break;

                    case NetworkDefine.MAINTENANCE_TYPE.ROOMBATTLE_MAINTENANCE: // ルーム対戦周り
                        MypageBtnObj = UIBaseIns.GetButtonList() != null ? UIBaseIns.GetButtonList()[2].buttons[2] : null;
                        break;

                    case NetworkDefine.MAINTENANCE_TYPE.STORY_MAINTENANCE: // ストーリー周り
                        MypageBtnObj = UIBaseIns.GetButtonList() != null ? UIBaseIns.GetButtonList()[1].buttons[0] : null;
                        break;

                    case NetworkDefine.MAINTENANCE_TYPE.PRACTICE_MAINTENANCE: // 練習モード周り
                        MypageBtnObj = UIBaseIns.GetButtonList() != null ? UIBaseIns.GetButtonList()[1].buttons[1] : null;
                        break;

                    case NetworkDefine.MAINTENANCE_TYPE.ARENA_MAINTENANCE: // トーナメント周り
                        MypageBtnObj = UIBaseIns.GetButtonList() != null ? UIBaseIns.GetButtonList()[3].buttons[0] : null;
                        break;

                    case NetworkDefine.MAINTENANCE_TYPE.CARD_MAINTENANCE: // カード編集画面周り
                        MypageBtnObj = UIBaseIns.GetButtonList() != null ? UIBaseIns.GetButtonList()[4].buttons[1] : null;
                        break;

                    case NetworkDefine.MAINTENANCE_TYPE.DECK_MAINTENANCE: // デック編集画面周り
                        MypageBtnObj = UIBaseIns.GetButtonList() != null ? UIBaseIns.GetButtonList()[4].buttons[0] : null;
                        break;

                    case NetworkDefine.MAINTENANCE_TYPE.TUTORIAL_MAINTENANCE: // チュートリアル

                        break;

                    case NetworkDefine.MAINTENANCE_TYPE.ACCOUNT_MAINTENANCE: // アカウントメンテナンス

                        break;

                    case NetworkDefine.MAINTENANCE_TYPE.FRIEND_MAINTENANCE: // フレンド周り

                        break;

                    // Codes this switch does not recognise are ignored.
                    default:
                        break;
                }

                // ボタンがあるものはメンテナンス表示させる
                if (MypageBtnObj != null)
                {
                    // グレイアウト
                    UIManager.SetObjectToGrey(MypageBtnObj.gameObject, true);
                    // メンテナンス表示作成？
                    if (isCreatePanel)
                    {
                        // AddChild instantiates the prefab under the button, so the panel moves
                        // with the button. The prefab must carry an NguiObjs component with at
                        // least one label.
                        MaintenancePlateObj = NGUITools.AddChild(MypageBtnObj.gameObject, MaintenancePlate).GetComponent<NguiObjs>();
                        // メンテナンス中はご利用いただけません。
                        MaintenancePlateObj.labels[0].text = Data.SystemText.Get("System_0022");
                        // The panel is recorded so that the next clear destroys it. Buttons are
                        // recorded below whether or not they got a panel.
                        m_MaintenanceObjList.Add(MaintenancePlateObj);
                    }
                    // マイページのボタンオブジェクト配列に登録（リスト）
                    m_MypageBtnObjList.Add(MypageBtnObj);
                }
            }
        }        
        
        // 練習モードのメンテナンス表示の設定
        public void SetMaintenanceDisplayPractice(NguiObjs difficultyObjs)
        {
            // Unlike SetMaintenanceDisplay, this method does not wait, so Data.MyPage.data must
            // already be loaded or this line throws.
            if (Data.MyPage.data.maintenance_code_list.Count <= 0) { return; }
            // ここだけでしか使わないので直書きしている
            difficultyObjs.labels[3].text += "\n" + Data.SystemText.Get("Story_0031");

            List<NetworkDefine.MAINTENANCE_TYPE> maintenance_list = Data.MyPage.data.maintenance_code_list;
            // The clan comes from the class ID given to the constructor. With the default of 0,
            // the lookup uses ID 0.
            CardBasePrm.ClanType ClanType = GameMgr.GetIns().GetDataMgrIns().GetAllClassPrm(SelectedPlayerID).GetClassCharaClanType();

            // buttons[0], [1] and [2] are the beginner, medium and hard buttons. Each clan case
            // checks its own three codes separately, and a clan without a case greys nothing.
            switch (ClanType)
            {
                case CardBasePrm.ClanType.ELF: // エルフ
                    if (maintenance_list.Contains(NetworkDefine.MAINTENANCE_TYPE.PRACTICE_ELF_BEGGINER_MAINTENANCE))
                    {
                        // 初級ボタンをグレイアウト
                        UIManager.SetObjectToGrey(difficultyObjs.buttons[0].gameObject ,true);
                    }
                    if (maintenance_list.Contains(NetworkDefine.MAINTENANCE_TYPE.PRACTICE_ELF_MEDIUM_MAINTENANCE))
                    {
                        // 中級ボタンをグレイアウト
                        UIManager.SetObjectToGrey(difficultyObjs.buttons[1].gameObject, true);
                    }
                    if (maintenance_list.Contains(NetworkDefine.MAINTENANCE_TYPE.PRACTICE_ELF_HARD_MAINTENANCE))
                    {
                        // 上級ボタンをグレイアウト
                        UIManager.SetObjectToGrey(difficultyObjs.buttons[2].gameObject, true);
                    }
                    break;
                // For example, a royal class whose list contains only the royal medium code gets
                // just buttons[1] greyed, while the other two stay usable.
                case CardBasePrm.ClanType.ROYAL: // ロイヤル
                    if (maintenance_list.Contains(NetworkDefine.MAINTENANCE_TYPE.PRACTICE_ROYAL_BEGGINER_MAINTENANCE))
                    {
                        // 初級ボタンをグレイアウト
                        UIManager.SetObjectToGrey(difficultyObjs.buttons[0].gameObject, true);
                    }
                    if (maintenance_list.Contains(NetworkDefine.MAINTENANCE_TYPE.PRACTICE_ROYAL_MEDIUM_MAINTENANCE))
                    {
                        // 中級ボタンをグレイアウト
                        UIManager.SetObjectToGrey(difficultyObjs.buttons[1].gameObject, true);
                    }
                    if (maintenance_list.Contains(NetworkDefine.MAINTENANCE_TYPE.PRACTICE_ROYAL_HARD_MAINTENANCE))
                    {
                        // 上級ボタンをグレイアウト
                        UIManager.SetObjectToGrey(difficultyObjs.buttons[2].gameObject, true);
                    }
                    break;
                case CardBasePrm.ClanType.WITCH: // ウィッチ
                    if (maintenance_list.Contains(NetworkDefine.MAINTENANCE_TYPE.PRACTICE_WITCH_BEGGINER_MAINTENANCE))
                    {
                        // 初級ボタンをグレイアウト
                        UIManager.SetObjectToGrey(difficultyObjs.buttons[0].gameObject, true);
                    }
                    if (maintenance_list.Contains(NetworkDefine.MAINTENANCE_TYPE.PRACTICE_WITCH_MEDIUM_MAINTENANCE))
                    {
                        // 中級ボタンをグレイアウト
                        UIManager.SetObjectToGrey(difficultyObjs.buttons[1].gameObject, true);
                    }
                    if (maintenance_list.Contains(NetworkDefine.MAINTENANCE_TYPE.PRACTICE_WITCH_HARD_MAINTENANCE))
                    {
                        // 上級ボタンをグレイアウト
                        UIManager.SetObjectToGrey(difficultyObjs.buttons[2].gameObject, true);
                    }
                    break;
                case CardBasePrm.ClanType.DRAGON: // ドラゴン
                    if (maintenance_list.Contains(NetworkDefine.MAINTENANCE_TYPE.PRACTICE_DRAGON_BEGGINER_MAINTENANCE))
                    {
                        // 初級ボタンをグレイアウト
                        UIManager.SetObjectToGrey(difficultyObjs.buttons[0].gameObject, true);
                    }
                    if (maintenance_list.Contains(NetworkDefine.MAINTENANCE_TYPE.PRACTICE_DRAGON_MEDIUM_MAINTENANCE))
                    {
                        // 中級ボタンをグレイアウト
                        UIManager.SetObjectToGrey(difficultyObjs.buttons[1].gameObject, true);
                    }
                    if (maintenance_list.Contains(NetworkDefine.MAINTENANCE_TYPE.PRACTICE_DRAGON_HARD_MAINTENANCE))
                    {
                        // 上級ボタンをグレイアウト
                        UIManager.SetObjectToGrey(difficultyObjs.buttons[2].gameObject, true);
                    }
                    break;
                case CardBasePrm.ClanType.NECRO: // ネクロマンサー
                    if (maintenance_list.Contains(NetworkDefine.MAINTENANCE_TYPE.PRACTICE_NECRO_BEGGINER_MAINTENANCE))
                    {
                        // 初級ボタンをグレイアウト
                        UIManager.SetObjectToGrey(difficultyObjs.buttons[0].gameObject, true);
                    }
                    if (maintenance_list.Contains(NetworkDefine.MAINTENANCE_TYPE.PRACTICE_NECRO_MEDIUM_MAINTENANCE))
                    {
                        // 中級ボタンをグレイアウト
                        UIManager.SetObjectToGrey(difficultyObjs.buttons[1].gameObject, true);
                    }
                    if (maintenance_list.Contains(NetworkDefine.MAINTENANCE_TYPE.PRACTICE_NECRO_HARD_MAINTENANCE))
                    {
                        // 上級ボタンをグレイアウト
                        UIManager.SetObjectToGrey(difficultyObjs.buttons[2].gameObject, true);
                    }
                    break;
                // These grey-outs are never recorded, so ClearMaintenanceView does not restore
                // them. They last as long as difficultyObjs does.
                case CardBasePrm.ClanType.VAMPIRE: // ヴァンパイア
                    if (maintenance_list.Contains(NetworkDefine.MAINTENANCE_TYPE.PRACTICE_VAMP_BEGGINER_MAINTENANCE))
                    {
                        // 初級ボタンをグレイアウト
                        UIManager.SetObjectToGrey(difficultyObjs.buttons[0].gameObject, true);
                    }
                    if (maintenance_list.Contains(NetworkDefine.MAINTENANCE_TYPE.PRACTICE_VAMP_MEDIUM_MAINTENANCE))
                    {
                        // 中級ボタンをグレイアウト
                        UIManager.SetObjectToGrey(difficultyObjs.buttons[1].gameObject, true);
                    }
                    if (maintenance_list.Contains(NetworkDefine.MAINTENANCE_TYPE.PRACTICE_VAMP_HARD_MAINTENANCE))
                    {
                        // 上級ボタンをグレイアウト
                        UIManager.SetObjectToGrey(difficultyObjs.buttons[2].gameObject, true);
                    }
                    break;
                case CardBasePrm.ClanType.BISHOP: // ビショップ
                    if (maintenance_list.Contains(NetworkDefine.MAINTENANCE_TYPE.PRACTICE_BISHOP_BEGGINER_MAINTENANCE))
                    {
                        // 初級ボタンをグレイアウト
                        UIManager.SetObjectToGrey(difficultyObjs.buttons[0].gameObject, true);
                    }
                    if (maintenance_list.Contains(NetworkDefine.MAINTENANCE_TYPE.PRACTICE_BISHOP_MEDIUM_MAINTENANCE))
                    {
                        // 中級ボタンをグレイアウト
                        UIManager.SetObjectToGrey(difficultyObjs.buttons[1].gameObject, true);
                    }
                    if (maintenance_list.Contains(NetworkDefine.MAINTENANCE_TYPE.PRACTICE_BISHOP_HARD_MAINTENANCE))
                    {
                        // 上級ボタンをグレイアウト
                        UIManager.SetObjectToGrey(difficultyObjs.buttons[2].gameObject, true);
                    }
                    // Any mix of the three difficulties can be greyed, since the checks are
                    // independent of one another.
                    break;
            }
        }
    }
}
