/*
 * Enemy type that picks a random laundry sprite for each spawn, loads its EnemyData once per class
 * and counts live instances. On its first spawn ever, it pauses the game to show the new-enemy
 * screen.
 */
using UnityEngine;

public class LaundryEnemy : Enemy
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

        //choose random laundry sprite
        int index = Random.Range(0, Constants.Sprites.Game.LAUNDRY.Length);
        // Random.Range with int bounds excludes the upper one, so with 3 entries the index is 0, 1
        // or 2. The first frame is the prefix plus "001", and the animation uses the same prefix,
        // which is set before the screen below receives this sprite.
        sprite.spriteName = Constants.Sprites.Game.LAUNDRY[index] + "001";
        spriteAnimation.namePrefix = Constants.Sprites.Game.LAUNDRY[index];

        base.Awake();

        // The flag defaults to true and is cleared after the screen is shown, so it appears once
        // until NewGame deletes the key.
        if (Helpers.PlayerPrefsGetBool(typeof(LaundryEnemy).Name + "::ShowNewEnemy", true))
        {
            GameManager.PauseGame();
            UIWindow.Overlay(GameManager.NewEnemyScreen);
            NewEnemyScreenController.Show(sprite.gameObject, Name(), Description());
            Helpers.PlayerPrefsSetBool(typeof(LaundryEnemy).Name + "::ShowNewEnemy", false);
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
        ZPlayerPrefs.DeleteKey(typeof(LaundryEnemy).Name + "::ShowNewEnemy");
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
