/*
 * Fills a skill-info panel for one skill index and manages how that panel is shown.
 * SetSkillInfoData is the entry point. It stores the index and runs a fixed sequence of private
 * setters. Those setters pull names, descriptions, costs, levels and stat values from
 * S03_DATA_OBJECT, read the current avatar from S01_GLOBAL_OBJECT, and write the text and colors
 * through UtilitySetting helpers. The six option rows are split in two: slots 0–2 show the skill
 * at its current level and slots 3–5 show the next level. The next level is computed by the same
 * clamp to the skill's maximum upgrade point in every setter. Whether the upper and lower option
 * groups and the "need to learn" label are visible depends on whether
 * UtilitySetting.IsContainNetSkillInfo reports the skill and on its current level compared with
 * that maximum.
 */
using UnityEngine;

//===========================
//-----------------------
//スキル選択画面にてスキル情報を表示するジャンル情報を表示するクラス.

public class UISkillInfo : MonoBehaviour
{
	/// <summary>
	/// Receives the skill's name from the skill table. If it is left unassigned in the inspector,
	/// the name step is skipped.
	/// </summary>
	public	UILabel					SelectedSkillNameLabel = null;

	/// <summary>
	/// Receives description entry 1 of the skill. The four description labels show entries 1 to 4,
	/// so each label's number suffix is one below the entry it shows (Desc_1 shows entry 2, and so
	/// on).
	/// </summary>
	public	UILabel					SelectedSkillDescDesc = null;

	/// <summary>
	/// Shows description entry 2 of the skill.
	/// </summary>
	public	UILabel					SelectedSkillDesc_1Label = null;

	/// <summary>
	/// Both index 0 and index 1 receive the message 170 text. The array must have at least two
	/// elements, because the setter indexes both directly and only null-checks the elements, not
	/// the array.
	/// </summary>
	public	UILabel[]				SelectedSkillManaCostLabel = null;

	/// <summary>
	/// Shows description entry 3 of the skill.
	/// </summary>
	public	UILabel					SelectedSkillDesc_2Label = null;

	/// <summary>
	/// Shows description entry 4 of the skill.
	/// </summary>
	public	UILabel					SelectedSkillDesc_3Label = null;

	/// <summary>
	/// Index 0 receives the mana size at the current level, which is raised to 0 if negative. Index
	/// 1 receives the mana size at the clamped next level. Both indices are read, so at least two
	/// elements are required.
	/// </summary>
	public	UILabel[]					CurrSkillManaCost = null;

	/// <summary>
	/// Both entries receive the message 169 text. The setter indexes 0 and 1 without checking the
	/// array length.
	/// </summary>
	public	UILabel[]				SelectedSkillLvDesc = null;

	/// <summary>
	/// Index 0 shows the current level number, with negatives shown as 0. Index 1 shows the clamped
	/// next level, formatted with "{0:n0}".
	/// </summary>
	public	UILabel[]				SelectedSKillLvValue = null;

	/// <summary>
	/// Six title slots. Slots 0–2 describe the current level and slots 3–5 describe the next level.
	/// Every option setter indexes up to 5, so the array needs at least six elements. Null elements
	/// are skipped one by one.
	/// </summary>
	public	UILabel[]				SelectedSkillOptionLabels = null;

	/// <summary>
	/// Value slots parallel to SelectedSkillOptionLabels. Each index holds the number or text that
	/// belongs to the title at the same index. The six-element requirement also applies here.
	/// </summary>
	public	UILabel[]				SelectedSkillOptionValueLabels = null;

	/// <summary>
	/// Shows how many learn points the skill needs. A skill found in the net skill info always
	/// shows the literal "1" instead of the table value.
	/// </summary>
	public	UILabel					SkillNeedLearnPointLabel = null;

	/// <summary>
	/// Receives the message 173 text on every refresh.
	/// </summary>
	public	UILabel					SkillLearnBtnLabel = null;

	/// <summary>
	/// Its text (message 350 or 354), visibility and local position all change with the skill's
	/// level. setSelectedSkillNeedLearnLabel decides all three.
	/// </summary>
	public	UILabel					SKillNeedLearnLabel = null;

	/// <summary>
	/// Root of the upper option group. Its visibility follows the net-info check, and its local
	/// position is reset on every refresh and moved again at max level.
	/// </summary>
	public	GameObject				UpperSkillOptionRoot = null;

	/// <summary>
	/// Root of the lower option group. It is shown below the maximum level and hidden at or above
	/// it.
	/// </summary>
	public	GameObject				LowerSkillOptionRoot = null;

	/// <summary>
	/// Its color is set to white when the avatar has enough skill points and the skill is below max
	/// level. Otherwise it is set to gray.
	/// </summary>
	public	UISprite				SkillUpgradeBtnBgSpr = null;

	public	BoxCollider				UseSkillPointBtnCollider = null;

	/// <summary>
	/// Its spriteName is rebuilt from the skill's icon index on every SetSkillInfoData call.
	/// </summary>
	public	UISprite				SkillIcon = null;

	/// <summary>
	/// Holds the last index passed to SetSkillInfoData, so that Reset can redraw the same skill. It
	/// starts at 0, so a Reset before any selection redraws skill index 0.
	/// </summary>
	int currSelectSkillIndex = 0;

	//-----------------------
	//スキル情報を元にインスペクタのスキル情報を書き換えます.
	//paramList.
	//	int skillIndex:		スキルデータなどの番号.
	public	void				SetSkillInfoData( int skillIndex )
	{
		// Stored first, so that the icon lookup on the next line and any later Reset use the same
		// index.
		currSelectSkillIndex = skillIndex;	
		// Resolves the sprite in three steps: the skill's 2D data number, then the icon index for
		// that number, then the sprite name for that icon index.
		SkillIcon.spriteName = UtilitySetting.GET_SKILL_2DSPR_NAME( S03_DATA_OBJECT.Instance.GetSKillIconIndex( S03_DATA_OBJECT.Instance.GET_2D_DATA_NUMBER_WITH_SKILL_DATA( currSelectSkillIndex ) ) );
		setSelectedSkillNameLabel( skillIndex );

		setSelectSkillDescDesc( skillIndex );

		setSelectedSkillDesc_1Label( skillIndex );

		setSelectedSkillDesc_2Label( skillIndex );

		setSelectedSkillDesc_3Label( skillIndex );

		// The level captions are the same fixed message for every skill, which is why this step
		// takes no index.
		setSelectSKillLvDesc();

		setSelectSkillLvValue( skillIndex );

		setSelectedSkillManaCostLabel( skillIndex );

		setSelectedSkillManaCost( skillIndex );

		// Fills all six option rows with values for the skill's category. The need-learn step runs
		// after it and decides which option roots are visible, so rows in a hidden root still hold
		// the new text.
		setSelectedSkillOption( skillIndex );

		setSelectedSkillNeedLernPointLabel( skillIndex );
		
		setSelectedSkillLearnLabel();

		setSelectedSkillNeedLearnLabel( skillIndex );

		// Runs last. It compares the avatar's current skill points with the skill's learn-point
		// requirement to tint the upgrade button.
		setSkillUpgradeBtnBgSpr( skillIndex ); 

		setActivateBoxCollider( true );
	}

	//-----------------------
	//アクティブにします
	//paramList.
	//	isActive:アクティブにするかどうか.
	public	void				SetActiveSkillInfo( bool isActive )
	{
		setActivateBoxCollider( isActive );
		// Toggles this panel's own GameObject through the helper, so hiding the panel does not
		// clear any label text.
		UtilitySetting.SET_ACTIVE_GAMEOBJECT( isActive, gameObject );
	}

	//-----------------------
	//閉じるボタンをクリック時に呼ばれます.
	public void					OnClickExitBtn()
	{
		// The cancel sound is requested before the panel is hidden. Both steps run in the same
		// call.
		S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND( (int)UTYPE_UI_EFFECT_SOUND.BUTTON_CANCEL );
		SetActiveSkillInfo( false );
	}

	/// <summary>
	/// Redraws the panel for the stored index. Unity also calls a MonoBehaviour method named Reset
	/// in the editor when the component is added or reset, and it then runs this same redraw.
	/// </summary>
	public void					Reset()
	{
		// Uses currSelectSkillIndex, so the result matches the last SetSkillInfoData call. If
		// there has been no call, it draws index 0.
		SetSkillInfoData( currSelectSkillIndex );
	}

//===========================
//	private function.
//-----------------------
	private void				setActivateBoxCollider( bool isActivate )
	{
	}


	//-----------------------
	private void				setSelectedSkillNeedLernPointLabel( int skillIndex )
	{
		// True when the skill appears in the net skill info held by UtilitySetting. That flag
		// alone picks which of the two texts below is shown.
		bool isNetData = UtilitySetting.IsContainNetSkillInfo( skillIndex );
		
		// For example, a skill found in the net data shows "1" even if GetNeedLearnPoint would
		// return 3 for it. A skill not found shows "3".
		if ( isNetData )
		{
			if ( null != SkillNeedLearnPointLabel )
				UtilitySetting.SET_LABEL_FIXCOLOR( SkillNeedLearnPointLabel, "1" );
		}
		else
		{
			if ( null !=  SkillNeedLearnPointLabel )
				UtilitySetting.SET_LABEL_FIXCOLOR( SkillNeedLearnPointLabel, S03_DATA_OBJECT.Instance.GetNeedLearnPoint( skillIndex ).ToString() );
		}		
	}


	//-----------------------
	private void				setSelectedSkillOption( int skillIndex )
	{
		// The level is read once here and passed down unchanged. The weapon and buff setters raise
		// a negative level to 0 themselves. The recovery, run, jump, lock and free setters use the
		// raw value.
		int skillLv = UtilitySetting.GetCurrSkillLv( skillIndex );

		// A type-info-1 value of 2 sends the skill to the lock, free or weapon layouts. Any other
		// value sends it to recovery, run, jump or buff.
		if ( 2 == S03_DATA_OBJECT.Instance.GET_TYPE_INFO_1_WITH_SKILL_DATA( skillIndex ) )
		{
			// The lock and free indices are looked up for the first tribe entry of the current
			// avatar. The comparisons run in order, so if both lookups returned this index, the
			// lock layout would win.
			if ( skillIndex == S03_DATA_OBJECT.Instance.GetLockSkillIndex( S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[ UtilitySetting.CURR_AVATAR_INDEX ] .mTribe[ 0 ] ) )
			{
				setLockSkillOptionData( skillIndex, skillLv );
			}
			else if ( skillIndex == S03_DATA_OBJECT.Instance.GetFreeSkillIndex( S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[ UtilitySetting.CURR_AVATAR_INDEX ].mTribe[ 0 ] ) )
			{
				setFreeSkillOptionData( skillIndex, skillLv );
			}
			else
			{
				// Any type-2 skill that is neither this tribe's lock skill nor its free skill uses
				// the weapon layout.
				setWeaponSkillOptionData( skillIndex, skillLv );
			}
		}
		else
		{	
			// Recovery, run and jump are matched in that order against the first tribe entry of
			// the current avatar. Each lookup is a separate call on the data object.
			if ( skillIndex == S03_DATA_OBJECT.Instance.GetRecoverySkillIndex( S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[ UtilitySetting.CURR_AVATAR_INDEX ] .mTribe[ 0 ] ) )
			{
				setRecoverySkillOptionData( skillIndex, skillLv );
			}
			else if ( skillIndex == S03_DATA_OBJECT.Instance.GetRunSkillIndex( S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[ UtilitySetting.CURR_AVATAR_INDEX ] .mTribe[ 0 ] ) )
			{
				setRunSkillOptionData( skillIndex, skillLv );
			}
			else if ( skillIndex == S03_DATA_OBJECT.Instance.GetJumpSkillIndex( S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[ UtilitySetting.CURR_AVATAR_INDEX ] .mTribe[ 0 ] ) )
			{
				setJumpSkillOptionData( skillIndex, skillLv );
			}
			else
			{
				// Every remaining non-type-2 skill falls through to the buff layout.
				setBuffSkillOptionData( skillIndex, skillLv );
			}
		}
	}

