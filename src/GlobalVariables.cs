/*
 * Holds static state the scripts share: fuel and its starting amount, the death flag, the postp
 * toggle and scene transforms.
 */
using UnityEngine;

public static class GlobalVariables
{
    public static bool isdead = false;
    public static float fuel = 10f;
    public static Transform FuelTank;
    public static float fuelStartMass = 10f;
    public static float shipMass = 23f;
    public static Transform RCS;
    public static GameObject PP;
    public static bool postp = true;
    public static Transform LP;
    public static Transform obs1;
}
