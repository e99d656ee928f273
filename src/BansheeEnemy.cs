/*
 * Keeps one static EnemyData parsed from dataXML and a live instance count for BansheeEnemy, and
 * on spawn can pause the game to present the enemy, a single time per saved flag.
 */
using UnityEngine;

public class BansheeEnemy : Enemy
{
    #region Data

    static EnemyData _data = null;
    static int _instanceCount = 0;

    #endregion

    public override void Awake()
    {
        // The XML is parsed by the first instance only; all others share the result.
        if(_data == null)
        {
            _data = new EnemyData(dataXML);
        }

        ++_instanceCount;

        base.Awake();

        // An absent key reads as true, so the introduction runs once and is then saved off until
        // NewGame removes the key.
        if (Helpers.PlayerPrefsGetBool(typeof(BansheeEnemy).Name + "::ShowNewEnemy", true))
        {
            // Pause game
            GameManager.PauseGame();

            // Show new enemy screen
            UIWindow.Overlay(GameManager.NewEnemyScreen);

            // Show enemy
            NewEnemyScreenController.Show(sprite.gameObject, Name(), Description());

            // Save value
            Helpers.PlayerPrefsSetBool(typeof(BansheeEnemy).Name + "::ShowNewEnemy", false);
        }
    }

    public void ReloadEnemyXML()
    {
        Debug.Log("ReloadEnemyXML: " + name);

        // Swaps the shared data for all BansheeEnemy instances at once.
        _data = null;
        _data = new EnemyData(dataXML);
    }

    public static void NewGame()
    {
        ZPlayerPrefs.DeleteKey(typeof(BansheeEnemy).Name + "::ShowNewEnemy");
    }

    #region Instance count

    public void OnDestroy()
    {
        --_instanceCount;
    }

    public override EnemyData GetData()
    {
        return _data;
    }

    public override int HowManyCurrently()
    {
        return _instanceCount;
    }

    #endregion
}
