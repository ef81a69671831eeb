using UnityEngine;
using DRAROTEC;
namespace Simulation {
/// <summary>
/// Holds references to the asset panel's labels and donation button, which are assigned in the
/// inspector.
/// </summary>
public class SimUIGuildHallAssets : MonoBehaviour {
    [SerializeField]
    private UILabel mGuildName;
    [SerializeField]
    private UILabel mGold;
    [SerializeField]
    private UILabel mMedal;
    [SerializeField]
    private UILabel mEffectAtkLabel;
    [SerializeField]
    private UILabel mEffectCrtLabel;
    [SerializeField]
    private UILabel mEffectExpLabel;
    [SerializeField]
    private UILabel mEffectHpLabel;
    [SerializeField]
    private SimUIButton mDonationButton;

///*
///* ギルド名を表示するUILabelを返す処理
///*
///* @return 特に無し
///*/
    public UILabel guildNameLabelText {
        get { return mGuildName; }
    }

///*
///* ゴールドを表示するUILabelを返す処理
///*
///* @return 特に無し
///*/
    public UILabel goldLabelText {
        get { return mGold; }
    }

///*
///* メダルを表示するUILabelを返す処理
///*
///* @return 特に無し
///*/
    public UILabel medalLabelText {
        get { return mMedal; }
    }

///*
///* エフェクト(攻撃）を表示するUILabelを返す処理
///*
///* @return 特に無し
///*/
    public UILabel effectAtkLabelText {
        get { return mEffectAtkLabel; }
    }

///*
///* エフェクト(クリティカル)を表示するUILabelを返す処理
///*
///* @return 特に無し
///*/
    public UILabel effectCrtLabelText {
        get { return mEffectCrtLabel; }
    }

///*
///* エフェクト(経験値)を表示するUILabelを返す処理
///*
///* @return 特に無し
///*/
    public UILabel effectExpLabelText {
        get { return mEffectExpLabel; }
    }

///*
///* エフェクト(生命）を表示するUILabelを返す処理
///*
///* @return 特に無し
///*/
    public UILabel effectHpLabelText {
        get { return mEffectHpLabel; }
    }

///*
///* ボタンを返す処理
///*
///* @return 特に無し
///*/
    public SimUIButton button {
        get { return mDonationButton; }
    }

}



/// <summary>
/// A single list cell with two layouts, normal and buy; only one layout object is active at a time.
/// </summary>
public class SimUIGuildHallCellText : SimUICell {
    private SimGuildHallEquipmentIconType mIconType;

    [SerializeField]
    private UILabel mName; //共通
    [SerializeField]
    private UISprite mIcon; //共通
    [SerializeField]
    private GameObject mNormalObj; //共通
    [SerializeField]
    private UILabel mNormalEffectLabel;
    [SerializeField]
    private GameObject mBuyObj; //共通
    [SerializeField]
    private UILabel mBuyEffectLabel;
    [SerializeField]
    private UILabel mBuyPriceLabel;
    [SerializeField]
    private SimUIButton mBuyButton;

///*
///* ボタンを返す処理
///*
///* @return 特に無し
///*/
    public SimUIButton button {
        get { return mBuyButton; }
    }

///*
///* 名前を表示するUILabelを返す処理
///*
///* @return 特に無し
///*/
    public UILabel nameLabelText {
        get { return mName; }
    }

///*
///* 効果を表示する(normal)UILabelを返す処理
///*
///* @return 特に無し
///*/
    public UILabel normalEffectLabelText {
        get { return mNormalEffectLabel; }
    }

///*
///* 効果を表示する(buy)UILabelを返す処理
///*
///* @return 特に無し
///*/
    public UILabel buyEffectLabelText {
        get { return mBuyEffectLabel; }
    }

///*
///* 値段を表示する(buy)UILabelを返す処理
///*
///* @return 特に無し
///*/
    public UILabel buyPriceLabelText {
        get { return mBuyPriceLabel; }
    }

///*
///* normalの処理の塊のGameObjectを返す処理
///*
///* @return 特に無し
///*/
    public GameObject normalGameObject {
        get { return mNormalObj; }
    }


///*
///* buyの処理の塊のGameObjectを返す処理
///*
///* @return 特に無し
///*/
    public GameObject buyGameObject {
        get { return mBuyObj; }
    }

///*
///* ギルドで使用する設定データの種別を返す処理
///*
///* @return 特に無し
///*/
    public SimGuildHallEquipmentIconType iconType {
        get { return mIconType; }
        // Any assignment turns the icon on, whatever the value.
        set { mIconType = value; mIcon.enabled = true; }
    }
    
    /**
     * 初期化
     */
    private void Start() {
        // Re-applies the stored value so the icon is enabled on start.
        iconType = mIconType;
    }

///*
///* ノーマル状態で表示を行う処理
///*
///* @param icon アイコン種別
///* @param name 名前
///* @param effect 加算されるエフェクト量のデータテキスト
///* @return 特になし
///*/
    public void SetNormalCell(SimGuildHallEquipmentIconType icon, string name, string effect) {
        iconType = icon;
        mName.text = name;
        mNormalEffectLabel.text = effect;
        // Switching layouts turns off the other group, so reusing a cell never shows both.
        mNormalObj.SetActive(true);
        mBuyObj.SetActive(false);
    }

///*
///* バイ状態で表示を行う処理
///*
///* @param icon アイコン種別
///* @param name 名前
///* @param effect 加算されるエフェクト量のデータテキスト
///* @param price 必要になる金額もしくはメダル
///* @param isBuy 購入可能かどうか
///* @param btn_index ボタンの登録番号
///* @return 特になし
///*/
    public void SetBuyCell(SimGuildHallEquipmentIconType icon, string name, string effect, string price, bool isBuy, int btn_index) {
        iconType = icon;
        mName.text = name;
        mBuyEffectLabel.text = effect;
        mBuyPriceLabel.text = price;
        // The button is enabled only when the item can be bought, so a reused cell shows the
        // current state.
        if(!isBuy) {
            mBuyButton.isEnable = false;
        } else {
            mBuyButton.isEnable = true;
        }
        // This number is passed to the onClick handlers and must equal the cell's list index.
        mBuyButton.buttonNo = btn_index;
        mNormalObj.SetActive(false);
        mBuyObj.SetActive(true);
    }

}



/// <summary>
/// Labels for the equipment tab header, assigned in the inspector.
/// </summary>
public class SimUIGuildHallEquipment : MonoBehaviour {
    [SerializeField]
    private UILabel mGuildAssets;
    [SerializeField]
    private UILabel mGold;
    [SerializeField]
    private UILabel mMedal;

///*
///* ギルドの資産額を表示するUILabelを返す処理
///*
///* @return 特に無し
///*/
    public UILabel guildAssetsLabelText {
        get { return mGuildAssets; }
    }
    
///*
///* ゴールドを表示するUILabelを返す処理
///*
///* @return 特に無し
///*/
	public UILabel goldLabelText {
		get { return mGold; }
	}

///*
///* メダルを表示するUILabelを返す処理
///*
///* @return 特に無し
///*/
	public UILabel medalLabelText {
		get { return mMedal; }
	}

}
} // namespace Simulation {