	//-----------------------
	private void				setRecoverySkillOptionData( int skillIndex, int skillLv )
	{
		// isNetData picks the colors of the current-level rows. Titles use a fixed custom color
		// and values use cyan when true; both use gray when false. The next-level rows below
		// ignore this flag.
		bool isNetData = UtilitySetting.IsContainNetSkillInfo( skillIndex );

		//[ の回復時間
		if ( null != SelectedSkillOptionLabels[ 0 ] )
		{
			// Slot 0 is titled with message 315, and its value in the next block is
			// GetLifeRecoveryTime at the current level.
			UtilitySetting.SetSkillOptionData_FixColor( SelectedSkillOptionLabels[ 0 ],  S03_DATA_OBJECT.Instance.GET_MESSAGE(315), true, (isNetData) ? new Color( 0.5176471f, 0.62352943f, 0.69803923f ) : Color.gray );
		}
		//現在の[の回復時間値
		if ( null != SelectedSkillOptionValueLabels[ 0 ] )
		{
			// "{0:n0}" formats with group separators and no decimals, so 12345 becomes "12,345"
			// under a culture that uses commas. The message 320 text is then appended in
			// parentheses.
			UtilitySetting.SetSkillOptionData_FixColor( SelectedSkillOptionValueLabels[ 0 ],  string.Format( "{0:n0}", S03_DATA_OBJECT.Instance.GetLifeRecoveryTime( skillIndex, skillLv ) ) + "(" + S03_DATA_OBJECT.Instance.GET_MESSAGE( 320 ) + ")", true, (isNetData) ? Color.cyan : Color.gray );
		}
		//Mの回復時間
		if ( null != SelectedSkillOptionLabels[ 1 ] )
		{
			UtilitySetting.SetSkillOptionData_FixColor( SelectedSkillOptionLabels[ 1 ],  S03_DATA_OBJECT.Instance.GET_MESSAGE(316), true, (isNetData) ? new Color( 0.5176471f, 0.62352943f, 0.69803923f ) : Color.gray );
		}
		//現在のMの回復時間値
		if ( null != SelectedSkillOptionValueLabels[ 1 ] )
		{
			UtilitySetting.SetSkillOptionData_FixColor( SelectedSkillOptionValueLabels[ 1 ],  string.Format( "{0:n0}", S03_DATA_OBJECT.Instance.GetManaRecoveryTime( skillIndex, skillLv ) ) + "(" + S03_DATA_OBJECT.Instance.GET_MESSAGE( 320 ) + ")", true, (isNetData) ? Color.cyan : Color.gray );
		}
		//効果半径
		if ( null != SelectedSkillOptionLabels[ 2 ] )
		{
			UtilitySetting.SetSkillOptionData_FixColor( SelectedSkillOptionLabels[ 2 ],  S03_DATA_OBJECT.Instance.GET_MESSAGE(343), true, (isNetData) ? new Color( 0.5176471f, 0.62352943f, 0.69803923f ) : Color.gray );
		}
		//効果半径値
		if ( null != SelectedSkillOptionValueLabels[ 2 ] )
		{
			// The radius value here is the fixed message 344 text, not a number from the skill
			// table. The lock, free and weapon layouts show a computed radius instead.
			UtilitySetting.SetSkillOptionData_FixColor( SelectedSkillOptionValueLabels[ 2 ],  S03_DATA_OBJECT.Instance.GET_MESSAGE( 344 ), true, (isNetData) ? Color.cyan : Color.gray );
		}

		// The next level is level + 1 only while that stays below the maximum; otherwise it is set
		// to the maximum. With a maximum of 5: level 3 gives 4, level 4 gives 5, level 5 gives 5,
		// and level 7 gives 5.
		int nextSkillLv = skillLv;
		if ( (nextSkillLv + 1) < S03_DATA_OBJECT.Instance.GET_MAX_UPGRADE_POINT_WITH_SKILL_DATA( skillIndex ) )
		{
			++nextSkillLv;
		}
		else
		{
			nextSkillLv = S03_DATA_OBJECT.Instance.GET_MAX_UPGRADE_POINT_WITH_SKILL_DATA( skillIndex );
		}
		//[の回復時間
		if ( null != SelectedSkillOptionLabels[ 3 ] )
		{
			// Next-level rows always use the same fixed custom color, whether or not the skill is
			// in the net data.
			UtilitySetting.SetSkillOptionData_FixColor( SelectedSkillOptionLabels[ 3 ],  S03_DATA_OBJECT.Instance.GET_MESSAGE(315), true, new Color( 1.0f, 0.7764706f, 0.007843138f ) );
		}
		//現在の[の回復時間値
		if ( null != SelectedSkillOptionValueLabels[ 3 ] )
		{
			// Same formatting as slot 0, but evaluated at nextSkillLv. At max level, slots 0 and 3
			// therefore show the same value.
			UtilitySetting.SetSkillOptionData_FixColor( SelectedSkillOptionValueLabels[ 3 ],  string.Format( "{0:n0}", S03_DATA_OBJECT.Instance.GetLifeRecoveryTime( skillIndex, nextSkillLv ) ) + "(" + S03_DATA_OBJECT.Instance.GET_MESSAGE( 320 ) + ")", true, new Color( 1.0f, 0.7764706f, 0.007843138f ) );
		}
		//Mの回復時間
		if ( null != SelectedSkillOptionLabels[ 4 ] )
		{
			UtilitySetting.SetSkillOptionData_FixColor( SelectedSkillOptionLabels[ 4 ],  S03_DATA_OBJECT.Instance.GET_MESSAGE(316), true, new Color( 1.0f, 0.7764706f, 0.007843138f ) );
		}
		//現在のMの回復時間値
		if ( null != SelectedSkillOptionValueLabels[ 4 ] )
		{
			UtilitySetting.SetSkillOptionData_FixColor( SelectedSkillOptionValueLabels[ 4 ],  string.Format( "{0:n0}", S03_DATA_OBJECT.Instance.GetManaRecoveryTime( skillIndex, nextSkillLv ) ) + "(" + S03_DATA_OBJECT.Instance.GET_MESSAGE( 320 ) + ")", true, new Color( 1.0f, 0.7764706f, 0.007843138f ) );
		}
		//効果半径
		if ( null != SelectedSkillOptionLabels[ 5 ] )
		{
			UtilitySetting.SetSkillOptionData_FixColor( SelectedSkillOptionLabels[ 5 ],  S03_DATA_OBJECT.Instance.GET_MESSAGE(343), true, new Color( 1.0f, 0.7764706f, 0.007843138f ) );
		}
		//効果半径値
		if ( null != SelectedSkillOptionValueLabels[ 5 ] )
		{
			UtilitySetting.SetSkillOptionData_FixColor( SelectedSkillOptionValueLabels[ 5 ],  S03_DATA_OBJECT.Instance.GET_MESSAGE( 344 ), true, new Color( 1.0f, 0.7764706f, 0.007843138f ) );
		}
	}

	//-----------------------
	private void				setRunSkillOptionData( int skillIndex, int skillLv )
	{
		// Same row layout and color rules as the recovery layout: slots 0–2 for the current level,
		// slots 3–5 for the next.
		bool isNetData = UtilitySetting.IsContainNetSkillInfo( skillIndex );

		//移動速度が上がる:
		if ( null != SelectedSkillOptionLabels[ 0 ] )
		{
			UtilitySetting.SetSkillOptionData_FixColor( SelectedSkillOptionLabels[ 0 ],  S03_DATA_OBJECT.Instance.GET_MESSAGE(321), true, (isNetData) ? new Color( 0.5176471f, 0.62352943f, 0.69803923f ) : Color.gray );
		}
		//00%
		if ( null != SelectedSkillOptionValueLabels[ 0 ] )
		{
			// The run speed is joined directly to the message 320 text, with no "{0:n0}"
			// formatting and no parentheses, unlike the time rows of the recovery layout.
			UtilitySetting.SetSkillOptionData_FixColor( SelectedSkillOptionValueLabels[ 0 ],  S03_DATA_OBJECT.Instance.GetRunSpeed( skillIndex, skillLv ) + S03_DATA_OBJECT.Instance.GET_MESSAGE( 320 ), true, (isNetData) ? Color.cyan : Color.gray );
		}
		//装備している時は
		if ( null != SelectedSkillOptionLabels[ 1 ] )
		{
			// Slot 1's title and value both receive message 321 with false as the third argument.
			// The next-level rows 4 repeat this pattern.
			UtilitySetting.SetSkillOptionData_FixColor( SelectedSkillOptionLabels[ 1 ],  S03_DATA_OBJECT.Instance.GET_MESSAGE(321), false, (isNetData) ? new Color( 0.5176471f, 0.62352943f, 0.69803923f ) : Color.gray );
		}
		//00%各ボタンは無効
		if ( null != SelectedSkillOptionValueLabels[ 1 ] )
		{
			UtilitySetting.SetSkillOptionData_FixColor( SelectedSkillOptionValueLabels[ 1 ],  S03_DATA_OBJECT.Instance.GET_MESSAGE(321), false, (isNetData) ? new Color( 0.5176471f, 0.62352943f, 0.69803923f ) : Color.gray );
		}
		//効果半径
		if ( null != SelectedSkillOptionLabels[ 2 ] )
		{
			UtilitySetting.SetSkillOptionData_FixColor( SelectedSkillOptionLabels[ 2 ],  S03_DATA_OBJECT.Instance.GET_MESSAGE(343), true, (isNetData) ? new Color( 0.5176471f, 0.62352943f, 0.69803923f ) : Color.gray );
		}
		//効果半径値
		if ( null != SelectedSkillOptionValueLabels[ 2 ] )
		{
			UtilitySetting.SetSkillOptionData_FixColor( SelectedSkillOptionValueLabels[ 2 ],  S03_DATA_OBJECT.Instance.GET_MESSAGE( 344 ), true, (isNetData) ? Color.cyan : Color.gray );
		}

		// Same clamp to the maximum upgrade point as the other layouts. A level of max − 1 and a
		// level of max both produce max.
		int nextSkillLv = skillLv;
		if ( (nextSkillLv + 1) < S03_DATA_OBJECT.Instance.GET_MAX_UPGRADE_POINT_WITH_SKILL_DATA( skillIndex ) )
		{
			++nextSkillLv;
		}
		else
		{
			nextSkillLv = S03_DATA_OBJECT.Instance.GET_MAX_UPGRADE_POINT_WITH_SKILL_DATA( skillIndex );
		}
		//移動速度が上がる:
		if ( null != SelectedSkillOptionLabels[ 3 ] )
		{
			UtilitySetting.SetSkillOptionData_FixColor( SelectedSkillOptionLabels[ 3 ],  S03_DATA_OBJECT.Instance.GET_MESSAGE(321), true, new Color( 1.0f, 0.7764706f, 0.007843138f ) );
		}
		//00%
		if ( null != SelectedSkillOptionValueLabels[ 3 ] )
		{
			// The run speed at the next level is joined with the same message 320 suffix as slot
			// 0.
			UtilitySetting.SetSkillOptionData_FixColor( SelectedSkillOptionValueLabels[ 3 ],  S03_DATA_OBJECT.Instance.GetRunSpeed( skillIndex, nextSkillLv ) + S03_DATA_OBJECT.Instance.GET_MESSAGE( 320 ), true, new Color( 1.0f, 0.7764706f, 0.007843138f ) );
		}
		//装備しているときは
		if ( null != SelectedSkillOptionLabels[ 4 ] )
		{
			UtilitySetting.SetSkillOptionData_FixColor( SelectedSkillOptionLabels[ 4 ],  S03_DATA_OBJECT.Instance.GET_MESSAGE(321), false, new Color( 1.0f, 0.7764706f, 0.007843138f ) );
		}
		//00%各ボタンは無効
		if ( null != SelectedSkillOptionValueLabels[ 4 ] )
		{
			UtilitySetting.SetSkillOptionData_FixColor( SelectedSkillOptionValueLabels[ 4 ],  S03_DATA_OBJECT.Instance.GET_MESSAGE(321), false, new Color( 1.0f, 0.7764706f, 0.007843138f ) );
		}
		//効果半径
		if ( null != SelectedSkillOptionLabels[ 5 ] )
		{
			UtilitySetting.SetSkillOptionData_FixColor( SelectedSkillOptionLabels[ 5 ],  S03_DATA_OBJECT.Instance.GET_MESSAGE(343), true, new Color( 1.0f, 0.7764706f, 0.007843138f ) );
		}
		//効果半径値
		if ( null != SelectedSkillOptionValueLabels[ 5 ] )
		{
			UtilitySetting.SetSkillOptionData_FixColor( SelectedSkillOptionValueLabels[ 5 ],  S03_DATA_OBJECT.Instance.GET_MESSAGE( 344 ), true, new Color( 1.0f, 0.7764706f, 0.007843138f ) );
		}
	}

