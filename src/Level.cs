/*
 * Parses the assigned XML asset into a LevelData once in Awake and exposes it through Data.
 */
using UnityEngine;

public class Level : MonoBehaviour 
{
	public TextAsset dataXML;
    private LevelData _data = null;

    public LevelData Data { get { return _data; } }

    private void Awake()
    {
        if (_data == null)
        {
            _data = new LevelData(dataXML);
        }
    }
}
