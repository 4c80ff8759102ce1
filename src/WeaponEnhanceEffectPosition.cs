using UnityEngine;

/// <summary>
/// Weapon glow of an enhanced character, on the character's face and weapon parts. The weapon
/// part marks where its blade is (EffectRoot); the face part carries the glow effects, moves them
/// onto the weapon's mark and shows the one that fits the weapon's enhance level.
/// </summary>
public class WeaponEnhanceEffectPosition : MonoBehaviour
{
	public Transform EffectRoot;

	//--- One glow per 10 enhance levels: [0] from +10, [1] from +20, ...
	public GameObject[] EnhanceEffects;

	//--- Shown while all six artifacts are at the highest enhance level (UtilitySetting.IsActiveSuperPower).
	public GameObject SuperPowerEffect;

	/// <summary>
	/// Shows the glow for the enhance level and hides the others.
	/// </summary>
	public void WeaponEffect(int tribe, int weapon, int improve, bool isSuperPower)
	{
		int grade = improve / 10;

		if (null != EnhanceEffects)
		{
			for (int i = 0; i < EnhanceEffects.Length; i++)
			{
				UtilitySetting.SET_ACTIVE_GAMEOBJECT((i == grade - 1), EnhanceEffects[i]);
			}
		}

		UtilitySetting.SET_ACTIVE_GAMEOBJECT(isSuperPower, SuperPowerEffect);
	}

	/// <summary>
	/// Puts this part's effects where the weapon part marks its blade.
	/// </summary>
	public void SetWeaponTransform(WeaponEnhanceEffectPosition weaponEffectPosition, int tribe, int weapon)
	{
		if (null == EffectRoot || null == weaponEffectPosition.EffectRoot)
		{
			return;
		}

		EffectRoot.position = weaponEffectPosition.EffectRoot.position;
		EffectRoot.rotation = weaponEffectPosition.EffectRoot.rotation;
	}
}
