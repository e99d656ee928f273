/*
 * Reads one enemy definition from an XML text asset in its constructor and exposes the values
 * through read-only properties. Parsing runs once, in order, and a missing or malformed value
 * throws from the constructor, so a returned instance has every field set. Ammo and powerup drop
 * chances are kept in arrays indexed by the integer value of the weapon or powerup enum, which the
 * lookup methods and the all-zero checks read.
 */
using UnityEngine;
using System.Globalization;

public class EnemyData
{
	string 	_name = string.Empty;
	string 	_description = string.Empty;

	Enums.EnemyType	_type = Enums.EnemyType.COUNT;
	Enums.EnemyMovementPattern _movementPattern = Enums.EnemyMovementPattern.COUNT;

	bool 	_isBoss;
	float 	_health;
	float	_moveSpeed;
	float	_strength;

	int		_medalGuarenteed;
	int		_dropMedalPercentage;
	int		_minMedalDrop;
	int		_maxMedalDrop;

	int		_dropAmmoPercentage;
	/// <summary>
	/// Empty until the constructor replaces it with a 12-slot array; index 0 and index 6 are never
	/// read from XML and stay 0.
	/// </summary>
	float[] _ammoDropPercentages = new float[0];

	int		_dropPowerupPercentage;
	float[]	_powerupDropPercentages = new float[0];
	
	public EnemyData(TextAsset p_xml)
	{
		var xmlParser = new XMLParser();
		// Each lookup path walks nested elements, taking the element at index 0 at each level
		// before reading its text.
		var node = xmlParser.Parse(p_xml.text);

		_name = node.GetValue("Enemy>0>Name>0>_text");
		_description = node.GetValue("Enemy>0>Description>0>_text");
		// Enum names are matched ignoring case; an unknown name throws.
		_type = (Enums.EnemyType)System.Enum.Parse(typeof(Enums.EnemyType), node.GetValue("Enemy>0>Type>0>_text"), true);
		_movementPattern = (Enums.EnemyMovementPattern)System.Enum.Parse(typeof(Enums.EnemyMovementPattern), node.GetValue("Enemy>0>MovementPattern>0>_text"), true);

		_isBoss = bool.Parse(node.GetValue("Enemy>0>IsBoss>0>_text"));
		_health = float.Parse(node.GetValue("Enemy>0>Health>0>_text"), CultureInfo.InvariantCulture);
		_moveSpeed = float.Parse(node.GetValue("Enemy>0>MoveSpeed>0>_text"), CultureInfo.InvariantCulture);
		_strength = float.Parse(node.GetValue("Enemy>0>Strength>0>_text"), CultureInfo.InvariantCulture);

		// Integer fields use int.Parse with the current culture, unlike the floats above, which
		// use the invariant culture so "1.5" parses on any locale.
		_medalGuarenteed = int.Parse(node.GetValue("Enemy>0>MedalDrops>0>Guarenteed>0>_text"));
		_dropMedalPercentage = int.Parse(node.GetValue("Enemy>0>MedalDrops>0>PercentChance>0>_text"));
		_minMedalDrop = int.Parse(node.GetValue("Enemy>0>MedalDrops>0>Min>0>_text"));
		_maxMedalDrop = int.Parse(node.GetValue("Enemy>0>MedalDrops>0>Max>0>_text"));

		_dropAmmoPercentage = int.Parse(node.GetValue("Enemy>0>AmmoDrops>0>PercentChance>0>_text"));
		_ammoDropPercentages = new float[12];
		for (var i = 1; i < 12; i++)
		{
			if (i == 6) continue;
			// Element names come from the Weapon enum's name for each index, so renaming an enum
			// member changes the XML tag this reads.
			_ammoDropPercentages[i] = float.Parse(node.GetValue("Enemy>0>AmmoDrops>0>" + ((Enums.Weapon)i).ToString() + ">0>_text"), CultureInfo.InvariantCulture);
		}

		_dropPowerupPercentage = int.Parse(node.GetValue("Enemy>0>PowerupDrops>0>PercentChance>0>_text"));
		_powerupDropPercentages = new float[6];
		for (var i = 0; i < 6; i++)
		{
			_powerupDropPercentages[i] = float.Parse(node.GetValue("Enemy>0>PowerupDrops>0>" + ((Enums.Powerup)i).ToString() + ">0>_text"), CultureInfo.InvariantCulture);
		}
	}
	
	public string Name { get { return _name; } }
	public string Description { get { return _description; } }
	
	public Enums.EnemyType Type { get { return _type; } }
	public Enums.EnemyMovementPattern MovementPattern { get { return _movementPattern; } }
	
	public bool IsBoss { get { return _isBoss; } }
	public float Health { get { return _health; } }
	public float MoveSpeed { get { return _moveSpeed; } }
	public float Strength { get { return _strength; } }

	public int MedalGuarenteed { get { return _medalGuarenteed; } }
	public int DropMedalPercentage { get { return _dropMedalPercentage; } }
	public int MinMedalDrop { get { return _minMedalDrop; } }
	public int MaxMedalDrop { get { return _maxMedalDrop; } }

	public int DropAmmoPercentage { get { return _dropAmmoPercentage; } }
	public float AmmoDropPercentage(Enums.Weapon p_weapon) 
	{
		// Indexes by the enum's integer value; a value of 12 or above throws.
		return _ammoDropPercentages[(int)p_weapon];
	}
	public bool IsRandomAmmoDrop()
	{
		foreach (var value in _ammoDropPercentages)
		{
			// The cast truncates, so a chance such as 0.9 counts as zero; if every entry is below
			// 1, this returns true.
			if ((int)value != 0) return false;
		}

		return true;
	}

	public int DropPowerupPercentage { get { return _dropPowerupPercentage; } }
	public float PowerupDropPercentage(Enums.Powerup p_powerup) 
	{
		return _powerupDropPercentages[(int)p_powerup];
	}
	public bool IsRandomPowerupDrop()
	{
		foreach (var value in _powerupDropPercentages)
		{
			if ((int)value != 0) return false;
		}

		return true;
	}
}