	//-----------------------
	private void				setJumpSkillOptionData( int skillIndex, int skillLv )
	{
		// Same two-part layout as run, with message 411 as the row title and a literal "(M)"
		// suffix on the values.
		bool isNetData = UtilitySetting.IsContainNetSkillInfo( skillIndex );

		//ジャンプ力が上がる:
		if ( null != SelectedSkillOptionLabels[ 0 ] )
		{
			UtilitySetting.SetSkillOptionData_FixColor( SelectedSkillOptionLabels[ 0 ],  S03_DATA_OBJECT.Instance.GET_MESSAGE(411), true, (isNetData) ? new Color( 0.5176471f, 0.62352943f, 0.69803923f ) : Color.gray );
		}
		//00M
		if ( null != SelectedSkillOptionValueLabels[ 0 ] )
		{
			// The value is joined to "(M)" without "{0:n0}" formatting, so it appears exactly as
			// the data call converts it to a string.
			UtilitySetting.SetSkillOptionData_FixColor( SelectedSkillOptionValueLabels[ 0 ],  S03_DATA_OBJECT.Instance.GetRunSpeed( skillIndex, skillLv ) + "(M)", true, (isNetData) ? Color.cyan : Color.gray );
		}
		//装備している時は
		if ( null != SelectedSkillOptionLabels[ 1 ] )
		{
			// Slot 1's title and value both receive message 411 with false as the third argument,
			// mirroring slots 1 and 4 of the run layout.
			UtilitySetting.SetSkillOptionData_FixColor( SelectedSkillOptionLabels[ 1 ],  S03_DATA_OBJECT.Instance.GET_MESSAGE(411), false, (isNetData) ? new Color( 0.5176471f, 0.62352943f, 0.69803923f ) : Color.gray );
		}
		//00M各ボタンは無効
		if ( null != SelectedSkillOptionValueLabels[ 1 ] )
		{
			UtilitySetting.SetSkillOptionData_FixColor( SelectedSkillOptionValueLabels[ 1 ],  S03_DATA_OBJECT.Instance.GET_MESSAGE(411), false, (isNetData) ? new Color( 0.5176471f, 0.62352943f, 0.69803923f ) : Color.gray );
		}
		//効果半径
		if ( null != SelectedSkillOptionLabels[ 2 ] )
		{
			UtilitySetting.SetSkillOptionData_FixColor( SelectedSkillOptionLabels[ 2 ],  S03_DATA_OBJECT.Instance.GET_MESSAGE(343), true, (isNetData) ? new Color( 0.5176471f, 0.62352943f, 0.69803923f ) : Color.gray );
		}
		//効果半径値
		if ( null != SelectedSkillOptionValueLabels[ 2 ] )
		{
			UtilitySetting.SetSkillOptionData_FixColor( SelectedSkillOptionValueLabels[ 2 ],  S03_DATA_OBJECT.Instance.GET_MESSAGE( 344 ), true, (isNetData) ? Color.cyan : Color.gray );
		}


		// Same clamp as the other layouts. For example, with a maximum of 3 and a level of 2, 2 +
		// 1 is not below 3, so nextSkillLv becomes 3.
		int nextSkillLv = skillLv;
		if ( (nextSkillLv + 1) < S03_DATA_OBJECT.Instance.GET_MAX_UPGRADE_POINT_WITH_SKILL_DATA( skillIndex ) )
		{
			++nextSkillLv;
		}
		else
		{
			nextSkillLv = S03_DATA_OBJECT.Instance.GET_MAX_UPGRADE_POINT_WITH_SKILL_DATA( skillIndex );
		}
		//ジャンプ力が上がる:
		if ( null != SelectedSkillOptionLabels[ 3 ] )
		{
			UtilitySetting.SetSkillOptionData_FixColor( SelectedSkillOptionLabels[ 3 ],  S03_DATA_OBJECT.Instance.GET_MESSAGE(411), true, new Color( 1.0f, 0.7764706f, 0.007843138f ) );
		}
		//00M
		if ( null != SelectedSkillOptionValueLabels[ 3 ] )
		{
			UtilitySetting.SetSkillOptionData_FixColor( SelectedSkillOptionValueLabels[ 3 ],  S03_DATA_OBJECT.Instance.GetRunSpeed( skillIndex, nextSkillLv ) + "(M)", true, new Color( 1.0f, 0.7764706f, 0.007843138f ) );
		}
		//何も装備していないときは
		if ( null != SelectedSkillOptionLabels[ 4 ] )
		{
			UtilitySetting.SetSkillOptionData_FixColor( SelectedSkillOptionLabels[ 4 ],  S03_DATA_OBJECT.Instance.GET_MESSAGE(411), false, new Color( 1.0f, 0.7764706f, 0.007843138f ) );
		}
		//00M各ボタンは無効
		if ( null != SelectedSkillOptionValueLabels[ 4 ] )
		{
			UtilitySetting.SetSkillOptionData_FixColor( SelectedSkillOptionValueLabels[ 4 ],  S03_DATA_OBJECT.Instance.GET_MESSAGE(411), false, new Color( 1.0f, 0.7764706f, 0.007843138f ) );
		}
		//効果半径
		if ( null != SelectedSkillOptionLabels[ 5 ] )
		{
			UtilitySetting.SetSkillOptionData_FixColor( SelectedSkillOptionLabels[ 5 ],  S03_DATA_OBJECT.Instance.GET_MESSAGE(343), true, new Color( 1.0f, 0.7764706f, 0.007843138f ) );
		}
		//効果半径値
		if ( null != SelectedSkillOptionValueLabels[ 5 ] )
		{
			UtilitySetting.SetSkillOptionData_FixColor( SelectedSkillOptionValueLabels[ 5 ],  S03_DATA_OBJECT.Instance.GET_MESSAGE( 344 ), true, new Color( 1.0f, 0.7764706f, 0.007843138f ) );
		}
	}

	//-----------------------
	private void				setLockSkillOptionData( int skillIndex, int skillLv )
	{
		// Writes the current-level buff time to the Unity console every time a lock skill is
		// shown.
		Debug.Log( S03_DATA_OBJECT.Instance.GetBuffTime( skillIndex, skillLv ) );
		bool isNetData = UtilitySetting.IsContainNetSkillInfo( skillIndex );

		//スタンにする確立は
		if ( null != SelectedSkillOptionLabels[ 0 ] )
		{
			UtilitySetting.SetSkillOptionData_FixColor( SelectedSkillOptionLabels[ 0 ],  S03_DATA_OBJECT.Instance.GET_MESSAGE(322), true, (isNetData) ? new Color( 0.5176471f, 0.62352943f, 0.69803923f ) : Color.gray );
		}
		//00%
		if ( null != SelectedSkillOptionValueLabels[ 0 ] )
		{
			// The stun value is formatted with "{0:n0}" and followed by "(%)". A fractional value
			// is therefore rounded to a whole number in the display.
			UtilitySetting.SetSkillOptionData_FixColor( SelectedSkillOptionValueLabels[ 0 ],  string.Format( "{0:n0}", S03_DATA_OBJECT.Instance.GetStunAttack( skillIndex, skillLv ) ) +"(%)", true, (isNetData) ? Color.cyan : Color.gray );
		}
		//効果時間
		if ( null != SelectedSkillOptionLabels[ 1 ] )
		{
			UtilitySetting.SetSkillOptionData_FixColor( SelectedSkillOptionLabels[ 1 ],  S03_DATA_OBJECT.Instance.GET_MESSAGE(171), true, (isNetData) ? new Color( 0.5176471f, 0.62352943f, 0.69803923f ) : Color.gray );
		}
		//効果時間値
		if ( null != SelectedSkillOptionValueLabels[ 1 ] )
		{
			// Effect time at the current level, followed by the message 320 text in parentheses,
			// as in the buff layout.
			UtilitySetting.SetSkillOptionData_FixColor( SelectedSkillOptionValueLabels[ 1 ],  string.Format( "{0:n0}", S03_DATA_OBJECT.Instance.GetBuffTime( skillIndex, skillLv ) ) + "(" + S03_DATA_OBJECT.Instance.GET_MESSAGE( 320 ) + ")", true, (isNetData) ? Color.cyan : Color.gray );
		}
		//効果半径
		if ( null != SelectedSkillOptionLabels[ 2 ] )
		{
			UtilitySetting.SetSkillOptionData_FixColor( SelectedSkillOptionLabels[ 2 ],  S03_DATA_OBJECT.Instance.GET_MESSAGE(343), true, (isNetData) ? new Color( 0.5176471f, 0.62352943f, 0.69803923f ) : Color.gray );
		}
		//効果半径値
		if ( null != SelectedSkillOptionValueLabels[ 2 ] )
		{
			// The radius comes from the skill data with no level argument, so slots 2 and 5 always
			// show the same number.
			UtilitySetting.SetSkillOptionData_FixColor( SelectedSkillOptionValueLabels[ 2 ],  string.Format( "{0:n0}", S03_DATA_OBJECT.Instance.GET_RADIUS_WITH_SKILL_DATA( skillIndex ) ) + "(M)", true, (isNetData) ? Color.cyan : Color.gray );
		}

		// Same clamp as the other layouts. At max level, rows 3–5 repeat the current-level
		// numbers.
		int nextSkillLv = skillLv;
		if ( (nextSkillLv + 1) < S03_DATA_OBJECT.Instance.GET_MAX_UPGRADE_POINT_WITH_SKILL_DATA( skillIndex ) )
		{
			++nextSkillLv;
		}
		else
		{
			nextSkillLv = S03_DATA_OBJECT.Instance.GET_MAX_UPGRADE_POINT_WITH_SKILL_DATA( skillIndex );
		}
		//スタンにする確立は
		if ( null != SelectedSkillOptionLabels[ 3 ] )
		{
			UtilitySetting.SetSkillOptionData_FixColor( SelectedSkillOptionLabels[ 3 ],  S03_DATA_OBJECT.Instance.GET_MESSAGE(322), true, new Color( 1.0f, 0.7764706f, 0.007843138f ) );
		}
		//00%
		if ( null != SelectedSkillOptionValueLabels[ 3 ] )
		{
			// Stun chance at the clamped next level, with the same "(%)" suffix as slot 0.
			UtilitySetting.SetSkillOptionData_FixColor( SelectedSkillOptionValueLabels[ 3 ],  string.Format( "{0:n0}", S03_DATA_OBJECT.Instance.GetStunAttack( skillIndex, nextSkillLv ) ) + "(%)", true, new Color( 1.0f, 0.7764706f, 0.007843138f ) );
		}
		//効果時間
		if ( null != SelectedSkillOptionLabels[ 4 ] )
		{
			UtilitySetting.SetSkillOptionData_FixColor( SelectedSkillOptionLabels[ 4 ],  S03_DATA_OBJECT.Instance.GET_MESSAGE(171), true, new Color( 1.0f, 0.7764706f, 0.007843138f ) );
		}
		//効果時間値
		if ( null != SelectedSkillOptionValueLabels[ 4 ] )
		{
			UtilitySetting.SetSkillOptionData_FixColor( SelectedSkillOptionValueLabels[ 4 ],  string.Format( "{0:n0}", S03_DATA_OBJECT.Instance.GetBuffTime( skillIndex, nextSkillLv ) ) + "(" + S03_DATA_OBJECT.Instance.GET_MESSAGE( 320 ) + ")", true, new Color( 1.0f, 0.7764706f, 0.007843138f ) );
		}
		//効果半径
		if ( null != SelectedSkillOptionLabels[ 5 ] )
		{
			UtilitySetting.SetSkillOptionData_FixColor( SelectedSkillOptionLabels[ 5 ],  S03_DATA_OBJECT.Instance.GET_MESSAGE(343), true, new Color( 1.0f, 0.7764706f, 0.007843138f ) );
		}
		//効果半径値
		if ( null != SelectedSkillOptionValueLabels[ 5 ] )
		{
			UtilitySetting.SetSkillOptionData_FixColor( SelectedSkillOptionValueLabels[ 5 ],  string.Format( "{0:n0}", S03_DATA_OBJECT.Instance.GET_RADIUS_WITH_SKILL_DATA( skillIndex ) ) + "(M)", true, new Color( 1.0f, 0.7764706f, 0.007843138f ) );
		}
	}
	
