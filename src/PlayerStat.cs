/*
 * Holds the player's saved state in a serializable class, which Player reads back from JSON stored
 * in PlayerPrefs; Player uses only orderList from it. The setorders overloads replace orderList
 * with one to ten names in argument order. The basket and BG helpers edit those lists by position
 * or expose them.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

[System.Serializable]
public class Playerstat 
{
    /// <summary>
    /// The 10 given to each list is an initial capacity, not a limit; an eleventh item simply grows
    /// the list.
    /// </summary>
    public List<string> basket = new List<string>(10);
    public List<string> BG = new List<string>(10);
    public string username;
    public string level;
    public string milestone;
    public string gender;
    public string age;
    public float moneyInSaving;
    public float cashInPocket;
    public List<string> orderList = new List<string>(10);

    /// <summary>
    /// Each overload clears the list first, so a call replaces the order rather than appending. For
    /// example, setorders("bread","water") leaves exactly those two entries, in that order.
    /// </summary>
    public void setorders(string first)
    {
        orderList.Clear();
        orderList.Add(first);
    }
    public void setorders(string first, string second)
    {
        orderList.Clear();
        orderList.Add(first);
        orderList.Add(second);
    }
    public void setorders(string first, string second, string third)
    {
        orderList.Clear();
        orderList.Add(first);
        orderList.Add(second);
        orderList.Add(third);
    }
    public void setorders(string first, string second, string third, string fourth)
    {
        orderList.Clear();
        orderList.Add(first);
        orderList.Add(second);
        orderList.Add(third);
        orderList.Add(fourth);
    }
    public void setorders(string first, string second, string third, string fourth, string fifth)
    {
        orderList.Clear();
        orderList.Add(first);
        orderList.Add(second);
        orderList.Add(third);
        orderList.Add(fourth);
        orderList.Add(fifth);
    }
    public void setorders(string first, string second, string third, string fourth, string fifth, string sixth)
    {
        orderList.Clear();
        orderList.Add(first);
        orderList.Add(second);
        orderList.Add(third);
        orderList.Add(fourth);
        orderList.Add(fifth);
        orderList.Add(sixth);
    }
    public void setorders(string first, string second, string third, string fourth, string fifth, string sixth, string seventh)
    {
        orderList.Clear();
        orderList.Add(first);
        orderList.Add(second);
        orderList.Add(third);
        orderList.Add(fourth);
        orderList.Add(fifth);
        orderList.Add(sixth);
        orderList.Add(seventh);
    }

    public void setorders(string first, string second, string third, string fourth, string fifth, string sixth, string seventh, string eighth)
    {
        orderList.Clear();
        orderList.Add(first);
        orderList.Add(second);
        orderList.Add(third);
        orderList.Add(fourth);
        orderList.Add(fifth);
        orderList.Add(sixth);
        orderList.Add(seventh);
        orderList.Add(eighth);
    }
    public void setorders(string first, string second, string third, string fourth, string fifth, string sixth, string seventh, string eighth, string ninth)
    {
        orderList.Clear();
        orderList.Add(first);
        orderList.Add(second);
        orderList.Add(third);
        orderList.Add(fourth);
        orderList.Add(fifth);
        orderList.Add(sixth);
        orderList.Add(seventh);
        orderList.Add(eighth);
        orderList.Add(ninth);
    }
    /// <summary>
    /// Ten names is the largest overload; a longer order has to be added to orderList directly.
    /// </summary>
    public void setorders(string first, string second, string third, string fourth, string fifth, string sixth, string seventh, string eighth, string ninth, string tenth)
    {
        orderList.Clear();
        orderList.Add(first);
        orderList.Add(second);
        orderList.Add(third);
        orderList.Add(fourth);
        orderList.Add(fifth);
        orderList.Add(sixth);
        orderList.Add(seventh);
        orderList.Add(eighth);
        orderList.Add(ninth);
        orderList.Add(tenth);
    }

    public void removeBG(int pos)
    {
        

        // RemoveAt shifts later entries down one place, so any positions held elsewhere go stale.
        // A pos outside 0 to Count-1 throws ArgumentOutOfRangeException.
        BG.RemoveAt(pos);
    }
    
    public void removebasket(int pos)
    {


        // Same rule as removeBG: positions after pos move down by one, and an out-of-range pos
        // throws.
        basket.RemoveAt(pos);
    }
    public void insertbasket(string good)
    {
        // Appends at the end and keeps duplicates.
        basket.Add(good);
    }
    public List<string> showbasket()
    {
        // Returns the list itself, so a caller that changes it changes this object's basket.
        return basket;
    }


}
