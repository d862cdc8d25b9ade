/*
 * Holds state across scenes: the scene to return to and a rated flag.
 */
using UnityEngine;

public static class GlobalVars {
    public static string previous_scene = "title";
    public static bool rated;
}