	//-----------------------
	private void				setFreeSkillOptionData( int skillIndex, int skillLv )
	{
		// Shares the lock layout except that slot 0 shows stun defense instead of stun attack, and
		// the effect-time rows are hidden rather than filled.
		bool isNetData = UtilitySetting.IsContainNetSkillInfo( skillIndex );

		//スタンにする確立は
		if ( null != SelectedSkillOptionLabels[ 0 ] )
		{
			UtilitySetting.SetSkillOptionData_FixColor( SelectedSkillOptionLabels[ 0 ],  S03_DATA_OBJECT.Instance.GET_MESSAGE(323), true, (isNetData) ? new Color( 0.5176471f, 0.62352943f, 0.69803923f ) : Color.gray );
		}
		//00%
		if ( null != SelectedSkillOptionValueLabels[ 0 ] )
		{
			// Stun defense at the current level, formatted with "{0:n0}" and followed by "(%)".
			UtilitySetting.SetSkillOptionData_FixColor( SelectedSkillOptionValueLabels[ 0 ],  string.Format( "{0:n0}", S03_DATA_OBJECT.Instance.GetStunDefense( skillIndex, skillLv ) ) + "(%)", true, (isNetData) ? Color.cyan : Color.gray  );
		}
		//効果時間
		if ( null != SelectedSkillOptionLabels[ 1 ] )
		{
			// Rows 1 and 4 are deactivated for this layout. The title and value objects are
			// switched off separately, and each is null-checked on its own.
			SelectedSkillOptionLabels[ 1 ].gameObject.SetActive( false );
		}
		//効果時間値
		if ( null != SelectedSkillOptionValueLabels[ 1 ] )
		{
			SelectedSkillOptionValueLabels[ 1 ].gameObject.SetActive( false );
		}
		//効果半径
		if ( null != SelectedSkillOptionLabels[ 2 ] )
		{
			UtilitySetting.SetSkillOptionData_FixColor( SelectedSkillOptionLabels[ 2 ],  S03_DATA_OBJECT.Instance.GET_MESSAGE(343), true, (isNetData) ? new Color( 0.5176471f, 0.62352943f, 0.69803923f ) : Color.gray );
		}
		//効果半径値
		if ( null != SelectedSkillOptionValueLabels[ 2 ] )
		{
			// Level-independent radius from the skill data, followed by "(M)". Slot 5 repeats it
			// for the next level.
			UtilitySetting.SetSkillOptionData_FixColor( SelectedSkillOptionValueLabels[ 2 ],  string.Format( "{0:n0}", S03_DATA_OBJECT.Instance.GET_RADIUS_WITH_SKILL_DATA( skillIndex ) ) + "(M)", true, (isNetData) ? Color.cyan : Color.gray );
		}

		int nextSkillLv = skillLv;
		if ( (nextSkillLv + 1) < S03_DATA_OBJECT.Instance.GET_MAX_UPGRADE_POINT_WITH_SKILL_DATA( skillIndex ) )
		{
			++nextSkillLv;
		}
		else
		{
			nextSkillLv = S03_DATA_OBJECT.Instance.GET_MAX_UPGRADE_POINT_WITH_SKILL_DATA( skillIndex );
		}
		//スタンにする確立は
		if ( null != SelectedSkillOptionLabels[ 3 ] )
		{
			UtilitySetting.SetSkillOptionData_FixColor( SelectedSkillOptionLabels[ 3 ],  S03_DATA_OBJECT.Instance.GET_MESSAGE(323), true, new Color( 1.0f, 0.7764706f, 0.007843138f ) );
		}
		//00%
		if ( null != SelectedSkillOptionValueLabels[ 3 ] )
		{
			// Stun defense at the clamped next level. If the skill is already at max, this shows
			// the same number as slot 0.
			UtilitySetting.SetSkillOptionData_FixColor( SelectedSkillOptionValueLabels[ 3 ],  string.Format( "{0:n0}", S03_DATA_OBJECT.Instance.GetStunDefense( skillIndex, nextSkillLv ) ) + "(%)", true, new Color( 1.0f, 0.7764706f, 0.007843138f ) );
		}
		//効果時間
		if ( null != SelectedSkillOptionLabels[ 4 ] )
		{
			// Hides the next-level effect-time title, matching row 1 above.
			SelectedSkillOptionLabels[ 4 ].gameObject.SetActive( false );
		}
		//効果時間値
		if ( null != SelectedSkillOptionValueLabels[ 4 ] )
		{
			SelectedSkillOptionValueLabels[ 4 ].gameObject.SetActive( false );
		}
		//効果半径
		if ( null != SelectedSkillOptionLabels[ 5 ] )
		{
			UtilitySetting.SetSkillOptionData_FixColor( SelectedSkillOptionLabels[ 5 ],  S03_DATA_OBJECT.Instance.GET_MESSAGE(343), true, new Color( 1.0f, 0.7764706f, 0.007843138f ) );
		}
		//効果半径値
		if ( null != SelectedSkillOptionValueLabels[ 5 ] )
		{
			UtilitySetting.SetSkillOptionData_FixColor( SelectedSkillOptionValueLabels[ 5 ],  string.Format( "{0:n0}", S03_DATA_OBJECT.Instance.GET_RADIUS_WITH_SKILL_DATA( skillIndex ) ) + "(M)", true, new Color( 1.0f, 0.7764706f, 0.007843138f ) );
		}
	}

	//-----------------------
	private void				setWeaponSkillOptionData( int skillIndex, int skillLv )
	{
		// The net flag only sets the colors of the current-level rows in this layout.
		bool isNetData = UtilitySetting.IsContainNetSkillInfo( skillIndex );

		// A negative level is raised to 0 before any lookup, so an unlearned skill reported as −1
		// shows its level-0 attack power.
		if ( skillLv < 0 )
		{
			skillLv = 0;	
		}
		 
		// Looked up once and reused by both branches and by the rows below, so the table is read
		// only once for the current level.
		int attackPow = S03_DATA_OBJECT.Instance.GetApplyAttackPower( skillIndex, skillLv );
		
		// Only a strictly positive value goes to slot 0. Zero and negative values go to slot 1
		// with false as the third argument. For example, 15 shows "15(%)" in slot 0, and −10 shows
		// "-10(%)" in slot 1.
		if ( attackPow > 0 )
		{
			//攻撃力が上がる:
			if ( null != SelectedSkillOptionLabels[ 0 ] )
			{
				UtilitySetting.SetSkillOptionData_FixColor( SelectedSkillOptionLabels[ 0 ],  S03_DATA_OBJECT.Instance.GET_MESSAGE(412), true, (isNetData) ? new Color( 0.5176471f, 0.62352943f, 0.69803923f ) : Color.gray  );
			}
			//00%
			if ( null != SelectedSkillOptionValueLabels[ 0 ] )
			{
				UtilitySetting.SetSkillOptionData_FixColor( SelectedSkillOptionValueLabels[ 0 ],  string.Format( "{0:n0}", attackPow ) + "(%)", true, (isNetData) ? Color.cyan : Color.gray );
			}
		}
		else
		{
			//攻撃力が下がる
			if ( null != SelectedSkillOptionLabels[ 1 ] )
			{
				UtilitySetting.SetSkillOptionData_FixColor( SelectedSkillOptionLabels[ 1 ],  S03_DATA_OBJECT.Instance.GET_MESSAGE(412), false, (isNetData) ? new Color( 0.5176471f, 0.62352943f, 0.69803923f ) : Color.gray );
			}
			//00%
			if ( null != SelectedSkillOptionValueLabels[ 1 ] )
			{

				UtilitySetting.SetSkillOptionData_FixColor( SelectedSkillOptionValueLabels[ 1 ],  string.Format( "{0:n0}", attackPow ) + "(%)", false, (isNetData) ? Color.cyan : Color.gray );
			}
		}
		//攻撃力が下がる
		if ( null != SelectedSkillOptionLabels[ 1 ] )
		{
			UtilitySetting.SetSkillOptionData_FixColor( SelectedSkillOptionLabels[ 1 ],  S03_DATA_OBJECT.Instance.GET_MESSAGE(412), false, (isNetData) ? new Color( 0.5176471f, 0.62352943f, 0.69803923f ) : Color.gray );
		}
		//00%
		if ( null != SelectedSkillOptionValueLabels[ 1 ] )
		{

			UtilitySetting.SetSkillOptionData_FixColor( SelectedSkillOptionValueLabels[ 1 ],  string.Format( "{0:n0}", attackPow ) + "(%)", false, (isNetData) ? Color.cyan : Color.gray );
		}

		//効果半径
		if ( null != SelectedSkillOptionLabels[ 2 ] )
		{
			// The radius rows are filled regardless of which attack-power branch ran.
			UtilitySetting.SetSkillOptionData_FixColor( SelectedSkillOptionLabels[ 2 ],  S03_DATA_OBJECT.Instance.GET_MESSAGE(343), true, (isNetData) ? new Color( 0.5176471f, 0.62352943f, 0.69803923f ) : Color.gray );
		}
		//効果半径値
		if ( null != SelectedSkillOptionValueLabels[ 2 ] )
		{
			UtilitySetting.SetSkillOptionData_FixColor( SelectedSkillOptionValueLabels[ 2 ],  string.Format( "{0:n0}", S03_DATA_OBJECT.Instance.GET_RADIUS_WITH_SKILL_DATA( skillIndex ) ) + "(M)", true, (isNetData) ? Color.cyan : Color.gray );
		}


		// Computed from the clamped level. A level of 0 with a maximum of 1 gives 0 + 1 = 1, which
		// is not below 1, so nextSkillLv becomes 1.
		int nextSkillLv = skillLv;
		if ( (nextSkillLv + 1) < S03_DATA_OBJECT.Instance.GET_MAX_UPGRADE_POINT_WITH_SKILL_DATA( skillIndex ) )
		{
			++nextSkillLv;
		}
		else
		{
			nextSkillLv = S03_DATA_OBJECT.Instance.GET_MAX_UPGRADE_POINT_WITH_SKILL_DATA( skillIndex );
		}
		// The next-level attack power is looked up separately and tested with the same positive or
		// non-positive split, using slots 3 and 4.
		int nextAttackPow = S03_DATA_OBJECT.Instance.GetApplyAttackPower( skillIndex, nextSkillLv );
		if ( nextAttackPow > 0 )
		{
			//攻撃力が上がる:
			if ( null != SelectedSkillOptionLabels[ 3 ] )
			{
				UtilitySetting.SetSkillOptionData_FixColor( SelectedSkillOptionLabels[ 3 ],  S03_DATA_OBJECT.Instance.GET_MESSAGE(412), true, new Color( 1.0f, 0.7764706f, 0.007843138f ) );
			}
			//00%
			if ( null != SelectedSkillOptionValueLabels[ 3 ] )
			{
				UtilitySetting.SetSkillOptionData_FixColor( SelectedSkillOptionValueLabels[ 3 ],  string.Format( "{0:n0}", nextAttackPow ) + "(%)", true, new Color( 1.0f, 0.7764706f, 0.007843138f ) );
			}
		}
		else
		{
			//攻撃力が下がる
			if ( null != SelectedSkillOptionLabels[ 4 ] )
			{
				UtilitySetting.SetSkillOptionData_FixColor( SelectedSkillOptionLabels[ 4 ],  S03_DATA_OBJECT.Instance.GET_MESSAGE(412), false, new Color( 1.0f, 0.7764706f, 0.007843138f ) );
			}
			//00%
			if ( null != SelectedSkillOptionValueLabels[ 4 ] )
			{

				UtilitySetting.SetSkillOptionData_FixColor( SelectedSkillOptionValueLabels[ 4 ],  string.Format( "{0:n0}", nextAttackPow ) + "(%)", false, new Color( 1.0f, 0.7764706f, 0.007843138f ) );
			}
		}
		//攻撃力が下がる
		if ( null != SelectedSkillOptionLabels[ 4 ] )
		{
			UtilitySetting.SetSkillOptionData_FixColor( SelectedSkillOptionLabels[ 4 ],  S03_DATA_OBJECT.Instance.GET_MESSAGE(412), false, new Color( 1.0f, 0.7764706f, 0.007843138f ) );
		}
		//00%
		if ( null != SelectedSkillOptionValueLabels[ 4 ] )
		{

			UtilitySetting.SetSkillOptionData_FixColor( SelectedSkillOptionValueLabels[ 4 ],  string.Format( "{0:n0}", nextAttackPow ) + "(%)", false, new Color( 1.0f, 0.7764706f, 0.007843138f ) );
		}

		//効果半径
		if ( null != SelectedSkillOptionLabels[ 5 ] )
		{
			UtilitySetting.SetSkillOptionData_FixColor( SelectedSkillOptionLabels[ 5 ],  S03_DATA_OBJECT.Instance.GET_MESSAGE(343), true, new Color( 1.0f, 0.7764706f, 0.007843138f ) );
		}
		//効果半径値
		if ( null != SelectedSkillOptionValueLabels[ 5 ] )
		{
			UtilitySetting.SetSkillOptionData_FixColor( SelectedSkillOptionValueLabels[ 5 ],  string.Format( "{0:n0}", S03_DATA_OBJECT.Instance.GET_RADIUS_WITH_SKILL_DATA( skillIndex ) ) + "(M)", true, new Color( 1.0f, 0.7764706f, 0.007843138f ) );
		}
	}

