/*
 * Fills an item purchase panel for the item id it is given, then applies or cancels that purchase.
 * BuyCheckKan resets the panel, picks text by system language, prices upgrade items 0 to 3 from
 * their saved LevelUp level, locks items 5 to 7 below a play count, and tells YesButton whether
 * buying is allowed. BuyYesKan reads the SelectNo and NeedGold left by the latest BuyCheckKan, so
 * it must come after it; it writes the new level or chosen character to PlayerPrefs, deducts the
 * cost and saves. BuyYesKan and BuyNoKan both hide ep and show BuyItem again.
 */
using UnityEngine;

[System.Serializable]
public class BuyCheck : MonoBehaviour {

	public GameObject ep;
	public GameObject BuyItem;
	public GameObject YesButton;
	public GameObject PlayCountObj;
	public GameObject NeedGoldObj;
	public UISprite SumImg;
	public UILabel DescriptionLabel;
	public UILabel AbilityLabel;
	public UILabel GoldLabel;
	public UILabel PlayCountLabel;
	/// <summary>
	/// Item id from the last BuyCheckKan; it stays null when the id matches no case, and BuyYesKan
	/// then changes no item.
	/// </summary>
	private string SelectNo;
	/// <summary>
	/// Gold cost of the shown item, kept for BuyYesKan to deduct; it stays 0 for items 4 to 7.
	/// </summary>
	private int NeedGold = 0;
	/// <summary>
	/// True when the shown item needs more plays than PlayerPrefs PlayCount holds; it stops
	/// GoldFound from being sent.
	/// </summary>
	private bool CharaBoo = false;

