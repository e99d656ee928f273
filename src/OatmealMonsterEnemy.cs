/*
 * Enemy type that loads its EnemyData from dataXML once per class and counts live instances for
 * HowManyCurrently. On its first spawn ever, it pauses the game and shows the new-enemy screen.
 */
using UnityEngine;


public class OatmealMonsterEnemy : Enemy
{
    private static int _instanceCount;

    private static EnemyData _data = null;

    public override void Awake()
    {
        if (_data == null)
        {
            _data = new EnemyData(dataXML);
        }

        _instanceCount++;

        base.Awake();

        // The flag defaults to true and is cleared after the screen is shown, so the screen
        // appears once per game.
        if (Helpers.PlayerPrefsGetBool(typeof(OatmealMonsterEnemy).Name + "::ShowNewEnemy", true))
        {
            GameManager.PauseGame();
            UIWindow.Overlay(GameManager.NewEnemyScreen);
            NewEnemyScreenController.Show(sprite.gameObject, Name(), Description());
            Helpers.PlayerPrefsSetBool(typeof(OatmealMonsterEnemy).Name + "::ShowNewEnemy", false);
        }
    }

    public void ReloadEnemyXML()
    {
        Debug.Log("ReloadEnemyXML: " + name);

        _data = null;
        _data = new EnemyData(dataXML);
    }

    public static void NewGame()
    {
        // Deleting the key makes the read above fall back to true, so the new-enemy screen shows
        // again.
        ZPlayerPrefs.DeleteKey(typeof(OatmealMonsterEnemy).Name + "::ShowNewEnemy");
    }

    public void OnDestroy()
    {
        _instanceCount--;
    }

    public override EnemyData GetData()
    {
        return _data;
    }

    public override int HowManyCurrently()
    {
        return _instanceCount;
    }
}