	//-----------------------
	private void				setBuffSkillOptionData( int skillIndex, int skillLv )
	{
		// Raised to 0 before the stat chain, so every stat getter below receives a non-negative
		// level.
		if ( skillLv < 0 )
		{
			skillLv = 0;	
		}
		
		bool isNetData = UtilitySetting.IsContainNetSkillInfo( skillIndex );

		// Only the first stat that is strictly positive, checked in this fixed order, is written
		// to slot 0. For example, a damage-up of 0 and an attack-power-up of 10 show message 326
		// with "10(%)". If no stat in the chain is positive, slot 0 is not written and keeps
		// whatever text it had.
		if ( 0 < S03_DATA_OBJECT.Instance.GetDamageUp( skillIndex, skillLv ) )
		{
			//与えるダメージが上がる:
			if ( null != SelectedSkillOptionLabels[ 0 ] )
			{
				UtilitySetting.SetSkillOptionData_FixColor( SelectedSkillOptionLabels[ 0 ],  S03_DATA_OBJECT.Instance.GET_MESSAGE(325), true, (isNetData) ? new Color( 0.5176471f, 0.62352943f, 0.69803923f ) : Color.gray );
			}
			//00%
			if ( null != SelectedSkillOptionValueLabels[ 0 ] )
			{
				UtilitySetting.SetSkillOptionData_FixColor( SelectedSkillOptionValueLabels[ 0 ],  string.Format( "{0:n0}", S03_DATA_OBJECT.Instance.GetDamageUp( skillIndex, skillLv ) ) + "(%)", true, (isNetData) ? Color.cyan : Color.gray );
			}
		}
		else
		if ( 0 < S03_DATA_OBJECT.Instance.GetAttackPowerUp( skillIndex, skillLv ) )
		{
			//攻撃力が上がる:
			if ( null != SelectedSkillOptionLabels[ 0 ] )
			{
				UtilitySetting.SetSkillOptionData_FixColor( SelectedSkillOptionLabels[ 0 ],  S03_DATA_OBJECT.Instance.GET_MESSAGE(326), true, (isNetData) ? new Color( 0.5176471f, 0.62352943f, 0.69803923f ) : Color.gray );
			}
			//00%
			if ( null != SelectedSkillOptionValueLabels[ 0 ] )
			{
				UtilitySetting.SetSkillOptionData_FixColor( SelectedSkillOptionValueLabels[ 0 ],  string.Format( "{0:n0}", S03_DATA_OBJECT.Instance.GetAttackPowerUp( skillIndex, skillLv ) ) + "(%)", true, (isNetData) ? Color.cyan : Color.gray );
			}
		}
		else
		if ( 0 < S03_DATA_OBJECT.Instance.GetDefensePowerUp( skillIndex, skillLv ) )
		{
			//防御力が上がる
			if ( null != SelectedSkillOptionLabels[ 0 ] )
			{
				UtilitySetting.SetSkillOptionData_FixColor( SelectedSkillOptionLabels[ 0 ],  S03_DATA_OBJECT.Instance.GET_MESSAGE(327), true, (isNetData) ? new Color( 0.5176471f, 0.62352943f, 0.69803923f ) : Color.gray );
			}
			//00%
			if ( null != SelectedSkillOptionValueLabels[ 0 ] )
			{
				UtilitySetting.SetSkillOptionData_FixColor( SelectedSkillOptionValueLabels[ 0 ],  string.Format( "{0:n0}", S03_DATA_OBJECT.Instance.GetDefensePowerUp( skillIndex, skillLv ) ) + "(%)", true, (isNetData) ? Color.cyan : Color.gray );
			}
		}
		else
		if ( 0 < S03_DATA_OBJECT.Instance.GetAttackSuccessUp( skillIndex, skillLv ) )
		{
			//攻撃命中率が上がる
			if ( null != SelectedSkillOptionLabels[ 0 ] )
			{
				UtilitySetting.SetSkillOptionData_FixColor( SelectedSkillOptionLabels[ 0 ],  S03_DATA_OBJECT.Instance.GET_MESSAGE(328), true, (isNetData) ? new Color( 0.5176471f, 0.62352943f, 0.69803923f ) : Color.gray );
			}
			//00%
			if ( null != SelectedSkillOptionValueLabels[ 0 ] )
			{
				UtilitySetting.SetSkillOptionData_FixColor( SelectedSkillOptionValueLabels[ 0 ],  string.Format( "{0:n0}", S03_DATA_OBJECT.Instance.GetAttackSuccessUp( skillIndex, skillLv ) ) + "(%)", true, (isNetData) ? Color.cyan : Color.gray );
			}
		}
		else
		if ( 0 < S03_DATA_OBJECT.Instance.GetAttackBlockUp( skillIndex, skillLv ) )
		{
			//攻撃を受けるときにダメージを回避できる確立が上がる:
			if ( null != SelectedSkillOptionLabels[ 0 ] )
			{
				UtilitySetting.SetSkillOptionData_FixColor( SelectedSkillOptionLabels[ 0 ],  S03_DATA_OBJECT.Instance.GET_MESSAGE(329), true, (isNetData) ? new Color( 0.5176471f, 0.62352943f, 0.69803923f ) : Color.gray );
			}
			//00
			if ( null != SelectedSkillOptionValueLabels[ 0 ] )
			{
				UtilitySetting.SetSkillOptionData_FixColor( SelectedSkillOptionValueLabels[ 0 ],  string.Format( "{0:n0}", S03_DATA_OBJECT.Instance.GetAttackBlockUp( skillIndex, skillLv ) ), true, (isNetData) ? Color.cyan : Color.gray );
			}
		}
		else
		if ( 0 < S03_DATA_OBJECT.Instance.GetElementAttackPowerUp( skillIndex, skillLv ) )
		{
			//属性攻撃力が上がる:
			if ( null != SelectedSkillOptionLabels[ 0 ] )
			{
				UtilitySetting.SetSkillOptionData_FixColor( SelectedSkillOptionLabels[ 0 ],  S03_DATA_OBJECT.Instance.GET_MESSAGE(330), true, (isNetData) ? new Color( 0.5176471f, 0.62352943f, 0.69803923f ) : Color.gray );
			}
			//00%
			if ( null != SelectedSkillOptionValueLabels[ 0 ] )
			{
				UtilitySetting.SetSkillOptionData_FixColor( SelectedSkillOptionValueLabels[ 0 ],  string.Format( "{0:n0}", S03_DATA_OBJECT.Instance.GetElementAttackPowerUp( skillIndex, skillLv ) ) + "(%)", true, (isNetData) ? Color.cyan : Color.gray );
			}
		}
		else
		if ( 0 < S03_DATA_OBJECT.Instance.GetElementDefensePowerUp( skillIndex, skillLv ) )
		{
			//属性防御力が上がる：
			if ( null != SelectedSkillOptionLabels[ 0 ] )
			{
				UtilitySetting.SetSkillOptionData_FixColor( SelectedSkillOptionLabels[ 0 ],  S03_DATA_OBJECT.Instance.GET_MESSAGE(331), true, (isNetData) ? new Color( 0.5176471f, 0.62352943f, 0.69803923f ) : Color.gray );
			}
			//00%
			if ( null != SelectedSkillOptionValueLabels[ 0 ] )
			{
				UtilitySetting.SetSkillOptionData_FixColor( SelectedSkillOptionValueLabels[ 0 ],  string.Format( "{0:n0}", S03_DATA_OBJECT.Instance.GetElementDefensePowerUp( skillIndex, skillLv ) ) + "(%)", true, (isNetData) ? Color.cyan : Color.gray );
			}
		}
		else
		if ( 0 < S03_DATA_OBJECT.Instance.GetCriticalUp( skillIndex, skillLv ) )
		{
			//会心率が上がる:
			if ( null != SelectedSkillOptionLabels[ 0 ] )
			{
				UtilitySetting.SetSkillOptionData_FixColor( SelectedSkillOptionLabels[ 0 ],  S03_DATA_OBJECT.Instance.GET_MESSAGE(332), true, (isNetData) ? new Color( 0.5176471f, 0.62352943f, 0.69803923f ) : Color.gray );
			}
			//00%
			if ( null != SelectedSkillOptionValueLabels[ 0 ] )
			{
				UtilitySetting.SetSkillOptionData_FixColor( SelectedSkillOptionValueLabels[ 0 ],  string.Format( "{0:n0}", S03_DATA_OBJECT.Instance.GetCriticalUp( skillIndex, skillLv ) ) + "(%)", true, (isNetData) ? Color.cyan : Color.gray );
			}
		}
		else
		if ( 0 < S03_DATA_OBJECT.Instance.GetMoveSpeedUp( skillIndex, skillLv ) )
		{
			//移動速度が上がる:
			if ( null != SelectedSkillOptionLabels[ 0 ] )
			{
				UtilitySetting.SetSkillOptionData_FixColor( SelectedSkillOptionLabels[ 0 ],  S03_DATA_OBJECT.Instance.GET_MESSAGE(345), true, (isNetData) ? new Color( 0.5176471f, 0.62352943f, 0.69803923f ) : Color.gray );
			}
			//00%
			if ( null != SelectedSkillOptionValueLabels[ 0 ] )
			{
				UtilitySetting.SetSkillOptionData_FixColor( SelectedSkillOptionValueLabels[ 0 ],  string.Format( "{0:n0}", S03_DATA_OBJECT.Instance.GetMoveSpeedUp( skillIndex, skillLv ) ) + "(%)", true, (isNetData) ? Color.cyan : Color.gray  );
			}
		}
		else
		if ( 0 < S03_DATA_OBJECT.Instance.GetShieldLifeUp( skillIndex, skillLv ) )
		{
			//シールドを貼るタイミングでその耐久度を上昇させる:
			if ( null != SelectedSkillOptionLabels[ 0 ] )
			{
				UtilitySetting.SetSkillOptionData_FixColor( SelectedSkillOptionLabels[ 0 ],  S03_DATA_OBJECT.Instance.GET_MESSAGE(333), true, (isNetData) ? new Color( 0.5176471f, 0.62352943f, 0.69803923f ) : Color.gray );
			}
			//00%
			if ( null != SelectedSkillOptionValueLabels[ 0 ] )
			{
				UtilitySetting.SetSkillOptionData_FixColor( SelectedSkillOptionValueLabels[ 0 ],  string.Format( "{0:n0}", S03_DATA_OBJECT.Instance.GetShieldLifeUp( skillIndex, skillLv ) )+ "(%)", true, (isNetData) ? Color.cyan : Color.gray );
			}
		}
		else
		if ( 0 < S03_DATA_OBJECT.Instance.GetDestroyShieldUp( skillIndex, skillLv ) )
		{
			//攻撃にシールドを破る効果を付加する：
			if ( null != SelectedSkillOptionLabels[ 0 ] )
			{
				UtilitySetting.SetSkillOptionData_FixColor( SelectedSkillOptionLabels[ 0 ],  S03_DATA_OBJECT.Instance.GET_MESSAGE(334), true, (isNetData) ? new Color( 0.5176471f, 0.62352943f, 0.69803923f ) : Color.gray );
			}
			//00%
			if ( null != SelectedSkillOptionValueLabels[ 0 ] )
			{
				UtilitySetting.SetSkillOptionData_FixColor( SelectedSkillOptionValueLabels[ 0 ],  string.Format( "{0:n0}", S03_DATA_OBJECT.Instance.GetDestroyShieldUp( skillIndex, skillLv ) ) + "(%)", true, (isNetData) ? Color.cyan : Color.gray );
			}
		}
		else
		if ( 0 < S03_DATA_OBJECT.Instance.GetStunAttack( skillIndex, skillLv ) )
		{
			//スタンにする確立は
			if ( null != SelectedSkillOptionLabels[ 0 ] )
			{
				UtilitySetting.SetSkillOptionData_FixColor( SelectedSkillOptionLabels[ 0 ],  S03_DATA_OBJECT.Instance.GET_MESSAGE(322), true, (isNetData) ? new Color( 0.5176471f, 0.62352943f, 0.69803923f ) : Color.gray );
			}
			//00%
			if ( null != SelectedSkillOptionValueLabels[ 0 ] )
			{
				UtilitySetting.SetSkillOptionData_FixColor( SelectedSkillOptionValueLabels[ 0 ],  string.Format( "{0:n0}", S03_DATA_OBJECT.Instance.GetStunAttack( skillIndex, skillLv ) ) +"(%)", true, (isNetData) ? Color.cyan : Color.gray );
			}
		}
		//効果時間
		if ( null != SelectedSkillOptionLabels[ 1 ] )
		{
			// Rows 1 and 2 are filled for every buff, whichever stat was chosen for slot 0.
			UtilitySetting.SetSkillOptionData_FixColor( SelectedSkillOptionLabels[ 1 ],  S03_DATA_OBJECT.Instance.GET_MESSAGE(171), true, (isNetData) ? new Color( 0.5176471f, 0.62352943f, 0.69803923f ) : Color.gray );
		}
		//効果時間値
		if ( null != SelectedSkillOptionValueLabels[ 1 ] )
		{
			// Buff time at the current level, formatted with "{0:n0}" and followed by the message
			// 320 text in parentheses.
			UtilitySetting.SetSkillOptionData_FixColor( SelectedSkillOptionValueLabels[ 1 ],  string.Format( "{0:n0}", S03_DATA_OBJECT.Instance.GetBuffTime( skillIndex, skillLv ) ) + "(" + S03_DATA_OBJECT.Instance.GET_MESSAGE( 320 ) + ")", true, (isNetData) ? Color.cyan : Color.gray );
		}
		//効果半径
		if ( null != SelectedSkillOptionLabels[ 2 ] )
		{
			UtilitySetting.SetSkillOptionData_FixColor( SelectedSkillOptionLabels[ 2 ],  S03_DATA_OBJECT.Instance.GET_MESSAGE(343), true, (isNetData) ? new Color( 0.5176471f, 0.62352943f, 0.69803923f ) : Color.gray );
		}
		//効果半径値
		if ( null != SelectedSkillOptionValueLabels[ 2 ] )
		{
			UtilitySetting.SetSkillOptionData_FixColor( SelectedSkillOptionValueLabels[ 2 ],  S03_DATA_OBJECT.Instance.GET_MESSAGE( 344 ), true, (isNetData) ? Color.cyan : Color.gray );
		}
		// Same clamp as the other layouts, applied after the level was raised to at least 0. Level
		// 0 with a maximum of 3 gives 1.
		int nextSkillLv = skillLv;
		if ( (nextSkillLv + 1) < S03_DATA_OBJECT.Instance.GET_MAX_UPGRADE_POINT_WITH_SKILL_DATA( skillIndex ) )
		{
			++nextSkillLv;
		}
		else
		{
			nextSkillLv = S03_DATA_OBJECT.Instance.GET_MAX_UPGRADE_POINT_WITH_SKILL_DATA( skillIndex );
		}
		// The next-level chain is evaluated separately, so slot 3 can show a different stat from
		// slot 0 if the table values change between levels. If no stat is positive, slot 3 is left
		// untouched.
		if ( 0 < S03_DATA_OBJECT.Instance.GetDamageUp( skillIndex, nextSkillLv ) )
		{
			//与えるダメージが上がる:
			if ( null != SelectedSkillOptionLabels[ 3 ] )
			{
				UtilitySetting.SetSkillOptionData_FixColor( SelectedSkillOptionLabels[ 3 ],  S03_DATA_OBJECT.Instance.GET_MESSAGE(325), true, new Color( 1.0f, 0.7764706f, 0.007843138f ) );
			}
			//00%
			if ( null != SelectedSkillOptionValueLabels[ 3 ] )
			{
				UtilitySetting.SetSkillOptionData_FixColor( SelectedSkillOptionValueLabels[ 3 ],  string.Format( "{0:n0}", S03_DATA_OBJECT.Instance.GetDamageUp( skillIndex, nextSkillLv ) ) + "(%)", true, new Color( 1.0f, 0.7764706f, 0.007843138f ) );
			}
		}
		else
		if ( 0 < S03_DATA_OBJECT.Instance.GetAttackPowerUp( skillIndex, nextSkillLv ) )
		{
			//攻撃力が上がる:
			if ( null != SelectedSkillOptionLabels[ 3 ] )
			{
				UtilitySetting.SetSkillOptionData_FixColor( SelectedSkillOptionLabels[ 3 ],  S03_DATA_OBJECT.Instance.GET_MESSAGE(326), true, new Color( 1.0f, 0.7764706f, 0.007843138f ) );
			}
			//00%
			if ( null != SelectedSkillOptionValueLabels[ 3 ] )
			{
				UtilitySetting.SetSkillOptionData_FixColor( SelectedSkillOptionValueLabels[ 3 ],  string.Format( "{0:n0}", S03_DATA_OBJECT.Instance.GetAttackPowerUp( skillIndex, nextSkillLv ) ) + "(%)", true, new Color( 1.0f, 0.7764706f, 0.007843138f ) );
			}
		}
		else
		if ( 0 < S03_DATA_OBJECT.Instance.GetDefensePowerUp( skillIndex, nextSkillLv ) )
		{
			//防御力が上がる
			if ( null != SelectedSkillOptionLabels[ 3 ] )
			{
				UtilitySetting.SetSkillOptionData_FixColor( SelectedSkillOptionLabels[ 3 ],  S03_DATA_OBJECT.Instance.GET_MESSAGE(327), true, new Color( 1.0f, 0.7764706f, 0.007843138f ) );
			}
			//00%
			if ( null != SelectedSkillOptionValueLabels[ 3 ] )
			{
				UtilitySetting.SetSkillOptionData_FixColor( SelectedSkillOptionValueLabels[ 3 ],  string.Format( "{0:n0}", S03_DATA_OBJECT.Instance.GetDefensePowerUp( skillIndex, nextSkillLv ) ) + "(%)", true, new Color( 1.0f, 0.7764706f, 0.007843138f ) );
			}
		}
		else
		if ( 0 < S03_DATA_OBJECT.Instance.GetAttackSuccessUp( skillIndex, nextSkillLv ) )
		{
			//攻撃命中率が上がる
			if ( null != SelectedSkillOptionLabels[ 3 ] )
			{
				UtilitySetting.SetSkillOptionData_FixColor( SelectedSkillOptionLabels[ 3 ],  S03_DATA_OBJECT.Instance.GET_MESSAGE(328), true, new Color( 1.0f, 0.7764706f, 0.007843138f ) );
			}
			//00%
			if ( null != SelectedSkillOptionValueLabels[ 3 ] )
			{
				UtilitySetting.SetSkillOptionData_FixColor( SelectedSkillOptionValueLabels[ 3 ],  string.Format( "{0:n0}", S03_DATA_OBJECT.Instance.GetAttackSuccessUp( skillIndex, nextSkillLv ) ) + "(%)", true, new Color( 1.0f, 0.7764706f, 0.007843138f ) );
			}
		}
		else
		if ( 0 < S03_DATA_OBJECT.Instance.GetAttackBlockUp( skillIndex, nextSkillLv ) )
		{
			//攻撃を受けるときにダメージを回避できる確立が上がる:
			if ( null != SelectedSkillOptionLabels[ 3 ] )
			{
				UtilitySetting.SetSkillOptionData_FixColor( SelectedSkillOptionLabels[ 3 ],  S03_DATA_OBJECT.Instance.GET_MESSAGE(329), true, new Color( 1.0f, 0.7764706f, 0.007843138f ) );
			}
			//00
			if ( null != SelectedSkillOptionValueLabels[ 3 ] )
			{
				UtilitySetting.SetSkillOptionData_FixColor( SelectedSkillOptionValueLabels[ 3 ],  string.Format( "{0:n0}", S03_DATA_OBJECT.Instance.GetAttackBlockUp( skillIndex, nextSkillLv ) ) + "(%)", true, new Color( 1.0f, 0.7764706f, 0.007843138f ) );
			}
		}
		else
		if ( 0 < S03_DATA_OBJECT.Instance.GetElementAttackPowerUp( skillIndex, nextSkillLv ) )
		{
			//属性攻撃力が上がる:
			if ( null != SelectedSkillOptionLabels[ 3 ] )
			{
				UtilitySetting.SetSkillOptionData_FixColor( SelectedSkillOptionLabels[ 3 ],  S03_DATA_OBJECT.Instance.GET_MESSAGE(330), true, new Color( 1.0f, 0.7764706f, 0.007843138f ) );
			}
			//00%
			if ( null != SelectedSkillOptionValueLabels[ 3 ] )
			{
				UtilitySetting.SetSkillOptionData_FixColor( SelectedSkillOptionValueLabels[ 3 ],  string.Format( "{0:n0}", S03_DATA_OBJECT.Instance.GetElementAttackPowerUp( skillIndex, nextSkillLv ) ) + "(%)", true, new Color( 1.0f, 0.7764706f, 0.007843138f ) );
			}
		}
		else
		if ( 0 < S03_DATA_OBJECT.Instance.GetElementDefensePowerUp( skillIndex, nextSkillLv ) )
		{
			//属性防御力が上がる：
			if ( null != SelectedSkillOptionLabels[ 3 ] )
			{
				UtilitySetting.SetSkillOptionData_FixColor( SelectedSkillOptionLabels[ 3 ],  S03_DATA_OBJECT.Instance.GET_MESSAGE(331), true, new Color( 1.0f, 0.7764706f, 0.007843138f )  );
			}
			//00%
			if ( null != SelectedSkillOptionValueLabels[ 3 ] )
			{
				UtilitySetting.SetSkillOptionData_FixColor( SelectedSkillOptionValueLabels[ 3 ],  string.Format( "{0:n0}", S03_DATA_OBJECT.Instance.GetElementDefensePowerUp( skillIndex, nextSkillLv ) ) + "(%)", true, new Color( 1.0f, 0.7764706f, 0.007843138f ) );
			}
		}
		else
		if ( 0 < S03_DATA_OBJECT.Instance.GetCriticalUp( skillIndex, nextSkillLv ) )
		{
			//会心率が上がる:
			if ( null != SelectedSkillOptionLabels[ 3 ] )
			{
				UtilitySetting.SetSkillOptionData_FixColor( SelectedSkillOptionLabels[ 3 ],  S03_DATA_OBJECT.Instance.GET_MESSAGE(332), true, new Color( 1.0f, 0.7764706f, 0.007843138f ) );
			}
			//00%
			if ( null != SelectedSkillOptionValueLabels[ 3 ] )
			{
				UtilitySetting.SetSkillOptionData_FixColor( SelectedSkillOptionValueLabels[ 3 ],  string.Format( "{0:n0}", S03_DATA_OBJECT.Instance.GetCriticalUp( skillIndex, nextSkillLv ) ) + "(%)", true, new Color( 1.0f, 0.7764706f, 0.007843138f ) );
			}
		}
		else
		if ( 0 < S03_DATA_OBJECT.Instance.GetMoveSpeedUp( skillIndex, nextSkillLv ) )
		{
			//移動速度が上がる:
			if ( null != SelectedSkillOptionLabels[ 3 ] )
			{
				UtilitySetting.SetSkillOptionData_FixColor( SelectedSkillOptionLabels[ 3 ],  S03_DATA_OBJECT.Instance.GET_MESSAGE(345), true, new Color( 1.0f, 0.7764706f, 0.007843138f ) );
			}
			//00%
			if ( null != SelectedSkillOptionValueLabels[ 3 ] )
			{
				UtilitySetting.SetSkillOptionData_FixColor( SelectedSkillOptionValueLabels[ 3 ],  string.Format( "{0:n0}", S03_DATA_OBJECT.Instance.GetMoveSpeedUp( skillIndex, nextSkillLv ) ) + "(%)", true, new Color( 1.0f, 0.7764706f, 0.007843138f )  );
			}
		}
		else
		if ( 0 < S03_DATA_OBJECT.Instance.GetShieldLifeUp( skillIndex, nextSkillLv ) )
		{
			//シールドを貼るタイミングでその耐久度を上昇させる:
			if ( null != SelectedSkillOptionLabels[ 3 ] )
			{
				UtilitySetting.SetSkillOptionData_FixColor( SelectedSkillOptionLabels[ 3 ],  S03_DATA_OBJECT.Instance.GET_MESSAGE(333), true, new Color( 1.0f, 0.7764706f, 0.007843138f ) );
			}
			//00%
			if ( null != SelectedSkillOptionValueLabels[ 3 ] )
			{
				UtilitySetting.SetSkillOptionData_FixColor( SelectedSkillOptionValueLabels[ 3 ],  string.Format( "{0:n0}", S03_DATA_OBJECT.Instance.GetShieldLifeUp( skillIndex, nextSkillLv ) )+ "(%)", true, new Color( 1.0f, 0.7764706f, 0.007843138f ) );
			}
		}
		else
		if ( 0 < S03_DATA_OBJECT.Instance.GetDestroyShieldUp( skillIndex, nextSkillLv ) )
		{
			//攻撃にシールドを破る効果を付加する：
			if ( null != SelectedSkillOptionLabels[ 3 ] )
			{
				UtilitySetting.SetSkillOptionData_FixColor( SelectedSkillOptionLabels[ 3 ],  S03_DATA_OBJECT.Instance.GET_MESSAGE(334), true, new Color( 1.0f, 0.7764706f, 0.007843138f ) );
			}
			//00%
			if ( null != SelectedSkillOptionValueLabels[ 3 ] )
			{
				UtilitySetting.SetSkillOptionData_FixColor( SelectedSkillOptionValueLabels[ 3 ],  string.Format( "{0:n0}", S03_DATA_OBJECT.Instance.GetDestroyShieldUp( skillIndex, nextSkillLv ) ) + "(%)", true, new Color( 1.0f, 0.7764706f, 0.007843138f ) );
			}
		}
		else
		if ( 0 < S03_DATA_OBJECT.Instance.GetStunAttack( skillIndex, nextSkillLv ) )
		{
			//スタンにする確立は
			if ( null != SelectedSkillOptionLabels[ 3 ] )
			{
				UtilitySetting.SetSkillOptionData_FixColor( SelectedSkillOptionLabels[ 3 ],  S03_DATA_OBJECT.Instance.GET_MESSAGE(322), true, new Color( 1.0f, 0.7764706f, 0.007843138f ) );
			}
			//00%
			if ( null != SelectedSkillOptionValueLabels[ 3 ] )
			{
				UtilitySetting.SetSkillOptionData_FixColor( SelectedSkillOptionValueLabels[ 3 ],  string.Format( "{0:n0}", S03_DATA_OBJECT.Instance.GetStunAttack( skillIndex, nextSkillLv ) ) +"(%)", true, new Color( 1.0f, 0.7764706f, 0.007843138f ) );
			}
		}
		//効果時間
		if ( null != SelectedSkillOptionLabels[ 4 ] )
		{
			// The next-level effect time is always written, regardless of which stat the chain
			// above chose.
			UtilitySetting.SetSkillOptionData_FixColor( SelectedSkillOptionLabels[ 4 ],  S03_DATA_OBJECT.Instance.GET_MESSAGE(171), true, new Color( 1.0f, 0.7764706f, 0.007843138f ) );
		}
		//効果時間値
		if ( null != SelectedSkillOptionValueLabels[ 4 ] )
		{
			UtilitySetting.SetSkillOptionData_FixColor( SelectedSkillOptionValueLabels[ 4 ],  string.Format( "{0:n0}", S03_DATA_OBJECT.Instance.GetBuffTime( skillIndex, nextSkillLv ) ) + "(" + S03_DATA_OBJECT.Instance.GET_MESSAGE( 320 ) + ")", true, new Color( 1.0f, 0.7764706f, 0.007843138f ) );
		}
		//効果半径
		if ( null != SelectedSkillOptionLabels[ 5 ] )
		{
			UtilitySetting.SetSkillOptionData_FixColor( SelectedSkillOptionLabels[ 5 ],  S03_DATA_OBJECT.Instance.GET_MESSAGE(343), true, new Color( 1.0f, 0.7764706f, 0.007843138f ) );
		}
		//効果半径値
		if ( null != SelectedSkillOptionValueLabels[ 5 ] )
		{
			UtilitySetting.SetSkillOptionData_FixColor( SelectedSkillOptionValueLabels[ 5 ],  S03_DATA_OBJECT.Instance.GET_MESSAGE( 344 ), true, new Color( 1.0f, 0.7764706f, 0.007843138f ) );
		}
	}