	public virtual void  BuyCheckKan ( string str  ){
		// Reset every per-item value first so nothing from the previously shown item carries over;
		// each case below sets only what it needs.
		NeedGold = 0;
		CharaBoo = false;
		SelectNo = null;
		BuyItem.SetActiveRecursively( false );
		ep.SetActiveRecursively( true );
		PlayCountObj.SetActiveRecursively( false );
		NeedGoldObj.SetActiveRecursively( true );
		// Start from the disabled state; GoldFound is sent at the end only if the item is
		// affordable and unlocked, and DontRequireReceiver avoids an error if YesButton has no
		// handler.
		YesButton.SendMessage( "NoGoldFound" , SendMessageOptions.DontRequireReceiver );
		// The item id doubles as the sprite name for its picture.
		SumImg.spriteName = str;
		DescriptionLabel.text = string.Empty;
		AbilityLabel.text = string.Empty;
		PlayCountLabel.text = string.Empty;
		switch (str) {
		case "0":
			// Text is chosen by the system language name; any language other than these three
			// falls back to English, and every case repeats this pattern.
			if (Application.systemLanguage.ToString() == "Japanese") {
				DescriptionLabel.text = "攻撃力を強化します";
				// Shows the current and next value at 0.1 per level, so level 3 reads 0.3 → 0.4;
				// G7 keeps float noise such as 0.3000000 digits out of the text.
				AbilityLabel.text = "攻撃力 : " + ( PlayerPrefs.GetInt( "LevelUp" + str ) * 0.1f ).ToString( "G7" ) + " → " + ( PlayerPrefs.GetInt( "LevelUp" + str ) * 0.1f + 0.1f ).ToString( "G7" );
			} else if (Application.systemLanguage.ToString() == "Korean") {
				DescriptionLabel.text = "공격력을 강화합니다";
				AbilityLabel.text = "공격력 : " + ( PlayerPrefs.GetInt( "LevelUp" + str ) * 0.1f ).ToString( "G7" ) + " → " + ( PlayerPrefs.GetInt( "LevelUp" + str ) * 0.1f + 0.1f ).ToString( "G7" );
			} else if (Application.systemLanguage.ToString() == "Chinese") {
				DescriptionLabel.text = "强化攻击力";
				AbilityLabel.text = "攻击力 : " + ( PlayerPrefs.GetInt( "LevelUp" + str ) * 0.1f ).ToString( "G7" ) + " → " + ( PlayerPrefs.GetInt( "LevelUp" + str ) * 0.1f + 0.1f ).ToString( "G7" );
			} else {
				DescriptionLabel.text = "It enhances attacking power";
				AbilityLabel.text = "Power : " + ( PlayerPrefs.GetInt( "LevelUp" + str ) * 0.1f ).ToString( "G7" ) + " → " + ( PlayerPrefs.GetInt( "LevelUp" + str ) * 0.1f + 0.1f ).ToString( "G7" );
			}
			// Cost is 300 × (level + level × 0.5), that is 450 per level truncated to int: level 0
			// costs 0, level 2 costs 300 × 3 = 900.
			NeedGold = (int)( 300 * ( PlayerPrefs.GetInt( "LevelUp" + str ) + PlayerPrefs.GetInt( "LevelUp" + str ) * 0.5f ) );
			SelectNo = str;

			break;

		case "1":
			if (Application.systemLanguage.ToString() == "Japanese") {
				DescriptionLabel.text = "エナジーショット接続時間が長くなります";
				// Seconds before and after the upgrade on a base of 4, so level 0 reads 4 → 5.
				AbilityLabel.text = ( PlayerPrefs.GetInt( "LevelUp" + str ) + 4 ) + "秒 → " + ( PlayerPrefs.GetInt( "LevelUp" + str ) + 5 ) + "秒";
			} else if (Application.systemLanguage.ToString() == "Korean") {
				DescriptionLabel.text = "에너지 샷 접속시간이 길어집니다";
				AbilityLabel.text = ( PlayerPrefs.GetInt( "LevelUp" + str ) + 4 ) + "초 → " + ( PlayerPrefs.GetInt( "LevelUp" + str ) + 5 ) + "초";
			} else if (Application.systemLanguage.ToString() == "Chinese") {
				DescriptionLabel.text = "延长能量发射持续时间";
				AbilityLabel.text = ( PlayerPrefs.GetInt( "LevelUp" + str ) + 4 ) + "秒 → " + ( PlayerPrefs.GetInt( "LevelUp" + str ) + 5 ) + "秒";
			} else {
				DescriptionLabel.text = "It extends energy shot connection time";
				AbilityLabel.text = ( PlayerPrefs.GetInt( "LevelUp" + str ) + 4 ) + "sec. → " + ( PlayerPrefs.GetInt( "LevelUp" + str ) + 5 ) + "sec.";
			}
			// Same formula at 500, i.e. 750 per level, so level 2 costs 1500.
			NeedGold = (int)( 500 * ( PlayerPrefs.GetInt( "LevelUp" + str ) + PlayerPrefs.GetInt( "LevelUp" + str ) * 0.5f ) );
			SelectNo = str;

			break;

		case "2":
			if (Application.systemLanguage.ToString() == "Japanese") {
				DescriptionLabel.text = "プロテクト接続時間が長くなります";
				// Base of 9 seconds, so level 0 reads 9 → 10.
				AbilityLabel.text = ( PlayerPrefs.GetInt( "LevelUp" + str ) + 9 ) + "秒 → " + ( PlayerPrefs.GetInt( "LevelUp" + str ) + 10 ) + "秒";
			} else if (Application.systemLanguage.ToString() == "Korean") {
				DescriptionLabel.text = "프로텍트 접속시간이 길어집니다";
				AbilityLabel.text = ( PlayerPrefs.GetInt( "LevelUp" + str ) + 9 ) + "초 → " + ( PlayerPrefs.GetInt( "LevelUp" + str ) + 10 ) + "초";
			} else if (Application.systemLanguage.ToString() == "Chinese") {
				DescriptionLabel.text = "延长保护罩持续时间";
				AbilityLabel.text = ( PlayerPrefs.GetInt( "LevelUp" + str ) + 9 ) + "秒 → " + ( PlayerPrefs.GetInt( "LevelUp" + str ) + 10 ) + "秒";
			} else {
				DescriptionLabel.text = "It extends protect connection time";
				AbilityLabel.text = ( PlayerPrefs.GetInt( "LevelUp" + str ) + 9 ) + "sec. → " + ( PlayerPrefs.GetInt( "LevelUp" + str ) + 10 ) + "sec.";
			}
			NeedGold = (int)( 500 * ( PlayerPrefs.GetInt( "LevelUp" + str ) + PlayerPrefs.GetInt( "LevelUp" + str ) * 0.5f ) );
			SelectNo = str;

			break;

		case "3":
			if (Application.systemLanguage.ToString() == "Japanese") {
				DescriptionLabel.text = "マグネット接続時間が長くなります";
				AbilityLabel.text = ( PlayerPrefs.GetInt( "LevelUp" + str ) + 9 ) + "秒 → " + ( PlayerPrefs.GetInt( "LevelUp" + str ) + 10 ) + "秒";
			} else if (Application.systemLanguage.ToString() == "Korean") {
				DescriptionLabel.text = "마그넷 접속시간이 길어집니다";
				AbilityLabel.text = ( PlayerPrefs.GetInt( "LevelUp" + str ) + 9 ) + "초 → " + ( PlayerPrefs.GetInt( "LevelUp" + str ) + 10 ) + "초";
			} else if (Application.systemLanguage.ToString() == "Chinese") {
				DescriptionLabel.text = "延长磁铁时间";
				AbilityLabel.text = ( PlayerPrefs.GetInt( "LevelUp" + str ) + 9 ) + "秒 → " + ( PlayerPrefs.GetInt( "LevelUp" + str ) + 10 ) + "秒";
			} else {
				DescriptionLabel.text = "It extends magnet connection time";
				AbilityLabel.text = ( PlayerPrefs.GetInt( "LevelUp" + str ) + 9 ) + "sec. → " + ( PlayerPrefs.GetInt( "LevelUp" + str ) + 10 ) + "sec.";
			}
			NeedGold = (int)( 500 * ( PlayerPrefs.GetInt( "LevelUp" + str ) + PlayerPrefs.GetInt( "LevelUp" + str ) * 0.5f ) );
			SelectNo = str;
			
			break;

		case "4":
			// Character items hide the gold cost and leave NeedGold at 0; item 4 has no play-count
			// condition and is never locked.
			PlayCountObj.SetActiveRecursively( false );
			NeedGoldObj.SetActiveRecursively( false );
			if (Application.systemLanguage.ToString() == "Japanese") {
				DescriptionLabel.text = "洗浄ポットくん1号";
				AbilityLabel.text = "基本タイプ";
				PlayCountLabel.text = string.Empty;
			} else if (Application.systemLanguage.ToString() == "Korean") {
				DescriptionLabel.text = "세척 포트군 1호";
				AbilityLabel.text = "기본타입";
				PlayCountLabel.text = string.Empty;
			} else if (Application.systemLanguage.ToString() == "Chinese") {
				DescriptionLabel.text = "洗净pot1号";
				AbilityLabel.text = "基本型号";
				PlayCountLabel.text = string.Empty;
			} else {
				DescriptionLabel.text = "Cleaning Pot #1";
				AbilityLabel.text = "Basic type";
				PlayCountLabel.text = string.Empty;
			}
			CharaBoo = false;
			SelectNo = str;

			break;

		case "5":
			PlayCountObj.SetActiveRecursively( true );
			NeedGoldObj.SetActiveRecursively( false );
			if (Application.systemLanguage.ToString() == "Japanese") {
				DescriptionLabel.text = "洗浄ポットくん2号";
				AbilityLabel.text = "攻撃力1.2倍";
				PlayCountLabel.text = "使用条件 : \nプレイ回数50回以上";
			} else if (Application.systemLanguage.ToString() == "Korean") {
				DescriptionLabel.text = "세척 포트군 2호";
				AbilityLabel.text = "공격력 1.2배";
				PlayCountLabel.text = "사용조건 : \n플레이 횟수 50회 이상";
			} else if (Application.systemLanguage.ToString() == "Chinese") {
				DescriptionLabel.text = "洗净pot2号";
				AbilityLabel.text = "攻击力1.2倍";
				PlayCountLabel.text = "使用条件 ： \n游戏50次以上";
			} else {
				DescriptionLabel.text = "Cleaning Pot #2";
				AbilityLabel.text = "Attacking power x 1.2";
				PlayCountLabel.text = "Condition for use: \n50+ plays";
			}
			// Locks the item while the saved play count is under 50; items 6 and 7 use 100 and 200
			// the same way.
			if (PlayerPrefs.GetInt( "PlayCount" ) < 50)
				CharaBoo = true;
			SelectNo = str;

			break;

		case "6":
			PlayCountObj.SetActiveRecursively( true );
			NeedGoldObj.SetActiveRecursively( false );
			if (Application.systemLanguage.ToString() == "Japanese") {
				DescriptionLabel.text = "洗浄ポットくん3号";
				AbilityLabel.text = "獲得ゴールド1.2倍";
				PlayCountLabel.text = "使用条件 : \nプレイ回数100回以上";
			} else if (Application.systemLanguage.ToString() == "Korean") {
				DescriptionLabel.text = "세척 포트군 3호";
				AbilityLabel.text = "획득 골드 1.2배";
				PlayCountLabel.text = "사용조건 : \n플레이 횟수 100회 이상";
			} else if (Application.systemLanguage.ToString() == "Chinese") {
				DescriptionLabel.text = "洗净pot3号";
				AbilityLabel.text = "获得的金子为1.2倍";
				PlayCountLabel.text = "使用条件 ： \n游戏100次以上";
			} else {
				DescriptionLabel.text = "Cleaning Pot #3";
				AbilityLabel.text = "Earned gold x 1.2";
				PlayCountLabel.text = "Condition for use: \n100+ plays";
			}
			if (PlayerPrefs.GetInt( "PlayCount" ) < 100)
				CharaBoo = true;
			SelectNo = str;

			break;

		case "7":
			PlayCountObj.SetActiveRecursively( true);
			NeedGoldObj.SetActiveRecursively( false );
			if (Application.systemLanguage.ToString() == "Japanese") {
				DescriptionLabel.text = "洗浄ポットくん4号";
				AbilityLabel.text = "敵との接触を一度だけ無効化";
				PlayCountLabel.text = "使用条件 : \nプレイ回数200回以上";
			} else if (Application.systemLanguage.ToString() == "Korean") {
				DescriptionLabel.text = "세척 포트군 4호";
				AbilityLabel.text = "적과의 접촉을 한 번만 무효화";
				PlayCountLabel.text = "사용조건 : \n플레이 횟수 200회 이상";
			} else if (Application.systemLanguage.ToString() == "Chinese") {
				DescriptionLabel.text = "洗净pot4号";
				AbilityLabel.text = "一旦与敌人接触随即失效";
				PlayCountLabel.text = "使用条件 ： \n游戏200次以上";
			} else {
				DescriptionLabel.text = "Cleaning Pot #4";
				AbilityLabel.text = "Contact with enemy is \nto be dismissed only once";
				PlayCountLabel.text = "Condition for use: \n200+ plays";
			}
			if (PlayerPrefs.GetInt( "PlayCount" ) < 200)
				CharaBoo = true;
			SelectNo = str;

			break;
      }
      // Character items show 0 here since no case set NeedGold for them.
      GoldLabel.text = NeedGold.ToString();
		// Buying is enabled only when saved TotalGold covers the cost and the item is unlocked;
		// with cost 450 and 400 gold the button stays disabled.
		if (NeedGold <= PlayerPrefs.GetInt( "TotalGold" ) && !CharaBoo)
			YesButton.SendMessage( "GoldFound" , SendMessageOptions.DontRequireReceiver );
   }

