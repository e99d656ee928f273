/*
 * Builds a level from XML: its name, whether it is daytime, and an ordered list of waves, each
 * with spawn timing and enemy counts added through Wave.Add for every Spawn element in document
 * order.
 */
using UnityEngine;
using System.Globalization;
using System.Collections.Generic;

public class LevelData
{
	string 	_name = string.Empty;
	bool	_duringDay = true;
	List<Wave> _waves = new List<Wave>();
	
	public LevelData(TextAsset p_xml)
	{
		var xmlParser = new XMLParser();
		var node = xmlParser.Parse(p_xml.text);
		
		_name = node.GetValue("Level>0>Name>0>_text");
		_duringDay = bool.Parse(node.GetValue("Level>0>DayTime>0>_text"));

		var waveNodes = node.GetNodeList("Level>0>Wave");
		foreach (XMLNode waveNode in waveNodes)
		{
			_waves.Add(new Wave());
			// Fetches the wave just appended so the fields below fill that instance in the list.
			var wave = _waves[_waves.Count-1];

			wave.spawnTime = float.Parse(waveNode.GetValue("SpawnTime>0>_text"), CultureInfo.InvariantCulture);
			wave.minTimeBetweenEnemies = float.Parse(waveNode.GetValue("MinTimeBetweenEnemies>0>_text"), CultureInfo.InvariantCulture);		
			wave.maxTimeBetweenEnemies = float.Parse(waveNode.GetValue("MaxTimeBetweenEnemies>0>_text"), CultureInfo.InvariantCulture);		

			var spawnNodes = waveNode.GetNodeList("Spawn");			
			foreach (XMLNode spawnNode in spawnNodes)
			{
				wave.Add((Enums.Enemy)System.Enum.Parse(typeof(Enums.Enemy), spawnNode.GetValue("Enemy>0>_text"), true),
				         int.Parse(spawnNode.GetValue("Quantity>0>_text")));
			}
		}
	}

	public string Name { get { return _name; } }
	public bool DuringTheDay { get { return _duringDay; } }
	/// <summary>
	/// Returns the internal list itself, so changes by callers alter this level's waves.
	/// </summary>
	public List<Wave> Waves { get { return _waves; } }
}