	//-----------------------
	private void				setSelectedSkillNeedLearnLabel( int skillIndex )
	{
		// Restores the default position of the upper group on every call. The max-level branch
		// below moves it, and without this reset a later skill below max would keep the moved
		// position.
		UpperSkillOptionRoot.transform.localPosition = new Vector3( -100.2f, -31.59f, 0.0f );
		// Read once and used for every visibility decision below.
		bool isNetData = UtilitySetting.IsContainNetSkillInfo( skillIndex );
		// The raw current level is used without clamping, so values of 0 and below both count as
		// "not learned" in the next test.
		int currSkillLv = UtilitySetting.GetCurrSkillLv( skillIndex );
		if ( null != SKillNeedLearnLabel )
		{
			// The default text and visibility are set first. The later branches may overwrite the
			// text, the active state and the position.
			UtilitySetting.SET_LABEL_FIXCOLOR( SKillNeedLearnLabel, S03_DATA_OBJECT.Instance.GET_MESSAGE(350) );
			// Visible only when the skill is absent from the net skill info. The level branches
			// below can force it on.
			UtilitySetting.SET_ACTIVE_GAMEOBJECT( !isNetData, SKillNeedLearnLabel.gameObject );
		}
		// For an unlearned skill, the upper group follows isNetData and the lower group takes the
		// opposite. The second block further down decides the lower group's final state.
		if ( currSkillLv <= 0 )
		{
			if ( null != UpperSkillOptionRoot )
			{
				UtilitySetting.SET_ACTIVE_GAMEOBJECT( isNetData, UpperSkillOptionRoot );
			}
			if ( null != LowerSkillOptionRoot )
			{ 
				UtilitySetting.SET_ACTIVE_GAMEOBJECT( !isNetData, LowerSkillOptionRoot );
			}
			if ( null != SKillNeedLearnLabel )
			{
				UtilitySetting.SET_LABEL_FIXCOLOR( SKillNeedLearnLabel, S03_DATA_OBJECT.Instance.GET_MESSAGE(350) );
				UtilitySetting.SET_ACTIVE_GAMEOBJECT( (true), SKillNeedLearnLabel.gameObject );
				// Moves the label to its position for the unlearned layout. The max-level branch
				// uses a different spot.
				SKillNeedLearnLabel.transform.localPosition = new Vector3( -143, 39, 0 );
			}
		}
		else
		{
			// For a learned skill, both groups follow isNetData here, before the max-level test
			// runs.
			if ( null != UpperSkillOptionRoot )
			{
				UtilitySetting.SET_ACTIVE_GAMEOBJECT( isNetData, UpperSkillOptionRoot );
			}
			if ( null != LowerSkillOptionRoot )
			{ 
				UtilitySetting.SET_ACTIVE_GAMEOBJECT( isNetData, LowerSkillOptionRoot );
			}
		}

		int nextSKillLv = currSkillLv;
		if ( (nextSKillLv + 1) < S03_DATA_OBJECT.Instance.GET_MAX_UPGRADE_POINT_WITH_SKILL_DATA( skillIndex ) )
		{
			++nextSKillLv;
		}
		else
		{
			nextSKillLv = S03_DATA_OBJECT.Instance.GET_MAX_UPGRADE_POINT_WITH_SKILL_DATA( skillIndex );
		}
		// This test runs after the one above, so its visibility settings for the lower group are
		// the ones that remain. If the maximum is 0 or less, a level of 0 matches both branches,
		// and this one is applied last.
		if ( currSkillLv >= S03_DATA_OBJECT.Instance.GET_MAX_UPGRADE_POINT_WITH_SKILL_DATA( skillIndex ) )
		{
			if ( null != UpperSkillOptionRoot )
			{
				UtilitySetting.SET_ACTIVE_GAMEOBJECT( isNetData, UpperSkillOptionRoot );
			}
			if ( null != LowerSkillOptionRoot )
			{ 
				// At or above max level there is no next level to show, so the lower group is
				// switched off whatever the earlier block set.
				UtilitySetting.SET_ACTIVE_GAMEOBJECT( (false), LowerSkillOptionRoot );
			}
			if ( null != SKillNeedLearnLabel )
			{
				// The text is replaced by message 354 for max level, shown, and moved to its
				// max-level spot.
				UtilitySetting.SET_LABEL_FIXCOLOR( SKillNeedLearnLabel, S03_DATA_OBJECT.Instance.GET_MESSAGE(354) );
				UtilitySetting.SET_ACTIVE_GAMEOBJECT( (true), SKillNeedLearnLabel.gameObject );
				SKillNeedLearnLabel.transform.localPosition = new Vector3( -17, 211, 0 );
				// The upper group is moved inside the label's null check, so it stays at its
				// default position if SKillNeedLearnLabel is unassigned.
				UpperSkillOptionRoot.transform.localPosition = new Vector3( 12, -45, 0 );
			}
		}
		else
		{
			if ( null != UpperSkillOptionRoot )
			{
				UtilitySetting.SET_ACTIVE_GAMEOBJECT( isNetData, UpperSkillOptionRoot );
			}
			if ( null != LowerSkillOptionRoot )
			{ 
				// Below max level the lower group is forced on, overriding the !isNetData or
				// isNetData state set above.
				UtilitySetting.SET_ACTIVE_GAMEOBJECT( (true), LowerSkillOptionRoot );
			}
		}
	}

