/*
 * Runs a paid draw when the object is clicked. If GameManager.Coin holds at least 2, a random
 * float between 1 and 13 picks one of twelve character prefabs. That prefab is spawned at (3, 2,
 * 0) and its number is passed to GameManager.CharaSave, and then 2 coins are taken with
 * GameManager.MinusCoin.
 */
using UnityEngine;
using UnityEngine.UI;

public class gachagachaScript : MonoBehaviour
{
    /// <summary>
    /// Prefabs for the twelve draw results; the number in each name is the value passed to
    /// CharaSave when that prefab is spawned.
    /// </summary>
    public GameObject Chara12;
    public GameObject Chara11;
    public GameObject Chara10;
    public GameObject Chara9;
    public GameObject Chara8;
    public GameObject Chara7;
    public GameObject Chara6;
    public GameObject Chara5;
    public GameObject Chara4;
    public GameObject Chara3;
    public GameObject Chara2;
    public GameObject Chara1;
    public bool isAtari = false;

    void Start()
    {
    }

    void Update()
    { 
    }

    void OnMouseDown()
    {
        // With fewer than 2 coins the click does nothing: nothing is spawned, saved or deducted.
        if (GameManager.Coin >= 2)
        {
            // Unity's float Range includes both ends, so 13 itself can come up and lands in the
            // top band.
            float randomnum = Random.Range(1f, 13f);

            // Each test takes a band of width one, checked from the top down; for example 7.4
            // fails every test above 7 and spawns Chara7.
            if (randomnum > 12)
            {
                Instantiate(Chara12, new Vector3(3, 2, 0), Quaternion.identity);
                GameManager.CharaSave(12);
            }
            else if (randomnum > 11)
            {
                Instantiate(Chara11, new Vector3(3, 2, 0), Quaternion.identity);
                GameManager.CharaSave(11);
            }
            else if (randomnum > 10)
            {
                Instantiate(Chara10, new Vector3(3, 2, 0), Quaternion.identity);
                GameManager.CharaSave(10);
            }
            else if (randomnum > 9)
            {
                Instantiate(Chara9, new Vector3(3, 2, 0), Quaternion.identity);
                GameManager.CharaSave(9);
            }
            else if (randomnum > 8)
            {
                Instantiate(Chara8, new Vector3(3, 2, 0), Quaternion.identity);
                GameManager.CharaSave(8);
            }
            else if (randomnum > 7)
            {
                Instantiate(Chara7, new Vector3(3, 2, 0), Quaternion.identity);
                GameManager.CharaSave(7);
            }
            else if (randomnum > 6)
            {
                Instantiate(Chara6, new Vector3(3, 2, 0), Quaternion.identity);
                GameManager.CharaSave(6);
            }
            else if (randomnum > 5)
            {
                Instantiate(Chara5, new Vector3(3, 2, 0), Quaternion.identity);
                GameManager.CharaSave(5);
            }
            else if (randomnum > 4)
            {
                Instantiate(Chara4, new Vector3(3, 2, 0), Quaternion.identity);
                GameManager.CharaSave(4);
            }
            else if (randomnum > 3)
            {
                Instantiate(Chara3, new Vector3(3, 2, 0), Quaternion.identity);
                GameManager.CharaSave(3);
            }
            else if (randomnum > 2)
            {
                Instantiate(Chara2, new Vector3(3, 2, 0), Quaternion.identity);
                GameManager.CharaSave(2);
            }
            else
            {
                // Values from 1 up to 2 land here.
                Instantiate(Chara1, new Vector3(3, 2, 0), Quaternion.identity);
                GameManager.CharaSave(1);
            }
            // Coins are taken only after the character is spawned and saved.
            GameManager.MinusCoin(2);
        }
    }
}
