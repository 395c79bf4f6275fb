/*
 * Holds the chosen car in one static field that outlives scene loads.
 */
using UnityEngine;
public static class RaceManagerStaticData
{
    public static GameObject SelectedCar ;
}