	//-----------------------
	private void				setSelectedSkillLearnLabel()
	{
		if ( null != SkillLearnBtnLabel )
		{
			// The button text is the same fixed message for every skill.
			UtilitySetting.SET_LABEL_FIXCOLOR( SkillLearnBtnLabel, S03_DATA_OBJECT.Instance.GET_MESSAGE(173)  );
		}
	}

	//-----------------------
	private void				setSelectedSkillManaCost( int skillIndex )
	{
		bool isNetData = UtilitySetting.IsContainNetSkillInfo( skillIndex );

		// The current level is raised to 0 if negative. The next level is then derived from that
		// clamped value.
		int skillLv = UtilitySetting.GetCurrSkillLv( skillIndex );
		if ( skillLv < 0 )
		{
			skillLv = 0;
		}
		// Same clamp as the option layouts. With a maximum of 4 and a level of 2, slot 0 shows the
		// mana size at level 2 and slot 1 the size at level 3.
		int nextSkillLv = skillLv;
		if ( (nextSkillLv + 1) < S03_DATA_OBJECT.Instance.GET_MAX_UPGRADE_POINT_WITH_SKILL_DATA( skillIndex ) )
		{
			++nextSkillLv;
		}
		else
		{
			nextSkillLv = S03_DATA_OBJECT.Instance.GET_MAX_UPGRADE_POINT_WITH_SKILL_DATA( skillIndex );
		}
		// The mana value is written with ToString, without "{0:n0}" grouping, unlike the option
		// values.
		if ( null != CurrSkillManaCost[ 0 ] )
		{
			UtilitySetting.SET_LABEL_FIXCOLOR( CurrSkillManaCost[ 0 ], S03_DATA_OBJECT.Instance.GetManaSize( skillIndex, skillLv ).ToString() );
		}
		if ( null != CurrSkillManaCost[ 1 ] )
		{
			// At or above max level, this is the mana size at the maximum level itself.
			UtilitySetting.SET_LABEL_FIXCOLOR( CurrSkillManaCost[ 1 ], S03_DATA_OBJECT.Instance.GetManaSize( skillIndex, nextSkillLv ).ToString() );
		}
	}	
		
