/*
 * Loads one weapon's stats from an XML text asset and returns them per upgrade level. The
 * constructor parses the asset once and fills a three-slot array for each stat: slot 0 from the
 * Base element, 1 from Upgrade1 and 2 from Upgrade2. Each stat has two accessors: one takes an
 * explicit level, and the other uses the level held in _upgradelevel, which only the two Upgrade
 * methods change. The parsed arrays are written only in the constructor.
 */
using UnityEngine;
using System.Globalization;

public class WeaponData
{
	#region Variables

	/// <summary>
	/// Starts at the enum's zero value, since new on an enum yields 0. Every parameterless accessor
	/// uses its int value directly as an array index, so it must stay within 0..2.
	/// </summary>
	private Enums.WeaponUpgradeLevel 	_upgradelevel = new Enums.WeaponUpgradeLevel();

	/// <summary>
	/// Stays empty only until the constructor runs; a missing Name element leaves it null, because
	/// GetValue then returns null and nothing parses it.
	/// </summary>
	private string 						_name 				= string.Empty;
	private float[]						_chargeTime 		= new float[3];								// Wind up time
	private bool[]						_affectedByGravity	= new bool[3];
	private string[]					_description 		= new string[3]{ string.Empty, 				// General description
																			 string.Empty, 				// Description for upgrade level 1
																			 string.Empty };				// Description for upgrade level 2
	/// <summary>
	/// A slot holding int.MaxValue marks that level as having infinite ammo; HasInfiniteAmmo reads
	/// only this array, not _maxAmmo.
	/// </summary>
	private int[]						_startingAmmo 		= new int[3];
	private int[]						_maxAmmo 			= new int[3];
	private float[]						_shotSpeed 			= new float[3];
	private float[]						_shotDamage 		= new float[3];
	private float[]						_shotRadius 		= new float[3];
	private bool[]						_freeze 			= new bool[3];
	private float[]						_freezeTimes 		= new float[3];
	private bool[]						_knockback 			= new bool[3];
	private float[] 					_knockbackTimes 	= new float[3];

	private int[]						_cost 				= new int[3];

	#endregion

	#region Properties

	public string Name
	{
		get
		{
			return _name;
		}
	}

	public Enums.WeaponUpgradeLevel UpgradeLevel
	{
		get
		{
			return _upgradelevel;
		}
	}
	#endregion

