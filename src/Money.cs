/*
 * Stores an integer money amount with a plain getter and setter.
 */
using UnityEngine;

public class Money : MonoBehaviour
{
    public int money;

    public int getMoney()

    {
        return money;
    }
    public void setMoney(int money)
    {
        this.money = money;
    }



}