	//-----------------------
	private void				setSelectedSkillManaCostLabel( int skillIndex )
	{
		bool isNetData = UtilitySetting.IsContainNetSkillInfo( skillIndex );

		// Both caption labels receive the same message. Only the element null checks are done, not
		// a check on the array length.
		if ( null != SelectedSkillManaCostLabel[ 0 ] )
		{
			UtilitySetting.SET_LABEL_FIXCOLOR( SelectedSkillManaCostLabel[ 0 ], S03_DATA_OBJECT.Instance.GET_MESSAGE( 170 ) );
		}
		if ( null != SelectedSkillManaCostLabel[ 1 ] )
		{
			UtilitySetting.SET_LABEL_FIXCOLOR( SelectedSkillManaCostLabel[ 1 ], S03_DATA_OBJECT.Instance.GET_MESSAGE( 170 ) );
		}
	}

	//-----------------------
	private void				setSelectedSkillDesc_3Label( int skillIndex )
	{ 
		if ( null != SelectedSkillDesc_3Label )
		{
			// Description entry 4 of the skill data.
			UtilitySetting.SET_LABEL_FIXCOLOR( SelectedSkillDesc_3Label,S03_DATA_OBJECT.Instance.GET_DESCRIPTION_WITH_SKILL_DATA( skillIndex, 4 ) );
		}
	}	

	//-----------------------
	private void				setSelectedSkillDesc_2Label( int skillIndex )
	{ 
		if ( null != SelectedSkillDesc_2Label )
		{
			// Description entry 3.
			UtilitySetting.SET_LABEL_FIXCOLOR( SelectedSkillDesc_2Label,S03_DATA_OBJECT.Instance.GET_DESCRIPTION_WITH_SKILL_DATA( skillIndex, 3 ) );
		}
	}	

	//-----------------------
	private void				setSelectedSkillDesc_1Label( int skillIndex )
	{ 
		if ( null != SelectedSkillDesc_1Label )
		{
			// Description entry 2.
			UtilitySetting.SET_LABEL_FIXCOLOR( SelectedSkillDesc_1Label,S03_DATA_OBJECT.Instance.GET_DESCRIPTION_WITH_SKILL_DATA( skillIndex, 2 ) );
		}
	}	
	//-----------------------
	private void				setSelectSkillDescDesc( int skillIndex )
	{ 
		if ( null != SelectedSkillDescDesc )
		{
			// Description entry 1.
			UtilitySetting.SET_LABEL_FIXCOLOR( SelectedSkillDescDesc,S03_DATA_OBJECT.Instance.GET_DESCRIPTION_WITH_SKILL_DATA( skillIndex, 1 ) );
		}
	}

	//-----------------------
	private void				setSelectedSkillNameLabel( int skillIndex )
	{
		if ( null != SelectedSkillNameLabel )
		{
			// The name text comes straight from the skill table for this index.
			UtilitySetting.SET_LABEL_FIXCOLOR( SelectedSkillNameLabel, S03_DATA_OBJECT.Instance.GET_NAME_WITH_SKILL_DATA( skillIndex ) );
		}
	}

	//-----------------------
	private int					getSlectSkillInfoIndex( int skillIndex )
	{
		// Returns −1 when the skill is not found in the current avatar's skill rows.
		int index = -1;
		
		// Length of a two-dimensional array counts every cell, so Length / 2 equals the row count
		// only when each row has two columns. Only column 0 of each row is read.
		for ( int i = 0; i < S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[ UtilitySetting.CURR_AVATAR_INDEX ].mSkillInfo.Length / 2; ++i )
		{
			// Rows whose column 0 is 0 or negative are skipped before the match test.
			if ( S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[ UtilitySetting.CURR_AVATAR_INDEX ].mSkillInfo[ i, 0 ] <= 0 ) continue;

			if ( skillIndex == S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[ UtilitySetting.CURR_AVATAR_INDEX ].mSkillInfo[ i, 0 ] )
			{
				// The first matching row wins. For example, rows whose column 0 holds 0, 7 and 12
				// return 2 for skill 12 and −1 for skill 5.
				index = i;
				break;
			}
		}	
		
		return index;
	}
	
	//-----------------------
	private int					getEmptySkillInfoIndex( int skillIndex )
	{
		// Returns −1 when every row is occupied.
		int index = -1;
		
		for ( int i = 0; i < S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[ UtilitySetting.CURR_AVATAR_INDEX ].mSkillInfo.Length / 2; ++i )
		{
			// Only a value of exactly 0 counts as empty. A negative value in column 0 is passed
			// over.
			if ( S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[ UtilitySetting.CURR_AVATAR_INDEX ].mSkillInfo[ i, 0 ] == 0 )
			{
				index = i;
				break;
			}
		}	
		
		return index;
	}
	//-----------------------
	private void				setSelectSkillLvValue( int skillIndex )
	{
		// The raw level is raised to 0 if negative, so the current-level label never shows a
		// negative number.
		int skillLv = UtilitySetting.GetCurrSkillLv( skillIndex );
		if ( skillLv < 0 )
		{
			skillLv = 0;
		}
		if ( null != SelectedSKillLvValue[ 0 ] )
		{
			// Formatted with "{0:n0}". A level of 3 shows "3", and a level of 1200 would show with
			// a group separator.
			SelectedSKillLvValue[ 0 ].text = string.Format( "{0:n0}", skillLv ); 
		}
		int nextSKillLv = skillLv;
		// Same clamp to the maximum: level 3 with a maximum of 5 shows "4", and level 5 shows "5"
		// in both labels.
		if ( nextSKillLv + 1 < S03_DATA_OBJECT.Instance.GET_MAX_UPGRADE_POINT_WITH_SKILL_DATA( skillIndex ) )
		{
			++nextSKillLv;
		}
		else
		{
			nextSKillLv = S03_DATA_OBJECT.Instance.GET_MAX_UPGRADE_POINT_WITH_SKILL_DATA( skillIndex );
		}
		if ( null != SelectedSKillLvValue[ 1 ] )
		{
			SelectedSKillLvValue[ 1 ].text = string.Format( "{0:n0}", nextSKillLv ); 
		}
	}

	//-----------------------
	private void				setSelectSKillLvDesc()
	{
		if ( null != SelectedSkillLvDesc[ 0 ] )
		{
			// The same fixed caption goes into both level slots.
			SelectedSkillLvDesc[ 0 ].text = S03_DATA_OBJECT.Instance.GET_MESSAGE( 169 );
		}
		if ( null != SelectedSkillLvDesc[ 1 ] )
		{
			SelectedSkillLvDesc[ 1 ].text = S03_DATA_OBJECT.Instance.GET_MESSAGE( 169 );
		}
	}

	//-----------------------
	private void				setSkillUpgradeBtnBgSpr( int skillIndex )
	{
		string currColor = string.Empty;
		
		if ( null != SkillUpgradeBtnBgSpr )
		{
			// At or above max level the button is gray whatever the points are. Otherwise it is
			// white when the avatar's skill points are at least the learn-point requirement; for
			// example, 3 points against a requirement of 2 turns it white.
			if ( UtilitySetting.GetCurrSkillLv( skillIndex ) >= S03_DATA_OBJECT.Instance.GET_MAX_UPGRADE_POINT_WITH_SKILL_DATA( skillIndex ) )
			{
				SkillUpgradeBtnBgSpr.color = Color.gray;
			}
			else
			if ( S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[ UtilitySetting.CURR_AVATAR_INDEX ].mSkillPoint >= S03_DATA_OBJECT.Instance.GET_NEED_LEARN_POINT_WITH_SKILL_DATA( skillIndex ) )
			{
				// This white case is reached only below max level with enough points. Every other
				// case leaves the button gray.
				SkillUpgradeBtnBgSpr.color = Color.white;
			}
			else
			{
				SkillUpgradeBtnBgSpr.color = Color.gray;
			}
		}
	}
}
