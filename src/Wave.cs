/*
 * One wave of a level: when it spawns, the range of delays between enemies, and an ordered list of
 * enemy type and quantity pairs. TotalNumberOfEnemies sums the quantities across all pairs.
 */
using UnityEngine;
using System.Collections.Generic;

public class Wave
{
    public float spawnTime;
    /// <summary>
    /// A type may appear in several entries, and each entry's quantity counts.
    /// </summary>
    public List<KeyValuePair<Enums.Enemy, int>> enemiesToSpawn;
    public float minTimeBetweenEnemies;
    public float maxTimeBetweenEnemies;

    public Wave()
    {
        enemiesToSpawn = new List<KeyValuePair<Enums.Enemy, int>>();
    }

    public int TotalNumberOfEnemies()
    {
        int count = 0;
        foreach (KeyValuePair<Enums.Enemy, int> enemy in enemiesToSpawn)
        {
            count += enemy.Value;
        }

        return count;
    }

    public void Add(Enums.Enemy p_enemy, int p_quantity)
    {
        enemiesToSpawn.Add(new KeyValuePair<Enums.Enemy, int>(p_enemy, p_quantity));
    }

    public void Replace(int p_index, Enums.Enemy p_enemy, int p_quantity)
    {
        // An index at or past the end is ignored.
        if (p_index < enemiesToSpawn.Count)
            enemiesToSpawn[p_index] = new KeyValuePair<Enums.Enemy, int>(p_enemy, p_quantity);
    }

    public void Remove(int p_index)
    {
        // Indexes outside the list are ignored. Removal shifts later entries down by one.
        if (p_index < enemiesToSpawn.Count && p_index >= 0)
        {
            enemiesToSpawn.RemoveAt(p_index);
        }
    }
}