	/// <summary>
	/// Each GetValue path is walked through XMLNode: a name is looked up in the current node, and
	/// when that gives an XMLNodeList, the following number picks its element. So
	/// "Weapon&gt;0&gt;Name&gt;0&gt;_text" is the text of the first Name in the first Weapon. A
	/// missing element makes GetValue return null, and float.Parse, int.Parse and bool.Parse then
	/// throw. The asset therefore needs every numeric and boolean Base, Upgrade1 and Upgrade2
	/// entry, while a missing Name or Description just stays null.
	/// </summary>
	public WeaponData(TextAsset p_xml)
	{	
		XMLParser parser = new XMLParser();
		
		// The parser returns an XMLNode whose entries are keyed by element name, with each
		// element's text under "_text".
		XMLNode xmlData = parser.Parse(p_xml.text);
	
		_name = xmlData.GetValue ("Weapon>0>Name>0>_text");

		// Decimals in the asset use a dot, read the same whatever the device's culture.
		_chargeTime[0] = float.Parse(xmlData.GetValue ("Weapon>0>ChargeTime>0>Base>0>_text"), CultureInfo.InvariantCulture);
		_chargeTime[1] = float.Parse(xmlData.GetValue ("Weapon>0>ChargeTime>0>Upgrade1>0>_text"), CultureInfo.InvariantCulture);
		_chargeTime[2] = float.Parse(xmlData.GetValue ("Weapon>0>ChargeTime>0>Upgrade2>0>_text"), CultureInfo.InvariantCulture);

		// bool.Parse accepts only "True" or "False", in any letter case and with surrounding
		// whitespace; other text such as "1" or "yes" throws FormatException.
		_affectedByGravity[0] = bool.Parse(xmlData.GetValue ("Weapon>0>AffectedByGravity>0>Base>0>_text"));
		_affectedByGravity[1] = bool.Parse(xmlData.GetValue ("Weapon>0>AffectedByGravity>0>Upgrade1>0>_text"));
		_affectedByGravity[2] = bool.Parse(xmlData.GetValue ("Weapon>0>AffectedByGravity>0>Upgrade2>0>_text"));

		_description[0] = xmlData.GetValue ("Weapon>0>Description>0>Base>0>_text");
		_description[1] = xmlData.GetValue ("Weapon>0>Description>0>Upgrade1>0>_text");
		_description[2] = xmlData.GetValue ("Weapon>0>Description>0>Upgrade2>0>_text");

		// These int.Parse calls use the current culture, so plain digits such as "30" read the
		// same everywhere. Infinite ammo is written as 2147483647, the value of int.MaxValue.
		_startingAmmo[0] = int.Parse(xmlData.GetValue ("Weapon>0>StartingAmmo>0>Base>0>_text"));
		_startingAmmo[1] = int.Parse(xmlData.GetValue ("Weapon>0>StartingAmmo>0>Upgrade1>0>_text"));
		_startingAmmo[2] = int.Parse(xmlData.GetValue ("Weapon>0>StartingAmmo>0>Upgrade2>0>_text"));

		_maxAmmo[0] = int.Parse(xmlData.GetValue ("Weapon>0>MaxAmmo>0>Base>0>_text"));
		_maxAmmo[1] = int.Parse(xmlData.GetValue ("Weapon>0>MaxAmmo>0>Upgrade1>0>_text"));
		_maxAmmo[2] = int.Parse(xmlData.GetValue ("Weapon>0>MaxAmmo>0>Upgrade2>0>_text"));

		_shotSpeed[0] = float.Parse(xmlData.GetValue ("Weapon>0>ShotSpeed>0>Base>0>_text"), CultureInfo.InvariantCulture);
		_shotSpeed[1] = float.Parse(xmlData.GetValue ("Weapon>0>ShotSpeed>0>Upgrade1>0>_text"), CultureInfo.InvariantCulture);
		_shotSpeed[2] = float.Parse(xmlData.GetValue ("Weapon>0>ShotSpeed>0>Upgrade2>0>_text"), CultureInfo.InvariantCulture);

		_shotDamage[0] = float.Parse(xmlData.GetValue ("Weapon>0>ShotDamage>0>Base>0>_text"), CultureInfo.InvariantCulture);
		_shotDamage[1] = float.Parse(xmlData.GetValue ("Weapon>0>ShotDamage>0>Upgrade1>0>_text"), CultureInfo.InvariantCulture);
		_shotDamage[2] = float.Parse(xmlData.GetValue ("Weapon>0>ShotDamage>0>Upgrade2>0>_text"), CultureInfo.InvariantCulture);

		_shotRadius[0] = float.Parse(xmlData.GetValue ("Weapon>0>ShotRadius>0>Base>0>_text"), CultureInfo.InvariantCulture);
		_shotRadius[1] = float.Parse(xmlData.GetValue ("Weapon>0>ShotRadius>0>Upgrade1>0>_text"), CultureInfo.InvariantCulture);
		_shotRadius[2] = float.Parse(xmlData.GetValue ("Weapon>0>ShotRadius>0>Upgrade2>0>_text"), CultureInfo.InvariantCulture);

		_freeze[0] = bool.Parse(xmlData.GetValue ("Weapon>0>FreezeEffect>0>Base>0>_text"));
		_freeze[1] = bool.Parse(xmlData.GetValue ("Weapon>0>FreezeEffect>0>Upgrade1>0>_text"));
		_freeze[2] = bool.Parse(xmlData.GetValue ("Weapon>0>FreezeEffect>0>Upgrade2>0>_text"));

		_freezeTimes[0] = float.Parse(xmlData.GetValue ("Weapon>0>FreezeEffectTime>0>Base>0>_text"), CultureInfo.InvariantCulture);
		_freezeTimes[1] = float.Parse(xmlData.GetValue ("Weapon>0>FreezeEffectTime>0>Upgrade1>0>_text"), CultureInfo.InvariantCulture);
		_freezeTimes[2] = float.Parse(xmlData.GetValue ("Weapon>0>FreezeEffectTime>0>Upgrade2>0>_text"), CultureInfo.InvariantCulture);

		_knockback[0] = bool.Parse(xmlData.GetValue ("Weapon>0>KnockBackEffect>0>Base>0>_text"));
		_knockback[1] = bool.Parse(xmlData.GetValue ("Weapon>0>KnockBackEffect>0>Upgrade1>0>_text"));
		_knockback[2] = bool.Parse(xmlData.GetValue ("Weapon>0>KnockBackEffect>0>Upgrade2>0>_text"));

		_knockbackTimes[0] = float.Parse(xmlData.GetValue ("Weapon>0>KnockBackEffectTime>0>Base>0>_text"), CultureInfo.InvariantCulture);
		_knockbackTimes[1] = float.Parse(xmlData.GetValue ("Weapon>0>KnockBackEffectTime>0>Upgrade1>0>_text"), CultureInfo.InvariantCulture);
		_knockbackTimes[2] = float.Parse(xmlData.GetValue ("Weapon>0>KnockBackEffectTime>0>Upgrade2>0>_text"), CultureInfo.InvariantCulture);

		_cost[0] = int.Parse((string)xmlData.GetValue ("Weapon>0>Cost>0>Base>0>_text"));
		_cost[1] = int.Parse((string)xmlData.GetValue ("Weapon>0>Cost>0>Upgrade1>0>_text"));
		_cost[2] = int.Parse((string)xmlData.GetValue ("Weapon>0>Cost>0>Upgrade2>0>_text"));
	}

	#region Interface