	public virtual void  BuyYesKan (){
		// Relies on SelectNo and NeedGold from the latest BuyCheckKan call.
		switch ( SelectNo ) {
		case "0":
			// The stored value is computed from the old level before the level is raised, so it
			// matches the right side of the preview: level 3 stores 0.4 and becomes level 4.
			PlayerPrefs.SetFloat( "ability" + SelectNo , PlayerPrefs.GetInt( "LevelUp" + SelectNo ) * 0.1f + 0.1f );
			PlayerPrefs.SetInt( "LevelUp" + SelectNo , PlayerPrefs.GetInt( "LevelUp" + SelectNo ) + 1 );
			break;

		case "1":
			// Stores level + 5 seconds, the after value shown in the preview; items 2 and 3 store
			// level + 10.
			PlayerPrefs.SetFloat( "ability" + SelectNo , (PlayerPrefs.GetInt( "LevelUp" + SelectNo ) + 5));
			PlayerPrefs.SetInt( "LevelUp" + SelectNo , PlayerPrefs.GetInt( "LevelUp" + SelectNo ) + 1 );
			break;

		case "2":
			PlayerPrefs.SetFloat( "ability" + SelectNo , (PlayerPrefs.GetInt( "LevelUp" + SelectNo ) + 10));
			PlayerPrefs.SetInt( "LevelUp" + SelectNo , PlayerPrefs.GetInt( "LevelUp" + SelectNo ) + 1 );
			break;

		case "3":
			PlayerPrefs.SetFloat( "ability" + SelectNo , (PlayerPrefs.GetInt( "LevelUp" + SelectNo ) + 10));
			PlayerPrefs.SetInt( "LevelUp" + SelectNo , PlayerPrefs.GetInt( "LevelUp" + SelectNo ) + 1 );
			break;

		case "4":
			// Items 4 to 7 map to CharacterNo 0 to 3, which CharacterNo.Start reads to pick the
			// mesh.
			PlayerPrefs.SetInt( "CharacterNo" , 0 );

			break;

		case "5":
			PlayerPrefs.SetInt( "CharacterNo" , 1 );

			break;

		case "6":
			PlayerPrefs.SetInt( "CharacterNo" , 2 );

			break;

		case "7":
			PlayerPrefs.SetInt( "CharacterNo" , 3 );

			break;
		}
		// Deducts the cost recorded when the panel was filled, which is 0 for character items;
		// Save then writes the preferences to disk at once.
		PlayerPrefs.SetInt( "TotalGold" , PlayerPrefs.GetInt( "TotalGold" ) - NeedGold );
		PlayerPrefs.Save();

		// Returns to the item list view, the same switch BuyNoKan makes.
		BuyItem.SetActiveRecursively( true );
		ep.SetActiveRecursively( false );
	}
   
   /// <summary>
   /// Cancel leaves PlayerPrefs untouched; SelectNo and NeedGold keep their values until the next
   /// BuyCheckKan.
   /// </summary>
   public virtual void  BuyNoKan (){
		BuyItem.SetActiveRecursively( true );
		ep.SetActiveRecursively( false );
   }
}