	/// <summary>
	/// Steps up one level: BASE becomes UPGRADE_1, and UPGRADE_1 becomes UPGRADE_2. At UPGRADE_2,
	/// or any other value, the level is left unchanged, so repeated calls stop at the top, and the
	/// returned level shows whether anything changed.
	/// </summary>
	public Enums.WeaponUpgradeLevel Upgrade()
	{
		if (_upgradelevel == Enums.WeaponUpgradeLevel.BASE)
		{
			_upgradelevel = Enums.WeaponUpgradeLevel.UPGRADE_1;
		}
		else if (_upgradelevel == Enums.WeaponUpgradeLevel.UPGRADE_1)
		{
			_upgradelevel = Enums.WeaponUpgradeLevel.UPGRADE_2;
		}
		
		return _upgradelevel;
	}

	/// <summary>
	/// Sets the level directly with no check; a value outside 0..2 is stored as is and only fails
	/// later, when an accessor indexes an array with it.
	/// </summary>
	public Enums.WeaponUpgradeLevel Upgrade(Enums.WeaponUpgradeLevel p_level)
	{
		_upgradelevel = p_level;
		
		return _upgradelevel;
	}

	/// <summary>
	/// Accessors that take a level index the array by its int value, so a level outside 0..2 throws
	/// IndexOutOfRangeException; each parameterless twin reads the current level instead.
	/// </summary>
	public float 							ChargeTime(Enums.WeaponUpgradeLevel level)
	{
		return _chargeTime[(int)level];
	}
	public float 							ChargeTime()
	{
		return _chargeTime[(int)_upgradelevel];
	}

	public bool 							IsAffectedByGravity(Enums.WeaponUpgradeLevel level)
	{
		return _affectedByGravity[(int)level];
	}
	public bool IsAffectedByGravity()
	{ 
		return _affectedByGravity[(int)_upgradelevel];
	}

	public string 							Description(Enums.WeaponUpgradeLevel level)
	{
		return _description[(int)level];
	}
	public string 							Description()
	{
		return _description[(int)_upgradelevel];
	}

	public int 							StartingAmmo(Enums.WeaponUpgradeLevel level)
	{
		return _startingAmmo[(int)level];
	}
	public int 							StartingAmmo()
	{
		return _startingAmmo[(int)_upgradelevel];
	}

	public int 							MaxAmmo(Enums.WeaponUpgradeLevel level)
	{
		return _maxAmmo[(int)level];
	}
	public int 							MaxAmmo()
	{
		return _maxAmmo[(int)_upgradelevel];
	}

	/// <summary>
	/// True only when the starting-ammo slot for that level holds exactly int.MaxValue, whatever
	/// the max-ammo slot says.
	/// </summary>
	public bool						   HasInfiniteAmmo(Enums.WeaponUpgradeLevel level)
	{
		return _startingAmmo[(int)level] == int.MaxValue;
	}
	public bool							HasInfiniteAmmo()
	{
		return _startingAmmo[(int)_upgradelevel] == int.MaxValue;
	}

	public float 							ShotSpeed(Enums.WeaponUpgradeLevel level)
	{
		return _shotSpeed[(int)level];
	}
	public float 							ShotSpeed()
	{
		return _shotSpeed[(int)_upgradelevel];
	}

	public float 							ShotDamage(Enums.WeaponUpgradeLevel level)
	{
		return _shotDamage[(int)level];
	}
	public float 							ShotDamage()
	{
		return _shotDamage[(int)_upgradelevel];
	}

	public float 							ShotRadius(Enums.WeaponUpgradeLevel level)
	{
		return _shotRadius[(int)level];
	}
	public float 							ShotRadius()
	{
		return _shotRadius[(int)_upgradelevel];
	}

	public bool 							HasFreezeEffect(Enums.WeaponUpgradeLevel level)
	{
		return _freeze[(int)level];
	}
	public bool 							HasFreezeEffect()
	{
		return _freeze[(int)_upgradelevel];
	}

	public float 							FreezeTime(Enums.WeaponUpgradeLevel level)
	{
		return _freezeTimes[(int)level];
	}
	public float 							FreezeTime()
	{
		return _freezeTimes[(int)_upgradelevel];
	}

	public bool 							HasKnockBackEffect(Enums.WeaponUpgradeLevel level)
	{
		return _knockback[(int)level];
	}
	public bool 							HasKnockBackEffect()
	{
		return _knockback[(int)_upgradelevel];
	}

	public float 							KnockBackTime(Enums.WeaponUpgradeLevel level)
	{
		return _knockbackTimes[(int)level];
	}
	public float 							KnockBackTime()
	{
		return _knockbackTimes[(int)_upgradelevel];
	}

	public int 							Cost(Enums.WeaponUpgradeLevel level)
	{
		return _cost[(int)level];
	}
	
	/// <summary>
	/// Reads the slot of the current level, so right after Upgrade() it already reports the new
	/// level's cost rather than the one just paid.
	/// </summary>
	public int 							Cost()
	{
		return _cost[(int)_upgradelevel];
	}



	#endregion


}
